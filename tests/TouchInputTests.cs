/*
 * Puts TouchInput on the camera with a mask of every layer. It checks that touches reach the menu
 * scripts as clicks and a TouchElement as drags.
 */
using UnityEngine;
using Xunit;

public class TouchInputTests
{
	static void loadWithTouchInput(string level)
	{
		Level.Load(level);
		Level.camera.gameObject.AddComponent<TouchInput>().touchInputMask = ~0;
	}

	[Fact]
	public void ATapReachesTheMenuIconAndTheLanguageButton()
	{
		loadWithTouchInput("scene_menu1");
		GameObject button = Level.Thing("jezyk", 3, 0);
		languagechoice choice = button.AddComponent<languagechoice>();
		choice.langsprite = new[] { new Sprite(), new Sprite() };
		choice.langname = new[] { "pl", "en" };
		Level.Thing("ikona_bilet", -3, 0).AddComponent<MenuIconChoice>();
		Level.Frames(1);
		Level.Touch(3, 0, TouchPhase.Began);
		// While the touch is held the language stays 0; the step to en comes on Ended.
		Level.Touch(3, 0, TouchPhase.Stationary);
		Assert.Equal(0, PlayerPrefs.GetInt("lang"));
		Level.Touch(3, 0, TouchPhase.Ended);
		Assert.Equal("en", PlayerPrefs.GetString("langname"));

		Level.Tap(-3, 0);
		Assert.Equal("scene3", Application.loadedLevelName);
	}

	[Fact]
	public void AHeldTouchLeadsATouchElement()
	{
		loadWithTouchInput("scene9");
		GameObject element = Level.Thing("jaszczurka", 0, 0);
		element.transform.position = new Vector3(0, 0, 2);
		element.AddComponent<TouchElement>();
		Level.Touch(0, 0, TouchPhase.Began);
		// The mouse is moved to the same point as the touch.
		Input.SetMouse(Level.camera.WorldToScreenPoint(new Vector3(0.5f, 0.25f, 0)), false);
		Level.Touch(0.5f, 0.25f, TouchPhase.Moved);
		Assert.Equal(Color.green, Level.Colour(element));
		Vector3 position = element.transform.position;
		Assert.Equal(0.5f, position.x, 3);
		Assert.Equal(0.25f, position.y, 3);
		// x and y follow the touch, while z keeps its 2.
		Assert.Equal(2, position.z);
	}
}
