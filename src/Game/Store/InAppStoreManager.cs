using TordeRel.InAppStore;

// The game's products and in-app purchase switches
public static class InAppStoreManager
{
	public enum Product
	{
		Dlc1,
		Dlc2Trains,
		LevelPack,
		TestProduct
	}

	// Unlocked by a service code (PlayerProfile)
	public static bool freeBuildModeUnlocked;

	// Coin packs are not sold in this version; a store that sells them switches this on
	public static bool inAppCoinPurchasesEnabled;

	public static bool inAppPurchasesEnabled
	{
		get
		{
			return InAppStore.DoesInstanceExist() && InAppStore.Instance.IsAccessible();
		}
	}

	// The store reports the product purchased
	internal static bool IsPurchasedInStore(Product product)
	{
		InAppStoreProduct storeProduct = InAppStore.FindProduct(product.ToString());
		return storeProduct != null && storeProduct.purchased;
	}
}
