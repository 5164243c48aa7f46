// Stand-in for the game server's achievement rules: the progress of the user's achievements, and what completing one gives.
using System;
using System.Collections.Generic;

namespace GameServer
{
	public partial class Account
	{
		/// <summary>
		/// Counts the progress (0 to 1) of the data model's active achievements after the profile
		/// changed: a mission achievement the stars of its mission won on its difficulty against the
		/// stars it asks for, a planet achievement the stars of its world won on its difficulty
		/// against all of them, a rank achievement the rank points against those of its rank. Only
		/// achievements with some progress are in the profile, and progress never goes back. An
		/// achievement completed now (once only) adds its trophy's rank points and leaves its
		/// rewards in the inbox; the new rank points may complete rank achievements in turn.
		/// </summary>
		private void CountAchievements()
		{
			bool completed = true;
			while (completed)
			{
				completed = false;
				foreach (MissionProgressAchievementDM ach in dm.missionProgressAchievementsDM.Values)
				{
					float needed = (int)ach.starsAmount + 1;
					completed |= ach.active && SetProgress(ach.id, StarsWon(ach.missionId, ach.difficulty) / needed, ach.trophyType, ach.rewardSetId);
				}
				foreach (PlanetaryStarsAchievementDM ach in dm.planetaryStarsAchievementDM.Values)
				{
					WorldDM world;
					if (!ach.active || !dm.worldsDM.TryGetValue(ach.worldId, out world) || world.missionIds == null || world.missionIds.Length == 0)
					{
						continue;
					}
					int stars = 0;
					foreach (string missionId in world.missionIds)
					{
						stars += StarsWon(missionId, ach.difficulty);
					}
					completed |= SetProgress(ach.id, (float)stars / (world.missionIds.Length * ClientDataModel.maxStars), ach.trophyType, ach.rewardSetId);
				}
				foreach (PlayerRankAchievementDM ach in dm.playerRankAchievementDM.Values)
				{
					long points = (long)(ach.rank - 1) * dm.generalConfigDM.pointsToRankUp;
					completed |= ach.active && SetProgress(ach.id, points > 0 ? (float)Profile.basicUserData.rankPoints / points : 1f, ach.trophyType, ach.rewardSetId);
				}
			}
		}

		/// <summary>
		/// The stars of a mission won on a difficulty, as the client counts them: the stars of the
		/// highest difficulty won, all of them on a lower one, none on a higher one.
		/// </summary>
		private int StarsWon(string missionId, int difficulty)
		{
			MissionProgress progress;
			if (string.IsNullOrEmpty(missionId) || !Profile.missions.TryGetValue(missionId, out progress))
			{
				return 0;
			}
			int highest = Math.Max(1, progress.difficulty);
			if (difficulty < highest)
			{
				return ClientDataModel.maxStars;
			}
			return difficulty == highest ? (int)progress.starsAmount + 1 : 0;
		}

		/// <summary>
		/// Raises an achievement's progress (capped at 1); answers whether it was completed now, and
		/// then gives what completing it gives.
		/// </summary>
		private bool SetProgress(string id, float progress, TrophyType trophyType, string rewardSetId)
		{
			progress = Math.Min(1f, progress);
			Achievement achievement;
			Profile.achievements.TryGetValue(id, out achievement);
			if (progress <= 0f || (achievement != null && achievement.progress >= progress))
			{
				return false;
			}
			if (achievement == null)
			{
				achievement = new Achievement();
				Profile.achievements[id] = achievement;
			}
			achievement.progress = progress;
			if (progress < 1f)
			{
				return false;
			}
			RankPointsByTrophyDM points;
			if (dm.rankPointsByTrophyDM.TryGetValue(trophyType, out points))
			{
				Profile.basicUserData.rankPoints += points.rankPoints;
			}
			RewardSetDM rewards;
			if (!string.IsNullOrEmpty(rewardSetId) && dm.achievementsRewardsDM.TryGetValue(rewardSetId, out rewards) && rewards.rewardItems != null)
			{
				foreach (RewardItem reward in rewards.rewardItems)
				{
					messageCount++;
					inbox.Add(new InboxRecord { id = "msg-" + messageCount.ToString("D6"), inboxType = InboxType.REWARD, messageSource = InboxMessageType.ACHIEVEMENT, userName = string.Empty, rewardItem = reward });
				}
			}
			return true;
		}
	}
}
