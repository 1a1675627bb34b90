// Stand-in for the Unity engine (UnityEngine.dll): immediate-mode GUI that draws nothing; buttons and toggles
// answer the clicks the host queued for their labels, a text field takes the text the host typed.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft = 0,
		UpperCenter = 1,
		MiddleCenter = 4
	}

	public sealed class GUIStyle
	{
		public GUIStyle()
		{
		}

		public GUIStyle(GUIStyle other)
		{
			alignment = other.alignment;
			wordWrap = other.wordWrap;
			fontSize = other.fontSize;
		}

		public TextAnchor alignment { get; set; }
		public bool wordWrap { get; set; }
		public int fontSize { get; set; }
	}

	public sealed class GUISkin : Object
	{
		public GUIStyle box { get; } = new GUIStyle { alignment = TextAnchor.UpperCenter };
		public GUIStyle button { get; } = new GUIStyle { alignment = TextAnchor.MiddleCenter };
	}

	// A width or height asked of a layout control; the stand-in lays nothing out.
	public sealed class GUILayoutOption
	{
	}

	public class GUI
	{
		internal static readonly List<string> queuedClicks = new List<string>();
		internal static readonly List<string> drawnTexts = new List<string>();
		internal static string typedText;
		static GUISkin currentSkin;

		public static GUISkin skin
		{
			get
			{
				if (!currentSkin)
				{
					currentSkin = new GUISkin();
				}
				return currentSkin;
			}
		}

		public static Color color { get; set; } = Color.white;
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

		internal static void Reset()
		{
			queuedClicks.Clear();
			typedText = null;
			drawnTexts.Clear();
			currentSkin = null;
			color = Color.white;
			matrix = Matrix4x4.identity;
		}

		internal static void BeginFrame()
		{
			drawnTexts.Clear();
		}

		// Records the control's text; a click queued for this label is consumed by the first control drawn with it.
		internal static bool Draw(string text, bool clickable)
		{
			drawnTexts.Add(text ?? "");
			return clickable && text != null && queuedClicks.Remove(text);
		}

		public static bool Button(Rect position, string text)
		{
			return Draw(text, true);
		}

		public static void Label(Rect position, string text)
		{
			Draw(text, false);
		}

		// The text the host typed goes into the first text field drawn after it (the field with the keyboard focus).
		public static string TextField(Rect position, string text)
		{
			text += typedText;
			typedText = null;
			Draw(text, false);
			return text;
		}

		public static bool Toggle(Rect position, bool value, string text)
		{
			return Draw(text, true) ? !value : value;
		}
	}

	public class GUILayout
	{
		static int depth;

		static void End()
		{
			if (depth == 0)
			{
				Debug.LogError("EndLayoutGroup: BeginLayoutGroup must be called first.");
				return;
			}
			depth--;
		}

		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }

		// Nothing is laid out, so a space takes no room.
		public static void Space(float pixels)
		{
		}

		public static void BeginHorizontal(params GUILayoutOption[] options) { depth++; }
		public static void EndHorizontal() { End(); }
		public static void BeginVertical(params GUILayoutOption[] options) { depth++; }
		public static void EndVertical() { End(); }
		public static void BeginArea(Rect screenRect) { depth++; }
		public static void EndArea() { End(); }

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			return GUI.Draw(text, true);
		}

		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			return GUI.Draw(text, true);
		}

		public static void Box(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			GUI.Draw(text, false);
		}
	}
}
