// Stand-in for the Google Mobile Ads plug-in (interstitials): an ad loads at once when asked
// (AdLoaded), and Show prints and raises AdOpened, AdClosing and AdClosed in turn. AdRequest keeps
// the test devices and extras it was built with; the last request loaded is kept for tests.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class AdRequest
	{
		public List<string> TestDevices { get; private set; }
		public Dictionary<string, string> Extras { get; private set; }

		AdRequest(List<string> testDevices, Dictionary<string, string> extras)
		{
			TestDevices = testDevices;
			Extras = extras;
		}

		public override string ToString()
		{
			return Describe(TestDevices, Extras);
		}

		static string Describe(List<string> testDevices, Dictionary<string, string> extras)
		{
			var parts = new List<string>();
			foreach (var pair in extras)
			{
				parts.Add(pair.Key + "=" + pair.Value);
			}
			return "AdRequest(test devices: " + string.Join(",", testDevices) + "; extras: " + string.Join(",", parts) + ")";
		}

		public class Builder
		{
			readonly List<string> testDevices = new List<string>();
			readonly Dictionary<string, string> extras = new Dictionary<string, string>();

			public Builder AddTestDevice(string deviceId)
			{
				testDevices.Add(deviceId);
				return this;
			}

			public Builder AddExtra(string key, string value)
			{
				extras[key] = value;
				return this;
			}

			public AdRequest Build()
			{
				return new AdRequest(new List<string>(testDevices), new Dictionary<string, string>(extras));
			}

			public override string ToString()
			{
				return Describe(testDevices, extras);
			}
		}
	}

#pragma warning disable 0067
	public class InterstitialAd
	{
		/// <summary>Host/test: the request of the latest LoadAd, on any interstitial.</summary>
		public static AdRequest LastRequest { get; private set; }

		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdClosed;
		public event EventHandler<EventArgs> AdLeftApplication;

		public string AdUnitId { get; private set; }
		bool loaded;

		public InterstitialAd(string adUnitId)
		{
			AdUnitId = adUnitId;
		}

		/// <summary>
		/// The ad counts as loaded and AdLoaded fires before LoadAd returns, unlike the real
		/// plugin, which loads over the network and raises AdLoaded or AdFailedToLoad later;
		/// AdFailedToLoad never fires here.
		/// </summary>
		public void LoadAd(AdRequest request)
		{
			LastRequest = request;
			loaded = true;
			Debug.Log("[GoogleMobileAds] Interstitial loaded: " + request);
			Raise(AdLoaded);
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		/// <summary>
		/// All three events fire within this call, whereas the real ad stays on screen until the
		/// user closes it.
		/// </summary>
		public void Show()
		{
			if (!loaded)
			{
				Debug.Log("[GoogleMobileAds] Interstitial not loaded, not shown");
				return;
			}
			loaded = false;
			Debug.Log("[GoogleMobileAds] Interstitial shown and closed");
			Raise(AdOpened);
			Raise(AdClosing);
			Raise(AdClosed);
		}

		public void Destroy()
		{
			loaded = false;
			Debug.Log("[GoogleMobileAds] Interstitial destroyed");
		}

		void Raise(EventHandler<EventArgs> handler)
		{
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		public override string ToString()
		{
			return "InterstitialAd(" + AdUnitId + (loaded ? ", loaded" : "") + ")";
		}
	}
#pragma warning restore 0067
}
