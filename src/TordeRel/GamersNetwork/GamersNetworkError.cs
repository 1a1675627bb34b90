namespace TordeRel.GamersNetwork
{
	public enum GamersNetworkError
	{
		AllRight,
		ImplementationNotFoundOnGameObject
	}
}
