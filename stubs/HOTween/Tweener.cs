// Stand-in for HOTween's Tweener: moves named members of a target to end values over a duration, with ease, loops and callbacks.
using System.Collections.Generic;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins.Core;

namespace Holoville.HOTween
{
	public class Tweener : ABSTweenComponent
	{
		readonly object target;
		readonly EaseType easeType;
		readonly List<ABSTweenPlugin> plugins = new List<ABSTweenPlugin>();

		internal Tweener(object target, float duration, TweenParms parms)
		{
			this.target = target;
			mDuration = duration;
			easeType = parms.easeType;
			mDelay = parms.delay;
			mLoops = parms.loops;
			mLoopType = parms.loopType;
			mUpdateType = parms.updateType;
			mIsPaused = parms.isPaused;
			onComplete = parms.onComplete;
			onUpdate = parms.onUpdate;
			onUpdateWParms = parms.onUpdateWParms;
			foreach (KeyValuePair<string, ABSTweenPlugin> prop in parms.props)
			{
				if (prop.Value.Bind(target, prop.Key))
				{
					plugins.Add(prop.Value);
				}
			}
		}

		/// True when the tween moves nothing: it had no valid property, or it was killed (also on completion).
		public bool isEmpty
		{
			get { return mDestroyed || plugins.Count == 0; }
		}

		internal override bool TargetDestroyed()
		{
			UnityEngine.Object unityObject = target as UnityEngine.Object;
			return !ReferenceEquals(unityObject, null) && unityObject == null;
		}

		internal override void Startup()
		{
			foreach (ABSTweenPlugin plugin in plugins)
			{
				plugin.Startup();
			}
		}

		internal override void ApplyTime(float time)
		{
			if (TargetDestroyed())
			{
				return;
			}
			foreach (ABSTweenPlugin plugin in plugins)
			{
				plugin.Apply(EaseCurves.Evaluate(plugin.easeType ?? easeType, time, mDuration));
			}
		}
	}
}
