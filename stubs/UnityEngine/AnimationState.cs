// Stand-in for the engine's AnimationState: one clip of an Animation component, with its play time.
namespace UnityEngine
{
	public class AnimationState
	{
		internal AnimationClip clip;
		internal float time;
	}
}
