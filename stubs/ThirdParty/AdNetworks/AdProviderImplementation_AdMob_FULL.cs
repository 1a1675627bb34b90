// Stand-in for the Google AdMob SDK with the full version's ad units (in-memory ads, see AdNetworkStandIn).
namespace TordeRel.AdProvider
{
	public class AdProviderImplementation_AdMob_FULL : AdNetworkStandIn
	{
	}
}
