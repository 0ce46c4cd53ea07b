/*
 * Requests an interstitial ad when the menu starts and releases it in OnDestroy. The ad button
 * shows the ad only once it has loaded, and the play button loads the gameplay scene.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class MainMenuScreen : MonoBehaviour {

	InterstitialAd interstitial;

	// Use this for initialization
	void Start () {
		
		interstitial = new InterstitialAd ("ca-app-pub-0000000000000000/0000000000");
		AdRequest request = new AdRequest.Builder ().Build ();
		interstitial.LoadAd (request);

	}

	void OnDestroy () {
		interstitial.Destroy ();
	}
	
    void PlayButtonClicked () {
		
		Application.LoadLevel ("Game Play");
		
	}

    void ShowAdButtonClicked(){
		
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
		
	}
	
}
