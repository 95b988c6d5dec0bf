// Stand-in for the Unity engine (not Unity's code): input. The host sets the touches and the mouse
// for the coming frame; touches last that one frame, the mouse stays as it was set.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static Touch[] current = new Touch[0];
		static readonly Dictionary<int, Vector2> lastPositions = new Dictionary<int, Vector2>();
		static bool held;
		static bool heldBefore;

		public static Touch[] touches
		{
			get { return current; }
		}

		public static int touchCount
		{
			get { return current.Length; }
		}

		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && held && !heldBefore;
		}

		/// <summary>
		/// The touches of the coming frame. Their deltaPosition and deltaTime are worked out from the
		/// finger's position in the frame before and the frame's time step.
		/// </summary>
		public static void SetTouches(params Touch[] touches)
		{
			current = touches;
		}

		public static void SetMouse(Vector3 position, bool pressed)
		{
			mousePosition = position;
			held = pressed;
		}

		internal static bool mouseHeld
		{
			get { return held && heldBefore; }
		}

		internal static bool mouseReleased
		{
			get { return !held && heldBefore; }
		}

		internal static void beginFrame(float deltaTime)
		{
			for (int i = 0; i < current.Length; i++)
			{
				Vector2 last;
				if (current[i].phase != TouchPhase.Began && lastPositions.TryGetValue(current[i].fingerId, out last))
				{
					current[i].deltaPosition = new Vector2(current[i].position.x - last.x, current[i].position.y - last.y);
				}
				current[i].deltaTime = deltaTime;
				lastPositions[current[i].fingerId] = current[i].position;
			}
		}

		internal static void endFrame()
		{
			current = new Touch[0];
			heldBefore = held;
		}
	}
}
