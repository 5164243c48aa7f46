// Stand-in for HOTween's ABSTweenComponent: the play state, clock, loops and callbacks shared by tweens and sequences.
using System.Collections;
using UnityEngine;

namespace Holoville.HOTween.Core
{
	public abstract class ABSTweenComponent : IHOTweenComponent
	{
		internal float mDuration;
		internal int mLoops = 1;
		internal LoopType mLoopType = LoopType.Restart;
		internal UpdateType mUpdateType = UpdateType.Update;
		internal float mDelay;
		internal bool mIsPaused;
		internal bool mIsComplete;
		internal bool mDestroyed;
		internal bool mStarted;

		/// Set when the tween is part of a sequence, which then drives it.
		internal bool contained;

		internal TweenDelegate.TweenCallback onComplete;
		internal TweenDelegate.TweenCallback onUpdate;
		internal TweenDelegate.TweenCallbackWParms onUpdateWParms;

		float mDelayElapsed;
		float mFullElapsed;
		float mElapsed;

		public float duration
		{
			get { return mDuration; }
		}

		public float elapsed
		{
			get { return mElapsed; }
		}

		public bool isComplete
		{
			get { return mIsComplete; }
		}

		/// Whether it is killed when it completes (true unless set).
		public bool autoKillOnComplete { get; set; } = true;

		/// Length of all loops; infinite for endless loops.
		internal float fullDuration
		{
			get { return mLoops < 0 ? float.PositiveInfinity : mDuration * mLoops; }
		}

		public void Play()
		{
			mIsPaused = false;
		}

		public void Pause()
		{
			mIsPaused = true;
		}

		/// Stops the tween for good where it is.
		public virtual void Kill()
		{
			mDestroyed = true;
			HOTween.RemoveTween(this);
		}

		/// Goes back to the start and plays again.
		public void Restart()
		{
			if (mDestroyed)
			{
				return;
			}
			Rewind();
			Play();
		}

		/// Waits (in a coroutine) until the tween completes or is killed.
		public IEnumerator WaitForCompletion()
		{
			while (!mIsComplete && !mDestroyed)
			{
				yield return null;
			}
		}

		/// Moves the tween on by shortElapsed seconds; forceUpdate moves a paused one too. True once complete.
		public bool Update(float shortElapsed, bool forceUpdate)
		{
			if (mDestroyed || mIsComplete)
			{
				return true;
			}
			if (mIsPaused && !forceUpdate)
			{
				return false;
			}
			if (TargetDestroyed())
			{
				Kill();
				return true;
			}
			if (mDelayElapsed < mDelay)
			{
				mDelayElapsed += shortElapsed;
				if (mDelayElapsed < mDelay)
				{
					return false;
				}
				shortElapsed = mDelayElapsed - mDelay;
				mDelayElapsed = mDelay;
			}
			GoTo(mFullElapsed + shortElapsed);
			return mIsComplete;
		}

		/// Puts the tween at the time (over all its loops), fires its callbacks, and kills it on completion when asked.
		internal void GoTo(float fullTime)
		{
			if (!mStarted)
			{
				mStarted = true;
				Startup();
			}
			bool complete = mLoops >= 0 && fullTime >= fullDuration;
			mFullElapsed = complete ? fullDuration : fullTime;
			int loop;
			if (complete)
			{
				loop = mLoops > 0 ? mLoops - 1 : 0;
				mElapsed = mDuration;
			}
			else
			{
				loop = mDuration > 0f ? (int)(mFullElapsed / mDuration) : 0;
				mElapsed = mFullElapsed - loop * mDuration;
			}
			bool backwards = mLoopType == LoopType.Yoyo && loop % 2 == 1;
			ApplyTime(backwards ? mDuration - mElapsed : mElapsed);
			if (onUpdate != null)
			{
				onUpdate();
			}
			if (onUpdateWParms != null)
			{
				onUpdateWParms(new TweenEvent(this));
			}
			if (complete)
			{
				mIsComplete = true;
				if (onComplete != null)
				{
					onComplete();
				}
				if (autoKillOnComplete && !contained)
				{
					Kill();
				}
			}
		}

		/// Back to the start values (when it has run) and paused, ready to play again.
		internal virtual void Rewind()
		{
			mDelayElapsed = 0f;
			mFullElapsed = 0f;
			mElapsed = 0f;
			mIsComplete = false;
			mIsPaused = true;
			if (mStarted)
			{
				ApplyTime(0f);
			}
		}

		/// Whether the tween's target no longer exists.
		internal virtual bool TargetDestroyed()
		{
			return false;
		}

		/// Called once, when the tween first runs: start values are read here.
		internal abstract void Startup();

		/// Puts the tween at the time within one loop.
		internal abstract void ApplyTime(float time);
	}
}
