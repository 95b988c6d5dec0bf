// Stand-in for the Unity engine (not Unity's code): the frame loop, the engine's part that a host
// drives. A frame runs Start once for each new script, Update, physics contacts, mouse messages and
// OnGUI, on enabled scripts of active objects, then advances the clock.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static GameObject mouseTarget;

		public static void RunFrame(float deltaTime)
		{
			Input.beginFrame(deltaTime);
			List<MonoBehaviour> behaviours = running();
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (isRunning(behaviour) && started.Add(behaviour))
				{
					behaviour.receive("Start", null);
				}
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (isRunning(behaviour))
				{
					behaviour.receive("Update", null);
				}
			}
			Physics2D.simulate();
			mouseMessages();
			GUI.drawnLabels.Clear();
			foreach (MonoBehaviour behaviour in running())
			{
				if (isRunning(behaviour))
				{
					GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(1, 1, 1));
					behaviour.receive("OnGUI", null);
				}
			}
			Input.endFrame();
			Time.time += deltaTime;
		}

		static bool isRunning(MonoBehaviour behaviour)
		{
			return behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> running()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject gameObject in GameObject.all)
			{
				foreach (Component component in gameObject.components)
				{
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (behaviour != null && isRunning(behaviour))
					{
						found.Add(behaviour);
					}
				}
			}
			return found;
		}

		/// <summary>
		/// OnMouseDown goes to the object whose collider is under the mouse; that object then gets
		/// OnMouseDrag while the button is held and OnMouseUp when it is released.
		/// </summary>
		static void mouseMessages()
		{
			Camera camera = Camera.main;
			if (Input.GetMouseButtonDown(0) && camera)
			{
				Vector2 point = camera.ScreenToWorldPoint(Input.mousePosition);
				RaycastHit2D hit = Physics2D.Linecast(point, point, ~0);
				mouseTarget = hit ? hit.collider.gameObject : null;
				if (mouseTarget)
				{
					mouseTarget.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
				}
			}
			else if (Input.mouseHeld && mouseTarget)
			{
				mouseTarget.SendMessage("OnMouseDrag", SendMessageOptions.DontRequireReceiver);
			}
			if (Input.mouseReleased && mouseTarget)
			{
				mouseTarget.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
				mouseTarget = null;
			}
		}
	}
}
