// Stand-in for HOTween's EaseType: the easing curves the game asks for.
namespace Holoville.HOTween
{
	public enum EaseType
	{
		Linear,
		EaseOutSine,
		EaseInQuad,
		EaseOutQuad,
		EaseInOutQuad,
		EaseInCubic,
		EaseOutCubic,
		EaseInOutQuint,
		EaseInExpo,
		EaseInOutExpo,
		EaseOutBack
	}
}
