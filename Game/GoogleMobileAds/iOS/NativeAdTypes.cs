/*
 * Serializable value struct holding one int field for each of the four native ad kinds.
 */
namespace GoogleMobileAds.iOS
{
    using System;
    using GoogleMobileAds.Api;

    [Serializable]
    public struct NativeAdTypes
    {
	    public int CustomTemplateAd;
	    public int AppInstallAd;
	    public int ContentAd;
	    public int UnifiedNativeAd;
    }
}
