using UnityEngine;

// Turns screen positions into positions on the bridge plane (z = 0) seen through the main camera.
public class GameInputController : MonoBehaviour
{
	[Tooltip("The building grid's cell size (world units).")]
	public float gridSize = 1.0f;

	[Tooltip("How near a long press must be to a joint to select it, in centimeters on the screen.")]
	public float longPressSelectionRadiusInCentimeters = 0.8f;

	public bool GetPlanePosition(Vector2 screenPosition, out Vector2 planePosition)
	{
		planePosition = Vector2.zero;

		Camera camera = Camera.main;
		if (camera == null)
		{
			return false;
		}

		Ray ray = camera.ScreenPointToRay(new Vector3(screenPosition.x, screenPosition.y, 0.0f));
		Plane bridgePlane = new Plane(Vector3.forward, Vector3.zero);
		float distance;
		if (!bridgePlane.Raycast(ray, out distance))
		{
			return false;
		}

		Vector3 point = ray.origin + ray.direction * distance;
		planePosition = new Vector2(point.x, point.y);
		return true;
	}

	public bool GetGridAlignedPlanePosition(Vector2 screenPosition, out Vector2 planePosition)
	{
		if (!GetPlanePosition(screenPosition, out planePosition))
		{
			return false;
		}

		planePosition = new Vector2(Mathf.Round(planePosition.x / gridSize) * gridSize, Mathf.Round(planePosition.y / gridSize) * gridSize);
		return true;
	}

	public bool IsJointInsideLongPressScreenSelectionRadius(Vector2 jointPosition, Vector2 planePosition)
	{
		Camera camera = Camera.main;
		if (camera == null)
		{
			return false;
		}

		Vector3 jointOnScreen = camera.WorldToScreenPoint(new Vector3(jointPosition.x, jointPosition.y, 0.0f));
		Vector3 pointOnScreen = camera.WorldToScreenPoint(new Vector3(planePosition.x, planePosition.y, 0.0f));
		float distance = Vector2.Distance(new Vector2(jointOnScreen.x, jointOnScreen.y), new Vector2(pointOnScreen.x, pointOnScreen.y));
		return distance <= longPressSelectionRadiusInCentimeters * ScreenDimension.GetDotsPerCentimeter();
	}
}
