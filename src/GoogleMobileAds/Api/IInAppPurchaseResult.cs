namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The in-app purchase result.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets in-app product sku.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Indicates the end of in-app purchase.
        /// </summary>
        void FinishPurchase();
    }
}
