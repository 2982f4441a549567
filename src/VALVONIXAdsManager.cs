/*
 * A singleton component that builds the banner, interstitial, native and rewarded-video wrappers
 * on Awake with fixed unit IDs and starts loading them. It keeps the banner and native views
 * hidden until something calls their show methods. Other code reaches the wrappers through the
 * public fields of the shared instance. loadAllAds reloads all four when a connection exists, and
 * removeAdsEvent hides the visible formats and notifies subscribers.
 */
using UnityEngine;

public class VALVONIXAdsManager : VALVONIXSingletonClass<VALVONIXAdsManager> {

	private const string UNITY_ANDROID_GAME_ID = "YOUR_UNITY_GAME_ID";

	private const string ADMOB_ID_BANNER_TES = "YOUR_ADMOB_TEST_BANNER_ID";
	private const string ADMOB_ID_INTERSTITIAL_TES = "YOUR_ADMOB_TEST_INTERSTITIAL_ID";
	private const string ADMOB_ID_VIDEO_REWARD_TES = "YOUR_ADMOB_TEST_VIDEO_REWARD_ID";

	private const string UNITYADS_ID_VIDEO_REWARD_TES = "YOUR_UNITYADS_TEST_VIDEO_REWARD_ID";

	private const string Chartboost_ID_VIDEO_REWARDS_TES = "YOUR_CHARTBOOST_TEST_VIDEO_REWARD_ID";
	private const string Chartboost_ID_VIDEO_REWARDS_TES2 = "YOUR_CHARTBOOST_TEST_VIDEO_REWARD_ID_2";


	private const string ADS_COLONY_ID_VIDEO_REWARDS_TES = "YOUR_ADCOLONY_TEST_VIDEO_REWARD_ID";
	private const string APPLOVIN_ID_VIDEO_REWARDS_TES = "YOUR_APPLOVIN_TEST_VIDEO_REWARD_ID";

	private const string VUNGLE_ID_VIDEO_REWARDS_TES = "YOUR_VUNGLE_TEST_VIDEO_REWARD_ID";



	private const string TEST_DEVICE_ID_1 = "YOUR_TEST_DEVICE_ID";


	private const string ONET_CONNECT_FRUIT_CLASSIC_BANNER = "YOUR_ADMOB_BANNER_ID";
	private const string ONET_CONNECT_FRUIT_INTERSTITIAL = "YOUR_ADMOB_INTERSTITIAL_ID";
	private const string ONET_CONNECT_FRUIT_VIDEO_REWARD = "YOUR_ADMOB_VIDEO_REWARD_ID";
	private const string ONET_CONNECT_FRUIT_NATIVE_ADS = "YOUR_ADMOB_NATIVE_ADS_ID";

	[HideInInspector]
	public VALVONIXAdsBanner mBanner;
	[HideInInspector]
	public VALVONIXAdsInterstitial mInterstitial;
	[HideInInspector]
	public VALVONIXAdsVideoReward mVideoReward;
	[HideInInspector]
	public VALVONIXAdsNative mNative;

	public event System.Action<bool> mVideoRewardsLoadEvent;
	public event System.Action mRemoveAdsEvent;

	public int mInterstitialCount;

	[SerializeField]
	private bool testMode = true;

	public override void Awake () {
		// base.Awake must run first so that the shared instance is set before the ads are built.
		base.Awake ();

		// Banner ads
		mBanner = new VALVONIXAdsBanner ();
		mBanner.requestBanner (ONET_CONNECT_FRUIT_CLASSIC_BANNER, string.Empty, GoogleMobileAds.Api.AdPosition.Bottom, GoogleMobileAds.Api.AdSize.SmartBanner);
		mBanner.initBaner ();
		// hide runs right after the load starts, so the banner stays off screen until mBanner.show
		// is called.
		mBanner.hide ();

		// Interstitial ads
		mInterstitial = new VALVONIXAdsInterstitial ();
		mInterstitial.requestInterstitial(ONET_CONNECT_FRUIT_INTERSTITIAL, string.Empty);
		mInterstitial.initInterstitial();

		// Native Ads
		mNative = new VALVONIXAdsNative ();
		// The test device is only stored here; initNative below loads with the plain request, not
		// the one that names it.
		mNative.requestNative (ONET_CONNECT_FRUIT_NATIVE_ADS, string.Empty, TEST_DEVICE_ID_1);
		mNative.initNative ();
		mNative.hideNativeAds ();

		//Video reward ads
		mVideoReward = new VALVONIXAdsVideoReward ();
		mVideoReward.initVideoReward ();

	}

	public void loadAllAds () {
		// Each load method checks the connection again, so this outer check only skips all four
		// together when offline.
		if (VALVONIXUtil.checkInternet ()) {
			mBanner.loadBanner ();
			mInterstitial.loadInterstitial ();
			mVideoReward.loadVideoReward ();
			mNative.loadNative ();
		}
	}

	/// <summary>
	/// Only hides what is on screen; later show calls check VALVONIXGameManager.mGRemoveAds, so that
	/// flag must already be set.
	/// </summary>
	public void removeAdsEvent () {
		mBanner.hide ();
		mNative.hideNativeAds ();
		// The null check skips the call when no handler has subscribed.
		if (mRemoveAdsEvent != null) {
			mRemoveAdsEvent ();
		}

	}

}
