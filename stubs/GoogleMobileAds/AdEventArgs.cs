// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): the arguments its ad events carry.
using System;

namespace GoogleMobileAds.Api
{
	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	// Carried by the custom native template loader's event; no stand-in raises it.
	public class CustomNativeEventArgs : EventArgs
	{
	}

	// What a watched rewarded video pays.
	public class Reward : EventArgs
	{
		public string Type { get; set; }

		public double Amount { get; set; }
	}
}
