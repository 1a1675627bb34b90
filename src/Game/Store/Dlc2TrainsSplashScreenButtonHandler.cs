// The trains DLC's splash screen: its buy button buys the DLC through the store, whose success gives the
// reward; its back button returns to the scene the splash screen was opened from.
public class Dlc2TrainsSplashScreenButtonHandler : ButtonHandler
{
	private BridgeConstructorInAppStore store;

	void Awake()
	{
		store = BridgeConstructorInAppStore.CastedInstance();
		store.MyPurchaseSucceeded += GiveDlc2TrainsPurchaseReward;
	}

	void OnDestroy()
	{
		store.MyPurchaseSucceeded -= GiveDlc2TrainsPurchaseReward;
	}

	public override void OnButtonPressed(Button button)
	{
		switch (button.name)
		{
			case "BuyButton":
				store.PurchaseWithDialog(InAppStoreManager.Product.Dlc2Trains.ToString());
				break;
			case "BackButton":
				ScreenController.Instance.GoToSceneBeforeDlc2TrainsSplash();
				break;
		}
	}

	public override void OnButtonEntered(Button button) { }

	public override void OnButtonExited(Button button) { }

	// The reward for buying the DLC, also given by the store's confirmation-code path
	public static void GiveDlc2TrainsPurchaseReward()
	{
		SingletonMonoBehaviour<TordeRel.Dlc2Trains>.Instance.SetAcquired();
		SingletonMonoBehaviour<PlayerProfile>.Instance.SaveProfile();
	}
}
