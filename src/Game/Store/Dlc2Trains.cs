namespace TordeRel
{
	// The trains DLC world: acquired when the store reports it purchased or a service code unlocks it
	// (PlayerProfile applies its saved service-code unlock again at every start)
	public class Dlc2Trains : SingletonMonoBehaviour<Dlc2Trains>
	{
		private bool acquired;

		public bool IsAcquired()
		{
			return acquired || InAppStoreManager.IsPurchasedInStore(InAppStoreManager.Product.Dlc2Trains);
		}

		public void SetAcquired()
		{
			acquired = true;
		}
	}
}
