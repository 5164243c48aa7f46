// Stand-in for the engine's AnimationClip: a named blank clip with no curves; a blank clip lasts one second.
namespace UnityEngine
{
	public class AnimationClip : Object
	{
		internal float clipLength = 1f;

		public float length
		{
			get { return clipLength; }
		}
	}
}
