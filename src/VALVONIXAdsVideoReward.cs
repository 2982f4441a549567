using System;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Rewarded video shown from the shop and the ask-continue panel. The reward type asked for in
/// show is remembered until the video pays, then granted and forgotten.
/// </summary>
public class VALVONIXAdsVideoReward {

	private const string ONET_CONNECT_FRUIT_VIDEO_REWARD = "YOUR_ADMOB_VIDEO_REWARD_ID";

	private const int GET_FIND_REWARDS = 2;
	private const int GET_SHUFFLE_REWARDS = 2;

	private RewardBasedVideoAd mRewardBasedVideo;
	private AdRequest mAdRequest;
	private eVideoRewardType mVideoRewardType = eVideoRewardType.eVideoRewardTypeNone;


	public VALVONIXAdsVideoReward () {
	}

	/// <summary>
	/// Must run before any other method here. The handlers are hooked before the first load, so
	/// that load is reported too.
	/// </summary>
	public void initVideoReward () {
		mRewardBasedVideo = RewardBasedVideoAd.Instance;
		mAdRequest = new AdRequest.Builder ()
			.Build ();

		mRewardBasedVideo.OnAdLoaded += OnAdLoaded;
		mRewardBasedVideo.OnAdFailedToLoad += OnAdFailedToLoad;
		mRewardBasedVideo.OnAdOpening += OnAdOpening;
		mRewardBasedVideo.OnAdStarted += OnAdStarted;
		mRewardBasedVideo.OnAdRewarded += OnAdRewarded;
		mRewardBasedVideo.OnAdClosed += OnAdClosed;
		mRewardBasedVideo.OnAdLeavingApplication += OnAdLeavingApplication;

		loadVideoReward ();
	}

	public void loadVideoReward () {
		if (VALVONIXUtil.checkInternet ()) {
			mRewardBasedVideo.LoadAd (mAdRequest, ONET_CONNECT_FRUIT_VIDEO_REWARD);
		}
	}

	/// <summary>
	/// Remembers what the video pays for. If no video is ready it starts a load instead, so the
	/// player has to press again once it has loaded.
	/// </summary>
	public void show (eVideoRewardType type) {
		mVideoRewardType = type;

		if (mRewardBasedVideo.IsLoaded ()) {
			mRewardBasedVideo.Show ();
		} else {
			loadVideoReward ();
		}
	}

	private void giveReward (eVideoRewardType type) {
		VALVONIXGameManager gameManager = VALVONIXSingletonClass<VALVONIXGameManager>.Instance;
		VALVONIXTimeManager timeManager = VALVONIXSingletonClass<VALVONIXTimeManager>.Instance;
		VALVONIXBoardManager board = VALVONIXSingletonClassPrefabs<VALVONIXBoardManager, VALVONIXTile>.Instance;

		switch (type) {
		case eVideoRewardType.eVideoRewardWatchTime:
			timeManager.mGameTime += VALVONIXSetting.GET_TIME_REWARDS;
			timeManager.updateMaxTime ();
			gameManager.mGameCanvas.mGameUI.updateTime (timeManager.mGameTime);
			break;

		case eVideoRewardType.eVideoRewardWatchFind:
			// Like a purchase, the reward goes into the global counter that adds to the board's.
			VALVONIXGameManager.mGBFindValue += GET_FIND_REWARDS;
			gameManager.mHandleEvent.updateFindEvent (board.mFindValue + VALVONIXGameManager.mGBFindValue);
			break;

		case eVideoRewardType.eVideoRewardWatchShuffle:
			VALVONIXGameManager.mGBShuffleValue += GET_SHUFFLE_REWARDS;
			gameManager.mHandleEvent.updateShuffleEvent (board.mShuffleValue + VALVONIXGameManager.mGBShuffleValue);
			break;

		case eVideoRewardType.eVideoRewardWatchContinue:
			// The time ran out: the game goes on with a fresh reward time and the countdown
			// running again.
			timeManager.mGameTime = VALVONIXSetting.GET_TIME_REWARDS;
			timeManager.updateMaxTime ();
			timeManager.mIsTimeStopRun = false;
			timeManager.mIsStartCount = true;
			gameManager.mGameCanvas.mGameUI.updateTime (timeManager.mGameTime);
			VALVONIXSingletonClass<VALVONIXSoundManager>.Instance.stopTimeTicking ();
			gameManager.mGameCanvas.mAskContinueUI.hide ();
			break;

		default:
			break;
		}

		VALVONIXSingletonClass<VALVONIXSaveManager>.Instance.saveGameData ();
	}


	private void OnAdLoaded(object sender, EventArgs args)
	{
		Debug.Log ("video reward OnAdLoaded");
	}
	private void OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs failedToLoad)
	{
		Debug.Log ("video reward OnAdFailedToLoad " + failedToLoad.Message);
		// Retries right away; once offline, the internet check ends the loop.
		loadVideoReward ();
	}
	private void OnAdOpening(object sender, EventArgs args)
	{
		Debug.Log ("video reward OnAdOpening");
	}
	private void OnAdStarted(object sender, EventArgs args)
	{
		Debug.Log ("video reward OnAdStarted");
	}
	private void OnAdRewarded(object sender, Reward reward)
	{
		Debug.Log ("video reward OnAdRewarded " + reward.Amount + " " + reward.Type + " for " + mVideoRewardType);
		// Forgotten before granting, so a second reward without a new show pays nothing.
		eVideoRewardType type = mVideoRewardType;
		mVideoRewardType = eVideoRewardType.eVideoRewardTypeNone;
		giveReward (type);
	}
	private void OnAdClosed(object sender, EventArgs args)
	{
		Debug.Log ("video reward OnAdClosed");
		// A watched video cannot be shown again, so the next one is loaded as soon as it closes.
		loadVideoReward ();
	}
	private void OnAdLeavingApplication(object sender, EventArgs args)
	{
		Debug.Log ("video reward OnAdLeavingApplication");
	}
}
