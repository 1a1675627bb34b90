// Stand-in for the Unity engine (UnityEngine.UI.dll): the one uGUI control the scripts use.
namespace UnityEngine.UI
{
	public class Slider : MonoBehaviour
	{
		public float minValue = 0f;
		public float maxValue = 1f;
		float currentValue;

		public float value
		{
			get { return currentValue; }
			set { currentValue = Mathf.Clamp(value, minValue, maxValue); }
		}
	}
}
