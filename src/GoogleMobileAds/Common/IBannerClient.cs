using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// LoadAd returns nothing. The outcome comes only through OnAdFailedToLoad or
	/// OnCustomNativeTemplateAdLoaded.
	/// </summary>
	internal interface IAdLoaderClient {

		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

		void LoadAd(AdRequest request);
	}

	/// <summary>
	/// The banner view is created with its unit, size and position before it is loaded. Load
	/// results come back only through the events.
	/// </summary>
	internal interface IBannerClient {

		event EventHandler<EventArgs> OnAdLoaded;

		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		event EventHandler<EventArgs> OnAdOpening;

		event EventHandler<EventArgs> OnAdClosed;

		event EventHandler<EventArgs> OnAdLeavingApplication;

		/// <summary>
		/// Creates the banner view.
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
		void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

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
		void ShowBannerView();

		/// <summary>
		/// Hides the ad.
		/// </summary>
		void HideBannerView();

		/// <summary>
		/// Destroys the ad.
		/// </summary>
		void DestroyBannerView();
	}
}
