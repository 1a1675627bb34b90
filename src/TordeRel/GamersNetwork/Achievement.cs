namespace TordeRel.GamersNetwork
{
	// An achievement as the gamers network knows it: how far the player has got (0 - 100)
	public class Achievement
	{
		public float percent;
	}
}
