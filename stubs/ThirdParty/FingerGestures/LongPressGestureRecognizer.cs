// Stand-in for FingerGestures 2.x's LongPressGestureRecognizer (OldFingerGestures copy): raises OnLongPress when the
// finger has been held down in one place.
using UnityEngine;

namespace OldFingerGestures
{
	public class LongPressGestureRecognizer : GestureRecognizer
	{
		public delegate void EventDelegate(LongPressGestureRecognizer source);

		public event EventDelegate OnLongPress;

		// Also send the OnLongPress message to the recognizer's object.
		public bool UseSendMessage;

		internal void RecognizeLongPress(Vector2 position)
		{
			StartPosition = position;
			Position = position;
			if (OnLongPress != null)
			{
				OnLongPress(this);
			}
			if (UseSendMessage)
			{
				gameObject.SendMessage("OnLongPress");
			}
		}
	}
}
