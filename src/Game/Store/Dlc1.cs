namespace TordeRel
{
	// Slope Mania, the first DLC world: acquired when the store reports it purchased or a service code unlocks it
	// (PlayerProfile applies its saved service-code unlock again at every start)
	public class Dlc1 : SingletonMonoBehaviour<Dlc1>
	{
		private bool acquired;

		public bool IsAcquired()
		{
			return acquired || InAppStoreManager.IsPurchasedInStore(InAppStoreManager.Product.Dlc1);
		}

		public void SetAcquired()
		{
			acquired = true;
		}

		// The juggernaut's progress counts in a region's world: in the default world once it is completed with trucks,
		// in the other worlds from the start
		public static bool IsJuggernautEnablementWorldConditionFulfilled(int region, PlayerProfile playerProfile)
		{
			return !RegionLoader.IsDefaultWorldRegion(region) || playerProfile.IsDefaultWorldCompletedWithTrucks();
		}
	}
}
