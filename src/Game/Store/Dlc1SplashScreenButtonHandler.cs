// The first DLC's (Slope Mania) splash screen: its buy button buys the DLC through the store, whose success gives the
// reward; its back button returns to the scene the splash screen was opened from.
public class Dlc1SplashScreenButtonHandler : ButtonHandler
{
	private BridgeConstructorInAppStore store;

	void Awake()
	{
		store = BridgeConstructorInAppStore.CastedInstance();
		store.MyPurchaseSucceeded += GiveDlc1PurchaseReward;
	}

	void OnDestroy()
	{
		store.MyPurchaseSucceeded -= GiveDlc1PurchaseReward;
	}

	public override void OnButtonPressed(Button button)
	{
		switch (button.name)
		{
			case "BuyButton":
				store.PurchaseWithDialog(InAppStoreManager.Product.Dlc1.ToString());
				break;
			case "BackButton":
				ScreenController.Instance.GoToSceneBeforeDlc1Splash();
				break;
		}
	}

	public override void OnButtonEntered(Button button) { }

	public override void OnButtonExited(Button button) { }

	// The reward for buying the DLC, also given by the store's confirmation-code path
	public static void GiveDlc1PurchaseReward()
	{
		SingletonMonoBehaviour<TordeRel.Dlc1>.Instance.SetAcquired();
		SingletonMonoBehaviour<PlayerProfile>.Instance.SaveProfile();
	}
}
