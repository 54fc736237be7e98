namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Unknown is first, so it is this enum's default value.
    /// </summary>
    public enum Gender
    {
        /// Gender is unknown, reset to default.
        Unknown,

        /// Gender is set to Male.
        Male,

        /// Gender is set to Female.
        Female,
    }
}
