using UnityEngine;
using AndroidDevice;

/// <summary>
/// Opens the device's share sheet with a subject and a text.
/// </summary>
public class VALVONIXShareManager : VALVONIXSingletonClass<VALVONIXShareManager> {

	public void shareTextMassage (string subject, string text) {
		Debug.Log ("share : " + subject);
		ShareSheet.Share (subject, text);
	}
}
