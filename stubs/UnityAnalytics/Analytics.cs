// Stand-in for Unity Analytics (UnityEngine.Analytics): custom events are recorded locally and printed, never sent.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult
	{
		Ok
	}

	// One custom event as it was sent.
	public class RecordedCustomEvent
	{
		public RecordedCustomEvent (string name, Dictionary<string, object> data)
		{
			Name = name;
			Data = data;
		}

		public string Name { get; private set; }

		public Dictionary<string, object> Data { get; private set; }
	}

	public static class Analytics
	{
		// Every custom event since the last EngineHost.ResetAll, oldest first.
		public static readonly List<RecordedCustomEvent> RecordedEvents = new List<RecordedCustomEvent> ();

		static Analytics ()
		{
			EngineHost.ResetAll += () => RecordedEvents.Clear ();
		}

		public static AnalyticsResult CustomEvent (string customEventName, IDictionary<string, object> eventData)
		{
			// A copy, so later changes to the caller's dictionary do not alter the record.
			Dictionary<string, object> data = eventData == null
				? new Dictionary<string, object> ()
				: new Dictionary<string, object> (eventData);
			RecordedEvents.Add (new RecordedCustomEvent (customEventName, data));

			List<string> pairs = new List<string> ();
			foreach (KeyValuePair<string, object> pair in data) {
				pairs.Add (pair.Key + "=" + pair.Value);
			}
			Debug.Log ("[Analytics] CustomEvent " + customEventName + " {" + string.Join (", ", pairs) + "}");
			return AnalyticsResult.Ok;
		}
	}
}
