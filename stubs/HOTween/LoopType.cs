// Stand-in for HOTween's LoopType: how a looping tween repeats.
namespace Holoville.HOTween
{
	public enum LoopType
	{
		/// Each loop starts again from the start value.
		Restart,
		/// Loops go forth and back.
		Yoyo
	}
}
