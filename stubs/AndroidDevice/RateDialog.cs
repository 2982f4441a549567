// Stand-in for the Android device's rate dialog: it prints the dialog and answers at once with the player's choice (rate, unless a test picks another).
using System;
using UnityEngine;

namespace AndroidDevice
{
	public enum RateDialogAnswer
	{
		Rate,
		Remind,
		Decline
	}

	public static class RateDialog
	{
		// What the player presses in the next dialogs; Rate by default and after EngineHost.ResetAll.
		public static RateDialogAnswer PlayerAnswer = RateDialogAnswer.Rate;

		// How many dialogs were shown since the last EngineHost.ResetAll.
		public static int ShownCount;

		static RateDialog ()
		{
			EngineHost.ResetAll += () => {
				PlayerAnswer = RateDialogAnswer.Rate;
				ShownCount = 0;
			};
		}

		public static void Show (string title, string message, Action<RateDialogAnswer> onAnswer)
		{
			ShownCount++;
			RateDialogAnswer answer = PlayerAnswer;
			Debug.Log ("[AndroidDevice] rate dialog \"" + title + "\": \"" + message + "\" -> player answers " + answer);
			if (onAnswer != null) {
				onAnswer (answer);
			}
		}
	}
}
