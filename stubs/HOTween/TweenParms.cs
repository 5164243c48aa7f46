// Stand-in for HOTween's TweenParms: the chained settings of a tween (properties, ease, delay, loops, clock, callbacks).
using System.Collections.Generic;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;
using Holoville.HOTween.Plugins.Core;
using UnityEngine;

namespace Holoville.HOTween
{
	public class TweenParms
	{
		internal readonly List<KeyValuePair<string, ABSTweenPlugin>> props = new List<KeyValuePair<string, ABSTweenPlugin>>();
		internal EaseType easeType = HOTween.defEaseType;
		internal float delay;
		internal int loops = 1;
		internal LoopType loopType = LoopType.Restart;
		internal Holoville.HOTween.UpdateType updateType = Holoville.HOTween.UpdateType.Update;
		internal bool isPaused;
		internal TweenDelegate.TweenCallback onComplete;
		internal TweenDelegate.TweenCallback onUpdate;
		internal TweenDelegate.TweenCallbackWParms onUpdateWParms;

		/// Tweens the named field or property to the end value, or with the given plugin.
		public TweenParms Prop(string propName, object endValue)
		{
			return Prop(propName, endValue, false);
		}

		/// With isRelative, the end value is added to the start value.
		public TweenParms Prop(string propName, object endValue, bool isRelative)
		{
			ABSTweenPlugin plugin = endValue as ABSTweenPlugin;
			if (plugin == null)
			{
				plugin = endValue is Quaternion ? (ABSTweenPlugin)new PlugQuaternion((Quaternion)endValue, isRelative) : new PlugValue(endValue, isRelative);
			}
			props.Add(new KeyValuePair<string, ABSTweenPlugin>(propName, plugin));
			return this;
		}

		public TweenParms Ease(EaseType easeType)
		{
			this.easeType = easeType;
			return this;
		}

		/// Seconds to wait before the tween starts.
		public TweenParms Delay(float delay)
		{
			this.delay = delay;
			return this;
		}

		/// How many times the tween runs (-1 for ever) and how it repeats.
		public TweenParms Loops(int loops, LoopType loopType)
		{
			this.loops = loops;
			this.loopType = loopType;
			return this;
		}

		public TweenParms UpdateType(Holoville.HOTween.UpdateType updateType)
		{
			this.updateType = updateType;
			return this;
		}

		/// Creates the tween paused.
		public TweenParms Pause()
		{
			isPaused = true;
			return this;
		}

		public TweenParms OnComplete(TweenDelegate.TweenCallback function)
		{
			onComplete = function;
			return this;
		}

		/// Called every time the tween moves.
		public TweenParms OnUpdate(TweenDelegate.TweenCallback function)
		{
			onUpdate = function;
			return this;
		}

		public TweenParms OnUpdate(TweenDelegate.TweenCallbackWParms function)
		{
			onUpdateWParms = function;
			return this;
		}
	}
}
