using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;
using UnityEngine.EventSystems;

namespace GoogleMobileAds.Api
{
	/// <summary>
	/// With a single member, CustomTemplate is 0 and the default.
	/// </summary>
	public enum NativeAdType {
		/// <summary>
		/// A CustomTemplate native ad with the HTML snippet defined by the client,
		/// which is displayed in a WebView.
		/// </summary>
		CustomTemplate
	}
}
