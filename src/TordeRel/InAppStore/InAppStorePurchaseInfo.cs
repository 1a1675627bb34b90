namespace TordeRel.InAppStore
{
	// What a store reports about a paid purchase
	public class InAppStorePurchaseInfo
	{
		public readonly string productID;

		public InAppStorePurchaseInfo(string productID)
		{
			this.productID = productID;
		}
	}
}
