// BridgeSerializer.cs and BridgeTools.cs import these namespaces; nothing from them is named.
namespace BridgeConstructor.SharedData
{
	internal static class _NamespaceMarker_SharedData
	{
	}
}

namespace BridgeConstructor.CloudStorage
{
	internal static class _NamespaceMarker_CloudStorage
	{
	}
}

namespace BridgeConstructor.Tutorial
{
	internal static class _NamespaceMarker_Tutorial
	{
	}
}
