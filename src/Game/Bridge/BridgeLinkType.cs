// The materials a link of the bridge is built from.
public enum BridgeLinkType
{
	Road,
	Wood,
	Steel,
	Cable,
}
