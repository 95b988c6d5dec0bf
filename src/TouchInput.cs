using UnityEngine;
using System.Collections;

/// <summary>
/// Put on the camera: sends OnTouchStay(position) to the object under a held touch, and OnTouchExit
/// to each object touched in the last frame and not in this one.
/// </summary>
public class TouchInput : MonoBehaviour {

	public LayerMask touchInputMask;

	ArrayList touchedLast = new ArrayList();

	void Update () {
		ArrayList touched = new ArrayList();
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) continue;
			RaycastHit2D hit = hitObject(touch.position);
			if (hit) {
				GameObject g = hit.collider.gameObject;
				touched.Add(g);
				if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary) {
					g.SendMessage("OnTouchStay", touch.position, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		foreach (GameObject g in touchedLast) {
			// A level loaded by an earlier OnTouchExit has unloaded the rest.
			if (g && !touched.Contains(g)) {
				g.SendMessage("OnTouchExit", SendMessageOptions.DontRequireReceiver);
			}
		}
		touchedLast = touched;
	}

	RaycastHit2D hitObject(Vector2 position)
	{
		Ray ray = Camera.main.ScreenPointToRay(position);
		Vector2 start = new Vector2(ray.origin.x-0.3f, ray.origin.y-0.3f);
		Vector2 end = new Vector2(ray.origin.x+0.3f, ray.origin.y+0.3f);
		return Physics2D.Linecast(start, end, touchInputMask);
	}
}
