/*
 * Builds MiniGameSceneController.MissionDefinition objects in three ways. The arena path converts
 * the session's arena waves, using the arena configs in ClientDataModel. The normal path looks up
 * a mission id and its difficulty. The debug path parses a JSON document and can redirect to the
 * normal path. All three add an optional special wave through AddNewNormalWaveData, which copies a
 * shared wave, its subwaves and their enemy groups into the definition. The arena path also
 * appends per-wave enemy totals to MiniGameManager.instance.enemiesTotalCountPerWave, so that list
 * grows on each call.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using LitJson;

public class MissionDataLoader
{
	/// <summary>
	/// Builds mission metadata from arenaDm, with a world that holds only this arena's id, then
	/// turns each arena wave into a wave, subwaves and enemy groups.
	/// </summary>
	public static MiniGameSceneController.MissionDefinition LoadArenaMissionData(MiniGameSceneController.Model model)
	{
		MiniGameSceneController.MissionDefinition missionDefinition = new MiniGameSceneController.MissionDefinition();

		// Specific mission data defaults
		missionDefinition.missionDm.id = model.arenaDm.id;
		missionDefinition.missionDm.forceSide = model.arenaDm.forceSide;
		missionDefinition.missionDm.mapAssetName = model.arenaDm.assetName;
		missionDefinition.missionDm.mapBundleId = model.arenaDm.bundleId;
		missionDefinition.missionDm.mapPreviewAssetName = model.arenaDm.previewAssetName;
		missionDefinition.missionDm.mapPreviewBundleId = model.arenaDm.previewBundleId;
		missionDefinition.missionDm.bgmAssetName = model.arenaDm.bgmAssetName;
		missionDefinition.missionDm.bgmBundleId = model.arenaDm.bgmBundleId;
		missionDefinition.missionDm.missionType = MissionType.ARENA;

		missionDefinition.missionDm.SetWorldDM(new WorldDM
		{
			id = model.arenaDm.worldId,
			faction = model.arenaDm.faction,
			missionIds = new []
			{
				model.arenaDm.id
			}
		});


		// Running sum of the spawn delays of every stored enemy group, across all waves; each wave
		// after the first starts at that sum. For example, wave 0 with groups of 3 and 4 makes
		// wave 1's delay 7.
		float waveDelay = 0;
		List<string> waveIds = new List<string>();

		for (int index = 0; index < model.arenaWaves.Count; index++)
		{
			ArenaWave apiWave = model.arenaWaves[index];

			ArenaWaveDM waveDm = ClientDataModel.current.arenaWaveConfigsDM.TryGetValue(apiWave.waveId);

			if (waveDm == null)
			{
				Log.Error("ArenaWave definition doesn't exists in current datamodel ... waveId: {0}", apiWave.waveId);
				continue;
			}

			// Wave definition with enemy level...
			WaveDM localWave = new WaveDM();
			localWave.id = apiWave.waveId;
			// Added only for waves whose config exists, so enemyLevels lines up with the waves
			// that are kept.
			missionDefinition.enemyLevels.Add(waveDm.enemyLevel);

			// Wave delay for second wave and so on...
			if (index > 0)
			{
				localWave.delay = waveDelay;
			}

			//Subwaves delay and enemygroups delay count
			float tempDelay = 0;
			int totalEnemyCount = 0;

			List<string> subwaveIds = new List<string>();

			for (int jIndex = 0; jIndex < apiWave.enemyGroupList.Length; jIndex++)
			{
				SubwaveDM localSubWave = new SubwaveDM();
				// Ids are built from the wave and group indexes, for example "subWave_1_0" for the
				// first group of the second wave.
				localSubWave.id = string.Format("subWave_{0}_{1}", index, jIndex);
				subwaveIds.Add(localSubWave.id);

				// Truncated sum of earlier group delays in this wave; it counts groups that are
				// later skipped. For example, spawn delays of 1.5 and 2.5 give subwave delays of
				// 0, 1 and 4.
				localSubWave.delay = (int)tempDelay;
				tempDelay += apiWave.enemyGroupList[jIndex].spawnDelay;
				localSubWave.enemyGroupId = apiWave.enemyGroupList[jIndex].enemyGroupId;

				ArenaEnemyGroupDM localEnemyGroup = ClientDataModel.current.arenaEnemyGroupsDM.TryGetValue(localSubWave.enemyGroupId);

				if (localEnemyGroup == null)
				{
					Log.Error("arenaEnemyGroup not found: {0}", localSubWave.enemyGroupId);
					continue;
				}

				if (localEnemyGroup != null)
				{
					localSubWave.spawnDelay = localEnemyGroup.spawnDelay;
				}

				// Unlike tempDelay, the cross-wave sum grows only for groups found in
				// arenaEnemyGroupsDM.
				waveDelay += apiWave.enemyGroupList[jIndex].spawnDelay;

				EnemyGroupDM enemyGroup = new EnemyGroupDM();
				enemyGroup.id = localSubWave.enemyGroupId;

				if (localEnemyGroup.arenaEnemyChunks == null || localEnemyGroup.arenaEnemyChunks.Length == 0)
				{
					Log.Warning("Current enemy group doesn't exists in current datamodel or is empty... enemyGroupId: {0}", localSubWave.enemyGroupId);
					continue;
				}

				enemyGroup.enemyChunks = localEnemyGroup.arenaEnemyChunks;

				// Keyed by id, so a group id used in several subwaves is stored once.
				missionDefinition.subWavesDM[localSubWave.id] = localSubWave;
				missionDefinition.enemyGroupsDM[enemyGroup.id] = enemyGroup;

				foreach (var enemyChunk in enemyGroup.enemyChunks)
				{
					totalEnemyCount += enemyChunk.enemyAmount;
				}
			}

			localWave.subwaveIds = subwaveIds.ToArray();
			// One entry per kept wave, the sum of enemyAmount over its stored groups; for example,
			// chunks of 5 and 3 give 8.
			MiniGameManager.instance.enemiesTotalCountPerWave.Add(totalEnemyCount);
			missionDefinition.wavesDM[localWave.id] = localWave;

			waveIds.Add(localWave.id);
		}
		// When no wave is kept, missionDm.waveIds keeps whatever MissionDM starts with.
		if (waveIds.Count > 0)
		{
			missionDefinition.missionDm.waveIds = waveIds.ToArray();
		}

		if (!string.IsNullOrEmpty(model.specialWaveId))
		{
			// The special wave goes into wavesDM but is not appended to waveIds.
			AddNewNormalWaveData(model.specialWaveId, ref missionDefinition);
		}

		return missionDefinition;
	}

	/// <summary>
	/// Returns null when the mission or its difficulty entry is missing. Otherwise it copies the
	/// difficulty's enemy levels into a new list and pulls each listed wave, plus the optional
	/// special wave, from the shared tables.
	/// </summary>
	public static MiniGameSceneController.MissionDefinition LoadNormalMissionData(string missionId, string specialWaveId)
	{

		// Load data from data model
		MiniGameSceneController.MissionDefinition missionDefinition = new MiniGameSceneController.MissionDefinition();
		missionDefinition.missionDm = ClientDataModel.current.missionsDM.TryGetValue(missionId);

		if (missionDefinition.missionDm == null)
		{
			Log.Error("MissionId not found in datamodel -> {0}", missionId);
			return null;
		}

		MissionDifficultyDM missionDifficulty = ClientDataModel.current.missionDifficultiesDM.TryGetValue(missionDefinition.missionDm.id);

		if (missionDifficulty == null)
		{
			Log.Error("Mission dificulties not set for missionId: {0}", missionDefinition.missionDm.id);
			return null;
		}

		missionDefinition.enemyLevels = new List<int>(missionDifficulty.enemyLevels);

		for (int waveIndex = 0; waveIndex < missionDefinition.missionDm.waveIds.Length; waveIndex++)
		{
			AddNewNormalWaveData(missionDefinition.missionDm.waveIds[waveIndex], ref missionDefinition);
		}

		if (!string.IsNullOrEmpty(specialWaveId))
		{
			AddNewNormalWaveData(specialWaveId, ref missionDefinition);
		}

		return missionDefinition;
	}

	/// <summary>
	/// The specialWaveId is read first so that ParseDebugMission can add that wave; the arenaDM and
	/// challengeDM sections are optional.
	/// </summary>
	public static MiniGameSceneController.Model LoadDebugMissionDefinition(string jsonData)
	{
		MiniGameSceneController.Model model = new MiniGameSceneController.Model();
		JsonData data = JsonMapper.ToObject(jsonData);
		if (data.Contains("mission") && data["mission"].Contains("specialWaveId"))
		{
			model.specialWaveId = data["mission"]["specialWaveId"].GetString();
		}
		model.missionDefinition = MissionDataLoader.ParseDebugMission(data, model.specialWaveId);
		if (data.Contains("arenaDM"))
		{
			model.arenaDm = ParseDebugArenaData(data);
		}
		if (data.Contains("challengeDM"))
		{
			model.challengeDm = ParseDebugChallengeData(data);
		}
		return model;
	}

	/// <summary>
	/// When mission.loadMissionDataFrom is set, the rest of the JSON is ignored and the normal
	/// loader result is returned, which may be null. Otherwise the difficultyLevel, enemyGroups,
	/// subwaves, waves, mission and worldId keys are all read.
	/// </summary>
	public static MiniGameSceneController.MissionDefinition ParseDebugMission(JsonData data, string specialWaveId)
	{
		MiniGameSceneController.MissionDefinition mission = new MiniGameSceneController.MissionDefinition();

		if (data.Contains("mission") && data["mission"].Contains("loadMissionDataFrom"))
		{
			string overrideMissionId = data["mission"]["loadMissionDataFrom"].GetString();
			Log.Warning("Mission loaded using override param: {0}", overrideMissionId);
			return LoadNormalMissionData(overrideMissionId, specialWaveId);
		}

		JsonData difficultyLevelData = data["difficultyLevel"];
		for (int i = 0; i < difficultyLevelData["enemyLevels"].Count; i++)
		{
			mission.enemyLevels.Add((int)difficultyLevelData["enemyLevels"][i]);
		}

		for (int groupsIndex = 0; groupsIndex < data["enemyGroups"].Count; groupsIndex++)
		{
			JsonData enemyGroupData = data["enemyGroups"][groupsIndex];
			List<EnemyChunkDM> enemyChunkDMs = new List<EnemyChunkDM>();
			for (int chunksIndex = 0; chunksIndex < enemyGroupData["enemyChunks"].Count; chunksIndex++)
			{
				JsonData enemyChunkData = enemyGroupData["enemyChunks"][chunksIndex];

				EnemyChunkDM chunkDM = new EnemyChunkDM((string)enemyChunkData["enemyId"],
														(int)enemyChunkData["deltaEnemyLevel"],
														(int)enemyChunkData["enemyAmount"]);
				enemyChunkDMs.Add(chunkDM);
			}

			EnemyGroupDM enemyGroupDM = new EnemyGroupDM((string)enemyGroupData["id"], enemyChunkDMs.ToArray());
			mission.enemyGroupsDM[enemyGroupDM.id] = enemyGroupDM;
		}

		for (int subWaveIndex = 0; subWaveIndex < data["subwaves"].Count; subWaveIndex++)
		{
			JsonData subwaveData = data["subwaves"][subWaveIndex];
			SubwaveDM subWaveDM = new SubwaveDM((string)subwaveData["id"],
								(string)subwaveData["pathName"],
								(int)subwaveData["delay"],
								(float)subwaveData["spawnDelay"],
								(string)subwaveData["enemyGroupId"]);
			mission.subWavesDM[subWaveDM.id] = subWaveDM;
		}

		for (int wavesIndex = 0; wavesIndex < data["waves"].Count; wavesIndex++)
		{
			JsonData waveData = data["waves"][wavesIndex];

			List<string> subwaveIds = new List<string>();
			for (int currentSubwavesIndex = 0; currentSubwavesIndex < waveData["subwavesIds"].Count; currentSubwavesIndex++)
			{
				string subwaveId = (string)waveData["subwavesIds"][currentSubwavesIndex];
				subwaveIds.Add(subwaveId);
			}

			WaveDM waveDM = new WaveDM((string)waveData["id"],
									   (float)waveData["delay"], subwaveIds.ToArray());
			mission.wavesDM[waveDM.id] = waveDM;
		}

		JsonData missionData = data["mission"];

		List<string> waveIds = new List<string>();
		for (int index = 0; index < missionData["waveIds"].Count; index++)
		{
			string waveId = (string)missionData["waveIds"][index];
			waveIds.Add(waveId);
		}

		// Added after the JSON waves, so a special wave whose id matches a JSON wave replaces it
		// in wavesDM.
		if (!string.IsNullOrEmpty(specialWaveId))
		{
			AddNewNormalWaveData(specialWaveId, ref mission);
		}

		MissionDM missionDM = new MissionDM();
		missionDM.id = (string)missionData["id"];
		// Only the exact LIGHT_SIDE text selects the light side; any other value gives DARK_SIDE.
		missionDM.forceSide = (string)missionData["forceSide"] == ForceSide.LIGHT_SIDE.ToString() ? ForceSide.LIGHT_SIDE : ForceSide.DARK_SIDE;
		missionDM.missionType = ParseUtility.ParseEnum<MissionType>(missionData["missionType"].GetString(), "AddDebugDefinitions missionType");
		missionDM.waveIds = waveIds.ToArray();
		missionDM.startingCoins = (int)missionData["startingCoins"];
		missionDM.defensePoints = (int)missionData["defensePoints"];
		missionDM.prerequisite_MissionId = (string)missionData["prerequisite_MissionId"];
		missionDM.twoStarsRatingCondition = (float)missionData["twoStarsRatingCondition"];
		missionDM.threeStarsRatingCondition = (float)missionData["threeStarsRatingCondition"];
		missionDM.missionDurationSeconds = (float)missionData["missionDurationSeconds"];
		missionDM.bgmAssetName = (string)missionData["bgmAssetName"];
		missionDM.bgmBundleId = (int)missionData["bgmBundleId"];
		missionDM.mapAssetName = (string)missionData["mapAssetName"];
		missionDM.mapBundleId = (int)missionData["mapBundleId"];
		missionDM.energyCost = (int)missionData["energyCost"];
		missionDM.mapPreviewAssetName = (string)missionData["mapPreviewAssetName"];
		missionDM.mapPreviewBundleId = (int)missionData["mapPreviewBundleId"];
		missionDM.missionIndex = (int)missionData["missionIndex"];
		missionDM.SetWorldDM(ClientDataModel.current.worldsDM[(string)data["worldId"]]);

		mission.missionDm = missionDM;

		return mission;
	}

	/// <summary>
	/// Builds a new ArenaDM from the JSON section and returns null when it is absent.
	/// </summary>
	private static ArenaDM ParseDebugArenaData(JsonData data)
	{
		if (data.Contains("arenaDM"))
		{
			JsonData arenaData = data["arenaDM"];

			ArenaDM arenaDm = new ArenaDM();
			arenaDm.id = (string)arenaData["id"];
			arenaDm.assetName = (string)arenaData["assetName"];
			arenaDm.bundleId = (int)arenaData["bundleId"];
			arenaDm.forceSide = ParseUtility.ParseEnum<ForceSide>(arenaData["forceSide"].GetString(), "AddDebugArenaDM -> forceSide");
			arenaDm.faction = ParseUtility.ParseEnum<Faction>(arenaData["faction"].GetString(), "AddDebugArenaDM -> faction");
			arenaDm.currentBracket = ParseUtility.ParseEnum<Bracket>(arenaData["currentBracket"].GetString(), "AddDebugArenaDM -> currentBracket");
			return arenaDm;
		}
		return null;
	}

	/// <summary>
	/// Only the id is read; the challenge itself comes from ClientDataModel and is null when not
	/// found.
	/// </summary>
	private static ChallengeDM ParseDebugChallengeData(JsonData data)
	{
		if (data.Contains("challengeDM"))
		{
			JsonData challengeData = data["challengeDM"];

			return ClientDataModel.current.challengesDM.TryGetValue((string)challengeData["id"]);
		}
		return null;
	}

	/// <summary>
	/// Copies a shared wave, then each of its subwaves and their enemy groups, into the definition.
	/// A missing wave adds nothing. A subwave that is missing, or whose enemy group is missing, is
	/// skipped with a warning while the wave stays.
	/// </summary>
	private static void AddNewNormalWaveData(string waveId, ref MiniGameSceneController.MissionDefinition missionDefinition)
	{
		WaveDM waveDM = ClientDataModel.current.wavesDM.TryGetValue(waveId);

		if (waveDM == null)
		{
			Log.Warning("Wave definition not found in datamodel. waveId: {0}", waveId);
			return;
		}

		missionDefinition.wavesDM[waveDM.id] = waveDM;


		for (int subwaveIndex = 0; subwaveIndex < waveDM.subwaveIds.Length; subwaveIndex++)
		{
			SubwaveDM subWaveDm = ClientDataModel.current.subWavesDM.TryGetValue(waveDM.subwaveIds[subwaveIndex]);
			if (subWaveDm == null)
			{
				Log.Warning("SubWave definition not found in datamodel. subWaveId: {0}", waveDM.subwaveIds[subwaveIndex]);
				continue;
			}

			EnemyGroupDM enemyGroup = ClientDataModel.current.enemyGroupsDM.TryGetValue(subWaveDm.enemyGroupId);
			if (enemyGroup == null)
			{
				 Log.Warning("EnemyGroup not found for subWaveId: {0}-> enemyGroupId: {1}", subWaveDm.id, subWaveDm.enemyGroupId);
				continue;
			}

			missionDefinition.subWavesDM[subWaveDm.id] = subWaveDm;
			missionDefinition.enemyGroupsDM[enemyGroup.id] = enemyGroup;
		}

		missionDefinition.wavesDM[waveDM.id] = waveDM;
	}
}
