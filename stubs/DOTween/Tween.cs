// Stand-in for DOTween (DG.Tweening): a small working replacement written from the game's callers. Tweens, sequences and the frame driver.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	/// <summary>
	/// Creates sequences and drives every running tween once a frame from the host's tick, in game time.
	/// </summary>
	public static class DOTween
	{
		// Tweens that run on their own. A tween placed in a sequence leaves this list: the sequence drives it.
		private static readonly List<Tween> sRunning = new List<Tween>();

		static DOTween()
		{
			EngineHost.Tick += update;
			EngineHost.ResetAll += killAll;
		}

		public static Sequence Sequence()
		{
			return new Sequence();
		}

		internal static void add(Tween tween)
		{
			sRunning.Add(tween);
		}

		internal static void remove(Tween tween)
		{
			sRunning.Remove(tween);
		}

		internal static Tween[] running()
		{
			return sRunning.ToArray();
		}

		private static void update(float deltaTime)
		{
			// A copy, because callbacks may create or kill tweens while the frame runs.
			foreach (Tween tween in running()) {
				if (!tween.mEnded && !tween.mKilled) {
					tween.step(deltaTime);
				}
			}
		}

		private static void killAll()
		{
			foreach (Tween tween in sRunning) {
				tween.mKilled = true;
			}
			sRunning.Clear();
		}
	}

	/// <summary>
	/// Base of Tweener and Sequence. Created running; it waits out its delay, plays its loops, then
	/// fires OnComplete. One loop lasts mDuration seconds.
	/// </summary>
	public abstract class Tween
	{
		internal float mDuration;
		internal float mDelay;
		internal float mDelayLeft;
		internal int mLoops = 1;                 // -1: forever
		internal bool mAutoKill = true;          // false: stays registered, idle, after it ends, until killed
		internal TweenCallback mOnComplete;
		internal Sequence mOwner;                // the sequence that drives it, if any

		internal bool mEnded;                    // played to its end (or completed by Kill(true))
		internal bool mKilled;

		private bool mInLoop;
		private float mPosition;                 // time into the current loop
		private int mLoopsDone;

		// Times this close count as reached, so frames that add up to a step's end finish it on that frame.
		internal const float Epsilon = 1e-5f;

		internal Tween(float duration)
		{
			mDuration = duration;
			DOTween.add(this);
		}

		/// <summary>Delay, plus every loop (a single loop when it loops forever).</summary>
		internal float fullDuration
		{
			get { return mDelay + mDuration * Math.Max(mLoops, 1); }
		}

		/// <summary>Called when a loop begins.</summary>
		internal abstract void beginLoop();

		/// <summary>Brings the tween from time 'from' to time 'to' of the current loop; atEnd means 'to' is the loop's end.</summary>
		internal abstract void advance(float from, float to, bool atEnd);

		/// <summary>Runs the tween's clock forward by dt. Returns true once it is over (ended or killed).</summary>
		internal bool step(float dt)
		{
			if (mEnded || mKilled) {
				return true;
			}
			if (mDelayLeft > 0f) {
				if (dt < mDelayLeft - Epsilon) {
					mDelayLeft -= dt;
					return false;
				}
				dt = Math.Max(0f, dt - mDelayLeft);
				mDelayLeft = 0f;
			}
			while (true) {
				if (!mInLoop) {
					mInLoop = true;
					mPosition = 0f;
					beginLoop();
				}
				float left = mDuration - mPosition;
				if (dt < left - Epsilon) {
					float from = mPosition;
					mPosition += dt;
					advance(from, mPosition, false);
					return mKilled;
				}
				dt = Math.Max(0f, dt - left);
				advance(mPosition, mDuration, true);
				if (mKilled) {
					return true;
				}
				mInLoop = false;
				mLoopsDone++;
				if (mLoops >= 0 && mLoopsDone >= mLoops) {
					finish();
					return true;
				}
				if (mDuration <= 0f) {
					return false;       // an endless loop of no length: one loop a frame
				}
			}
		}

		/// <summary>Jumps to the end of the current loop (running whatever is left of it) and ends the tween.</summary>
		internal void complete()
		{
			if (mEnded || mKilled) {
				return;
			}
			mDelayLeft = 0f;
			if (!mInLoop) {
				mInLoop = true;
				mPosition = 0f;
				beginLoop();
			}
			advance(mPosition, mDuration, true);
			if (mKilled || mEnded) {
				return;                 // a callback on the way killed or completed it
			}
			mInLoop = false;
			finish();
		}

		internal void kill(bool complete)
		{
			if (mKilled) {
				return;
			}
			if (complete) {
				this.complete();
			}
			mKilled = true;
			DOTween.remove(this);
		}

		/// <summary>Back to its state before its first loop, for a sequence that starts another loop. Start values are kept.</summary>
		internal void rewind()
		{
			mEnded = false;
			mInLoop = false;
			mLoopsDone = 0;
			mDelayLeft = mDelay;
		}

		private void finish()
		{
			mEnded = true;
			if (mAutoKill) {
				DOTween.remove(this);
			}
			if (mOnComplete != null) {
				mOnComplete();
			}
		}
	}

	/// <summary>
	/// Tweens one value of a target from the value it has when the tween starts to an end value.
	/// Linear in time.
	/// </summary>
	public sealed class Tweener : Tween
	{
		internal readonly Component mTarget;
		private readonly Func<Action<float>> mReadStart;   // reads the start values; gives the setter for progress 0..1
		private Action<float> mSet;

		internal Tweener(Component target, float duration, Func<Action<float>> readStart) : base(duration)
		{
			mTarget = target;
			mReadStart = readStart;
		}

		internal override void beginLoop()
		{
			// Start values are read once, when the tween first starts; later loops replay from them.
			if (mSet == null && mTarget != null) {
				mSet = mReadStart();
			}
		}

		internal override void advance(float from, float to, bool atEnd)
		{
			if (mSet == null || mTarget == null) {
				return;                 // the target was destroyed
			}
			mSet(atEnd || mDuration <= 0f ? 1f : to / mDuration);
		}
	}

	/// <summary>
	/// A timeline of tweens, intervals and callbacks. Its tweens are driven by it, not on their own.
	/// </summary>
	public sealed class Sequence : Tween
	{
		private class Entry
		{
			public float mAt;
			public Tween mTween;
			public TweenCallback mCallback;
			public bool mDone;
		}

		private readonly List<Entry> mEntries = new List<Entry>();   // ordered by mAt
		private float mLastAppendAt;

		internal Sequence() : base(0f)
		{
		}

		/// <summary>Places the tween after everything already in the sequence.</summary>
		public Sequence Append(Tween tween)
		{
			mLastAppendAt = mDuration;
			insert(new Entry { mAt = mDuration, mTween = tween });
			mDuration += tween.fullDuration;
			return this;
		}

		/// <summary>Places the tween alongside the last appended one.</summary>
		public Sequence Join(Tween tween)
		{
			insert(new Entry { mAt = mLastAppendAt, mTween = tween });
			mDuration = Math.Max(mDuration, mLastAppendAt + tween.fullDuration);
			return this;
		}

		public Sequence AppendInterval(float interval)
		{
			mDuration += interval;
			return this;
		}

		public Sequence AppendCallback(TweenCallback callback)
		{
			insert(new Entry { mAt = mDuration, mCallback = callback });
			return this;
		}

		private void insert(Entry entry)
		{
			if (entry.mTween != null) {
				entry.mTween.mOwner = this;
				DOTween.remove(entry.mTween);
			}
			int index = mEntries.Count;
			while (index > 0 && mEntries[index - 1].mAt > entry.mAt) {
				index--;
			}
			mEntries.Insert(index, entry);
		}

		internal override void beginLoop()
		{
			foreach (Entry entry in mEntries) {
				entry.mDone = false;
				if (entry.mTween != null) {
					entry.mTween.rewind();
				}
			}
		}

		internal override void advance(float from, float to, bool atEnd)
		{
			// In time order, so a step that follows another on the same target reads its start values
			// after the earlier step has set its end values.
			foreach (Entry entry in mEntries) {
				if (mKilled || mEnded) {
					return;
				}
				if (entry.mDone) {
					continue;
				}
				if (entry.mAt > to + Epsilon && !atEnd) {
					break;
				}
				if (entry.mCallback != null) {
					entry.mDone = true;
					entry.mCallback();
				} else if (atEnd) {
					entry.mDone = true;
					entry.mTween.complete();
				} else if (entry.mTween.step(Math.Max(0f, to - Math.Max(from, entry.mAt)))) {
					entry.mDone = true;
				}
			}
		}
	}

	/// <summary>Settings and control of a tween; the settings return the tween itself, as its own type.</summary>
	public static class TweenExtensions
	{
		public static T SetDelay<T>(this T tween, float delay) where T : Tween
		{
			tween.mDelay = delay;
			tween.mDelayLeft = delay;
			return tween;
		}

		/// <summary>-1 loops forever (until killed). Each loop replays from the start values.</summary>
		public static T SetLoops<T>(this T tween, int loops) where T : Tween
		{
			tween.mLoops = loops == 0 ? 1 : loops;
			return tween;
		}

		public static T SetAutoKill<T>(this T tween, bool autoKillOnCompletion) where T : Tween
		{
			tween.mAutoKill = autoKillOnCompletion;
			return tween;
		}

		/// <summary>Fires once when the whole tween ends (never for an endless loop, unless killed with complete).</summary>
		public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
		{
			tween.mOnComplete = action;
			return tween;
		}

		/// <summary>
		/// Stops the tween. With complete, it first runs to its end (for a sequence, every remaining
		/// step in order, callbacks included) and fires OnComplete. Does nothing to a tween that has
		/// already ended or been killed, nor to null (the game kills tile animations it never started).
		/// </summary>
		public static void Kill(this Tween tween, bool complete = false)
		{
			if (tween != null) {
				tween.kill(complete);
			}
		}
	}
}
