/*
 * Names four native ad kinds; underlying values follow declaration order from zero.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate,
        NativeAppInstallAd,
        NativeContentAd,
        UnifiedNativeAd,
    }
}
