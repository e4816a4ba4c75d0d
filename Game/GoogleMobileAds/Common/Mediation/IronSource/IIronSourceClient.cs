/*
 * Contract with one void call that passes a boolean consent value to an implementation.
 */
namespace GoogleMobileAds.Common.Mediation.IronSource
{
    public interface IIronSourceClient
    {
        void SetConsent(bool consent);
    }
}
