/*
 * Wraps one Google Mobile Ads banner. requestBanner builds the view and a plain request, initBaner
 * loads it and hooks the events, and show, hide and destroy act on that view. requestBanner must
 * run first, because every other method uses mBannerView. A failed load is retried at once through
 * loadBanner, which loads only when VALVONIXUtil.checkInternet passes.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class VALVONIXAdsBanner {

	private BannerView mBannerView;
	private AdRequest mAdRequest;


	public VALVONIXAdsBanner () {
	}

	public void requestBanner (string AndroidID, string IOSID, AdPosition position, AdSize bannerSize) {
		// The iOS ID is picked only on the iPhone player; every other platform, the editor
		// included, gets the Android ID.
		mBannerView = new BannerView (Application.platform == RuntimePlatform.IPhonePlayer ? IOSID : AndroidID, bannerSize, position);
		mAdRequest = new AdRequest.Builder ().
			Build ();
	}

	public void loadBanner () {
		if (VALVONIXUtil.checkInternet ()) {
			mBannerView.LoadAd (mAdRequest);
		}
	}

	public void initBaner () {
		loadBanner ();
		mBannerView.OnAdLoaded += OnAdLoaded;
		mBannerView.OnAdFailedToLoad += OnAdFailedToLoad; 
		mBannerView.OnAdOpening += OnAdOpening;
		mBannerView.OnAdClosed += OnAdClosed;
		mBannerView.OnAdLeavingApplication += OnAdLeavingApplication;
	}

	public void addTestDevice (string testDevices) {
		// Replaces the request built by requestBanner, so later loads use a request that has both
		// the simulator and the given device.
		mAdRequest = new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)       // Simulator.
			.Build();

		mAdRequest.TestDevices.Add (testDevices);
	}

	public void show () {
		// Shows only on Android and only while ads are not removed; hide has the same Android
		// check but ignores the flag.
		if (!VALVONIXGameManager.mGRemoveAds && Application.platform == RuntimePlatform.Android) {
			
			mBannerView.Show ();
		}
	}
	public void hide () {
		if (Application.platform == RuntimePlatform.Android) {
			mBannerView.Hide ();
		}
	}
	public void destroy () {
		mBannerView.Destroy ();
	}

	private void OnAdLoaded(object sender, EventArgs args)
	{
		Debug.Log ("Banner OnAdLoaded");

	}
	private void OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs failedToLoad)
	{
		Debug.Log ("banner OnAdFailedToLoad");
		loadBanner ();
	}
	private void OnAdOpening(object sender, EventArgs args)
	{
		Debug.Log ("banner OnAdOpening");
	}
	private void OnAdClosed(object sender, EventArgs args)
	{
		Debug.Log ("banner OnAdClosed");
	}
	private void OnAdLeavingApplication(object sender, EventArgs args)
	{
		Debug.Log ("banner OnAdLeavingApplication");
	}

}
