using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

/// <summary>
/// Sends one Unity Analytics custom event for each tracked player action.
/// </summary>
public class VALVONIXAnalyticManager : VALVONIXSingletonClass<VALVONIXAnalyticManager> {

	public void trackLoadButtonPressed () {
		sendEvent ("LoadButtonPressed", new Dictionary<string, object> ());
	}

	public void trackOpenAchievement () {
		sendEvent ("OpenAchievement", new Dictionary<string, object> ());
	}

	public void trackOpenLeaderboard () {
		sendEvent ("OpenLeaderboard", new Dictionary<string, object> ());
	}

	public void trackNativeShare () {
		sendEvent ("NativeShare", new Dictionary<string, object> ());
	}

	public void trackRateUs () {
		sendEvent ("RateUs", new Dictionary<string, object> ());
	}

	public void trackOpenPauseUI () {
		sendEvent ("OpenPauseUI", new Dictionary<string, object> ());
	}

	public void trackExitMenu () {
		sendEvent ("ExitMenu", new Dictionary<string, object> ());
	}

	public void trackTimeVideoReward () {
		sendEvent ("TimeVideoReward", new Dictionary<string, object> ());
	}

	public void trackFindVideoReward () {
		sendEvent ("FindVideoReward", new Dictionary<string, object> ());
	}

	public void trackShuffleVideReward () {
		sendEvent ("ShuffleVideoReward", new Dictionary<string, object> ());
	}

	public void trackOpenIAP () {
		sendEvent ("OpenIAP", new Dictionary<string, object> ());
	}

	public void trackUserId (string id) {
		sendEvent ("UserId", new Dictionary<string, object> {
			{ "id", id }
		});
	}

	public void trackGender (string gender) {
		sendEvent ("Gender", new Dictionary<string, object> {
			{ "gender", gender }
		});
	}

	private void sendEvent (string eventName, Dictionary<string, object> data) {
		AnalyticsResult result = Analytics.CustomEvent (eventName, data);
		Debug.Log ("analytic " + eventName + " : " + result);
	}
}
