// Stand-in for the Android device's local notifications: scheduled ones are kept and printed; none is ever delivered.
using System.Collections.Generic;
using UnityEngine;

namespace AndroidDevice
{
	public class ScheduledNotification
	{
		public ScheduledNotification (int id, long delaySeconds, string title, string message)
		{
			Id = id;
			DelaySeconds = delaySeconds;
			Title = title;
			Message = message;
		}

		public int Id { get; private set; }

		public long DelaySeconds { get; private set; }

		public string Title { get; private set; }

		public string Message { get; private set; }
	}

	public static class LocalNotifications
	{
		// The notifications waiting to fire, by id; scheduling an id again replaces it.
		public static readonly Dictionary<int, ScheduledNotification> Scheduled = new Dictionary<int, ScheduledNotification> ();

		static LocalNotifications ()
		{
			EngineHost.ResetAll += () => Scheduled.Clear ();
		}

		public static void Schedule (int id, long delaySeconds, string title, string message)
		{
			Scheduled[id] = new ScheduledNotification (id, delaySeconds, title, message);
			Debug.Log ("[AndroidDevice] notification " + id + " scheduled in " + delaySeconds + " s: \"" + title + "\" \"" + message + "\"");
		}

		public static void Cancel (int id)
		{
			bool removed = Scheduled.Remove (id);
			Debug.Log ("[AndroidDevice] notification " + id + (removed ? " cancelled" : " cancel: none scheduled"));
		}

		public static void CancelAll ()
		{
			int count = Scheduled.Count;
			Scheduled.Clear ();
			Debug.Log ("[AndroidDevice] all notifications cancelled (" + count + ")");
		}
	}
}
