using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This class defines the interface required by the plugin to wrap the AdMob API.
    // This interface is private and is internal to the Google Mobile Ads
    // Unity Plugin and is not intended to be accessed by external clients.
    internal interface IGoogleMobileAdsBannerClient
    {
        // Create the banner adview.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads a new banner adview with the given ad request.
        void LoadAd(AdRequest request);

        // Shows the banner adview on the device screen.
        void ShowBannerView();

        // Hides the banner adview from the screen.
        void HideBannerView();

        // Destroys the banner adview.
        void DestroyBannerView();
    }
}
