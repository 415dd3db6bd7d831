// Stand-in for the Google Mobile Ads Unity plugin (an ad service, not rebuilt): a blank ad loads
// when the network is reachable and fails to load when it is not; showing an interstitial prints
// that a blank one was shown, and the player closes it. Events come later in the frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public Builder AddTestDevice(string id) { return this; }
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition { Top, Bottom }

	public class BannerView
	{
		readonly string unit;
		readonly AdPosition position;
		public BannerView(string unit, AdSize size, AdPosition position) { this.unit = unit; this.position = position; }
		public void LoadAd(AdRequest request)
		{
			Host.After(0, () => Host.Print(Application.internetReachability == NetworkReachability.NotReachable
				? "ad: banner failed to load (" + unit + ")" : "ad: blank banner at the " + position.ToString().ToLower() + " (" + unit + ")"));
		}
		public void Destroy() { }
	}

	public class InterstitialAd
	{
		readonly string unit;
		bool loaded, gone;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdFailedToLoad;
		public InterstitialAd(string unit) { this.unit = unit; }
		public void LoadAd(AdRequest request)
		{
			Host.After(0, () =>
			{
				if (gone) return;
				if (Application.internetReachability != NetworkReachability.NotReachable) loaded = true;
				else if (OnAdFailedToLoad != null) OnAdFailedToLoad(this, EventArgs.Empty);
			});
		}
		public bool IsLoaded() { return loaded && !gone; }
		public void Show()
		{
			if (!IsLoaded()) return;
			loaded = false;
			Host.Print("ad: blank interstitial shown (" + unit + ")");
			Host.After(0, () => { if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty); });
		}
		public void Destroy() { gone = true; }
	}
}
