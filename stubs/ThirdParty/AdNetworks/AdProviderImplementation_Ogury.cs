// Stand-in for the Ogury SDK (in-memory ads, see AdNetworkStandIn).
namespace TordeRel.AdProvider
{
	public class AdProviderImplementation_Ogury : AdNetworkStandIn
	{
	}
}
