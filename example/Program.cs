// The start: does the engine's part for level scene4. It builds the level in code as the level
// would hold it, runs its frames, gives a player's taps and a drag, and prints what the player gets.
using System;
using UnityEngine;

static class Program
{
	static void Main(string[] args)
	{
		string lang = args.Length > 0 ? args[0] : "en";
		PlayerPrefs.SetString("langname", lang);
		Application.LoadLevel("scene4");

		GameObject cam = new GameObject("Main Camera");
		cam.transform.position = new Vector3(0, 0, -10);
		Camera camera = cam.AddComponent<Camera>();
		AudioSource audio = cam.AddComponent<AudioSource>();
		cam.AddComponent<TouchInput>().touchInputMask = ~0;

		LanguagePackSingleton pack = new GameObject("languagepack").AddComponent<LanguagePackSingleton>();
		pack.langname = new[] { lang };
		pack.clips = new[] { new AudioClip { name = "scene4", length = 3 } };

		GameObject biale = new GameObject("biale");
		biale.layer = 5;
		biale.AddComponent<GUIText>();
		biale.AddComponent<BoxCollider2D>().size = new Vector2(18, 10);
		biale.AddComponent<TextLanguage>();

		GameObject lion = thing("lion", -4, 1, 1), zebra = thing("zebra", -4, -2, 1), paddock = thing("paddock", 3, 0, 0);
		paddock.GetComponent<BoxCollider2D>().size = new Vector2(3, 3);
		DaD dad = new GameObject("rules").AddComponent<DaD>();
		dad.touchInputMask = 1;
		dad.behaviours = new[] { drop(lion, paddock), drop(zebra, paddock) };
		dad.complexbehaviours = new DaDElementComplex[0];
		dad.pairbehaviours = new DaDPair[0];

		frames(5);
		Console.WriteLine("Task:" + string.Join("", GUI.drawnLabels).Replace("\n", "\n  "));
		Console.WriteLine("Voice: " + (audio.playing.Count > 0 ? audio.playing[0].name : "none"));
		frames(20);
		touch(camera, new Vector3(0, -4, 0), TouchPhase.Began);
		touch(camera, new Vector3(0, -4, 0), TouchPhase.Ended);
		Console.WriteLine("After a tap the task is " + (GUI.drawnLabels.Count > 0 ? "still shown" : "closed"));

		Console.WriteLine("Before: " + states(lion, zebra, paddock));
		touch(camera, lion.transform.position, TouchPhase.Began);
		for (int x = -3; x <= 3; x += 2)
		{
			touch(camera, new Vector3(x, 0.5f, 0), TouchPhase.Moved);
		}
		touch(camera, paddock.transform.position, TouchPhase.Ended);
		Console.WriteLine("After dragging the lion onto the paddock: " + states(lion, zebra, paddock));
	}

	static GameObject thing(string name, float x, float y, int state)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<BoxCollider2D>();
		g.AddComponent<DaDState>().state = state;
		return g;
	}

	static DaDElement drop(GameObject animal, GameObject paddock)
	{
		DaDElement rule = new DaDElement { dragType = DadDragType.DROP, source = animal, destation = paddock };
		rule.myStateFrom = rule.myStateTo = 1;
		rule.destationStateTo = 99;
		rule.stateTo = new[] {
			new DaDAction { obj = animal, actionType = DadActionType.SET, value = 2 },
			new DaDAction { obj = paddock, actionType = DadActionType.ADD, value = 1 } };
		return rule;
	}

	static void frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.RunFrame(0.1f);
		}
	}

	static void touch(Camera camera, Vector3 world, TouchPhase phase)
	{
		Input.SetTouches(new Touch { position = camera.WorldToScreenPoint(world), phase = phase });
		frames(1);
	}

	static string states(params GameObject[] things)
	{
		string text = "";
		foreach (GameObject g in things)
		{
			text += g.name + " " + g.GetComponent<DaDState>().state + "  ";
		}
		return text;
	}
}
