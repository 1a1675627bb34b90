// Stand-in for FingerGestures 2.x's DragGestureRecognizer (OldFingerGestures copy): raises OnDragMove while the
// finger is dragged; StartPosition is where the drag began.
using UnityEngine;

namespace OldFingerGestures
{
	public class DragGestureRecognizer : GestureRecognizer
	{
		public delegate void EventDelegate(DragGestureRecognizer source);

		public event EventDelegate OnDragMove;

		bool isDragging;

		internal void RecognizeDragMove(Vector2 from, Vector2 to)
		{
			isDragging = true;
			StartPosition = from;
			Position = to;
			if (OnDragMove != null)
			{
				OnDragMove(this);
			}
		}

		// The finger is lifted: the drag ends where it is.
		internal void EndDrag(Vector2 position)
		{
			if (isDragging)
			{
				Position = position;
				isDragging = false;
			}
		}
	}
}
