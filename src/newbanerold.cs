using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Creates and loads the shared interstitial ad that ShowInterestial shows.
/// </summary>
public class newbanerold : MonoBehaviour {

	[SerializeField]
	public string adUnitId;

	public static InterstitialAd interstitial;

	void Start () {
		// Created once: later levels keep the ad loaded so far.
		if(interstitial == null){
			interstitial = new InterstitialAd(adUnitId);
			interstitial.LoadAd(createAdRequest());
		}
	}

	public static AdRequest createAdRequest(){
		return new AdRequest.Builder().Build();
	}
}
