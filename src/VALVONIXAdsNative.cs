/*
 * Wraps one native express ad view, 360 by 320, at the bottom left. requestNative creates the view
 * and keeps a test device ID. initNative or initNativeTes then loads it and hooks the events, and
 * each load builds a new request. Loads run only when VALVONIXUtil.checkInternet passes, and a
 * failed load is retried at once.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;


public class VALVONIXAdsNative {


	private NativeExpressAdView mNativeAds;
	private AdRequest mAdRequest;

	private string mNativeID;
	private string mTestDevice;

	public VALVONIXAdsNative () {
	}

	public void requestNative (string AndroidID, string IOSID, string testDevice) {
		mNativeAds = new NativeExpressAdView(Application.platform == RuntimePlatform.IPhonePlayer ? IOSID : AndroidID, new AdSize(360, 320), AdPosition.BottomLeft);
		mTestDevice = testDevice;
	}

	public void showNativeAds () {
		// Showing follows the remove-ads flag, while hideNativeAds always hides.
		if (!VALVONIXGameManager.mGRemoveAds) {
			mNativeAds.Show ();
		}
	}
	public void hideNativeAds () {
		mNativeAds.Hide ();
	}

	private AdRequest createAdRequest () {
		
		return new AdRequest.Builder().Build();

	}

	/// <summary>
	/// Builds a request that names the stored test device; only loadNativeTes, and through it
	/// initNativeTes, uses it.
	/// </summary>
	public AdRequest createAdRequestTes () {
		return new AdRequest.Builder()
			.AddTestDevice(mTestDevice)
			.Build();

	}

	public void loadNative () {
		if (VALVONIXUtil.checkInternet ()) {
			mNativeAds.LoadAd (createAdRequest ());
		}
	}

	public void loadNativeTes () {
		if (VALVONIXUtil.checkInternet ()) {
			mNativeAds.LoadAd (createAdRequestTes ());
		}
	}

	public void initNativeTes () {
		loadNativeTes ();
		mNativeAds.OnAdLoaded += OnAdLoaded;
		mNativeAds.OnAdFailedToLoad += OnAdFailedToLoad; 
		mNativeAds.OnAdOpening += OnAdOpening;
		mNativeAds.OnAdClosed += OnAdClosed;
		mNativeAds.OnAdLeavingApplication += OnAdLeavingApplication;
	}

	public void initNative () {
		loadNative ();
		mNativeAds.OnAdLoaded += OnAdLoaded;
		mNativeAds.OnAdFailedToLoad += OnAdFailedToLoad; 
		mNativeAds.OnAdOpening += OnAdOpening;
		mNativeAds.OnAdClosed += OnAdClosed;
		mNativeAds.OnAdLeavingApplication += OnAdLeavingApplication;
	}

	private void OnAdLoaded(object sender, EventArgs args)
	{
		Debug.Log ("Native Ads OnAdLoaded " + sender.GetType () + "event args" + args);

	}
	private void OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs failedToLoad)
	{
		// The retry goes through loadNative, so it uses the plain request even when the first load
		// came from initNativeTes.
		loadNative ();
		Debug.Log ("Native Ads  OnAdFailedToLoad " + failedToLoad.Message + " sender " + sender);
	}
	private void OnAdOpening(object sender, EventArgs args)
	{
		Debug.Log ("Native Ads  OnAdOpening" + sender + " event args " + args);
	}
	private void OnAdClosed(object sender, EventArgs args)
	{
		Debug.Log ("Native Ads  OnAdClosed" + sender + " event args " + args);
	}
	private void OnAdLeavingApplication(object sender, EventArgs args)
	{
		Debug.Log ("Native Ads  OnAdLeavingApplication " + sender + " event args " + args);
	}
}
