// Stand-in for HOTween's PlugVector3Y: tweens only the y of a Vector3 member, leaving its other axes free.
using Holoville.HOTween.Plugins.Core;
using UnityEngine;

namespace Holoville.HOTween.Plugins
{
	public class PlugVector3Y : ABSTweenPlugin
	{
		readonly float endValue;
		float start;
		float change;

		public PlugVector3Y(float endValue) : base(null, false)
		{
			this.endValue = endValue;
		}

		internal override void Startup()
		{
			start = ((Vector3)GetValue()).y;
			change = endValue - start;
		}

		internal override void Apply(float factor)
		{
			Vector3 v = (Vector3)GetValue();
			v.y = start + change * factor;
			SetValue(v);
		}
	}
}
