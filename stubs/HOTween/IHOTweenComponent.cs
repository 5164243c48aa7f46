// Stand-in for HOTween's IHOTweenComponent: what callbacks and sequences see of a tween or sequence.
namespace Holoville.HOTween
{
	public interface IHOTweenComponent
	{
		/// Length of one loop in seconds.
		float duration { get; }

		/// Seconds elapsed in the current loop.
		float elapsed { get; }
	}
}
