// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): an interstitial. Loads succeed; a shown ad opens and closes at once and is used up: it loads no more.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class InterstitialAd
	{
		// Interstitials created and not destroyed since the last EngineHost.ResetAll, oldest first.
		public static readonly List<InterstitialAd> Instances = new List<InterstitialAd> ();

		static InterstitialAd ()
		{
			EngineHost.ResetAll += () => Instances.Clear ();
		}

		private readonly string mAdUnitId;
		private bool mIsLoaded;
		private bool mIsDestroyed;

		// True only while the ad is on screen, that is inside the OnAdOpening handlers.
		public bool IsShowing { get; private set; }

		// How many times an ad was actually shown.
		public int ShowCount { get; private set; }

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public InterstitialAd (string adUnitId)
		{
			mAdUnitId = adUnitId;
			Instances.Add (this);
			Debug.Log ("[GoogleMobileAds] InterstitialAd " + mAdUnitId + " created");
		}

		public void LoadAd (AdRequest request)
		{
			if (mIsDestroyed) {
				Debug.Log ("[GoogleMobileAds] InterstitialAd " + mAdUnitId + " LoadAd ignored: destroyed");
				return;
			}
			if (ShowCount > 0) {
				Debug.Log ("[GoogleMobileAds] InterstitialAd " + mAdUnitId + " LoadAd ignored: already shown, an interstitial is used once");
				return;
			}
			mIsLoaded = true;
			Debug.Log ("[GoogleMobileAds] InterstitialAd " + mAdUnitId + " LoadAd " + request + ": loaded");
			if (OnAdLoaded != null) {
				OnAdLoaded (this, EventArgs.Empty);
			}
		}

		public bool IsLoaded ()
		{
			return mIsLoaded;
		}

		public void Show ()
		{
			if (!mIsLoaded) {
				Debug.Log ("[GoogleMobileAds] InterstitialAd " + mAdUnitId + " Show: nothing loaded, not shown");
				return;
			}
			mIsLoaded = false;
			ShowCount++;
			IsShowing = true;
			Debug.Log ("[GoogleMobileAds] InterstitialAd " + mAdUnitId + " Show: on screen");
			if (OnAdOpening != null) {
				OnAdOpening (this, EventArgs.Empty);
			}
			IsShowing = false;
			Debug.Log ("[GoogleMobileAds] InterstitialAd " + mAdUnitId + " closed: off screen");
			if (OnAdClosed != null) {
				OnAdClosed (this, EventArgs.Empty);
			}
		}

		public void Destroy ()
		{
			mIsLoaded = false;
			mIsDestroyed = true;
			Instances.Remove (this);
			Debug.Log ("[GoogleMobileAds] InterstitialAd " + mAdUnitId + " Destroy");
		}
	}
}
