// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): what a banner and a native express view share. Loads succeed; Show and Hide say whether the view is on screen.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public abstract class AdView<T> where T : AdView<T>
	{
		// Views of this kind created and not destroyed since the last EngineHost.ResetAll, oldest first.
		public static readonly List<T> Instances = new List<T> ();

		static AdView ()
		{
			EngineHost.ResetAll += () => Instances.Clear ();
		}

		protected readonly string mAdUnitId;
		private bool mIsLoaded;
		protected bool mIsDestroyed;

		// True between Show and Hide (or Destroy): the view is on screen.
		public bool IsVisible { get; protected set; }

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		protected AdView (string adUnitId, string size, AdPosition position)
		{
			mAdUnitId = adUnitId;
			Instances.Add ((T)this);
			Log ("created: " + size + " at " + position);
		}

		public void LoadAd (AdRequest request)
		{
			if (Ignored ("LoadAd"))
				return;
			mIsLoaded = true;
			Log ("LoadAd " + request + ": loaded");
			if (OnAdLoaded != null) {
				OnAdLoaded (this, EventArgs.Empty);
			}
		}

		public void Show ()
		{
			if (Ignored ("Show"))
				return;
			IsVisible = true;
			Log ("Show: on screen" + (mIsLoaded ? "" : " (no ad loaded yet)"));
		}

		public void Hide ()
		{
			if (Ignored ("Hide"))
				return;
			IsVisible = false;
			Log ("Hide: off screen");
		}

		protected void Log (string message)
		{
			Debug.Log ("[GoogleMobileAds] " + GetType ().Name + " " + mAdUnitId + " " + message);
		}

		private bool Ignored (string call)
		{
			if (mIsDestroyed)
				Log (call + " ignored: destroyed");
			return mIsDestroyed;
		}
	}
}
