// Stand-in for FingerGestures 2.x's GestureRecognizer (OldFingerGestures copy): where the gesture started and where
// the finger is now, in screen pixels.
using UnityEngine;

namespace OldFingerGestures
{
	public abstract class GestureRecognizer : MonoBehaviour
	{
		public Vector2 StartPosition { get; protected set; }

		public Vector2 Position { get; protected set; }
	}
}
