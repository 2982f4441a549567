// Stand-in for Unity's UI (UnityEngine.UI), UnityEvent (UnityEngine.Events) and the namespaces the scripts import; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public abstract class UnityEventBase
	{
		internal abstract UnityEventBase Copy ();
	}

	public class UnityEvent : UnityEventBase
	{
		private readonly List<UnityAction> mListeners = new List<UnityAction> ();

		public int listenerCount { get { return mListeners.Count; } }

		public void AddListener (UnityAction call) { mListeners.Add (call); }
		public void RemoveListener (UnityAction call) { mListeners.Remove (call); }
		public void RemoveAllListeners () { mListeners.Clear (); }

		public void Invoke ()
		{
			foreach (UnityAction call in mListeners.ToArray ())
				call ();
		}

		internal override UnityEventBase Copy ()
		{
			var copy = (UnityEvent)Activator.CreateInstance (GetType ());
			copy.mListeners.AddRange (mListeners);
			return copy;
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour
	{
	}
}

namespace UnityEngine.Serialization
{
	[AttributeUsage (AttributeTargets.Field)]
	public sealed class FormerlySerializedAsAttribute : Attribute
	{
		public FormerlySerializedAsAttribute (string oldName) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.EventSystems;
	using UnityEngine.Events;

	public class Graphic : UIBehaviour
	{
		public Color color = Color.white;

		/// <summary>The tint last faded to; the colour itself is kept.</summary>
		public Color crossFadeColor { get; private set; } = Color.white;

		public virtual void CrossFadeColor (Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
		{
			// Duration and ignoreTimeScale are ignored in this stub: the tint is set at once
			// rather than faded over time as in Unity.
			crossFadeColor = useAlpha ? targetColor : new Color (targetColor.r, targetColor.g, targetColor.b, crossFadeColor.a);
		}
	}

	public class MaskableGraphic : Graphic
	{
	}

	public class Image : MaskableGraphic
	{
		public Sprite sprite;
	}

	public class Text : MaskableGraphic
	{
		public string text = string.Empty;
	}

	public struct ColorBlock
	{
		public Color normalColor;
		public Color highlightedColor;
		public Color pressedColor;
		public Color disabledColor;
		public float colorMultiplier;
		public float fadeDuration;

		public static ColorBlock defaultColorBlock {
			get {
				return new ColorBlock {
					normalColor = Color.white,
					highlightedColor = new Color (0.96f, 0.96f, 0.96f),
					pressedColor = new Color (0.78f, 0.78f, 0.78f),
					disabledColor = new Color (0.78f, 0.78f, 0.78f, 0.5f),
					colorMultiplier = 1f,
					fadeDuration = 0.1f
				};
			}
		}
	}

	public class Selectable : UIBehaviour
	{
		public enum Transition { None, ColorTint, SpriteSwap, Animation }

		protected enum SelectionState { Normal, Highlighted, Pressed, Disabled }

		public ColorBlock colors = ColorBlock.defaultColorBlock;
		public Transition transition = Transition.ColorTint;
		public Graphic targetGraphic;
		public bool interactable = true;

		protected virtual void DoStateTransition (SelectionState state, bool instant)
		{
			if (transition != Transition.ColorTint || targetGraphic == null)
				return;
			// Highlighted falls through to normalColor in this stub, whereas Unity uses
			// highlightedColor for that state.
			Color c = state == SelectionState.Pressed ? colors.pressedColor : (state == SelectionState.Disabled ? colors.disabledColor : colors.normalColor);
			targetGraphic.CrossFadeColor (c * colors.colorMultiplier, instant ? 0f : colors.fadeDuration, true, true);
		}

		internal void HostPress (bool down) { DoStateTransition (down ? SelectionState.Pressed : SelectionState.Normal, false); }
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		/// <summary>Pressed, clicked and released, if it can be.</summary>
		internal void HostClick ()
		{
			if (!isActiveAndEnabled || !interactable)
				return;
			HostPress (true);
			onClick.Invoke ();
			HostPress (false);
		}
	}

	public class ScrollRect : UIBehaviour
	{
		public RectTransform content;
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate (Action<bool> callback);
		bool authenticated { get; }
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress (string achievementID, double progress, Action<bool> callback);
		void ReportScore (long score, string board, Action<bool> callback);
		void ShowAchievementsUI ();
		void ShowLeaderboardUI ();
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	/// <summary>Forwards to the active social platform (the Play Games stand-in activates itself).</summary>
	public static class Social
	{
		/// <summary>
		/// Null until a platform assigns itself, so every forwarding member throws before then;
		/// Unity's Social.Active supplies a default platform.
		/// </summary>
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback) { Active.ReportProgress (achievementID, progress, callback); }
		public static void ReportScore (long score, string board, Action<bool> callback) { Active.ReportScore (score, board, callback); }
		public static void ShowAchievementsUI () { Active.ShowAchievementsUI (); }
		public static void ShowLeaderboardUI () { Active.ShowLeaderboardUI (); }
	}
}
