// Stand-in for the Unity engine (not Unity's code): camera, screen, renderers, animation and sound.
// Nothing is drawn or played: colours, sprites, line points, animator parameters and clips are kept
// so that they can be read back.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// The display is 1280x720; the window fills it unless SetResolution makes it smaller.
	/// </summary>
	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;

		public static Resolution currentResolution
		{
			get { return new Resolution { width = 1280, height = 720 }; }
		}

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	/// <summary>
	/// Orthographic: the screen's height spans twice orthographicSize world units around the camera.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				foreach (GameObject gameObject in GameObject.all)
				{
					Camera camera = gameObject.GetComponent<Camera>();
					if (camera != null && camera.enabled && gameObject.activeInHierarchy)
					{
						return camera;
					}
				}
				return null;
			}
		}

		float unit
		{
			get { return 2 * orthographicSize / Screen.height; }
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x - Screen.width / 2f) * unit, c.y + (position.y - Screen.height / 2f) * unit, c.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(Screen.width / 2f + (position.x - c.x) / unit, Screen.height / 2f + (position.y - c.y) / unit, position.z - c.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), new Vector3(0, 0, 1));
		}
	}

	public class Material
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public void SetColor(string name, Color color)
		{
			colors[name] = color;
		}

		public Color GetColor(string name)
		{
			Color color;
			return colors.TryGetValue(name, out color) ? color : Color.white;
		}
	}

	public class Renderer : Component
	{
		Material own;

		/// <summary>
		/// This renderer's own material, made on first use.
		/// </summary>
		public Material material
		{
			get { return own ?? (own = new Material()); }
		}
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class LineRenderer : Renderer
	{
		Vector3[] points = new Vector3[0];

		public void SetVertexCount(int count)
		{
			points = new Vector3[count];
		}

		public void SetPosition(int index, Vector3 position)
		{
			points[index] = position;
		}

		public Vector3 GetPosition(int index)
		{
			return points[index];
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();

		public void SetInteger(string name, int value)
		{
			integers[name] = value;
		}

		public int GetInteger(string name)
		{
			int value;
			integers.TryGetValue(name, out value);
			return value;
		}
	}

	public class AnimationClip : Object { }

	public class Animation : Behaviour
	{
		string playing;

		public void Play(string animation)
		{
			playing = animation;
		}

		public void CrossFade(string animation)
		{
			playing = animation;
		}

		public bool IsPlaying(string animation)
		{
			return playing == animation;
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// The clips sounding now: PlayOneShot adds one, Stop ends them all.
		/// </summary>
		public readonly List<AudioClip> playing = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip)
		{
			if (clip != null)
			{
				playing.Add(clip);
			}
		}

		public void Stop()
		{
			playing.Clear();
		}
	}
}
