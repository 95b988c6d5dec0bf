// Stand-in for the Unity engine (not Unity's code): the object model. An object reads as false once
// destroyed; Instantiate clones a GameObject with its components and children.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		public static Object Instantiate(Object original)
		{
			return ((GameObject)original).clone(null);
		}

		/// <summary>
		/// The components of type T on active objects.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject gameObject in GameObject.all)
			{
				T component = gameObject.GetComponent<T>();
				if (component != null && gameObject.activeInHierarchy)
				{
					found.Add(component);
				}
			}
			return found.ToArray();
		}

		public static void Destroy(Object obj)
		{
			((GameObject)obj).destroy();
		}
	}

	public enum SendMessageOptions { DontRequireReceiver }

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			all.Add(this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			component.receive("Awake", null);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T)
				{
					return (T)(object)component;
				}
			}
			return default(T);
		}

		/// <summary>
		/// Finds a component by its class name or the name of a class it derives from.
		/// </summary>
		public Component GetComponent(string type)
		{
			foreach (Component component in components)
			{
				for (System.Type t = component.GetType(); t != null; t = t.BaseType)
				{
					if (t.Name == type)
					{
						return component;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Only active objects are found.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject gameObject in all)
			{
				if (gameObject.name == name && gameObject.activeInHierarchy)
				{
					return gameObject;
				}
			}
			return null;
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		/// <summary>
		/// Calls the method of that name, private ones too, on every script of this object.
		/// </summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			foreach (Component component in components.ToArray())
			{
				if (!component.destroyed)
				{
					component.receive(methodName, value);
				}
			}
		}

		internal GameObject clone(Transform parent)
		{
			GameObject copy = new GameObject(name + (parent == null ? "(Clone)" : ""));
			copy.layer = layer;
			copy.active = active;
			copy.transform.parent = parent;
			copy.transform.position = transform.position;
			foreach (Component component in components)
			{
				if (component != transform)
				{
					copy.components.Add(component.clone(copy));
				}
			}
			foreach (Transform child in transform)
			{
				child.gameObject.clone(copy.transform);
			}
			foreach (Component component in copy.components.ToArray())
			{
				component.receive("Awake", null);
			}
			return copy;
		}

		internal void destroy()
		{
			if (destroyed)
			{
				return;
			}
			foreach (Transform child in new List<Transform>(transform.children))
			{
				child.gameObject.destroy();
			}
			destroyed = true;
			foreach (Component component in components)
			{
				component.destroyed = true;
			}
			transform.parent = null;
			all.Remove(this);
		}
	}
}
