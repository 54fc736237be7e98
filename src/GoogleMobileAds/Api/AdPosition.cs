// Enumeration specifying the where to position a banner ad view.
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Where a banner view is placed on screen. It is passed to CreateBannerView.
    /// </summary>
    public enum AdPosition
    {
        /// Banner position: Top
        Top,

        /// Banner position: Bottom
        Bottom,

        /// Banner position: TopLeft
        TopLeft,

        /// Banner position: TopRight
        TopRight,

        /// Banner position: BottomLeft
        BottomLeft,

        /// Banner position: BottomRight
        BottomRight
    }
}
