// Stand-in for the Google Mobile Ads plug-in (not its code): shows nothing and reaches no network.
// It counts the requests loaded and the times shown, so they can be read.
namespace GoogleMobileAds.Api
{
	public class InterstitialAd
	{
		public readonly string adUnitId;
		public int loaded;
		public int shown;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			loaded++;
		}

		public void Show()
		{
			shown++;
		}
	}
}
