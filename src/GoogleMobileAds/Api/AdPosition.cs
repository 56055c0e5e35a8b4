namespace GoogleMobileAds.Api
{
    /// Designates where the banner view will be positioned on the screen
    public enum AdPosition
    {
        /// Positions the ad at the top of the screen.
        Top = 0,
        /// Positions the ad at the bottom of the screen.
        Bottom = 1,
        /// Positions the ad at the top left of the screen.
        TopLeft = 2,
        /// Positions the ad at the top right of the screen.
        TopRight = 3,
        /// Positions the ad at the bottom left of the screen.
        BottomLeft = 4,
        /// Positions the ad at the bottom right of the screen.
        BottomRight = 5,
    }
}
