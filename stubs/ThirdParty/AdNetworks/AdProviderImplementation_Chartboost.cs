// Stand-in for the Chartboost SDK (in-memory ads, see AdNetworkStandIn).
namespace TordeRel.AdProvider
{
	public class AdProviderImplementation_Chartboost : AdNetworkStandIn
	{
	}
}
