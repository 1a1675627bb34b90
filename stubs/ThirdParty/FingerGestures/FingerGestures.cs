// Stand-in for FingerGestures 2.x (William Ravaine), the copy the game keeps in namespace OldFingerGestures: the static
// finger-up event, plus the host's input API that plays a finger's gestures to the live recognizers.
using System.Collections.Generic;
using UnityEngine;

namespace OldFingerGestures
{
	public class FingerGestures : MonoBehaviour
	{
		public delegate void FingerUpEventHandler(int fingerIndex, Vector2 fingerPos, float timeHeldDown);

		public static event FingerUpEventHandler OnFingerUp;

		static bool isFingerDown;
		static float fingerDownTime;

		// The finger held down at screenPos long enough: every live long-press recognizer recognizes it.
		public static void SimulateLongPress(Vector2 screenPos)
		{
			PutFingerDown();
			foreach (LongPressGestureRecognizer recognizer in LiveRecognizers<LongPressGestureRecognizer>())
			{
				recognizer.RecognizeLongPress(screenPos);
			}
		}

		// The finger, put down at 'from', has moved to 'to': every live drag recognizer reports the move.
		public static void SimulateDragMove(Vector2 from, Vector2 to)
		{
			PutFingerDown();
			foreach (DragGestureRecognizer recognizer in LiveRecognizers<DragGestureRecognizer>())
			{
				recognizer.RecognizeDragMove(from, to);
			}
		}

		// The finger is lifted at pos: a drag in progress ends there, then OnFingerUp is raised.
		public static void SimulateFingerUp(Vector2 pos)
		{
			float timeHeldDown = isFingerDown ? Time.time - fingerDownTime : 0.0f;
			isFingerDown = false;

			foreach (DragGestureRecognizer recognizer in LiveRecognizers<DragGestureRecognizer>())
			{
				recognizer.EndDrag(pos);
			}

			if (OnFingerUp != null)
			{
				OnFingerUp(0, pos, timeHeldDown);
			}
		}

		static void PutFingerDown()
		{
			if (!isFingerDown)
			{
				isFingerDown = true;
				fingerDownTime = Time.time;
			}
		}

		static List<T> LiveRecognizers<T>() where T : GestureRecognizer
		{
			var live = new List<T>();
			foreach (T recognizer in FindObjectsOfType<T>())
			{
				if (recognizer.enabled)
				{
					live.Add(recognizer);
				}
			}
			return live;
		}
	}
}
