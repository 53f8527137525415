// Stand-in for the Google Mobile Ads service (GoogleMobileAds.Api, not rebuilt): an ad loads at once and,
// when shown, is dismissed at once; only a test makes loading fail, through AdTestHook.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	// This stand-in's test hook: while true, every LoadAd fails. Only tests set it (host: --ad-fail).
	public static class AdTestHook
	{
		public static bool FailLoads;
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition { Top }

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	// What both ad kinds share in this stand-in.
	public abstract class StandInAd
	{
#pragma warning disable 67
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
#pragma warning restore 67
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		readonly string kind;
		bool loaded;

		protected StandInAd(string kind) { this.kind = kind; }

		public void LoadAd(AdRequest request)
		{
			loaded = !AdTestHook.FailLoads;
			if (loaded) Raise("loaded", AdLoaded);
			else
			{
				EngineHost.Print("ad " + kind + " failed no fill");
				if (AdFailedToLoad != null) AdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "no fill" });
			}
		}

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Raise("opened", AdOpened);
			Raise("closing", AdClosing);
			Raise("closed", AdClosed);
		}

		public void Destroy()
		{
			loaded = false;
			EngineHost.Print("ad " + kind + " destroyed");
		}

		void Raise(string what, EventHandler<EventArgs> handler)
		{
			EngineHost.Print("ad " + kind + " " + what);
			if (handler != null) handler(this, EventArgs.Empty);
		}
	}

	public class InterstitialAd : StandInAd
	{
		public InterstitialAd(string adUnitId) : base("interstitial") { }
	}

	public class BannerView : StandInAd
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base("banner") { }
	}
}
