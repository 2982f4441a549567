// Stand-in for DOTween (DG.Tweening): a small working replacement written from the game's callers. The DO... shortcuts on Unity components.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	/// <summary>Two colours, for the two ends of a LineRenderer.</summary>
	public struct Color2
	{
		public Color ca;
		public Color cb;

		public Color2(Color ca, Color cb)
		{
			this.ca = ca;
			this.cb = cb;
		}
	}

	/// <summary>
	/// Each shortcut makes a running tween of one value of its target. The start value is read when
	/// the tween starts running (after its delay, or when its sequence step begins).
	/// </summary>
	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(target, duration, delegate {
				Vector3 start = target.position;
				return k => target.position = Vector3.LerpUnclamped(start, endValue, k);
			});
		}

		/// <summary>With snapping, every coordinate is rounded to a whole number.</summary>
		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping)
		{
			return new Tweener(target, duration, delegate {
				Vector3 start = target.localPosition;
				return k => {
					Vector3 value = Vector3.LerpUnclamped(start, endValue, k);
					if (snapping) {
						value = new Vector3((float)Math.Round(value.x), (float)Math.Round(value.y), (float)Math.Round(value.z));
					}
					target.localPosition = value;
				};
			});
		}

		/// <summary>Uniform scale: all three axes go to endValue.</summary>
		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			Vector3 end = new Vector3(endValue, endValue, endValue);
			return new Tweener(target, duration, delegate {
				Vector3 start = target.localScale;
				return k => target.localScale = Vector3.LerpUnclamped(start, end, k);
			});
		}

		public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
		{
			return new Tweener(target, duration, delegate {
				Color start = target.color;
				return k => target.color = Color.LerpUnclamped(start, endValue, k);
			});
		}

		/// <summary>Goes from startValue to endValue: ca drives startColor, cb drives endColor.</summary>
		public static Tweener DOColor(this LineRenderer target, Color2 startValue, Color2 endValue, float duration)
		{
			return new Tweener(target, duration, delegate {
				return k => {
					target.startColor = Color.LerpUnclamped(startValue.ca, endValue.ca, k);
					target.endColor = Color.LerpUnclamped(startValue.cb, endValue.cb, k);
				};
			});
		}

		/// <summary>Tweens only the alpha of an Image or Text; its colour channels are left as they are.</summary>
		public static Tweener DOFade(this Graphic target, float endValue, float duration)
		{
			return new Tweener(target, duration, delegate {
				float start = target.color.a;
				return k => {
					Color color = target.color;
					color.a = start + (endValue - start) * k;
					target.color = color;
				};
			});
		}

		/// <summary>
		/// Kills every running tween (not one inside a sequence) whose target is this component or
		/// another component of its object (its transform, its renderer). With complete, each first
		/// jumps to its end values and fires its OnComplete.
		/// </summary>
		public static void DOKill(this Component target, bool complete = false)
		{
			foreach (Tween tween in DOTween.running()) {
				Tweener tweener = tween as Tweener;
				if (tweener != null && tweener.mTarget != null && target != null
					&& tweener.mTarget.gameObject == target.gameObject) {
					tweener.kill(complete);
				}
			}
		}
	}
}
