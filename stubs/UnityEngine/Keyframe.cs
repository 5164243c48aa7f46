// Stand-in for the engine's Keyframe: one key of an AnimationCurve (time, value and tangents), used inside the curve only.
namespace UnityEngine
{
	internal struct Keyframe
	{
		internal float time;
		internal float value;
		internal float inTangent;
		internal float outTangent;

		internal Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time;
			this.value = value;
			this.inTangent = inTangent;
			this.outTangent = outTangent;
		}
	}
}
