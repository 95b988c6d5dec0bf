using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Does the engine's part for a test: loads a level with a main camera that has an AudioSource,
/// builds objects in it, runs frames and gives a player's clicks and touches.
/// </summary>
static class Level
{
	public static Camera camera;
	public static AudioSource audio;

	public static void Load(string name)
	{
		Application.LoadLevel(name);
		Screen.SetResolution(1280, 720, true);
		PlayerPrefs.DeleteAll();
		Input.SetMouse(new Vector3(0, 0, 0), false);
		Frames(1);
		GameObject cam = new GameObject("Main Camera");
		cam.transform.position = new Vector3(0, 0, -10);
		camera = cam.AddComponent<Camera>();
		audio = cam.AddComponent<AudioSource>();
	}

	/// <summary>
	/// An object with a sprite, a unit box collider and a DaDState.
	/// </summary>
	public static GameObject Thing(string name, float x, float y, int state = 1)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<BoxCollider2D>();
		g.AddComponent<DaDState>().state = state;
		return g;
	}

	public static int State(GameObject g)
	{
		return g.GetComponent<DaDState>().state;
	}

	public static Color Colour(GameObject g)
	{
		return g.GetComponent<Renderer>().material.GetColor("_Color");
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.RunFrame(0.1f);
		}
	}

	public static void Click(float x, float y)
	{
		ClickScreen(camera.WorldToScreenPoint(new Vector3(x, y, 0)));
	}

	public static void ClickScreen(Vector3 position)
	{
		Input.SetMouse(position, true);
		Frames(1);
		Input.SetMouse(position, false);
		Frames(1);
	}

	public static void Touch(float x, float y, TouchPhase phase)
	{
		Input.SetTouches(new Touch { position = camera.WorldToScreenPoint(new Vector3(x, y, 0)), phase = phase });
		Frames(1);
	}

	public static void Tap(float x, float y)
	{
		Touch(x, y, TouchPhase.Began);
		Touch(x, y, TouchPhase.Ended);
	}

	/// <summary>
	/// One finger: down on the first point, through the others, lifted on the last.
	/// </summary>
	public static void Trace(params float[] xy)
	{
		Touch(xy[0], xy[1], TouchPhase.Began);
		for (int i = 2; i < xy.Length; i += 2)
		{
			Touch(xy[i], xy[i + 1], TouchPhase.Moved);
		}
		Touch(xy[xy.Length - 2], xy[xy.Length - 1], TouchPhase.Ended);
	}
}
