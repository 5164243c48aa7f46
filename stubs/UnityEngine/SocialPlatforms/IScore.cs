// Stand-in for the engine's UnityEngine.SocialPlatforms.IScore: a score reported to a leaderboard (the game reads none of its members).
namespace UnityEngine.SocialPlatforms
{
	public interface IScore
	{
	}
}
