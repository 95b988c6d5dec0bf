/*
 * Checks the menu and rate-screen scripts through Level. Each test loads a level and adds the
 * script to a thing at the origin or to a new object. It then clicks in world or screen
 * coordinates and reads the loaded level, played clips, PlayerPrefs, sprites, GUI labels or the
 * quit flag.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void AnIconPlaysItsClipAndLoadsItsLevel()
	{
		// Each pair is an icon name and the level its click loads; the level is loaded afresh for
		// each.
		foreach (string[] iconLevel in new[] { new[] { "ikona_bilet", "scene3" }, new[] { "ikona_menu2", "scene_menu2" } })
		{
			Level.Load("scene_menu1");
			AudioSource audio = Level.audio;
			AudioClip click = new AudioClip { name = "click" };
			Level.Thing(iconLevel[0], 0, 0).AddComponent<MenuIconChoice>().audioClip = click;
			Level.Click(0, 0);
			Assert.Equal(iconLevel[1], Application.loadedLevelName);
			Assert.Equal(new[] { click }, audio.playing);
		}

		// An icon name outside the known ones loads nothing and plays nothing.
		Level.Load("scene_menu1");
		Level.Thing("ikona_nieznana", 0, 0).AddComponent<MenuIconChoice>();
		Level.Click(0, 0);
		Assert.Equal("scene_menu1", Application.loadedLevelName);
		Assert.Empty(Level.audio.playing);
	}

	[Fact]
	public void TheExitIconQuits()
	{
		Level.Load("scene_menu1");
		Level.Thing("ikona_wyjscie", 0, 0).AddComponent<ExitIconTouch>();
		// (3, 3) misses the unit collider at the origin.
		Level.Click(3, 3);
		Assert.False(Application.quitCalled);
		Level.Click(0, 0);
		Assert.True(Application.quitCalled);
	}

	[Fact]
	public void TheLanguageButtonStepsThroughTheLanguages()
	{
		Level.Load("scene_menu1");
		// Saved before the first frame, lang 1 shows flags[1] and writes en as langname.
		PlayerPrefs.SetInt("lang", 1);
		Sprite[] flags = { new Sprite { name = "pl" }, new Sprite { name = "en" }, new Sprite { name = "fr" } };
		GameObject button = Level.Thing("jezyk", 0, 0);
		languagechoice choice = button.AddComponent<languagechoice>();
		choice.langsprite = flags;
		choice.langname = new[] { "pl", "en", "fr" };
		Level.Frames(1);
		Assert.Same(flags[1], button.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal("en", PlayerPrefs.GetString("langname"));

		// Clicks step from 1 to 2, wrap to 0 past the last of three, then go to 1.
		foreach (int lang in new[] { 2, 0, 1 })
		{
			Level.Click(0, 0);
			Assert.Equal(lang, PlayerPrefs.GetInt("lang"));
			Assert.Equal(choice.langname[lang], PlayerPrefs.GetString("langname"));
			Assert.Same(flags[lang], button.GetComponent<SpriteRenderer>().sprite);
		}
	}

	[Fact]
	public void TheRateScreenIsLabelledInTheSavedLanguageAndItsButtonsWork()
	{
		Level.Load("scene_rateus");
		PlayerPrefs.SetString("langname", "de");
		new GameObject("rate").AddComponent<ratus>();
		Level.Frames(1);
		Assert.Equal(new[] { "Hilf uns – bewerte uns mit 5 Sternen!", "Zurück" }, GUI.drawnLabels);
		// With no saved langname, the labels fall back to English.
		PlayerPrefs.DeleteAll();
		Level.Frames(1);
		Assert.Equal(new[] { "Help us - give us 5 stars!", "Back" }, GUI.drawnLabels);

		// The upper button spans GUI rows 186 to 306, the lower one rows 390 to 510, from the top.
		Level.ClickScreen(new Vector3(640, 720 - 250, 0));
		// Screen y counts from the bottom, so 720 - 250 is GUI row 250, inside the upper button;
		// it opens the store link and stays in the level.
		Assert.StartsWith("market://details?id=", Application.openedURL);
		Assert.Equal("scene_rateus", Application.loadedLevelName);
		Level.ClickScreen(new Vector3(640, 720 - 450, 0));
		Assert.Equal("scene_menu2", Application.loadedLevelName);
	}

	[Fact]
	public void InAWindowHalfTheDisplaysSizeTheBackButtonStillWorks()
	{
		Level.Load("scene_rateus");
		Screen.SetResolution(640, 360, false);
		new GameObject("rate").AddComponent<ratus>();
		// At half scale the lower button spans window rows 97 to 127 from the top.
		Level.ClickScreen(new Vector3(100, 360 - 110, 0));
		// 360 - 110 is window row 110, inside the lower button.
		Assert.Equal("scene_menu2", Application.loadedLevelName);
	}
}
