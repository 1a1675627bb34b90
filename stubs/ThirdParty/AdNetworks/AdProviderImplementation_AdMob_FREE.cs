// Stand-in for the Google AdMob SDK with the free (demo/trial) version's ad units (in-memory ads, see AdNetworkStandIn).
namespace TordeRel.AdProvider
{
	public class AdProviderImplementation_AdMob_FREE : AdNetworkStandIn
	{
	}
}
