/*
 * Wraps one interstitial ad. requestInterstitial picks the unit ID and creates the ad and its
 * request, then initInterstitial loads it and hooks the events. show displays the ad when it is
 * loaded and otherwise starts a load. A closed ad is replaced by a new one for the saved ID. Every
 * load is skipped when VALVONIXUtil.checkInternet fails, and a failed load starts another at once.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class VALVONIXAdsInterstitial {

	private InterstitialAd mInterstitialView;
	private AdRequest mAdRequest;
	private string mInterstitialID;


	public VALVONIXAdsInterstitial () {
	}

	public void requestInterstitial (string AndroidID, string IOSID) {
		mInterstitialID = Application.platform == RuntimePlatform.IPhonePlayer ? IOSID : AndroidID;
		mInterstitialView = new InterstitialAd (mInterstitialID);
		mAdRequest = new AdRequest.Builder ()
			.Build ();
	}

	/// <summary>
	/// Unlike the two-argument overload, this one tags the request for child-directed treatment and
	/// starts a load right away.
	/// </summary>
	public void requestInterstitial (string AndroidID, string IOSID, bool isDirectedToChildren) {
		mInterstitialID = Application.platform == RuntimePlatform.IPhonePlayer ? IOSID : AndroidID;
		mInterstitialView = new InterstitialAd (mInterstitialID);
		mAdRequest = new AdRequest.Builder ()
			.TagForChildDirectedTreatment(isDirectedToChildren)
			.Build ();
		mInterstitialView.LoadAd(mAdRequest);
	}

	public void loadInterstitial () {
		if (VALVONIXUtil.checkInternet ()) {
			mInterstitialView.LoadAd (mAdRequest);
		}
	}

	public void initInterstitial () {
		loadInterstitial ();
		mInterstitialView.OnAdLoaded += OnAdLoaded;
		mInterstitialView.OnAdFailedToLoad += OnAdFailedToLoad; 
		mInterstitialView.OnAdOpening += OnAdOpening;
		mInterstitialView.OnAdClosed += OnAdClosed;
		mInterstitialView.OnAdLeavingApplication += OnAdLeavingApplication;
	}

	public void show () {

		// Nothing happens once ads are removed; otherwise an ad that is not loaded yet starts
		// loading, so that call shows nothing.
		if (!VALVONIXGameManager.mGRemoveAds) {


			if (mInterstitialView.IsLoaded ()) {

				mInterstitialView.Show ();

			} else { 
				loadInterstitial ();
			}

		}
	}

	public void destroy () {
		mInterstitialView.Destroy ();
	}

	/// <summary>
	/// Both add to the request built by requestInterstitial, so they must run after it and before
	/// the load that should carry them.
	/// </summary>
	public void addTestDevice (string testDevice) {
		mAdRequest.TestDevices.Add(testDevice);
	}
	public void addExtra (string typeExtraKey, string typeExtraValue) {
		mAdRequest.Extras.Add(typeExtraKey, typeExtraValue);
	}


	private void OnAdLoaded(object sender, EventArgs args)
	{
		Debug.Log ("interstitial OnAdLoaded");

	}
	private void OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs failedToLoad)
	{
		Debug.Log ("interstitial OnAdFailedToLoad");
		loadInterstitial ();
	}
	private void OnAdOpening(object sender, EventArgs args)
	{
		Debug.Log ("interstitial OnAdOpening");
	}
	private void OnAdClosed(object sender, EventArgs args)
	{
		Debug.Log ("interstitial OnAdClosed");
		// A shown interstitial is used up, so a fresh one for the same unit is made and loaded
		// as soon as it closes.
		mInterstitialView.Destroy ();
		mInterstitialView = new InterstitialAd (mInterstitialID);
		// initInterstitial both loads and subscribes the handlers on the new object, since the
		// earlier subscriptions belong to the destroyed one.
		initInterstitial ();
	}
	private void OnAdLeavingApplication(object sender, EventArgs args)
	{
		Debug.Log ("interstitial OnAdLeavingApplication");
	}



}
