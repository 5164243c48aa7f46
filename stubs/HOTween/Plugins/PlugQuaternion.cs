// Stand-in for HOTween's PlugQuaternion: tweens a Quaternion member through Euler angles, the short way round.
using Holoville.HOTween.Plugins.Core;
using UnityEngine;

namespace Holoville.HOTween.Plugins
{
	public class PlugQuaternion : ABSTweenPlugin
	{
		readonly Quaternion endValue;
		Vector3 startEuler;
		Vector3 changeEuler;

		public PlugQuaternion(Quaternion endValue, EaseType easeType, bool isRelative) : base(easeType, isRelative)
		{
			this.endValue = endValue;
		}

		internal PlugQuaternion(Quaternion endValue, bool isRelative) : base(null, isRelative)
		{
			this.endValue = endValue;
		}

		internal override void Startup()
		{
			startEuler = ((Quaternion)GetValue()).eulerAngles;
			Vector3 endEuler = endValue.eulerAngles;
			changeEuler = isRelative ? endEuler : new Vector3(Shortest(endEuler.x - startEuler.x), Shortest(endEuler.y - startEuler.y), Shortest(endEuler.z - startEuler.z));
		}

		internal override void Apply(float factor)
		{
			SetValue(Quaternion.Euler(startEuler + changeEuler * factor));
		}

		static float Shortest(float delta)
		{
			if (delta > 180f)
			{
				return delta - 360f;
			}
			if (delta < -180f)
			{
				return delta + 360f;
			}
			return delta;
		}
	}
}
