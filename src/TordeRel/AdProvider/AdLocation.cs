namespace TordeRel.AdProvider
{
	// Where in the game an ad is asked for
	public enum AdLocation
	{
		DEFAULT,
		STARTUP,
		GAME_START,
		LEVEL_START,
		LEVEL_FINISHED,
		MainMenu
	}
}
