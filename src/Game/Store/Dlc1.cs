using UnityEngine;

namespace TordeRel
{
	// Slope Mania, the first DLC world: acquired when the store reports it purchased or a service code unlocks it;
	// kept in PlayerPrefs
	public class Dlc1 : SingletonMonoBehaviour<Dlc1>
	{
		private const string acquiredKey = "Dlc1Acquired";

		public bool IsAcquired()
		{
			if (PlayerPrefs.GetInt(acquiredKey, 0) == 1)
			{
				return true;
			}
			if (InAppStoreManager.IsPurchasedInStore(InAppStoreManager.Product.Dlc1))
			{
				SetAcquired();
				return true;
			}
			return false;
		}

		public void SetAcquired()
		{
			PlayerPrefs.SetInt(acquiredKey, 1);
			PlayerPrefs.Save();
		}

		// The juggernaut's progress counts in a region's world: in the default world once it is completed with trucks,
		// in the other worlds from the start
		public static bool IsJuggernautEnablementWorldConditionFulfilled(int region, PlayerProfile playerProfile)
		{
			return !RegionLoader.IsDefaultWorldRegion(region) || playerProfile.IsDefaultWorldCompletedWithTrucks();
		}
	}
}
