// Stand-in for HOTween's UpdateType: which clock a tween runs on.
namespace Holoville.HOTween
{
	public enum UpdateType
	{
		/// Game time (scaled by Time.timeScale).
		Update,
		/// Unscaled time, so the tween runs while the game is paused.
		TimeScaleIndependentUpdate
	}
}
