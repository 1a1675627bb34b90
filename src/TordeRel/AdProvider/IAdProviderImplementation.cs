namespace TordeRel.AdProvider
{
	// An ad network as the AdProvider uses it; each show call answers whether it showed something
	public interface IAdProviderImplementation
	{
		void CacheMoreApps();
		bool ShowFullscreenAd(AdLocation location);
		bool ShowPromotion(AdLocation location);
		bool ShowMoreApps();
	}
}
