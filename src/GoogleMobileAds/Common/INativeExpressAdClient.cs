using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// Same events and create, load, show, hide and destroy calls as the banner client, so the two
	/// can be handled alike. Because LoadAd returns nothing, success or failure is known only
	/// through OnAdLoaded and OnAdFailedToLoad.
	/// </summary>
	internal interface INativeExpressAdClient {

		/// <summary>
		/// The native express ad did receive an ad. If the banner loaded into
		/// this event, then the ad can be displayed.
		/// </summary>
		event EventHandler<EventArgs> OnAdLoaded;

		/// <summary>
		/// The native express ad failed to receive. Parameter specify reson for
		/// the failure.
		/// </summary>
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		/// <summary>
		/// The native express ad is about to present a full screen view resulting
		/// from user interaction with the native express ad.
		/// </summary>
		event EventHandler<EventArgs> OnAdOpening;

		/// <summary>
		/// The native express ad is about to dismiss the full screen view.
		/// </summary>
		event EventHandler<EventArgs> OnAdClosed;

		/// <summary>
		/// The native express ad is about to exit the application.
		/// </summary>
		event EventHandler<EventArgs> OnAdLeavingApplication;

		/// <summary>
		/// Creates the native express ad view.
		/// </summary>
		/// <param name='adUnitId'>
		/// Ad unit identifier.
		/// </param>
		/// <param name='adSize'>
		/// Ad size.
		/// </param>
		/// <param name='position'>
		/// Position.
		/// </param>
		void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

		/// <summary>
		/// Loads the ad.
		/// </summary>
		/// <param name='request'>
		/// Request.
		/// </param>
		void LoadAd(AdRequest request);

		/// <summary>
		/// Shows the ad.
		/// </summary>
		void ShowNativeExpressAdView();

		/// <summary>
		/// Hides the ad.
		/// </summary>
		void HideNativeExpressAdView();

		/// <summary>
		/// Destroys the ad.
		/// </summary>
		void DestroyNativeExpressAdView();
	}
}
