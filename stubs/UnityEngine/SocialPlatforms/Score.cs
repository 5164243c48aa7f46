// Stand-in for the engine's score record: one score reported to one leaderboard.
namespace UnityEngine.SocialPlatforms
{
	internal class Score : IScore
	{
		public Score(string leaderboardID, long value)
		{
			this.leaderboardID = leaderboardID;
			this.value = value;
		}

		public string leaderboardID { get; private set; }

		public long value { get; private set; }
	}
}
