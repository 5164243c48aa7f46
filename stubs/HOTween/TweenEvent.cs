// Stand-in for HOTween's TweenEvent: the argument of a callback that takes one, naming the tween that called it.
namespace Holoville.HOTween
{
	public class TweenEvent
	{
		readonly IHOTweenComponent mTween;

		internal TweenEvent(IHOTweenComponent tween)
		{
			mTween = tween;
		}

		public IHOTweenComponent tween
		{
			get { return mTween; }
		}
	}
}
