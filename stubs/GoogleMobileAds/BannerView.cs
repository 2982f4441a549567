// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): a banner view. Loads succeed; Show and Hide say whether it is on screen.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		// Banner views created and not destroyed since the last EngineHost.ResetAll, oldest first.
		public static readonly List<BannerView> Instances = new List<BannerView> ();

		static BannerView ()
		{
			EngineHost.ResetAll += () => Instances.Clear ();
		}

		private readonly string mAdUnitId;
		private bool mIsLoaded;
		private bool mIsDestroyed;

		// True between Show and Hide (or Destroy): the banner is on screen.
		public bool IsVisible { get; private set; }

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			mAdUnitId = adUnitId;
			Instances.Add (this);
			Debug.Log ("[GoogleMobileAds] BannerView " + mAdUnitId + " created: " + adSize + " at " + position);
		}

		public void LoadAd (AdRequest request)
		{
			if (mIsDestroyed) {
				Debug.Log ("[GoogleMobileAds] BannerView " + mAdUnitId + " LoadAd ignored: destroyed");
				return;
			}
			mIsLoaded = true;
			Debug.Log ("[GoogleMobileAds] BannerView " + mAdUnitId + " LoadAd " + request + ": loaded");
			if (OnAdLoaded != null) {
				OnAdLoaded (this, EventArgs.Empty);
			}
		}

		public void Show ()
		{
			if (mIsDestroyed) {
				Debug.Log ("[GoogleMobileAds] BannerView " + mAdUnitId + " Show ignored: destroyed");
				return;
			}
			IsVisible = true;
			Debug.Log ("[GoogleMobileAds] BannerView " + mAdUnitId + " Show: on screen" + (mIsLoaded ? "" : " (no ad loaded yet)"));
		}

		public void Hide ()
		{
			if (mIsDestroyed) {
				Debug.Log ("[GoogleMobileAds] BannerView " + mAdUnitId + " Hide ignored: destroyed");
				return;
			}
			IsVisible = false;
			Debug.Log ("[GoogleMobileAds] BannerView " + mAdUnitId + " Hide: off screen");
		}

		public void Destroy ()
		{
			IsVisible = false;
			mIsLoaded = false;
			mIsDestroyed = true;
			Instances.Remove (this);
			Debug.Log ("[GoogleMobileAds] BannerView " + mAdUnitId + " Destroy: off screen");
		}
	}
}
