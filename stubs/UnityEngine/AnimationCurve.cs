// Stand-in for the engine's AnimationCurve: Hermite interpolation between keys, clamped outside them.
namespace UnityEngine
{
	public class AnimationCurve
	{
		private readonly Keyframe[] keys;

		private AnimationCurve(params Keyframe[] keys)
		{
			this.keys = (Keyframe[])keys.Clone();
			System.Array.Sort(this.keys, (a, b) => a.time.CompareTo(b.time));
		}

		/// A straight line from (timeStart, valueStart) to (timeEnd, valueEnd).
		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			float slope = (valueEnd - valueStart) / (timeEnd - timeStart);
			return new AnimationCurve(new Keyframe(timeStart, valueStart, slope, slope), new Keyframe(timeEnd, valueEnd, slope, slope));
		}

		public float Evaluate(float time)
		{
			if (keys.Length == 0)
			{
				return 0f;
			}
			if (time <= keys[0].time)
			{
				return keys[0].value;
			}
			Keyframe last = keys[keys.Length - 1];
			if (time >= last.time)
			{
				return last.value;
			}
			int i = 1;
			while (keys[i].time < time)
			{
				i++;
			}
			Keyframe k0 = keys[i - 1];
			Keyframe k1 = keys[i];
			float dt = k1.time - k0.time;
			float s = (time - k0.time) / dt;
			float s2 = s * s;
			float s3 = s2 * s;
			float h00 = 2f * s3 - 3f * s2 + 1f;
			float h10 = s3 - 2f * s2 + s;
			float h01 = -2f * s3 + 3f * s2;
			float h11 = s3 - s2;
			return h00 * k0.value + h10 * dt * k0.outTangent + h01 * k1.value + h11 * dt * k1.inTangent;
		}
	}
}
