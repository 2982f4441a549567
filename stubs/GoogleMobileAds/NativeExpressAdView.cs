// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): a native express ad view. Loads succeed; Show and Hide say whether it is on screen.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class NativeExpressAdView
	{
		// Views created since the last EngineHost.ResetAll, oldest first.
		public static readonly List<NativeExpressAdView> Instances = new List<NativeExpressAdView> ();

		static NativeExpressAdView ()
		{
			EngineHost.ResetAll += () => Instances.Clear ();
		}

		private readonly string mAdUnitId;
		private bool mIsLoaded;

		// True between Show and Hide: the view is on screen.
		public bool IsVisible { get; private set; }

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public NativeExpressAdView (string adUnitId, AdSize adSize, AdPosition position)
		{
			mAdUnitId = adUnitId;
			Instances.Add (this);
			Debug.Log ("[GoogleMobileAds] NativeExpressAdView " + mAdUnitId + " created: " + adSize.Width + "x" + adSize.Height + " at " + position);
		}

		public void LoadAd (AdRequest request)
		{
			mIsLoaded = true;
			Debug.Log ("[GoogleMobileAds] NativeExpressAdView " + mAdUnitId + " LoadAd " + request + ": loaded");
			if (OnAdLoaded != null) {
				OnAdLoaded (this, EventArgs.Empty);
			}
		}

		public void Show ()
		{
			IsVisible = true;
			Debug.Log ("[GoogleMobileAds] NativeExpressAdView " + mAdUnitId + " Show: on screen" + (mIsLoaded ? "" : " (no ad loaded yet)"));
		}

		public void Hide ()
		{
			IsVisible = false;
			Debug.Log ("[GoogleMobileAds] NativeExpressAdView " + mAdUnitId + " Hide: off screen");
		}
	}
}
