using UnityEngine;
using System;

public class ShowInterestial : MonoBehaviour
{
	/// <summary>
	/// These static fields outlive scene loads, so the ten-minute gap spans the whole session.
	/// </summary>
	private static bool firstTime;
	private static DateTime lastTime;
	
	static ShowInterestial()
	{
		firstTime=true;
		// Five minutes before now, so the first ad can appear five minutes after start.
		lastTime = DateTime.Now.AddMinutes(-5);
	}
	
	// Use this for initialization
	void Start ()
	{
		// firstTime stays true until the first Update, so the first scene to load never shows an
		// ad.
		if(!firstTime)
		{
			if(DateTime.Now.Subtract(lastTime).TotalMinutes>=10)
			{
				newbanerold.interstitial.Show();
				newbanerold.interstitial.LoadAd(newbanerold.createAdRequest());
				// Restarts the ten-minute wait from this showing.
				lastTime = DateTime.Now;
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(firstTime)
		{
			firstTime = false;
		}
	}
}
