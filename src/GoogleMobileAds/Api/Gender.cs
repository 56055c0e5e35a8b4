namespace GoogleMobileAds.Api
{
    /// Designates the ad's gender, used for ad customization
    public enum Gender
    {
        /// Gender is unknown
        Unknown = 0,
        /// Male gender
        Male = 1,
        /// Female gender
        Female = 2
    }
}
