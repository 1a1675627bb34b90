using UnityEngine;

public static class DeviceInput
{
	// Phones and tablets: driven by fingers.
	public static bool IsPlatformWithTouchInput()
	{
		switch (Application.platform)
		{
			case RuntimePlatform.IPhonePlayer:
			case RuntimePlatform.Android:
			case RuntimePlatform.WP8Player:
			case RuntimePlatform.WSAPlayerX86:
			case RuntimePlatform.WSAPlayerX64:
			case RuntimePlatform.WSAPlayerARM:
				return true;
		}
		return false;
	}
}
