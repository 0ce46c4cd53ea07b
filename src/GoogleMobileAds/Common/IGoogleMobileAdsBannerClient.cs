/*
 * Declares the banner operations a platform client supplies: create a view for an ad unit, size
 * and position, then load, show, hide and destroy it.
 */
namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    internal interface IGoogleMobileAdsBannerClient
    {
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
