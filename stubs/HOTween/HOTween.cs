// Stand-in for HOTween's HOTween: creates tweens and runs every playing one each frame of the engine's loop.
using System.Collections.Generic;
using Holoville.HOTween.Core;
using UnityEngine;

namespace Holoville.HOTween
{
	public static class HOTween
	{
		/// The ease of tweens that set none.
		internal const EaseType defEaseType = EaseType.EaseOutQuad;

		static readonly List<ABSTweenComponent> tweens = new List<ABSTweenComponent>();
		static HOTweenRunner runner;

		/// Tweens the target's members as the parameters say; the tween starts playing on the next frame unless paused.
		public static Tweener To(object target, float duration, TweenParms parms)
		{
			Tweener tweener = new Tweener(target, duration, parms);
			AddTween(tweener);
			return tweener;
		}

		/// Tweens one member of the target to the end value.
		public static Tweener To(object target, float duration, string propName, object endValue)
		{
			return To(target, duration, new TweenParms().Prop(propName, endValue));
		}

		internal static void AddTween(ABSTweenComponent tween)
		{
			if (runner == null)
			{
				GameObject go = new GameObject("HOTween");
				Object.DontDestroyOnLoad(go);
				runner = go.AddComponent<HOTweenRunner>();
			}
			tweens.Add(tween);
		}

		internal static void RemoveTween(ABSTweenComponent tween)
		{
			tweens.Remove(tween);
		}

		/// One frame: moves every playing tween on by its clock's time (game time, or unscaled time).
		internal static void UpdateAll()
		{
			float scaled = Time.deltaTime;
			float unscaled = EngineHost.frameStep;
			foreach (ABSTweenComponent tween in tweens.ToArray())
			{
				if (tween.mDestroyed || tween.mIsPaused || tween.mIsComplete)
				{
					continue;
				}
				try
				{
					tween.Update(tween.mUpdateType == UpdateType.TimeScaleIndependentUpdate ? unscaled : scaled, false);
				}
				catch (System.Exception e)
				{
					Debug.LogException(e);
				}
			}
		}
	}
}
