// Stand-in for HOTween's PlugVector3Z: tweens only the z of a Vector3 member, leaving its other axes free.
using Holoville.HOTween.Plugins.Core;
using UnityEngine;

namespace Holoville.HOTween.Plugins
{
	public class PlugVector3Z : ABSTweenPlugin
	{
		readonly float endValue;
		float start;
		float change;

		public PlugVector3Z(float endValue) : base(null, false)
		{
			this.endValue = endValue;
		}

		internal override void Startup()
		{
			start = ((Vector3)GetValue()).z;
			change = endValue - start;
		}

		internal override void Apply(float factor)
		{
			Vector3 v = (Vector3)GetValue();
			v.z = start + change * factor;
			SetValue(v);
		}
	}
}
