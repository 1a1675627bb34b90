public static class DeviceInput
{
	// Phones and tablets: driven by fingers (the framework's touch-pad platforms).
	public static bool IsPlatformWithTouchInput()
	{
		return UnityExtensions.IsPlatformWithTouchPad();
	}
}
