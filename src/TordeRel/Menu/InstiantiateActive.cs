/// <summary>
/// How GameObjectHelper.Instantiate brings a clone to life (the spelling is the framework's).
/// Active: the clone is live at once, so its Awake runs before it is placed under its parent.
/// BeforeStart: the clone is placed, positioned and named while inactive and activated afterwards, so its Awake
/// already sees its place; its Start follows as usual.
/// </summary>
public enum InstiantiateActive
{
	Active,
	BeforeStart
}
