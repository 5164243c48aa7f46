// Stand-in for the engine's UnityEngine.Social: the local user authenticates at once; achievement progress and scores are accepted and kept for this run; the platform UIs show nothing.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		private static readonly LocalUser user = new LocalUser();
		private static readonly Dictionary<string, Achievement> achievements = new Dictionary<string, Achievement>();
		private static readonly List<Score> scores = new List<Score>();

		public static ILocalUser localUser { get { return user; } }

		public static void ShowAchievementsUI()
		{
		}

		public static void ShowLeaderboardUI()
		{
		}

		/// Keeps the progress; like the platform, a lower value than the one kept does not lower it.
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Achievement kept;
			if (!achievements.TryGetValue(achievementID, out kept) || kept.percentCompleted < progress)
			{
				achievements[achievementID] = new Achievement(achievementID, progress);
			}
			if (callback != null)
			{
				callback(true);
			}
		}

		public static void LoadAchievements(Action<IAchievement[]> callback)
		{
			IAchievement[] loaded = new IAchievement[achievements.Count];
			int i = 0;
			foreach (Achievement achievement in achievements.Values)
			{
				loaded[i++] = achievement;
			}
			callback(loaded);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			scores.Add(new Score(board, score));
			if (callback != null)
			{
				callback(true);
			}
		}

		/// The scores kept for the leaderboard, in the order they were reported.
		public static void LoadScores(string leaderboardID, Action<IScore[]> callback)
		{
			callback(scores.FindAll(s => s.leaderboardID == leaderboardID).ToArray());
		}

		internal static void ResetAllAchievements()
		{
			achievements.Clear();
		}
	}
}
