// Stand-in for the Unity engine's player loop: the scene, frames, life-cycle messages, Invoke and coroutines, driven by a host (not Unity's API).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// What the example and the tests use in place of the Unity player: build objects, activate the
	/// scene, step frames, press the pointer, send pause/resume/quit.
	/// </summary>
	public static class EngineHost
	{
		private class Invocation { public MonoBehaviour target; public string method; public float due; }
		private class Routine { public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator> (); public float wakeAt; public bool endOfFrame; public Coroutine handle = new Coroutine (); }

		private static readonly List<GameObject> sObjects = new List<GameObject> ();
		private static readonly List<Invocation> sInvokes = new List<Invocation> ();
		private static readonly List<Routine> sRoutines = new List<Routine> ();
		private static readonly Dictionary<string, MethodInfo> sMethods = new Dictionary<string, MethodInfo> ();
		private static bool sLive;
		private static bool sStartMessagesSent;

		/// <summary>Raised once per frame, after Update, Invoke and coroutines, with the frame's deltaTime.</summary>
		public static event Action<float> Tick;

		/// <summary>Raised when the host throws the whole scene away.</summary>
		public static event Action ResetAll;

		/// <summary>Every URL that Application.OpenURL was asked to open.</summary>
		public static readonly List<string> OpenedUrls = new List<string> ();

		/// <summary>The objects of the scene, prefabs left out, in creation order.</summary>
		public static IEnumerable<GameObject> SceneObjects {
			get {
				foreach (GameObject go in sObjects.ToArray ())
					if (go.InScene)
						yield return go;
			}
		}

		public static void SetScreen (int width, int height) { Screen.width = width; Screen.height = height; }

		public static void SetPersistentDataPath (string path) { Application.persistentDataPath = path; }

		/// <summary>Destroys the scene and everything the frames had pending.</summary>
		public static void Reset ()
		{
			foreach (GameObject go in sObjects.ToArray ())
				go.DestroyTree ();
			sObjects.Clear ();
			sInvokes.Clear ();
			sRoutines.Clear ();
			OpenedUrls.Clear ();
			sLive = false;
			sStartMessagesSent = false;
			Time.time = 0f;
			Time.deltaTime = 0f;
			Input.Reset ();
			if (ResetAll != null)
				ResetAll ();
		}

		/// <summary>Makes a built object a prefab asset: out of the scene, never awoken or updated, not found by Find.</summary>
		public static void MakePrefab (GameObject go)
		{
			go.transform.SetParentInternal (null);
			MarkAsset (go);
		}

		private static void MarkAsset (GameObject go)
		{
			go.mIsAsset = true;
			foreach (Transform child in go.transform.mChildren)
				MarkAsset (child.gameObject);
		}

		/// <summary>Loads the built scene: Awake for every active object, roots in order, depth first.</summary>
		public static void ActivateScene ()
		{
			sLive = true;
			foreach (GameObject go in sObjects.ToArray ())
				if (go.transform.parent == null && go.InScene)
					AwakeTree (go);
		}

		/// <summary>One frame of dt seconds: Start, Update, coroutines, Invoke, tweens, end of frame.</summary>
		public static void Step (float dt)
		{
			// FixedUpdate and LateUpdate are never called from this loop, and nothing is rendered,
			// unlike a Unity frame.
			Time.deltaTime = dt;
			Time.time += dt;
			Input.BeginFrame ();
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.mStarted && b.mAwoken && b.isActiveAndEnabled) {
					b.mStarted = true;
					Call (b, "Start");
				}
			foreach (MonoBehaviour b in Behaviours ())
				if (b.mStarted && !b.mDestroyed && b.isActiveAndEnabled)
					Call (b, "Update");
			ResumeRoutines (false);
			foreach (Invocation inv in sInvokes.ToArray ())
				if (inv.due <= Time.time + 1e-5f) {
					sInvokes.Remove (inv);
					if (!inv.target.mDestroyed)
						Call (inv.target, inv.method);
				}
			if (Tick != null)
				Tick (dt);
			ResumeRoutines (true);
			Input.EndFrame ();
			if (!sStartMessagesSent && sLive) {
				// As on a phone, the app starts focused and unpaused.
				sStartMessagesSent = true;
				SendFocus (true);
				SendPause (false);
			}
		}

		public static void PointerDown (Vector2 screenPosition) { Input.Press (screenPosition); }

		public static void PointerUp (Vector2 screenPosition) { Input.Release (screenPosition); }

		public static void SendFocus (bool focus) { Broadcast ("OnApplicationFocus", focus); }

		public static void SendPause (bool pause) { Broadcast ("OnApplicationPause", pause); }

		public static void SendQuit () { Broadcast ("OnApplicationQuit", null); }

		/// <summary>Presses and releases a button, as a tap on it does.</summary>
		public static void Click (UI.Button button) { button.HostClick (); }

		private static void Broadcast (string message, object arg)
		{
			foreach (MonoBehaviour b in Behaviours ())
				if (b.mAwoken && b.gameObject.activeInHierarchy)
					Call (b, message, arg);
		}

		private static List<MonoBehaviour> Behaviours ()
		{
			var list = new List<MonoBehaviour> ();
			foreach (GameObject go in sObjects.ToArray ())
				if (go.InScene && go.activeInHierarchy)
					foreach (Component c in go.mComponents.ToArray ())
						if (c is MonoBehaviour)
							list.Add ((MonoBehaviour)c);
			return list;
		}

		internal static void Register (GameObject go) { sObjects.Add (go); }

		internal static void Unregister (GameObject go) { sObjects.Remove (go); }

		internal static void Forget (Component c)
		{
			sInvokes.RemoveAll (i => i.target == (object)c);
			sRoutines.RemoveAll (r => r.owner == (object)c);
		}

		internal static void OnComponentAdded (Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && sLive && c.gameObject.InScene && c.gameObject.activeInHierarchy) {
				b.mAwoken = true;
				Call (b, "Awake");
			}
		}

		internal static void OnInstantiated (GameObject root)
		{
			RegisterTree (root);
			if (sLive && root.activeInHierarchy)
				AwakeTree (root);
		}

		private static void RegisterTree (GameObject go)
		{
			sObjects.Add (go);
			foreach (Transform child in go.transform.mChildren)
				RegisterTree (child.gameObject);
		}

		internal static void OnActiveChanged (GameObject go, bool wasActive)
		{
			bool now = go.activeInHierarchy;
			if (!sLive || !go.InScene || now == wasActive)
				return;
			if (now)
				AwakeTree (go);
			else
				StopTree (go);
		}

		private static void AwakeTree (GameObject go)
		{
			if (!go.activeInHierarchy)
				return;
			foreach (Component c in go.mComponents.ToArray ()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && !b.mAwoken && !b.mDestroyed) {
					b.mAwoken = true;
					Call (b, "Awake");
				}
			}
			foreach (Transform child in go.transform.mChildren.ToArray ())
				AwakeTree (child.gameObject);
		}

		// Unity stops the coroutines of an object that goes inactive.
		private static void StopTree (GameObject go)
		{
			foreach (Component c in go.mComponents)
				sRoutines.RemoveAll (r => r.owner == (object)c);
			foreach (Transform child in go.transform.mChildren)
				StopTree (child.gameObject);
		}

		internal static void AddInvoke (MonoBehaviour target, string method, float delay)
		{
			sInvokes.Add (new Invocation { target = target, method = method, due = Time.time + delay });
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			var r = new Routine { owner = owner };
			r.stack.Push (routine);
			sRoutines.Add (r);
			Advance (r);
			return r.handle;
		}

		internal static void StopCoroutines (MonoBehaviour owner) { sRoutines.RemoveAll (r => r.owner == (object)owner); }

		private static void ResumeRoutines (bool endOfFrame)
		{
			foreach (Routine r in sRoutines.ToArray ())
				if (sRoutines.Contains (r) && r.endOfFrame == endOfFrame && r.wakeAt <= Time.time + 1e-5f)
					Advance (r);
		}

		// Runs a coroutine to its next yield; a nested IEnumerator runs inside it.
		private static void Advance (Routine r)
		{
			r.endOfFrame = false;
			r.wakeAt = 0f;
			while (r.stack.Count > 0) {
				IEnumerator top = r.stack.Peek ();
				if (!top.MoveNext ()) {
					r.stack.Pop ();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) {
					r.stack.Push ((IEnumerator)y);
					continue;
				}
				// Any other yield, null included, waits 1e-4 seconds rather than one frame. So
				// Step(0) never resumes such a coroutine, while Step(0.1) does.
				if (y is WaitForSeconds)
					r.wakeAt = Time.time + ((WaitForSeconds)y).mSeconds;
				else if (y is WaitForEndOfFrame)
					r.endOfFrame = true;
				else
					r.wakeAt = Time.time + 1e-4f;
				return;
			}
			r.handle.mDone = true;
			sRoutines.Remove (r);
		}

		/// <summary>Calls a message method by name, private ones too, the most derived one.</summary>
		private static void Call (MonoBehaviour target, string name, object arg = null)
		{
			MethodInfo m = Find (target.GetType (), name, arg != null);
			if (m != null)
				m.Invoke (target, arg != null ? new object[] { arg } : null);
		}

		private static MethodInfo Find (Type type, string name, bool oneArg)
		{
			string key = type.FullName + "." + name + (oneArg ? "(1)" : "");
			MethodInfo found;
			if (sMethods.TryGetValue (key, out found))
				return found;
			for (Type t = type; t != null && t != typeof (MonoBehaviour); t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters ().Length == (oneArg ? 1 : 0)) {
						found = m;
						break;
					}
				if (found != null)
					break;
			}
			sMethods [key] = found;
			return found;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1080;
		public static int height { get; internal set; } = 1920;
	}

	public struct Touch
	{
		public Vector2 position;
	}

	/// <summary>Mouse button 0 as the host presses it; no multi-touch.</summary>
	public static class Input
	{
		private static bool sHeld, sDown, sUp, sPendingDown, sPendingUp;
		private static Vector3 sMouse;

		public static Vector3 mousePosition { get { return sMouse; } }
		/// <summary>
		/// Always 0, even while the host holds the pointer down, so code that reads touches sees
		/// none; on a device Unity reports them.
		/// </summary>
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }

		public static bool GetMouseButtonDown (int button) { return button == 0 && sDown; }
		public static bool GetMouseButton (int button) { return button == 0 && sHeld; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && sUp; }

		internal static void Press (Vector2 p) { sMouse = p; sPendingDown = true; }
		internal static void Release (Vector2 p) { sMouse = p; sPendingUp = true; }

		internal static void BeginFrame ()
		{
			// A press and a release sent before the same Step are split: the press shows in that
			// frame and the release in the next. A tap therefore gives GetMouseButtonDown and
			// GetMouseButtonUp in two frames.
			if (sPendingDown) {
				sDown = sHeld = true;
				sPendingDown = false;
			} else if (sPendingUp) {
				sUp = true;
				sHeld = false;
				sPendingUp = false;
			}
		}

		internal static void EndFrame () { sDown = sUp = false; }

		internal static void Reset () { sHeld = sDown = sUp = sPendingDown = sPendingUp = false; }
	}

	public enum RuntimePlatform { OSXEditor, WindowsEditor, Android, IPhonePlayer }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		// The game ships for Android, and the ad and service stand-ins are local, so always reachable.
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		/// <summary>
		/// A "save" folder under the current directory, not the device's app data folder;
		/// SetPersistentDataPath changes it.
		/// </summary>
		public static string persistentDataPath { get; internal set; } = System.IO.Path.Combine (Environment.CurrentDirectory, "save");
		/// <summary>
		/// Only stored; Step runs at whatever dt the host passes.
		/// </summary>
		public static int targetFrameRate { get; set; }

		public static void OpenURL (string url)
		{
			// Nothing is opened; the URL is only recorded and printed.
			EngineHost.OpenedUrls.Add (url);
			Debug.Log ("OpenURL " + url);
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogWarning (object message) { Console.WriteLine ("Warning: " + message); }
		public static void LogError (object message) { Console.WriteLine ("Error: " + message); }
	}

	/// <summary>Editor drawing; nothing is drawn here.</summary>
	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawCube (Vector3 center, Vector3 size) { }
	}

	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5f;

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>The first active camera of the scene tagged MainCamera.</summary>
		public static Camera main {
			get {
				// The camera's enabled flag is not checked, only that its object is active,
				// whereas Unity's Camera.main needs an enabled camera.
				foreach (GameObject go in EngineHost.SceneObjects)
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera> () != null)
						return go.GetComponent<Camera> ();
				return null;
			}
		}

		/// <summary>
		/// The orthographic flag and the camera's rotation are not read, here and in
		/// WorldToViewportPoint. On a 1080x1920 screen with size 5, x = 1080 maps to c.x + 1 × 5 ×
		/// 0.5625 = c.x + 2.8125.
		/// </summary>
		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3 (c.x + (p.x / Screen.width * 2f - 1f) * orthographicSize * aspect, c.y + (p.y / Screen.height * 2f - 1f) * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToViewportPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3 (((p.x - c.x) / (orthographicSize * aspect) + 1f) * 0.5f, ((p.y - c.y) / orthographicSize + 1f) * 0.5f, p.z - c.z);
		}
	}
}
