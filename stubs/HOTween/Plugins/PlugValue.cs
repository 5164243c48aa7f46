// Stand-in for HOTween's plain value plugins: tweens a float, int, Vector2, Vector3 or Color member to an end value.
using System;
using Holoville.HOTween.Plugins.Core;
using UnityEngine;

namespace Holoville.HOTween.Plugins
{
	internal sealed class PlugValue : ABSTweenPlugin
	{
		readonly object endValue;
		float[] start;
		float[] change;

		internal PlugValue(object endValue, bool isRelative) : base(null, isRelative)
		{
			this.endValue = endValue;
		}

		internal override bool Bind(object target, string propName)
		{
			if (!base.Bind(target, propName))
			{
				return false;
			}
			Type t = valueType;
			if (t != typeof(float) && t != typeof(int) && t != typeof(Vector2) && t != typeof(Vector3) && t != typeof(Color))
			{
				Debug.LogWarning("HOTween: cannot tween '" + propName + "' of type " + t.Name);
				return false;
			}
			return true;
		}

		internal override void Startup()
		{
			start = Components(GetValue());
			float[] end = Components(endValue);
			change = new float[4];
			for (int i = 0; i < 4; i++)
			{
				change[i] = isRelative ? end[i] : end[i] - start[i];
			}
		}

		internal override void Apply(float factor)
		{
			float[] v = new float[4];
			for (int i = 0; i < 4; i++)
			{
				v[i] = start[i] + change[i] * factor;
			}
			Type t = valueType;
			if (t == typeof(float))
			{
				SetValue(v[0]);
			}
			else if (t == typeof(int))
			{
				SetValue((int)Math.Round(v[0]));
			}
			else if (t == typeof(Vector2))
			{
				SetValue(new Vector2(v[0], v[1]));
			}
			else if (t == typeof(Vector3))
			{
				SetValue(new Vector3(v[0], v[1], v[2]));
			}
			else
			{
				SetValue(new Color(v[0], v[1], v[2], v[3]));
			}
		}

		static float[] Components(object value)
		{
			if (value is Vector3)
			{
				Vector3 v = (Vector3)value;
				return new float[] { v.x, v.y, v.z, 0f };
			}
			if (value is Vector2)
			{
				Vector2 v = (Vector2)value;
				return new float[] { v.x, v.y, 0f, 0f };
			}
			if (value is Color)
			{
				Color c = (Color)value;
				return new float[] { c.r, c.g, c.b, c.a };
			}
			return new float[] { Convert.ToSingle(value), 0f, 0f, 0f };
		}
	}
}
