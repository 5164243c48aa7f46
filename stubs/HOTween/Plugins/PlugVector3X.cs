// Stand-in for HOTween's PlugVector3X: tweens only the x of a Vector3 member, leaving its other axes free.
using Holoville.HOTween.Plugins.Core;
using UnityEngine;

namespace Holoville.HOTween.Plugins
{
	public class PlugVector3X : ABSTweenPlugin
	{
		readonly float endValue;
		float start;
		float change;

		public PlugVector3X(float endValue) : base(null, false)
		{
			this.endValue = endValue;
		}

		internal override void Startup()
		{
			start = ((Vector3)GetValue()).x;
			change = endValue - start;
		}

		internal override void Apply(float factor)
		{
			Vector3 v = (Vector3)GetValue();
			v.x = start + change * factor;
			SetValue(v);
		}
	}
}
