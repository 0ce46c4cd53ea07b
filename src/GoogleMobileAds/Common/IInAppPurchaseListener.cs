namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// The in-app purchase Listener interface.
    /// </summary>
    internal interface IInAppPurchaseListener
    {
        /// <summary>
        /// Callback for when in-app purchase has been completed.
        /// </summary>
        /// <param name="result">in-app purchase Result object.</param>
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Callback for when in-app purchase has been initiated to check for valid products.
        /// </summary>
        /// <param name="sku">in-app product purchase sku.</param>
        bool FireIsValidPurchase(string sku);
    }
}
