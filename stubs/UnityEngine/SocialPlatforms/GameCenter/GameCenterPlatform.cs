// Stand-in for the engine's Game Center platform: resetting clears the achievement progress kept by Social; the completion banner setting is accepted.
using System;

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform
	{
		public static void ResetAllAchievements(Action<bool> callback)
		{
			Social.ResetAllAchievements();
			if (callback != null)
			{
				callback(true);
			}
		}

		public static void ShowDefaultAchievementCompletionBanner(bool value)
		{
		}
	}
}
