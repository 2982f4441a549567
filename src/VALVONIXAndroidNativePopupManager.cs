using UnityEngine;
using AndroidDevice;

/// <summary>
/// The Android rate-us dialog and the local reminder notifications.
/// </summary>
public class VALVONIXAndroidNativePopupManager : VALVONIXSingletonClass<VALVONIXAndroidNativePopupManager> {

	private const string RATE_TITLE = "Rate this game";
	private const string RATE_MESSAGE = "If you enjoy playing this game, please take a moment to rate it. Thanks for your support!";
	private const string STORE_PAGE_URL = "market://details?id=com.Zennelix.OnetFruit";

	public void OnRatePopUp () {
		RateDialog.Show (RATE_TITLE, RATE_MESSAGE, OnRatePopUpClose);
	}

	private void OnRatePopUpClose (RateDialogAnswer answer) {
		eMessageStateType result = toMessageState (answer);
		Debug.Log ("rate popup closed : " + result);

		// Rating opens the game's page in the store; remind and decline only close the dialog.
		if (result == eMessageStateType.eMessageStateTypeTypeRated) {
			Application.OpenURL (STORE_PAGE_URL);
		}
	}

	private eMessageStateType toMessageState (RateDialogAnswer answer) {
		switch (answer) {
		case RateDialogAnswer.Rate:
			return eMessageStateType.eMessageStateTypeTypeRated;
		case RateDialogAnswer.Remind:
			return eMessageStateType.eMessageStateTypeTypeRemind;
		case RateDialogAnswer.Decline:
			return eMessageStateType.eMessageStateTypeTypeDeclined;
		default:
			return eMessageStateType.eMessageStateTypeTypeClosed;
		}
	}

	/// <summary>
	/// Schedules a reminder that fires seconds from now; the same id replaces an earlier one.
	/// </summary>
	public void setLocalNotif (int id, long seconds, string title, string message) {
		LocalNotifications.Schedule (id, seconds, title, message);
	}

	public void cancelAlarmId (int id) {
		LocalNotifications.Cancel (id);
	}

	public void cancelLocalAllNotif () {
		LocalNotifications.CancelAll ();
	}
}
