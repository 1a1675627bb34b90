using UnityEngine;

namespace TordeRel.AdProvider
{
	// Base of the ad network components on the AdProvider's game object
	public abstract class AdProviderImplementationBase : MonoBehaviour, IAdProviderImplementation
	{
		// Starts the network's SDK
		public abstract void Initialize();

		// Loads the fullscreen ads (and promotions) of every location; force loads them again even where one is ready
		public abstract void CacheAllFullscreenAds(bool force);

		public abstract void CacheMoreApps();
		public abstract bool ShowFullscreenAd(AdLocation location);
		public abstract bool ShowPromotion(AdLocation location);
		public abstract bool ShowMoreApps();
	}
}
