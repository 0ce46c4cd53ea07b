namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The in-app purchase interface.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// Called when an in-app purchase has finished.
        /// </summary>
        /// <param name="result">A Result object through which the purchase(s) should be finished.</param>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Called before an in-app purchase to determine if it is a valid and accessible product.
        /// </summary>
        /// <param name="sku">in-app purchase product sku.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets android public key.
        /// </summary>
        string AndroidPublicKey { get; }
    }
}
