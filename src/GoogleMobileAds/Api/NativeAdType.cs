/*
 * Native ad kinds a loader can request; only custom templates are defined.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate = 0,
    }
}
