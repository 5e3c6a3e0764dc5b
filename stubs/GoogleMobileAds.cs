// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): no network. A load makes one ad
// ready and fires OnAdLoaded; a show uses it up and logs what was shown and its unit id.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }
	public enum Gender { Unknown, Male, Female }

	public class AdSize
	{
		readonly string name;
		AdSize(string name) { this.name = name; }
		public static readonly AdSize Banner = new AdSize("Banner");
		public static readonly AdSize SmartBanner = new AdSize("SmartBanner");
		public override string ToString() { return name; }
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder
		{
			/// <summary>
			/// Unlike the real builder, which keeps these settings, each call here ignores its
			/// argument, and Build returns an empty request.
			/// </summary>
			public Builder AddTestDevice(string deviceId) { return this; }
			public Builder AddKeyword(string keyword) { return this; }
			public Builder SetGender(Gender gender) { return this; }
			public Builder SetBirthday(DateTime birthday) { return this; }
			public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) { return this; }
			public Builder AddExtra(string key, string value) { return this; }
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class Reward : EventArgs
	{
		public string Type;
		public double Amount;
	}

	public class BannerView
	{
		readonly string adUnitId;
		readonly AdSize size;
		readonly AdPosition position;
		bool shown;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			size = adSize;
			this.position = position;
		}
		public void LoadAd(AdRequest request)
		{
			// Raises OnAdLoaded inside the call and never fails, whereas the real SDK loads over
			// the network and raises its events later.
			if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
		}
		// Logs when the banner comes up or goes down, not on every call.
		public void Show()
		{
			if (!shown) Debug.Log("Banner shown: " + size + " at " + position + ", unit " + adUnitId);
			shown = true;
		}
		public void Hide()
		{
			if (shown) Debug.Log("Banner hidden: " + size + " at " + position + ", unit " + adUnitId);
			shown = false;
		}
		// Takes the banner's view away for good.
		public void Destroy()
		{
			shown = false;
			Debug.Log("Banner destroyed: " + size + " at " + position + ", unit " + adUnitId);
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request)
		{
			loaded = true;
			if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
		}
		public bool IsLoaded() { return loaded; }
		// Opens and, as the user dismisses it at once, closes.
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Debug.Log("Interstitial shown: unit " + adUnitId);
			if (OnAdOpening != null) OnAdOpening(this, EventArgs.Empty);
			if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
		}
		public void Destroy()
		{
			loaded = false;
			Debug.Log("Interstitial destroyed: unit " + adUnitId);
		}
	}

	public class RewardBasedVideoAd
	{
		string adUnitId;
		public void LoadAd(AdRequest request, string adUnitId) { this.adUnitId = adUnitId; }
		public bool IsLoaded() { return adUnitId != null; }
		public void Show()
		{
			if (adUnitId != null) Debug.Log("Reward based video shown: unit " + adUnitId);
			adUnitId = null;
		}
	}
}
