// Stand-in for the game server's data model: builds the small world the client reads from its data model file.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace GameServer
{
	/// <summary>
	/// Builds the data model (ClientDataModel) the server answers from and ships to the client: one
	/// planet (world C01W01, light side) with three missions, a second planet (C01W02) with two
	/// missions that opens with stars won on the first, the dark side's planet (C02W01) with one
	/// mission on the first planet's map, the hidden world of the two tutorial
	/// missions, their waves, subwaves and enemy groups, the enemies, towers, spawned troops and
	/// heroes they use with their skills, the economy (currencies, consumables, passive items,
	/// store offers, hero boxes, relics, experience tables) and the texts in five languages. Every
	/// table the client reads is present; tables with no entries are empty.
	/// </summary>
	public static partial class DataModelBuilder
	{
		public const string WorldId = "C01W01";
		public const string SecondWorldId = "C01W02";
		public const string TutorialWorldId = "TUTORIAL";
		public static readonly string[] CampaignMissionIds = { "C01W01M01", "C01W01M02", "C01W01M03" };
		public static readonly string[] SecondWorldMissionIds = { "C01W02M01", "C01W02M02" };
		public const string DarkWorldId = "C02W01";
		public static readonly string[] DarkWorldMissionIds = { "C02W01M01" };

		/// <summary>Stars won on the first planet that open the second.</summary>
		public const int SecondWorldStarsRequired = 6;
		public static readonly string[] TutorialMissionIds = { "TUTORIA01", "TUTORIA02" };

		/// <summary>Bundles the assets are named in: the planet, the tutorial, interface, entities, sounds.</summary>
		private const int WorldBundle = 10;
		/// The map every escape mission of the planets is played on (the objective gate has its own).
		private const string EscapeMap = "Worlds/C01W01/C01W01M01_Map";
		private const int TutorialBundle = 11;
		private const int UiBundle = 1;
		private const int HeroBundle = 2;
		private const int TowerBundle = 3;
		private const int EnemyBundle = 4;
		private const int SoundBundle = 20;

		public static ClientDataModel Build()
		{
			ClientDataModel model = new ClientDataModel();
			EmptyTables(model);
			model.infoDM = new DataModelInfo();
			AddWorlds(model);
			AddMissions(model);
			AddEnemies(model);
			AddFirstAppearances(model);
			AddTowers(model);
			AddHeroes(model);
			AddSkills(model);
			AddBattleSkills(model);
			AddEconomy(model);
			AddProgression(model);
			AddConfiguration(model);
			AddEvents(model);
			AddArena(model);
			AddTexts(model);
			AddAchievements(model);
			AddTutorial(model);
			return ThriftFill.Complete(model);
		}

		/// <summary>
		/// Every table of the model, required or optional, starts as an empty one.
		/// </summary>
		private static void EmptyTables(ClientDataModel model)
		{
			const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
			foreach (FieldInfo field in typeof(ClientDataModel).GetFields(flags))
			{
				if (IsTable(field.FieldType))
				{
					field.SetValue(model, System.Activator.CreateInstance(field.FieldType));
				}
			}
			foreach (PropertyInfo property in typeof(ClientDataModel).GetProperties(flags))
			{
				if (property.CanWrite && IsTable(property.PropertyType))
				{
					property.SetValue(model, System.Activator.CreateInstance(property.PropertyType));
				}
			}
		}

		private static bool IsTable(System.Type type)
		{
			return type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(Dictionary<,>) || type.GetGenericTypeDefinition() == typeof(List<>));
		}

		private static void AddWorlds(ClientDataModel model)
		{
			model.worldsDM[WorldId] = World(WorldId, ForceSide.LIGHT_SIDE, CampaignMissionIds, 1, "Worlds/C01W01/");
			model.worldsDM[SecondWorldId] = World(SecondWorldId, ForceSide.LIGHT_SIDE, SecondWorldMissionIds, 2, "Worlds/C01W02/");
			model.worldsDM[SecondWorldId].prerequisite_WorldId = WorldId;
			model.worldsDM[SecondWorldId].starsRequired = SecondWorldStarsRequired;
			// The dark side's planet: its stage map and look are the first planet's.
			model.worldsDM[DarkWorldId] = World(DarkWorldId, ForceSide.DARK_SIDE, DarkWorldMissionIds, 1, "Worlds/C01W01/");
			// The tutorial missions need a world of their own; it is never listed among the planets
			// (neither side's) and can not be played from the map.
			WorldDM tutorial = World(TutorialWorldId, ForceSide.NEUTRAL, TutorialMissionIds, 0, "Worlds/Tutorial/");
			tutorial.playable = false;
			tutorial.mapBundle = TutorialBundle;
			tutorial.planetBundle = TutorialBundle;
			model.worldsDM[TutorialWorldId] = tutorial;
		}

		/// <summary>
		/// A planet of a side to play (the dark side's against the rebels, the others against the empire),
		/// its stage map and look from the folder, its terrain, tower decoration and tower spots the first
		/// planet's.
		/// </summary>
		private static WorldDM World(string id, ForceSide side, string[] missionIds, int order, string folder)
		{
			bool dark = side == ForceSide.DARK_SIDE;
			return new WorldDM
			{
				id = id,
				forceSide = side,
				faction = dark ? Faction.EMPIRE : Faction.REBELS,
				enemyFaction = dark ? Faction.REBELS : Faction.EMPIRE,
				missionIds = missionIds,
				planetIndex = order.ToString(),
				planetOrder = order,
				playable = true,
				starsRequired = 0,
				mapAssetName = folder + "StageMap",
				mapBundle = WorldBundle,
				planetAssetName = folder + "Planet",
				planetBundle = WorldBundle,
				terrainTapAssetName = "Worlds/C01W01/TerrainTap",
				terrainTapBundle = WorldBundle,
				towerDecorationAssetName = "Worlds/C01W01/TowerDecoration",
				towerDecorationBundle = WorldBundle,
				buildableSpotAssetName = "Worlds/C01W01/BuildableSpot",
			};
		}

		private static void AddMissions(ClientDataModel model)
		{
			// Tutorial A: three waves of troopers, the last one too many for the towers (the support card
			// clears it); tutorial B: troopers, then a long file of troopers and robots for the hero (still
			// coming when its skill is ready), then robots for all the heroes. A wave's delay counts from the
			// call of the first wave; in the tutorials the steps call the waves after the first (their delays
			// are never reached).
			AddMission(model, "TUTORIA01", 1, null, TutorialBundle, 0, 250, new[] { 1 }, new[] { 0, 0, 0 }, new[] { 1f, 1f, 1f },
				Wave("W1", 0f, Sub("S1", "path_1", 0, 2f, Group("G1", Chunk("EN_TROOPER", 0, 4)))),
				Wave("W2", 900f, Sub("S1", "path_1", 0, 1.5f, Group("G1", Chunk("EN_TROOPER", 0, 6)))),
				Wave("W3", 1800f, Sub("S1", "path_1", 0, 0.5f, Group("G1", Chunk("EN_TROOPER", 0, 12)))));
			AddMission(model, "TUTORIA02", 2, "TUTORIA01", TutorialBundle, 0, 300, new[] { 1 }, new[] { 0, 0, 0 }, new[] { 1f, 1f, 1f },
				Wave("W1", 0f, Sub("S1", "path_1", 0, 2f, Group("G1", Chunk("EN_TROOPER", 0, 6)))),
				Wave("W2", 900f, Sub("S1", "path_1", 0, 3f, Group("G1", Chunk("EN_TROOPER", 0, 10), Chunk("EN_ROBOT", 0, 6)))),
				Wave("W3", 1800f, Sub("S1", "path_1", 0, 2f, Group("G1", Chunk("EN_ROBOT", 0, 4)))));

			AddMission(model, "C01W01M01", 1, null, WorldBundle, 1, 300, new[] { 1, 3, 5 }, new[] { 50, 75, 100 }, new[] { 1f, 1.5f, 2f },
				Wave("W1", 0f, Sub("S1", "path_1", 0, 2f, Group("G1", Chunk("EN_TROOPER", 0, 5)))),
				Wave("W2", 15f, Sub("S1", "path_1", 0, 1.5f, Group("G1", Chunk("EN_TROOPER", 0, 6))), Sub("S2", "path_2", 4, 2f, Group("G2", Chunk("EN_ROBOT", 0, 2)))),
				Wave("W3", 30f, Sub("S1", "path_1", 0, 1.5f, Group("G1", Chunk("EN_TROOPER", 1, 6), Chunk("EN_ROBOT", 0, 3)))));
			AddMission(model, "C01W01M02", 2, "C01W01M01", WorldBundle, 1, 350, new[] { 2, 4, 6 }, new[] { 60, 90, 120 }, new[] { 1f, 1.5f, 2f },
				Wave("W1", 0f, Sub("S1", "path_1", 0, 1.5f, Group("G1", Chunk("EN_TROOPER", 0, 6))), Sub("S2", "path_2", 3, 2f, Group("G2", Chunk("EN_TROOPER", 0, 4)))),
				Wave("W2", 15f, Sub("S1", "path_1", 0, 2f, Group("G1", Chunk("EN_ROBOT", 0, 4))), Sub("S2", "path_2", 2, 2f, Group("G2", Chunk("EN_SCOUT", 0, 3)))),
				Wave("W3", 30f, Sub("S1", "path_1", 0, 1.5f, Group("G1", Chunk("EN_TROOPER", 1, 8), Chunk("EN_ROBOT", 1, 4)))));
			AddMission(model, "C01W01M03", 3, "C01W01M02", WorldBundle, 1, 400, new[] { 3, 5, 7 }, new[] { 75, 110, 150 }, new[] { 1f, 1.5f, 2f },
				Wave("W1", 0f, Sub("S1", "path_1", 0, 1.5f, Group("G1", Chunk("EN_TROOPER", 0, 8))), Sub("S2", "path_2", 2, 1.5f, Group("G2", Chunk("EN_SCOUT", 0, 4)))),
				Wave("W2", 15f, Sub("S1", "path_1", 0, 2f, Group("G1", Chunk("EN_ROBOT", 1, 5))), Sub("S2", "path_2", 0, 2f, Group("G2", Chunk("EN_ROBOT", 0, 4)))),
				Wave("W3", 30f, Sub("S1", "path_1", 0, 1.5f, Group("G1", Chunk("EN_TROOPER", 1, 8), Chunk("EN_SCOUT", 1, 4)))),
				Wave("W4", 50f, Sub("S1", "path_1", 0, 3f, Group("G1", Chunk("EN_STRIDER", 0, 1))), Sub("S2", "path_2", 5, 1.5f, Group("G2", Chunk("EN_TROOPER", 1, 6)))));

			AddMission(model, "C01W02M01", 1, null, WorldBundle, 1, 350, new[] { 4, 6, 8 }, new[] { 80, 120, 160 }, new[] { 1f, 1.5f, 2f },
				Wave("W1", 0f, Sub("S1", "path_1", 0, 1.5f, Group("G1", Chunk("EN_TROOPER", 0, 8))), Sub("S2", "path_2", 2, 2f, Group("G2", Chunk("EN_SCOUT", 0, 4)))),
				Wave("W2", 15f, Sub("S1", "path_1", 0, 2f, Group("G1", Chunk("EN_ROBOT", 1, 6)))));
			AddMission(model, "C01W02M02", 2, "C01W02M01", WorldBundle, 1, 400, new[] { 5, 7, 9 }, new[] { 90, 130, 180 }, new[] { 1f, 1.5f, 2f },
				Wave("W1", 0f, Sub("S1", "path_1", 0, 1.5f, Group("G1", Chunk("EN_TROOPER", 1, 10)))),
				Wave("W2", 20f, Sub("S1", "path_1", 0, 3f, Group("G1", Chunk("EN_STRIDER", 1, 2))), Sub("S2", "path_2", 4, 1.5f, Group("G2", Chunk("EN_SCOUT", 1, 6)))));
			// The gate is played by the objective rules: its map holds both headquarters (HQ_PLAYER by the exit,
			// HQ_ENEMY by the first path's start); won when the enemy's falls, lost when the player's falls or the
			// time runs out; the stars count the share of the player's headquarters' health left.
			MissionDM gate = model.missionsDM["C01W02M02"];
			gate.missionType = MissionType.OBJECTIVE;
			gate.twoStarsRatingCondition = 0.5f;
			gate.threeStarsRatingCondition = 0.8f;
			gate.mapAssetName = "Worlds/C01W02/C01W02M02_Map";

			AddMission(model, "C02W01M01", 1, null, WorldBundle, 1, 300, new[] { 1, 3, 5 }, new[] { 50, 75, 100 }, new[] { 1f, 1.5f, 2f },
				Wave("W1", 0f, Sub("S1", "path_1", 0, 2f, Group("G1", Chunk("EN_TROOPER", 0, 5)))),
				Wave("W2", 15f, Sub("S1", "path_1", 0, 1.5f, Group("G1", Chunk("EN_TROOPER", 0, 4))), Sub("S2", "path_2", 4, 2f, Group("G2", Chunk("EN_ROBOT", 0, 2)))));
			MissionDM dark = model.missionsDM["C02W01M01"];
			dark.forceSide = ForceSide.DARK_SIDE;

			// Towers open up as the planet's missions are played (the tutorials have them all).
			model.towersUnlockedByMissionDM["C01W01M01"] = new TowersUnlockedByMissionDM { towerIds = new[] { "TW_RANGE_1", "TW_RANGE_2", "TW_SPAWNER_1", "TW_SPAWNER_2" } };
			model.towersUnlockedByMissionDM["C01W01M02"] = new TowersUnlockedByMissionDM { towerIds = new[] { "TW_ARTILLERY_1", "TW_ARTILLERY_2" } };
			model.towersUnlockedByMissionDM["C02W01M01"] = model.towersUnlockedByMissionDM["C01W01M01"];

			// Rewards of each campaign mission: each win, the roulette gives the next one.
			model.missionRewardsDM["C01W01M01"] = Rewards(Reward(RewardType.CURRENCY, "softCurrency", 100), Reward(RewardType.CONSUMABLE, "CONS_BOMB", 1), Reward(RewardType.CURRENCY, "playingEnergy", 1));
			model.missionRewardsDM["C01W01M02"] = Rewards(Reward(RewardType.CURRENCY, "softCurrency", 150), Reward(RewardType.CONSUMABLE, "CONS_FREEZE", 1), Reward(RewardType.RELICS, "RL_H_DMG_1", 1));
			model.missionRewardsDM["C01W01M03"] = Rewards(Reward(RewardType.CURRENCY, "softCurrency", 200), Reward(RewardType.RELICS, "RL_T_DMG_1", 1), Reward(RewardType.CONSUMABLE, "CONS_BOMB", 2));
			model.missionRewardsDM["C02W01M01"] = model.missionRewardsDM["C01W01M01"];
		}

		private class WaveData
		{
			public WaveDM wave;
			public List<KeyValuePair<SubwaveDM, EnemyGroupDM>> subwaves = new List<KeyValuePair<SubwaveDM, EnemyGroupDM>>();
		}

		private static WaveData Wave(string id, float delay, params KeyValuePair<SubwaveDM, EnemyGroupDM>[] subwaves)
		{
			WaveData data = new WaveData { wave = new WaveDM { id = id, delay = delay } };
			data.subwaves.AddRange(subwaves);
			return data;
		}

		private static KeyValuePair<SubwaveDM, EnemyGroupDM> Sub(string id, string pathName, int delay, float spawnDelay, EnemyGroupDM group)
		{
			return new KeyValuePair<SubwaveDM, EnemyGroupDM>(new SubwaveDM { id = id, pathName = pathName, delay = delay, spawnDelay = spawnDelay }, group);
		}

		private static EnemyGroupDM Group(string id, params EnemyChunkDM[] chunks)
		{
			return new EnemyGroupDM { id = id, enemyChunks = chunks };
		}

		private static EnemyChunkDM Chunk(string enemyId, int deltaEnemyLevel, int amount)
		{
			return new EnemyChunkDM(enemyId, deltaEnemyLevel, amount);
		}

		/// <summary>
		/// A mission of escape rules (enemies that get through take defense points) with its
		/// waves; wave, subwave and group ids are made unique by prefixing the mission's id.
		/// Enemy levels, soft currency rewards and point multipliers are per difficulty.
		/// </summary>
		private static void AddMission(ClientDataModel model, string id, int index, string prerequisite, int bundle, int energyCost, int startingCoins, int[] enemyLevels, int[] softCurrency, float[] pointMultipliers, params WaveData[] waves)
		{
			List<string> waveIds = new List<string>();
			foreach (WaveData data in waves)
			{
				data.wave.id = id + "_" + data.wave.id;
				List<string> subwaveIds = new List<string>();
				foreach (KeyValuePair<SubwaveDM, EnemyGroupDM> pair in data.subwaves)
				{
					pair.Key.id = data.wave.id + "_" + pair.Key.id;
					pair.Value.id = data.wave.id + "_" + pair.Value.id;
					pair.Key.enemyGroupId = pair.Value.id;
					model.subWavesDM[pair.Key.id] = pair.Key;
					model.enemyGroupsDM[pair.Value.id] = pair.Value;
					subwaveIds.Add(pair.Key.id);
				}
				data.wave.subwaveIds = subwaveIds.ToArray();
				model.wavesDM[data.wave.id] = data.wave;
				waveIds.Add(data.wave.id);
			}

			bool tutorial = bundle == TutorialBundle;
			string folder = tutorial ? "Worlds/Tutorial/" : "Worlds/" + id.Substring(0, 6) + "/";
			model.missionsDM[id] = new MissionDM
			{
				id = id,
				forceSide = ForceSide.LIGHT_SIDE,
				missionType = MissionType.ESCAPE,
				waveIds = waveIds.ToArray(),
				startingCoins = startingCoins,
				defensePoints = 20,
				prerequisite_MissionId = prerequisite,
				twoStarsRatingCondition = 10f,
				threeStarsRatingCondition = 17f,
				missionDurationSeconds = 600f,
				bgmAssetName = "Sounds/Music/Battle",
				bgmBundleId = SoundBundle,
				mapAssetName = tutorial ? folder + id + "_Map" : EscapeMap,
				mapBundleId = bundle,
				energyCost = energyCost,
				mapPreviewAssetName = folder + id + "_Preview",
				mapPreviewBundleId = bundle,
				missionIndex = index,
			};
			model.missionDifficultiesDM[id] = new MissionDifficultyDM { enemyLevels = new List<int>(enemyLevels) };
			model.softCurrencyBaseRewardsDM[id] = new SoftCurrencyBaseRewardDM { difficultyLevels = softCurrency };
			model.pointsMultipliersDM[id] = new PointsMultiplierDM { difficultyLevels = pointMultipliers };
		}

		/// <summary>
		/// Each enemy's first appearance, as the planet and stage numbers the maps show ("1-2"): the
		/// first mission of the light side's planets whose waves bring it.
		/// </summary>
		private static void AddFirstAppearances(ClientDataModel model)
		{
			foreach (string missionId in SecondWorldMissionIds.Reverse().Concat(CampaignMissionIds.Reverse()))
			{
				MissionDM mission = model.missionsDM[missionId];
				foreach (string waveId in mission.waveIds)
				{
					foreach (string subwaveId in model.wavesDM[waveId].subwaveIds)
					{
						foreach (EnemyChunkDM chunk in model.enemyGroupsDM[model.subWavesDM[subwaveId].enemyGroupId].enemyChunks)
						{
							model.enemiesDM[chunk.enemyId].firstAppearance = model.worldsDM[missionId.Substring(0, 6)].planetIndex + "-" + mission.missionIndex;
						}
					}
				}
			}
		}

		private static RewardItem Reward(RewardType type, string id, int amount)
		{
			return new RewardItem { rewardType = type, rewardId = id, rewardAmount = amount };
		}

		private static RewardSetDM Rewards(params RewardItem[] items)
		{
			return new RewardSetDM { rewardItems = items };
		}
	}
}
