namespace GoogleMobileAds.Api
{
    /// <summary>
    ///     Represents the gender of the user of this app.
    /// </summary>
    public enum Gender
    {
        /// <summary>Unknown Gender setting.</summary>
        Unknown = 0,

        /// <summary>Male.</summary>
        Male = 1,

        /// <summary>Female.</summary>
        Female = 2
    }
}
