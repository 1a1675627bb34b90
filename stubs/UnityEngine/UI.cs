// Stand-in for the Unity engine (UnityEngine.UI.dll): the two uGUI controls the scene uses.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Slider : MonoBehaviour
	{
		public float minValue = 0f;
		public float maxValue = 1f;
		public UnityEvent<float> onValueChanged = new UnityEvent<float>();
		float currentValue;

		public float value
		{
			get { return currentValue; }
			set
			{
				float newValue = Mathf.Clamp(value, minValue, maxValue);
				if (newValue != currentValue)
				{
					currentValue = newValue;
					onValueChanged.Invoke(newValue);
				}
			}
		}
	}

	// onClick is raised when the object is clicked (the host's click on its collider).
	public class Button : MonoBehaviour
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent : UnityEvent
		{
		}

		void OnMouseUpAsButton()
		{
			onClick.Invoke();
		}
	}
}
