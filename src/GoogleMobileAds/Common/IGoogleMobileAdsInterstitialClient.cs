/*
 * Declares the interstitial operations a platform client supplies: create for an ad unit, load,
 * report loaded state, show, destroy, and register an in-app purchase listener with an Android
 * public key.
 */
namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    using UnityEngine;

    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();

        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
    }
}
