// Stand-in for the Mobile Ads service (a host that is not here): the ad types that AdsController_Script
// calls. No ad is fetched; each step prints one line on standard output.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize(320, 50);

		public readonly int Width, Height;

		public AdSize(int width, int height) { Width = width; Height = height; }
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs { }

	/// <summary>Works through the plug-in's IBannerClient, as the real view does.</summary>
	public class BannerView
	{
		private readonly IBannerClient client = new BannerClient();

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			client.CreateBannerView(adUnitId, adSize, position);
		}

		public void LoadAd(AdRequest request) => client.LoadAd(request);

		public void Show() => client.ShowBannerView();
	}

	/// <summary>A load comes back on the frame after its request, as the service's loads come back later; an ad that has been shown must be loaded again.</summary>
	public class InterstitialAd
	{
		private int requestedAt = -1;

		public InterstitialAd(string adUnitId)
		{
			Console.WriteLine("ad: interstitial created");
		}

		public void LoadAd(AdRequest request)
		{
			requestedAt = UnityEngine.Engine.FrameCount;
			Console.WriteLine("ad: interstitial requested");
		}

		public bool IsLoaded() => requestedAt >= 0 && UnityEngine.Engine.FrameCount > requestedAt;

		public void Show()
		{
			requestedAt = -1;
			Console.WriteLine("ad: interstitial shown");
		}
	}
}

namespace GoogleMobileAds.Common
{
	using GoogleMobileAds.Api;

	internal class BannerClient : IBannerClient
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		private AdPosition position;

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.position = position;
			Console.WriteLine($"ad: banner created ({adSize.Width}x{adSize.Height}, {position})");
		}

		public void LoadAd(AdRequest request)
		{
			Console.WriteLine("ad: banner loaded");
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public void ShowBannerView() => Console.WriteLine($"ad: banner shown at {position}");

		public void HideBannerView() => Console.WriteLine("ad: banner hidden");

		public void DestroyBannerView() => Console.WriteLine("ad: banner destroyed");
	}
}
