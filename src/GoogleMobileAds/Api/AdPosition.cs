namespace GoogleMobileAds.Api
{
    /// <summary>
    ///     Represents a banner's vertical and horizontal position within its parent
    ///     view. This position will determine how it is displayed within its parent
    ///     view, anchored vertically and horizontally. If it overlays its parent, it
    ///     will appear along the edges of its parent along the vertical and horizontal
    ///     positions indicated by <see cref="AdPosition" />.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        ///     Positions the banner at the top (and centered horizontally) of its parent.
        /// </summary>
        Top = 0,

        /// <summary>
        ///     Positions the banner at the bottom (and centered horizontally) of its parent.
        /// </summary>
        Bottom = 1,

        /// <summary>
        ///     Positions the banner at the top and left of its parent.
        /// </summary>
        TopLeft = 2,

        /// <summary>
        ///     Positions the banner at the top and right of its parent.
        /// </summary>
        TopRight = 3,

        /// <summary>
        ///     Positions the banner at the bottom and left its parent.
        /// </summary>
        BottomLeft = 4,

        /// <summary>
        ///     Positions the banner at the bottom and right its parent.
        /// </summary>
        BottomRight = 5
    }
}
