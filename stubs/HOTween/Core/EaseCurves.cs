// Stand-in for HOTween's easing equations: the standard curves, as the fraction of the change done at a time.
using System;

namespace Holoville.HOTween.Core
{
	internal static class EaseCurves
	{
		const double BackOvershoot = 1.70158;

		/// The eased fraction (0 at the start, 1 at the end; Back curves overshoot between) at time of duration.
		internal static float Evaluate(EaseType ease, float time, float duration)
		{
			if (duration <= 0f || time >= duration)
			{
				return 1f;
			}
			if (time <= 0f)
			{
				return 0f;
			}
			double t = time / (double)duration;
			double v;
			switch (ease)
			{
				case EaseType.Linear:
					v = t;
					break;
				case EaseType.EaseOutSine:
					v = Math.Sin(t * Math.PI / 2.0);
					break;
				case EaseType.EaseInQuad:
					v = t * t;
					break;
				case EaseType.EaseOutQuad:
					v = -t * (t - 2.0);
					break;
				case EaseType.EaseInOutQuad:
					t *= 2.0;
					if (t < 1.0)
					{
						v = 0.5 * t * t;
					}
					else
					{
						t -= 1.0;
						v = -0.5 * (t * (t - 2.0) - 1.0);
					}
					break;
				case EaseType.EaseInCubic:
					v = t * t * t;
					break;
				case EaseType.EaseOutCubic:
					t -= 1.0;
					v = t * t * t + 1.0;
					break;
				case EaseType.EaseInOutQuint:
					t *= 2.0;
					if (t < 1.0)
					{
						v = 0.5 * t * t * t * t * t;
					}
					else
					{
						t -= 2.0;
						v = 0.5 * (t * t * t * t * t + 2.0);
					}
					break;
				case EaseType.EaseInExpo:
					v = Math.Pow(2.0, 10.0 * (t - 1.0));
					break;
				case EaseType.EaseInOutExpo:
					t *= 2.0;
					if (t < 1.0)
					{
						v = 0.5 * Math.Pow(2.0, 10.0 * (t - 1.0));
					}
					else
					{
						v = 0.5 * (2.0 - Math.Pow(2.0, -10.0 * (t - 1.0)));
					}
					break;
				case EaseType.EaseOutBack:
					t -= 1.0;
					v = t * t * ((BackOvershoot + 1.0) * t + BackOvershoot) + 1.0;
					break;
				default:
					v = t;
					break;
			}
			return (float)v;
		}
	}
}
