namespace TordeRel.AdProvider
{
	// The ad classes each ad network implementation is plugged into
	public enum ImplementationClass
	{
		EntryScene,
		StartMenu,
		StartMenuAlwaysPreventShow,
		Gameplay,
		GoalReached,
		GoalFailed,
		PromoScreen,
		MoreAppsScreen
	}
}
