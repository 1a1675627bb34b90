using UnityEngine;

// The in-game scene's input helpers.
public class Ingame : SingletonMonoBehaviour<Ingame>
{
	public enum FingerOffsetType
	{
		// The pointer's kind is not known: the usual offset.
		Unknown,
		// No offset.
		None,
	}

	[Tooltip("How far above the finger the pointer is on touch screens, in centimeters.")]
	public float fingerOffsetInCentimeters = 1.0f;

	// On touch screens the pointer sits above the finger, so the finger does not hide it.
	public Vector2 PointerPositionWithOffset(Vector2 position, FingerOffsetType type)
	{
		if (type == FingerOffsetType.None || !DeviceInput.IsPlatformWithTouchInput())
		{
			return position;
		}
		return new Vector2(position.x, position.y + fingerOffsetInCentimeters * ScreenDimension.GetDotsPerCentimeter());
	}
}
