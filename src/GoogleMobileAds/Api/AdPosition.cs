namespace GoogleMobileAds.Api
{
    // The position on the screen where a banner ad will be placed.
    public enum AdPosition
    {
        /// <summary>
        /// Implicit values: Top is 0, so it is the default.
        /// </summary>
        Top,
        Bottom
    }
}
