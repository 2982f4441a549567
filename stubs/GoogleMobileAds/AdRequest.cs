// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): the ad request and its builder.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		private readonly List<string> mTestDevices;
		private readonly Dictionary<string, string> mExtras = new Dictionary<string, string> ();
		private readonly bool? mChildDirected;

		private AdRequest (Builder builder)
		{
			mTestDevices = new List<string> (builder.mTestDevices);
			mChildDirected = builder.mChildDirected;
		}

		// Both collections stay editable after Build; later loads see what was added.
		public List<string> TestDevices {
			get { return mTestDevices; }
		}

		public Dictionary<string, string> Extras {
			get { return mExtras; }
		}

		public override string ToString ()
		{
			string childDirected = mChildDirected.HasValue ? mChildDirected.Value.ToString () : "unset";
			return "request(test devices: [" + string.Join (", ", mTestDevices) + "], extras: " + mExtras.Count
				+ ", child-directed: " + childDirected + ")";
		}

		/// <summary>
		/// Unlike the SDK's builder, this one has no AddExtra or AddKeyword, so a built request's
		/// Extras always start empty.
		/// </summary>
		public class Builder
		{
			internal readonly List<string> mTestDevices = new List<string> ();
			internal bool? mChildDirected;

			public Builder AddTestDevice (string deviceId)
			{
				mTestDevices.Add (deviceId);
				return this;
			}

			public Builder TagForChildDirectedTreatment (bool tagForChildDirectedTreatment)
			{
				mChildDirected = tagForChildDirectedTreatment;
				return this;
			}

			public AdRequest Build ()
			{
				return new AdRequest (this);
			}
		}
	}
}
