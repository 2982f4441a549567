// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): the rewarded video. Loads succeed; a shown video plays through, pays its reward and closes at once.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class RewardBasedVideoAd
	{
		// What every watched video pays, as set for the ad unit in the ad network's console.
		private const string REWARD_TYPE = "reward";
		private const double REWARD_AMOUNT = 1;

		private static RewardBasedVideoAd sInstance;

		static RewardBasedVideoAd ()
		{
			// The next scene gets a fresh rewarded video with no handlers from the old one.
			EngineHost.ResetAll += () => sInstance = null;
		}

		public static RewardBasedVideoAd Instance {
			get {
				if (sInstance == null) {
					sInstance = new RewardBasedVideoAd ();
				}
				return sInstance;
			}
		}

		private string mAdUnitId;
		private bool mIsLoaded;

		// True only while the video is on screen, that is inside the handlers from OnAdOpening to OnAdRewarded.
		public bool IsShowing { get; private set; }

		// How many videos were watched to the end (each paid its reward).
		public int ShowCount { get; private set; }

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		private RewardBasedVideoAd ()
		{
		}

		public void LoadAd (AdRequest request, string adUnitId)
		{
			mAdUnitId = adUnitId;
			mIsLoaded = true;
			Debug.Log ("[GoogleMobileAds] RewardBasedVideoAd " + mAdUnitId + " LoadAd " + request + ": loaded");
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
				Debug.Log ("[GoogleMobileAds] RewardBasedVideoAd Show: nothing loaded, not shown");
				return;
			}
			mIsLoaded = false;
			IsShowing = true;
			Debug.Log ("[GoogleMobileAds] RewardBasedVideoAd " + mAdUnitId + " Show: on screen");
			if (OnAdOpening != null) {
				OnAdOpening (this, EventArgs.Empty);
			}
			if (OnAdStarted != null) {
				OnAdStarted (this, EventArgs.Empty);
			}
			ShowCount++;
			Reward reward = new Reward ();
			reward.Type = REWARD_TYPE;
			reward.Amount = REWARD_AMOUNT;
			Debug.Log ("[GoogleMobileAds] RewardBasedVideoAd " + mAdUnitId + " watched to the end: pays " + reward.Amount + " " + reward.Type);
			if (OnAdRewarded != null) {
				OnAdRewarded (this, reward);
			}
			IsShowing = false;
			Debug.Log ("[GoogleMobileAds] RewardBasedVideoAd " + mAdUnitId + " closed: off screen");
			if (OnAdClosed != null) {
				OnAdClosed (this, EventArgs.Empty);
			}
		}
	}
}
