/*
 * Loads scene3 with a language pack, a biale text box with TextLanguage and a showinfo button. It
 * checks the task label drawn and the voice clip played. It also checks how a press or the info
 * button hides them or brings them back.
 */
using UnityEngine;
using Xunit;

public class TaskOverlayTests
{
	static AudioClip[] loadWithOverlay(string lang)
	{
		Level.Load("scene3");
		PlayerPrefs.SetString("langname", lang);
		LanguagePackSingleton pack = new GameObject("pack").AddComponent<LanguagePackSingleton>();
		// For en the clip played is clips[2], the en entry named scene3, not clips[1], which is
		// named scene4; for pl it is clips[0].
		pack.langname = new[] { "pl", "en", "en" };
		pack.clips = new[] { new AudioClip { name = "scene3" }, new AudioClip { name = "scene4" }, new AudioClip { name = "scene3" } };
		GameObject biale = new GameObject("biale");
		biale.AddComponent<GUIText>();
		biale.AddComponent<BoxCollider2D>();
		biale.AddComponent<TextLanguage>();
		Level.Thing("info", 5, 3).AddComponent<showinfo>();
		Level.Frames(1);
		return pack.clips;
	}

	[Fact]
	public void TheTaskShowsWithItsVoiceUntilAPressAfterTwoSecondsAndTheInfoButtonBringsItBack()
	{
		AudioClip[] clips = loadWithOverlay("en");
		Assert.Equal(new[] { "\nBuy tickets to the zoo for yourself \nand your parents. " }, GUI.drawnLabels);
		Assert.Equal(new[] { clips[2] }, Level.audio.playing);

		// A press within two seconds leaves the box; after 20 frames, or 2 s, the next press
		// clears the label and stops the voice.
		Level.Click(0, -4);
		Assert.Single(GUI.drawnLabels);
		Level.Frames(20);
		Level.Click(0, -4);
		Assert.Empty(Level.audio.playing);
		Assert.Empty(GUI.drawnLabels);

		PlayerPrefs.SetString("langname", "pl");
		// The info button shows the task again in the language now saved.
		Level.Click(5, 3);
		Assert.Equal(new[] { "\nKup bilet dla siebie oraz rodziców \ni wejdź do ZOO. " }, GUI.drawnLabels);
		Assert.Equal(new[] { clips[0] }, Level.audio.playing);
	}

	[Fact]
	public void WithNoSavedLanguageTheBoxHasNoTaskAndNoVoice()
	{
		loadWithOverlay("");
		// An empty langname leaves only the newline and space.
		Assert.Equal(new[] { "\n " }, GUI.drawnLabels);
		Assert.Empty(Level.audio.playing);
	}

	[Fact]
	public void InAWindowHalfTheDisplaysSizeTheTaskStillShows()
	{
		loadWithOverlay("en");
		Screen.SetResolution(640, 360, false);
		Level.Frames(1);
		Assert.Single(GUI.drawnLabels);
	}
}
