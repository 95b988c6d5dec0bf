/*
 * Loads three levels in turn, with newbanerold and ShowInterestial on a new object each time. It
 * then reads the static newbanerold.interstitial, whose load and show counts carry across the
 * loads.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class AdTests
{
	static void loadWithAds(string level)
	{
		Level.Load(level);
		GameObject ads = new GameObject("ads");
		ads.AddComponent<newbanerold>().adUnitId = "unit-1";
		ads.AddComponent<ShowInterestial>();
		Level.Frames(1);
	}

	[Fact]
	public void TheInterstitialShowsAtMostEveryTenMinutesAndNotInTheFirstLevel()
	{
		FieldInfo lastTime = typeof(ShowInterestial).GetField("lastTime", BindingFlags.NonPublic | BindingFlags.Static);
		// Backdated by 11 minutes, so scene3 may show the advert; scene4 follows that showing
		// within a few 0.1 s frames.
		lastTime.SetValue(null, DateTime.Now.AddMinutes(-11));
		loadWithAds("scene_menu1");
		Assert.Equal("unit-1", newbanerold.interstitial.adUnitId);
		Assert.Equal(1, newbanerold.interstitial.loaded);
		Assert.Equal(0, newbanerold.interstitial.shown);

		loadWithAds("scene3");
		Assert.Equal(1, newbanerold.interstitial.shown);
		Assert.Equal(2, newbanerold.interstitial.loaded);

		loadWithAds("scene4");
		Assert.Equal(1, newbanerold.interstitial.shown);
	}
}
