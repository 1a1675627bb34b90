// Stand-in for the Pushwoosh push-notification Unity plug-in: only its static settings, which the application
// fills in; no notifications are registered or received here.
using UnityEngine;

public class Pushwoosh : MonoBehaviour
{
	public static bool disabled;
	public static string APP_CODE = string.Empty;
	public static string GCM_PROJECT_NUMBER = string.Empty;
}
