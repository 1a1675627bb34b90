// The reward for buying the first DLC (Slope Mania)
public static class Dlc1SplashScreenButtonHandler
{
	public static void GiveDlc1PurchaseReward()
	{
		SingletonMonoBehaviour<TordeRel.Dlc1>.Instance.SetAcquired();
		SingletonMonoBehaviour<PlayerProfile>.Instance.SaveProfile();
	}
}
