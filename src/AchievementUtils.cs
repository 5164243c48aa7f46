using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's achievements: the rank their points give, the trophies counted by kind, and the
/// popups for achievements just completed. A completed achievement is noticed when the profile
/// brings it; its popup shows at once while currentPopup is NORMAL, and otherwise waits for
/// ShowPopUpCoroutine (the mission's end shows them after the battle).
/// </summary>
public class AchievementUtils : Singleton<AchievementUtils>
{
	/// <summary>When popups for completed achievements may show.</summary>
	public enum AchievementUtilsPopUp
	{
		/// <summary>Not now: they wait.</summary>
		NONE,
		/// <summary>At once.</summary>
		NORMAL,
		/// <summary>During a mission: they wait for its end.</summary>
		MINIGAME,
	}

	public AchievementUtilsPopUp currentPopup = AchievementUtilsPopUp.NORMAL;

	private readonly Queue<AchievementDM> pending = new Queue<AchievementDM>();
	private bool showing;

	private void Awake()
	{
		Singleton<UserProfileManager>.instance.AchievementUpdated += OnAchievementUpdated;
	}

	/// <summary>
	/// The player's rank for rankPoints: 1, plus one per pointsToRankUp points.
	/// </summary>
	public static int UserRank(long rankPoints)
	{
		int pointsToRankUp = ClientDataModel.current.generalConfigDM.pointsToRankUp;
		return pointsToRankUp > 0 ? (int)(rankPoints / pointsToRankUp) + 1 : 1;
	}

	/// <summary>
	/// The medal sprite of a trophy kind.
	/// </summary>
	public static string GetMedalSpriteName(TrophyType trophyType)
	{
		return "medal_" + trophyType.ToString().ToLowerInvariant();
	}

	/// <summary>
	/// How many achievements of that trophy kind the player has completed.
	/// </summary>
	public int AchievementCount(TrophyType trophyType)
	{
		int count = 0;
		Dictionary<string, Achievement> achievements = Singleton<UserProfileManager>.instance.userProfile.achievements;
		if (achievements == null)
		{
			return 0;
		}
		foreach (KeyValuePair<string, Achievement> entry in achievements)
		{
			AchievementDM achievementDM = Definition(entry.Key, entry.Value);
			if (entry.Value.progress >= 1f && achievementDM != null && achievementDM.trophyType == trophyType)
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// The achievements completed in newAchievements but not in oldAchievements: id to trophy kind.
	/// None without an earlier list (the first read of the profile brings those completed before).
	/// </summary>
	public Dictionary<string, int> DeltaAchievements(Dictionary<string, Achievement> oldAchievements, Dictionary<string, Achievement> newAchievements)
	{
		Dictionary<string, int> delta = new Dictionary<string, int>();
		if (oldAchievements == null || newAchievements == null)
		{
			return delta;
		}
		foreach (KeyValuePair<string, Achievement> entry in newAchievements)
		{
			Achievement before;
			bool wasCompleted = oldAchievements.TryGetValue(entry.Key, out before) && before.progress >= 1f;
			if (entry.Value.progress >= 1f && !wasCompleted)
			{
				AchievementDM achievementDM = Definition(entry.Key, entry.Value);
				delta[entry.Key] = achievementDM != null ? (int)achievementDM.trophyType : 0;
			}
		}
		return delta;
	}

	/// <summary>
	/// Shows, one after the other, the popups of the completed achievements waiting; ends when the
	/// last is closed.
	/// </summary>
	public IEnumerator ShowPopUpCoroutine()
	{
		while (showing)
		{
			yield return null;
		}
		showing = true;
		while (pending.Count > 0)
		{
			PopupDataModel popup = PopupDataModel.AchievementPopUpModel(pending.Dequeue(), SceneRegistry.AchievementPopUpScene);
			PopupManager.ShowPopup(popup);
			while (!popup._destroy)
			{
				yield return null;
			}
		}
		showing = false;
	}

	private void OnAchievementUpdated(Dictionary<string, Achievement> oldAchievements, Dictionary<string, Achievement> newAchievements)
	{
		foreach (string id in DeltaAchievements(oldAchievements, newAchievements).Keys)
		{
			AchievementDM achievementDM = Definition(id, newAchievements[id]);
			if (achievementDM != null)
			{
				pending.Enqueue(achievementDM);
			}
		}
		if (currentPopup == AchievementUtilsPopUp.NORMAL && pending.Count > 0)
		{
			StartCoroutine(ShowPopUpCoroutine());
		}
	}

	private static AchievementDM Definition(string id, Achievement achievement)
	{
		if (achievement.achievementDM != null)
		{
			return achievement.achievementDM;
		}
		AchievementDM achievementDM;
		ClientDataModel.current.TryGetAchievement(id, out achievementDM);
		return achievementDM;
	}
}
