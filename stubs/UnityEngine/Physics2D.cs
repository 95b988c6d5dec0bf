// Stand-in for the Unity engine (not Unity's code): 2D physics over axis-aligned boxes. Linecast finds
// the nearest collider a segment crosses; contacts send OnCollisionEnter2D when two boxes, one of
// them with a Rigidbody2D, begin to overlap.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public Vector2 offset;
		public Vector2 size = new Vector2(1, 1);

		internal Rect box
		{
			get
			{
				Vector3 p = transform.position;
				return new Rect(p.x + offset.x - size.x / 2, p.y + offset.y - size.y / 2, size.x, size.y);
			}
		}
	}

	public class BoxCollider2D : Collider2D { }

	public class PolygonCollider2D : Collider2D { }

	public class Rigidbody2D : Component
	{
		public Vector2 position
		{
			get { return transform.position; }
			set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
		}

		public void MovePosition(Vector2 position)
		{
			this.position = position;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;

		public Transform transform
		{
			get { return collider == null ? null : collider.transform; }
		}

		public static implicit operator bool(RaycastHit2D hit)
		{
			return hit.collider != null;
		}
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public static class Physics2D
	{
		static HashSet<Tuple<Collider2D, Collider2D>> contacts = new HashSet<Tuple<Collider2D, Collider2D>>();

		/// <summary>
		/// The nearest enabled collider of an active object on a layer in layerMask that the segment
		/// from start to end crosses, or touches where the segment is a point.
		/// </summary>
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			RaycastHit2D hit = new RaycastHit2D();
			float nearest = float.MaxValue;
			foreach (Collider2D collider in colliders())
			{
				if ((layerMask & (1 << collider.gameObject.layer)) == 0)
				{
					continue;
				}
				Rect b = collider.box;
				float from = 0, to = 1;
				if (slab(start.x, end.x - start.x, b.x, b.x + b.width, ref from, ref to)
					&& slab(start.y, end.y - start.y, b.y, b.y + b.height, ref from, ref to) && from < nearest)
				{
					nearest = from;
					hit.collider = collider;
				}
			}
			return hit;
		}

		static bool slab(float start, float length, float min, float max, ref float from, ref float to)
		{
			if (length == 0)
			{
				return start >= min && start <= max;
			}
			float a = (min - start) / length, b = (max - start) / length;
			from = Math.Max(from, Math.Min(a, b));
			to = Math.Min(to, Math.Max(a, b));
			return from <= to;
		}

		static List<Collider2D> colliders()
		{
			List<Collider2D> found = new List<Collider2D>();
			foreach (GameObject gameObject in GameObject.all)
			{
				if (gameObject.activeInHierarchy)
				{
					foreach (Component component in gameObject.components)
					{
						Collider2D collider = component as Collider2D;
						if (collider != null && collider.enabled)
						{
							found.Add(collider);
						}
					}
				}
			}
			return found;
		}

		internal static void simulate()
		{
			List<Collider2D> all = colliders();
			HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					GameObject a = all[i].gameObject, b = all[j].gameObject;
					Rect ra = all[i].box, rb = all[j].box;
					if (a == b || (!a.GetComponent<Rigidbody2D>() && !b.GetComponent<Rigidbody2D>())
						|| ra.x >= rb.x + rb.width || rb.x >= ra.x + ra.width || ra.y >= rb.y + rb.height || rb.y >= ra.y + ra.height)
					{
						continue;
					}
					Tuple<Collider2D, Collider2D> pair = Tuple.Create(all[i], all[j]);
					touching.Add(pair);
					if (!contacts.Contains(pair))
					{
						a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b }, SendMessageOptions.DontRequireReceiver);
						b.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a }, SendMessageOptions.DontRequireReceiver);
					}
				}
			}
			contacts = touching;
		}
	}
}
