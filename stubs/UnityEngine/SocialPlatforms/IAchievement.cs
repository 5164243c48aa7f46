// Stand-in for the engine's UnityEngine.SocialPlatforms.IAchievement: an achievement's id and progress.
namespace UnityEngine.SocialPlatforms
{
	public interface IAchievement
	{
		string id { get; }

		/// Progress in percent, 0 to 100.
		double percentCompleted { get; }

		bool completed { get; }
	}
}
