// Stand-in for the Google Mobile Ads plug-in's API, not its code: a plain ad service with no
// network. A loaded interstitial's Show prints a line.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () => new AdRequest ();
		}
	}

	public class InterstitialAd
	{
		bool loaded;

		public InterstitialAd (string adUnitId)
		{
		}

		public void LoadAd (AdRequest request) => loaded = true;

		public bool IsLoaded () => loaded;

		public void Show () => System.Console.WriteLine ("Interstitial ad shown");

		public void Destroy () => loaded = false;
	}
}
