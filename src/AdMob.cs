using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// The banner goes with the main menu and an interstitial with each game over. The ad unit ids
/// are the publisher's and are left empty here.
/// </summary>
public class AdMob
{
	public static string bannerId = "";
	public static string interstitialId = "";

	private static IGoogleMobileAdsBannerClient banner;
	private static IGoogleMobileAdsInterstitialClient interstitial;

	/// <summary>
	/// The banner view is made and loaded once, and the first interstitial is loaded ahead.
	/// </summary>
	static AdMob()
	{
		banner = new AdClient();
		banner.CreateBannerView(bannerId, AdSize.Banner, AdPosition.Bottom);
		banner.LoadAd(new AdRequest.Builder().Build());
		LoadInterstitial();
	}

	public static void ShowBanner()
	{
		banner.ShowBannerView();
	}

	public static void HideBanner()
	{
		banner.HideBannerView();
	}

	/// <summary>
	/// Shows the interstitial loaded ahead, if it has loaded, then loads the next one.
	/// </summary>
	public static void ShowInterstitial()
	{
		if (interstitial.IsLoaded())
		{
			interstitial.ShowInterstitial();
		}
		LoadInterstitial();
	}

	static void LoadInterstitial()
	{
		interstitial = new AdClient();
		interstitial.CreateInterstitialAd(interstitialId);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}
}
