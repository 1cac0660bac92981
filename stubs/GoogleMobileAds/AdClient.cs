// Stand-in for the Google Mobile Ads plug-in's platform client and its request types: ad services
// are not rebuilt, so no ad is shown. It keeps whether an ad is loaded and showing, and prints one
// line for each call.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize(320, 50);

		public int Width { get; private set; }
		public int Height { get; private set; }

		public AdSize(int width, int height)
		{
			Width = width;
			Height = height;
		}
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}
}

namespace GoogleMobileAds.Common
{
	internal class AdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
	{
		public bool loaded;
		public bool showing;
		private string kind;

		private void Print(string text)
		{
			Console.WriteLine("Ad: " + kind + " " + text);
		}

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			kind = "banner";
			Print("created for '" + adUnitId + "', " + adSize.Width + "x" + adSize.Height + " at " + position);
		}

		public void CreateInterstitialAd(string adUnitId)
		{
			kind = "interstitial";
			Print("created for '" + adUnitId + "'");
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Print("loaded");
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void ShowBannerView()
		{
			showing = true;
			Print("shown");
		}

		public void ShowInterstitial()
		{
			showing = true;
			Print("shown");
		}

		public void HideBannerView()
		{
			showing = false;
			Print("hidden");
		}

		public void DestroyBannerView()
		{
			loaded = showing = false;
			Print("destroyed");
		}

		public void DestroyInterstitial()
		{
			DestroyBannerView();
		}
	}
}
