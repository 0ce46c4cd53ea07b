namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines Positions that can be used to position the BannerView on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Positions the BannerView at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Positions the BannerView at the bottom of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// Positions the BannerView on the upper-left of the screen
        /// </summary>
        TopLeft,

        /// <summary>
        /// Positions the BannerView on the upper-right of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// Positions the BannerView on the bottom-left of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Positions the BannerView on the bottom-right of the screen.
        /// </summary>
        BottomRight,
    }
}
