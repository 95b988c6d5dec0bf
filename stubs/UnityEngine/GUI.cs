// Stand-in for the Unity engine (not Unity's code): immediate-mode GUI. Nothing is drawn: the labels
// of the last pass are kept, and a button is pressed when the mouse is released over it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
	}

	public class GUISkin
	{
		public GUIStyle textField = new GUIStyle();
		public GUIStyle textArea = new GUIStyle();
		public GUIStyle button = new GUIStyle();
		public GUIStyle box = new GUIStyle();
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public static class GUI
	{
		public static readonly GUISkin skin = new GUISkin();

		/// <summary>
		/// The labels of the boxes and buttons seen in the last GUI pass, in order. One drawn at
		/// zero scale covers no pixel and is not seen.
		/// </summary>
		public static readonly List<string> drawnLabels = new List<string>();

		public static Matrix4x4 matrix { get; set; }

		public static void Box(Rect position, string text)
		{
			draw(position, text);
		}

		/// <summary>
		/// GUI coordinates run down from the top of the screen, through the inverse of matrix.
		/// </summary>
		public static bool Button(Rect position, string text)
		{
			draw(position, text);
			Vector3 mouse = Input.mousePosition;
			Vector2 point = new Vector2((mouse.x - matrix.translation.x) / matrix.scale.x, (Screen.height - mouse.y - matrix.translation.y) / matrix.scale.y);
			return Input.mouseReleased && position.Contains(point);
		}

		static void draw(Rect position, string text)
		{
			if (position.width * matrix.scale.x > 0 && position.height * matrix.scale.y > 0)
			{
				drawnLabels.Add(text);
			}
		}
	}
}
