// The reward for buying the trains DLC
public static class Dlc2TrainsSplashScreenButtonHandler
{
	public static void GiveDlc2TrainsPurchaseReward()
	{
		SingletonMonoBehaviour<TordeRel.Dlc2Trains>.Instance.SetAcquired();
		SingletonMonoBehaviour<PlayerProfile>.Instance.SaveProfile();
	}
}
