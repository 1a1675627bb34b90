/// <summary>
/// The app's setting for keeping the device awake: how many seconds the screen is kept from dimming after the last
/// input (0: the device sleeps as the system decides).
/// </summary>
public static class PreventSleeping
{
	public static float duration;
}
