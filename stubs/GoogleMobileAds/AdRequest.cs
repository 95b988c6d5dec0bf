// Stand-in for the Google Mobile Ads plug-in (not its code): a request carries nothing and is sent
// nowhere.
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	/// <summary>
	/// Named by the banner client interface; no banner is made here.
	/// </summary>
	public class AdSize { }
}
