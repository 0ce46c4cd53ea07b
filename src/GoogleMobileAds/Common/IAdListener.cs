namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Interface for decoupling the Ad wrapper implementation from the Ad.
    /// </summary>
    internal interface IAdListener
    {
        void FireAdLoaded();

        /// <summary>
        /// The only callback carrying data: a message about the load failure.
        /// </summary>
        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }
}
