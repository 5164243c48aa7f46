// Stand-in for the engine's AnimationInfo: a clip an Animator layer is playing.
namespace UnityEngine
{
	public struct AnimationInfo
	{
		public AnimationClip clip { get; internal set; }
	}
}
