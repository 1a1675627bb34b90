using UnityEngine;

namespace TordeRel
{
	// The trains DLC world: acquired when the store reports it purchased or a service code unlocks it; kept in PlayerPrefs
	public class Dlc2Trains : SingletonMonoBehaviour<Dlc2Trains>
	{
		private const string acquiredKey = "Dlc2TrainsAcquired";

		public bool IsAcquired()
		{
			if (PlayerPrefs.GetInt(acquiredKey, 0) == 1)
			{
				return true;
			}
			if (InAppStoreManager.IsPurchasedInStore(InAppStoreManager.Product.Dlc2Trains))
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
	}
}
