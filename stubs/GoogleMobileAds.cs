// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): no ad network can be had here.
// LoadAd marks an ad loaded; the banner's Show and Hide print a line; an interstitial that is shown
// prints a line and is closed at once: it is no longer loaded and OnAdClosed is raised. Destroy
// unloads an interstitial and drops its handlers.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdSize { SmartBanner }
	public enum AdPosition { Top }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
		public void LoadAd(AdRequest request) { }
		public void Show() { Console.WriteLine("Ad: banner shown"); }
		public void Hide() { Console.WriteLine("Ad: banner hidden"); }
	}

	public class InterstitialAd
	{
		bool loaded;
		public event EventHandler<EventArgs> OnAdClosed;
		public InterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }
		public void Destroy() { loaded = false; OnAdClosed = null; }

		public void Show()
		{
			if (!loaded) return;
			Console.WriteLine("Ad: interstitial shown");
			loaded = false;
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}
	}
}
