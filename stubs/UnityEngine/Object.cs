// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform, RectTransform and the script attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string mName = string.Empty;
		internal bool mDestroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		internal static bool IsNull (Object o) { return ReferenceEquals (o, null) || o.mDestroyed; }

		// Unity's truthiness: a destroyed object is false and equals null.
		public static implicit operator bool (Object o) { return !IsNull (o); }
		public static bool operator == (Object a, Object b)
		{
			bool aNull = IsNull (a), bNull = IsNull (b);
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object other) { return other is Object ? this == (Object)other : (other == null && IsNull (this)); }
		public override int GetHashCode () { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode (this); }
		/// <summary>
		/// Gives the bare name in this stub, whereas Unity appends the type in parentheses.
		/// </summary>
		public override string ToString () { return name; }

		internal Object ShallowCopy () { return (Object)MemberwiseClone (); }

		/// <summary>
		/// Destruction takes effect at once in this stub: the object compares equal to null
		/// straight after the call. Unity defers it to the end of the current frame.
		/// </summary>
		public static void Destroy (Object obj)
		{
			if (IsNull (obj))
				return;
			GameObject go = obj as GameObject;
			if (go != null) {
				go.transform.SetParentInternal (null);
				go.DestroyTree ();
				return;
			}
			Component c = obj as Component;
			if (c != null && !(c is Transform)) {
				c.gameObject.mComponents.Remove (c);
				c.mDestroyed = true;
				EngineHost.Forget (c);
				return;
			}
			// A Transform reaches this line and is only flagged destroyed, so it then equals null.
			// Unity refuses to destroy a Transform and logs an error instead.
			obj.mDestroyed = true;
		}

		/// <summary>
		/// Copies a GameObject (or a component's GameObject) with its children and components; fields
		/// that point inside the original point inside the copy. The copy is in the scene.
		/// </summary>
		public static T Instantiate<T> (T original) where T : Object
		{
			GameObject source = original is GameObject ? (GameObject)(Object)original : ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object> ();
			GameObject copy = CloneTree (source, map);
			foreach (var pair in map) {
				Component c = pair.Value as Component;
				if (c != null && !(c is Transform))
					RemapFields (c, map);
			}
			copy.name = source.name + "(Clone)";
			EngineHost.OnInstantiated (copy);
			return (T)map [original];
		}

		private static GameObject CloneTree (GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject (source.name, source.transform is RectTransform, false);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.SetActiveRaw (source.activeSelf);
			copy.transform.CopyLocalFrom (source.transform);
			map [source] = copy;
			map [source.transform] = copy.transform;
			foreach (Component c in source.mComponents) {
				if (c is Transform)
					continue;
				// The clone gets every field, serialized or not, and nested plain objects other
				// than events, arrays and generic lists stay shared with the original. Unity
				// copies only serialized fields, deeply.
				Component clone = (Component)c.ShallowCopy ();
				clone.ResetInstanceState (copy);
				copy.mComponents.Add (clone);
				map [c] = clone;
			}
			foreach (Transform child in source.transform.mChildren) {
				GameObject childCopy = CloneTree (child.gameObject, map);
				childCopy.transform.SetParentInternal (copy.transform);
			}
			return copy;
		}

		private static readonly HashSet<Type> sEngineBases = new HashSet<Type> { typeof (Object), typeof (Component), typeof (Behaviour), typeof (MonoBehaviour) };

		private static void RemapFields (Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType (); t != null && !sEngineBases.Contains (t); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = f.GetValue (c);
					if (value == null)
						continue;
					Object o = value as Object;
					Object mapped;
					if (o != null) {
						if (map.TryGetValue (o, out mapped))
							f.SetValue (c, mapped);
					} else if (value is Events.UnityEventBase) {
						f.SetValue (c, ((Events.UnityEventBase)value).Copy ());
					} else if (value is Array) {
						Array copy = (Array)((Array)value).Clone ();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue (i) is Object && map.TryGetValue ((Object)copy.GetValue (i), out mapped))
								copy.SetValue (mapped, i);
						f.SetValue (c, copy);
					} else if (value is IList && value.GetType ().IsGenericType) {
						IList copy = (IList)Activator.CreateInstance (value.GetType ());
						foreach (object item in (IList)value)
							copy.Add (item is Object && map.TryGetValue ((Object)item, out mapped) ? mapped : item);
						f.SetValue (c, copy);
					}
				}
			}
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component> ();
		private Transform mTransform;
		private bool mActiveSelf = true;
		internal bool mIsAsset;

		public string tag = "Untagged";
		public int layer;

		public GameObject () : this ("New Game Object") { }

		public GameObject (string name) : this (name, false, true) { }

		public GameObject (string name, params Type[] components) : this (name, Array.IndexOf (components, typeof (RectTransform)) >= 0, true)
		{
			foreach (Type t in components)
				if (t != typeof (RectTransform) && t != typeof (Transform))
					AddComponent (t);
		}

		internal GameObject (string name, bool rect, bool register)
		{
			this.name = name;
			mTransform = rect ? new RectTransform () : new Transform ();
			mTransform.mGameObject = this;
			mComponents.Add (mTransform);
			if (register)
				EngineHost.Register (this);
		}

		public Transform transform { get { return mTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return mActiveSelf; } }
		public bool activeInHierarchy { get { return mActiveSelf && (mTransform.parent == null || mTransform.parent.gameObject.activeInHierarchy); } }

		/// <summary>Scene objects only: not destroyed and not part of a prefab asset.</summary>
		internal bool InScene { get { return !mDestroyed && !mIsAsset; } }

		internal void SetActiveRaw (bool value) { mActiveSelf = value; }

		public void SetActive (bool value)
		{
			if (mActiveSelf == value)
				return;
			bool was = activeInHierarchy;
			mActiveSelf = value;
			EngineHost.OnActiveChanged (this, was);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		public Component AddComponent (Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (GetComponent (req.m_Type0) == null)
					AddComponent (req.m_Type0);
			Component c = (Component)Activator.CreateInstance (type, true);
			c.mGameObject = this;
			mComponents.Add (c);
			EngineHost.OnComponentAdded (c);
			return c;
		}

		public Component GetComponent (Type type)
		{
			foreach (Component c in mComponents)
				if (type.IsInstanceOfType (c))
					return c;
			return null;
		}

		public T GetComponent<T> () { return (T)(object)GetComponent (typeof (T)); }

		public T[] GetComponents<T> ()
		{
			var list = new List<T> ();
			foreach (Component c in mComponents)
				if (c is T)
					list.Add ((T)(object)c);
			return list.ToArray ();
		}

		public T GetComponentInChildren<T> (bool includeInactive = false)
		{
			T[] all = GetComponentsInChildren<T> (includeInactive);
			return all.Length > 0 ? all [0] : default (T);
		}

		/// <summary>Depth first, this object first, components in order.</summary>
		public T[] GetComponentsInChildren<T> (bool includeInactive = false)
		{
			var list = new List<T> ();
			Collect (this, includeInactive, list);
			return list.ToArray ();
		}

		private static void Collect<T> (GameObject go, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !go.activeInHierarchy)
				return;
			foreach (Component c in go.mComponents)
				if (c is T)
					list.Add ((T)(object)c);
			foreach (Transform child in go.transform.mChildren)
				Collect (child.gameObject, includeInactive, list);
		}

		/// <summary>
		/// The name is compared whole, so a '/' is matched literally in this stub, unlike Unity,
		/// where it is read as a hierarchy path.
		/// </summary>
		public static GameObject Find (string name)
		{
			foreach (GameObject go in EngineHost.SceneObjects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag)
		{
			foreach (GameObject go in EngineHost.SceneObjects)
				if (go.tag == tag && go.activeInHierarchy)
					return go;
			return null;
		}

		internal void DestroyTree ()
		{
			foreach (Transform child in mTransform.mChildren.ToArray ())
				child.gameObject.DestroyTree ();
			foreach (Component c in mComponents) {
				c.mDestroyed = true;
				EngineHost.Forget (c);
			}
			mDestroyed = true;
			EngineHost.Unregister (this);
		}
	}

	public class Component : Object
	{
		internal GameObject mGameObject;

		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.transform; } }
		public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }
		public string tag { get { return mGameObject.tag; } set { mGameObject.tag = value; } }

		public Component GetComponent (Type type) { return mGameObject.GetComponent (type); }
		public T GetComponent<T> () { return mGameObject.GetComponent<T> (); }
		public T[] GetComponents<T> () { return mGameObject.GetComponents<T> (); }
		public T GetComponentInChildren<T> (bool includeInactive = false) { return mGameObject.GetComponentInChildren<T> (includeInactive); }
		public T[] GetComponentsInChildren<T> (bool includeInactive = false) { return mGameObject.GetComponentsInChildren<T> (includeInactive); }

		internal virtual void ResetInstanceState (GameObject owner)
		{
			mGameObject = owner;
			mDestroyed = false;
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here, so changing it runs no OnEnable or OnDisable, unlike Unity's enabled
		/// property.
		/// </summary>
		public bool enabled = true;
		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool mAwoken;
		internal bool mStarted;

		internal override void ResetInstanceState (GameObject owner)
		{
			base.ResetInstanceState (owner);
			mAwoken = false;
			mStarted = false;
		}

		/// <summary>Calls the named method, private ones too, after delay seconds of game time.</summary>
		public void Invoke (string methodName, float time) { EngineHost.AddInvoke (this, methodName, time); }

		public Coroutine StartCoroutine (IEnumerator routine) { return EngineHost.StartCoroutine (this, routine); }

		public void StopAllCoroutines () { EngineHost.StopCoroutines (this); }

		public static void print (object message) { Debug.Log (message); }
	}

	public class Transform : Component
	{
		internal Transform mParent;
		internal readonly List<Transform> mChildren = new List<Transform> ();
		private Vector3 mLocalPosition;
		private Vector3 mLocalScale = Vector3.one;

		public Transform parent { get { return mParent; } set { SetParent (value); } }
		public int childCount { get { return mChildren.Count; } }
		public Transform GetChild (int index) { return mChildren [index]; }

		/// <summary>True for the transform itself and anything below it.</summary>
		public bool IsChildOf (Transform other)
		{
			for (Transform t = this; t != null; t = t.mParent)
				if (t == other)
					return true;
			return false;
		}

		public Vector3 localPosition { get { return mLocalPosition; } set { mLocalPosition = value; } }
		public Vector3 localScale { get { return mLocalScale; } set { mLocalScale = value; } }
		public Vector3 lossyScale { get { return mParent == null ? mLocalScale : Vector3.Scale (mParent.lossyScale, mLocalScale); } }

		// No rotation is used by the game, so world space is translation and scale only.
		public Vector3 position {
			get { return mParent == null ? mLocalPosition : mParent.TransformPoint (mLocalPosition); }
			set { mLocalPosition = mParent == null ? value : mParent.InverseTransformPoint (value); }
		}

		public Vector3 TransformPoint (Vector3 local) { return position + Vector3.Scale (lossyScale, local); }

		public Vector3 InverseTransformPoint (Vector3 world)
		{
			Vector3 s = lossyScale, d = world - position;
			return new Vector3 (s.x == 0f ? 0f : d.x / s.x, s.y == 0f ? 0f : d.y / s.y, s.z == 0f ? 0f : d.z / s.z);
		}

		public void SetParent (Transform newParent) { SetParent (newParent, true); }

		public void SetParent (Transform newParent, bool worldPositionStays)
		{
			Vector3 world = position, scale = lossyScale;
			bool was = gameObject.activeInHierarchy;
			SetParentInternal (newParent);
			if (worldPositionStays) {
				Vector3 ps = newParent == null ? Vector3.one : newParent.lossyScale;
				mLocalScale = new Vector3 (ps.x == 0f ? 0f : scale.x / ps.x, ps.y == 0f ? 0f : scale.y / ps.y, ps.z == 0f ? 0f : scale.z / ps.z);
				position = world;
			}
			EngineHost.OnActiveChanged (gameObject, was);
		}

		internal void SetParentInternal (Transform newParent)
		{
			if (mParent != null)
				mParent.mChildren.Remove (this);
			mParent = newParent;
			if (newParent != null)
				newParent.mChildren.Add (this);
		}

		/// <summary>The child of that name, or a path of names separated by '/'.</summary>
		public Transform FindChild (string name)
		{
			Transform current = this;
			foreach (string part in name.Split ('/')) {
				Transform found = null;
				foreach (Transform child in current.mChildren)
					if (child.name == part) {
						found = child;
						break;
					}
				if (found == null)
					return null;
				current = found;
			}
			return current;
		}

		internal virtual void CopyLocalFrom (Transform other)
		{
			mLocalPosition = other.mLocalPosition;
			mLocalScale = other.mLocalScale;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 pivot = new Vector2 (0.5f, 0.5f);

		// Anchors are not modelled: the anchored position is the local position in the plane.
		public Vector2 anchoredPosition {
			get { return new Vector2 (localPosition.x, localPosition.y); }
			set { localPosition = new Vector3 (value.x, value.y, localPosition.z); }
		}

		internal override void CopyLocalFrom (Transform other)
		{
			base.CopyLocalFrom (other);
			RectTransform rt = other as RectTransform;
			if (rt != null) {
				sizeDelta = rt.sizeDelta;
				pivot = rt.pivot;
			}
		}
	}

	public class Coroutine
	{
		internal bool mDone;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float mSeconds;
		public WaitForSeconds (float seconds) { mSeconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class HideInInspector : Attribute { }

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	/// <summary>AddComponent adds the required component first when the object lacks it.</summary>
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent (Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}
