using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This class defines the interface required by the plugin to wrap the AdMob API.
    // This interface is private and is internal to the Google Mobile Ads
    // Unity Plugin and is not intended to be accessed by external clients.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Create the interstitial object.
        void CreateInterstitialAd(string adUnitId);

        // Loads a new interstitial ad with the given ad request.
        void LoadAd(AdRequest request);

        // Checks if the interstitial ad has loaded.
        bool IsLoaded();

        // Shows the interstitial ad.
        void ShowInterstitial();

        // Destroys the interstitial object.
        void DestroyInterstitial();
    }
}
