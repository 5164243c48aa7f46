using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's progress through the worlds and missions of the campaign, worked out from the
/// profile's mission records and the data model.
///
/// A mission record exists once the mission has been won. Its difficulty is the highest level
/// won (from 1) and its starsAmount the stars on that level; every lower level counts as fully
/// starred. Each level is worth ClientDataModel.maxStars stars.
/// </summary>
public static class MissionUtils
{
	private const string UNLOCKED_HERO_SLOTS_KEY = "UnlockedHeroSlots_";

	private static Dictionary<string, MissionProgress> missions
	{
		get { return Singleton<UserProfileManager>.instance.userProfile.missions; }
	}

	private static int maxDifficulty
	{
		get { return ClientDataModel.current.missionsControlVarsDM.maxDifficultyLevel; }
	}

	public static bool IsMissionComplete(string missionId)
	{
		return missions.ContainsKey(missionId);
	}

	/// <summary>
	/// True when the mission has been won on the given difficulty or a higher one.
	/// </summary>
	public static bool IsMissionDifficultyCompleted(MissionDM mission, int difficulty)
	{
		MissionProgress progress;
		if (!missions.TryGetValue(mission.id, out progress))
		{
			return false;
		}
		return progress.difficulty >= difficulty;
	}

	/// <summary>
	/// A mission can be played once its world is unlocked and the mission before it is won.
	/// </summary>
	public static bool IsMissionUnlocked(MissionDM mission)
	{
		if (!IsWorldUnlocked(mission.worldDM))
		{
			return false;
		}
		return string.IsNullOrEmpty(mission.prerequisite_MissionId) || IsMissionComplete(mission.prerequisite_MissionId);
	}

	/// <summary>
	/// Position of the mission in its world's play order, from 1.
	/// </summary>
	public static int GetMissionIndex(MissionDM mission)
	{
		return System.Array.IndexOf(mission.worldDM.missionIds, mission.id) + 1;
	}

	/// <summary>
	/// Stars on the highest level won, 1 to maxStars.
	/// </summary>
	public static int CurrentDifficultyMissionStarsAcquired(MissionProgress progress)
	{
		return (int)progress.starsAmount + 1;
	}

	/// <summary>
	/// Stars of all levels of a mission: full stars below the highest level won plus that
	/// level's own, e.g. level 2 with two stars gives 3 + 2 = 5. A record above the configured
	/// maximum counts every level full.
	/// </summary>
	public static int TotalStarsAcquiredInMission(MissionProgress progress)
	{
		if (progress == null)
		{
			return 0;
		}
		int difficulty = Mathf.Max(1, progress.difficulty);
		if (difficulty > maxDifficulty)
		{
			return ClientDataModel.maxStars * maxDifficulty;
		}
		return ClientDataModel.maxStars * (difficulty - 1) + CurrentDifficultyMissionStarsAcquired(progress);
	}

	public static int TotalStarsAcquiredInWorld(WorldDM world)
	{
		int stars = 0;
		foreach (string missionId in world.missionIds)
		{
			MissionProgress progress;
			if (missions.TryGetValue(missionId, out progress))
			{
				stars += TotalStarsAcquiredInMission(progress);
			}
		}
		return stars;
	}

	/// <summary>
	/// An id that names no world has no stars.
	/// </summary>
	public static int TotalStarsAcquiredInWorld(string worldId)
	{
		WorldDM world;
		if (string.IsNullOrEmpty(worldId) || !ClientDataModel.current.worldsDM.TryGetValue(worldId, out world))
		{
			return 0;
		}
		return TotalStarsAcquiredInWorld(world);
	}

	/// <summary>
	/// Every level of every mission of the world at full stars.
	/// </summary>
	public static int TotalStarsInWorld(WorldDM world)
	{
		return world.missionIds.Length * ClientDataModel.maxStars * maxDifficulty;
	}

	/// <summary>
	/// Stars of the world per difficulty level (1 to the maximum), each out of missions times
	/// maxStars.
	/// </summary>
	public static Dictionary<int, int> GetWorldProgress(WorldDM world)
	{
		Dictionary<int, int> progressByDifficulty = new Dictionary<int, int>();
		for (int difficulty = 1; difficulty <= maxDifficulty; difficulty++)
		{
			progressByDifficulty[difficulty] = 0;
		}

		foreach (string missionId in world.missionIds)
		{
			MissionProgress progress;
			if (!missions.TryGetValue(missionId, out progress))
			{
				continue;
			}
			int highest = Mathf.Max(1, progress.difficulty);
			for (int difficulty = 1; difficulty <= maxDifficulty && difficulty <= highest; difficulty++)
			{
				progressByDifficulty[difficulty] += (difficulty < highest) ? ClientDataModel.maxStars : CurrentDifficultyMissionStarsAcquired(progress);
			}
		}
		return progressByDifficulty;
	}

	/// <summary>
	/// Share of the world's stars acquired, 0 to 100, rounded down.
	/// </summary>
	public static int GetMissionCompletitionPercentage(WorldDM world)
	{
		int total = TotalStarsInWorld(world);
		if (total == 0)
		{
			return 0;
		}
		return TotalStarsAcquiredInWorld(world) * 100 / total;
	}

	/// <summary>
	/// Share of the stars of all the side's worlds acquired, 0 to 100, rounded down.
	/// </summary>
	public static int GetSideCompletionPercentage(ForceSide side)
	{
		int acquired = 0;
		int total = 0;
		foreach (WorldDM world in ClientDataModel.current.worldsDM.Values)
		{
			if (world.forceSide != side || world.missionIds == null)
			{
				continue;
			}
			acquired += TotalStarsAcquiredInWorld(world);
			total += TotalStarsInWorld(world);
		}
		if (total == 0)
		{
			return 0;
		}
		return acquired * 100 / total;
	}

	/// <summary>
	/// The world that names this one as its prerequisite, or null for the last world.
	/// </summary>
	public static WorldDM GetNextWorld(WorldDM world)
	{
		foreach (WorldDM candidate in ClientDataModel.current.worldsDM.Values)
		{
			if (candidate.prerequisite_WorldId == world.id)
			{
				return candidate;
			}
		}
		return null;
	}

	/// <summary>
	/// A playable world is unlocked once its prerequisite world has the stars it asks for. There
	/// is nothing to unlock after the last world, so null counts as unlocked.
	/// </summary>
	public static bool IsWorldUnlocked(WorldDM world)
	{
		if (world == null)
		{
			return true;
		}
		if (!world.playable)
		{
			return false;
		}
		if (string.IsNullOrEmpty(world.prerequisite_WorldId))
		{
			return true;
		}
		return TotalStarsAcquiredInWorld(world.prerequisite_WorldId) >= world.starsRequired;
	}

	/// <summary>
	/// Locked because its content is not out yet, rather than for lack of stars.
	/// </summary>
	public static bool IsWorldLockedByComingSoon(WorldDM world)
	{
		return !world.playable;
	}

	/// <summary>
	/// Id of the furthest mission won in the world (in play order), or null if none.
	/// </summary>
	public static string GetFarthestMissionId(WorldDM world)
	{
		string farthest = null;
		foreach (string missionId in world.missionIds)
		{
			if (IsMissionComplete(missionId))
			{
				farthest = missionId;
			}
		}
		return farthest;
	}

	/// <summary>
	/// Id of the furthest mission won on the side (by planet order, then mission order), or an
	/// empty string if none.
	/// </summary>
	public static string GetFarthestMissionIdPerForceSide(ForceSide side)
	{
		MissionDM farthest = GetFarthestMissionCompleted(side);
		return farthest != null ? farthest.id : string.Empty;
	}

	/// <summary>
	/// The record of the mission the player last moved on to on the side. The profile keeps no
	/// play times, so this is the side's furthest mission won, which in normal play is the one
	/// won last. Null before the first win.
	/// </summary>
	public static MissionProgress GetLastMissionPlayed(ForceSide side)
	{
		MissionDM farthest = GetFarthestMissionCompleted(side);
		return farthest != null ? missions[farthest.id] : null;
	}

	private static MissionDM GetFarthestMissionCompleted(ForceSide side)
	{
		MissionDM farthest = null;
		foreach (string missionId in missions.Keys)
		{
			// Only campaign missions count: those of the side that belong to a world.
			MissionDM mission;
			if (!ClientDataModel.current.missionsDM.TryGetValue(missionId, out mission) || mission.forceSide != side || mission.worldDM == null)
			{
				continue;
			}
			if (farthest == null || IsFurther(mission, farthest))
			{
				farthest = mission;
			}
		}
		return farthest;
	}

	private static bool IsFurther(MissionDM mission, MissionDM than)
	{
		int planetOrder = mission.worldDM.planetOrder;
		int thanPlanetOrder = than.worldDM.planetOrder;
		if (planetOrder != thanPlanetOrder)
		{
			return planetOrder > thanPlanetOrder;
		}
		return mission.missionIndex > than.missionIndex;
	}

	/// <summary>
	/// The localized name of a difficulty level, from the key "Difficulty_&lt;level&gt;".
	/// </summary>
	public static string LocalizeDifficulty(int difficulty)
	{
		return Singleton<AppLocalization>.instance.Get("Difficulty_" + difficulty);
	}

	/// <summary>
	/// True when the profile has more hero slots than the player has been told about (a slot
	/// won by finishing a mission).
	/// </summary>
	public static bool HasUnlockedHeroSlot()
	{
		KeyValueStorage kvs = KeyValueStorage.Instance(KeyValueStorage.Storage.PREFERENCES);
		return Singleton<UserProfileManager>.instance.userProfile.heroSlots > kvs.GetValue<int>(HeroSlotsKey(), 1);
	}

	/// <summary>
	/// Records the profile's current hero slots as known to the player.
	/// </summary>
	public static void UpdateUnlockedHeroSlots()
	{
		KeyValueStorage kvs = KeyValueStorage.Instance(KeyValueStorage.Storage.PREFERENCES);
		kvs.SetValueAsync<int>(HeroSlotsKey(), Singleton<UserProfileManager>.instance.userProfile.heroSlots);
	}

	private static string HeroSlotsKey()
	{
		return UNLOCKED_HERO_SLOTS_KEY + Singleton<UserProfileManager>.instance.userProfile.basicUserData._id;
	}
}
