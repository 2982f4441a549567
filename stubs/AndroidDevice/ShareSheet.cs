// Stand-in for the Android device's share sheet: it prints what is shared and keeps the last share.
using UnityEngine;

namespace AndroidDevice
{
	public static class ShareSheet
	{
		// The last shared subject and text since EngineHost.ResetAll; null when nothing was shared.
		public static string LastSubject;
		public static string LastText;

		// How many times the share sheet was opened since the last EngineHost.ResetAll.
		public static int ShareCount;

		static ShareSheet ()
		{
			EngineHost.ResetAll += () => {
				LastSubject = null;
				LastText = null;
				ShareCount = 0;
			};
		}

		public static void Share (string subject, string text)
		{
			LastSubject = subject;
			LastText = text;
			ShareCount++;
			Debug.Log ("[AndroidDevice] share sheet: subject \"" + subject + "\", text \"" + text + "\"");
		}
	}
}
