// Stand-in for the game server's data model: the arena event (its days, arenas, waves, enemy points, power-ups, mortar, death mark, crowd and rewards).
using System;
using System.Collections.Generic;

namespace GameServer
{
	public static partial class DataModelBuilder
	{
		public const string ArenaEventId = "ARENA_EVENT_1";
		public const string ArenaLightId = "ARENA_LS";
		public const string ArenaDarkId = "ARENA_DS";

		/// <summary>
		/// The kind of event the server runs. The client shows one event at a time (the first active
		/// one, a challenge before an arena), so with ARENA the challenge events are not on (state NONE)
		/// and the arena is the one the client shows; with CHALLENGE (the default) both are on.
		/// </summary>
		public static SWTDEventType runningEventType = SWTDEventType.CHALLENGE;

		/// <summary>Days of the arena event: it began the day before the model was built and lasts ArenaDays days.</summary>
		public const int ArenaDays = 5;

		/// <summary>The arena's waves of each bracket, in order (a bracket's waves are WaveId(bracket, n)).</summary>
		public const int ArenaWavesPerBracket = 3;

		public static string ArenaDayId(int dayIndex)
		{
			return ArenaEventId + "_D" + dayIndex;
		}

		public static string ArenaWaveId(Bracket bracket, int index)
		{
			return "AW_" + bracket + "_" + index;
		}

		/// <summary>
		/// One arena event, active, whose days are whole UTC days: the first began yesterday, so today
		/// is its second day. Two arenas (one per side) on one map; each bracket has its waves
		/// (enemy groups of the wave's id + "_G" + n, which the server hands out as the battle begins).
		/// Enemies are worth event points and frenzy points; power-ups drop on the map's booster points;
		/// the mortar and the death mark act from the first wave; the crowd cheers with the waves. Its tickets are the challenge event's (free ones, and
		/// EventTicketsId bought in the store).
		/// </summary>
		private static void AddArena(ClientDataModel model)
		{
			long day = TimeUtility.MSEC_IN_SEC * 86400L;
			long firstDayStart = TimeUtility.DateTimeToMilliseconds(DateTime.UtcNow.Date) - day;
			if (runningEventType == SWTDEventType.ARENA)
			{
				foreach (SWTDEventDM challenge in model.eventsDM.Values)
				{
					challenge.state = SWTDEventState.NONE;
				}
			}
			model.arenaEventsDM[ArenaEventId] = new SWTDEventDM
			{
				id = ArenaEventId,
				sWTDEventType = SWTDEventType.ARENA,
				state = SWTDEventState.ACTIVE,
				startTimestamp = firstDayStart.ToString(),
				endTimeTs = firstDayStart + ArenaDays * day,
				free_CurrencyId = FreeTicketsId,
				paid_CurrencyId = EventTicketsId,
			};
			for (int index = 1; index <= ArenaDays; index++)
			{
				string dayId = ArenaDayId(index);
				model.arenaEventDaysDM[dayId] = new EventDayDM { id = dayId, eventId = ArenaEventId, dayIndex = index, endTs = firstDayStart + index * day };
				// Points of the day: a reward at 100 and at 300 event points.
				model.arenaPointsRewardDM[dayId] = new EventPointsRewardDM
				{
					rewardLevelPoints = new[]
					{
						new EvenPointsRewardLevels { points = 100, rewardSetId = "RS_ARENA_POINTS_100" },
						new EvenPointsRewardLevels { points = 300, rewardSetId = "RS_ARENA_POINTS_300" },
					},
				};
			}
			model.arenaRewardSetDM["RS_ARENA_POINTS_100"] = Rewards(Reward(RewardType.CURRENCY, "softCurrency", 200));
			model.arenaRewardSetDM["RS_ARENA_POINTS_300"] = Rewards(Reward(RewardType.CURRENCY, "EPBoost", 2));
			// What an arena battle's roulette gives: in turn a credits pouch, a bomb, a booster.
			model.arenaRouletteRewardSetsDM["RS_ARENA_ROULETTE"] = Rewards(Reward(RewardType.CURRENCY, "softCurrency", 50), Reward(RewardType.CONSUMABLE, "CONS_BOMB", 1), Reward(RewardType.CURRENCY, "EPBoost", 1));

			Arena(model, ArenaLightId, ForceSide.LIGHT_SIDE, Faction.REBELS);
			Arena(model, ArenaDarkId, ForceSide.DARK_SIDE, Faction.EMPIRE);

			// Each bracket's waves: their enemies' level rises with the bracket and the wave.
			foreach (Bracket bracket in new[] { Bracket.BRONZE, Bracket.SILVER, Bracket.GOLD })
			{
				for (int index = 1; index <= ArenaWavesPerBracket; index++)
				{
					string waveId = ArenaWaveId(bracket, index);
					int level = 1 + (int)bracket + index;
					model.arenaWaveConfigsDM[waveId] = new ArenaWaveDM { bracket = bracket, enemyLevel = level, specialWaveEnemyLevel = level + 1 };
					model.arenaEnemyGroupsDM[waveId + "_G1"] = new ArenaEnemyGroupDM { spawnDelay = 1.5f, arenaEnemyChunks = new[] { Chunk("EN_TROOPER", 0, 1 + index) } };
					model.arenaEnemyGroupsDM[waveId + "_G2"] = new ArenaEnemyGroupDM { spawnDelay = 2f, arenaEnemyChunks = new[] { Chunk(index < 3 ? "EN_SCOUT" : "EN_ROBOT", 0, 1) } };
				}
			}

			// The arena's towers: each stands on its spot from the start and is switched on for a while
			// with scraps (its cost), then goes off again.
			model.towerSetupsDM["TS_ARENA_1"] = new TowerSetupDM
			{
				id = "TS_ARENA_1",
				weight = 1f,
				towerSetupDetails = new[]
				{
					new ArenaTowerSetupDetail { towerSpotId = "towerPoint1", towerId = "TW_RANGE_1", towerCost = 100, activeTime = 20 },
					new ArenaTowerSetupDetail { towerSpotId = "towerPoint3", towerId = "TW_ARTILLERY_1", towerCost = 150, activeTime = 15 },
					new ArenaTowerSetupDetail { towerSpotId = "towerPoint4", towerId = "TW_SPAWNER_1", towerCost = 120, activeTime = 20 },
				},
			};

			// Event points of an enemy from its level (minEP at level 1 to maxEP at the arena's top
			// level); kills of an enemy with a retreat timer count timedMultiplier times.
			model.arenaEnemyEventPointsDM["EN_TROOPER"] = new ArenaEnemyEventPointsDM { minEP = 5, maxEP = 50, timedMultiplier = 1.5f };
			model.arenaEnemyEventPointsDM["EN_SCOUT"] = new ArenaEnemyEventPointsDM { minEP = 8, maxEP = 80, timedMultiplier = 1.5f };
			model.arenaEnemyEventPointsDM["EN_ROBOT"] = new ArenaEnemyEventPointsDM { minEP = 10, maxEP = 100, timedMultiplier = 2f };
			model.arenaEnemyFrenzyPointsDM["EN_TROOPER"] = new ArenaEnemyFrenzyPointsDM { normalFrenzy = 1, timedFrenzy = 2 };
			model.arenaEnemyFrenzyPointsDM["EN_SCOUT"] = new ArenaEnemyFrenzyPointsDM { normalFrenzy = 2, timedFrenzy = 3 };
			model.arenaEnemyFrenzyPointsDM["EN_ROBOT"] = new ArenaEnemyFrenzyPointsDM { normalFrenzy = 3, timedFrenzy = 4 };

			// Power-ups on the map's booster points: a bomb (twice at most) and a heal (no cap).
			model.arenaPowerUpsDM["PU_BOMB"] = new ArenaPowerUpDM { id = "PU_BOMB", arenaPowerUpType = (ArenaPowerUpType)0, skillId = "SK_CONS_BOMB", assetName = "Arena/PowerUp_Bomb", bundleId = UiBundle, dropCap = 2, weight = 1 };
			model.arenaPowerUpsDM["PU_HEAL"] = new ArenaPowerUpDM { id = "PU_HEAL", arenaPowerUpType = (ArenaPowerUpType)0, skillId = "SK_ALLIES_HEAL", assetName = "Arena/PowerUp_Heal", bundleId = UiBundle, dropCap = -1, weight = 2 };

			// From the first wave on: the mortar every 6 s (a blast of 20 where it lands, on heroes and
			// enemies alike: it fires for no side) and the death mark on a hero every 10 s, in every bracket.
			model.skillScopesDM["SC_ARENA_BLAST"] = new SkillScopeDM { skillScopeType = SkillScopeType.MOUSE_POS_EXPLOSION, skillScopeTeam = SkillScopeTeam.ALL, radius = 60f };
			model.skillScopesDM["SC_ARENA_MARKED"] = new SkillScopeDM { skillScopeType = SkillScopeType.LAST, skillScopeTeam = SkillScopeTeam.ALL };
			Amount(model, "AM_MORTAR", AmountType.QUANTITY, 20f, AmountReference.SELF);
			Effect(model, "EF_MORTAR", EffectType.ATTACK, "AD_EXPLOSION", new[] { "AM_MORTAR" }, new string[0]);
			Skill(model, "SK_ARENA_MORTAR", "TR_MANUAL", "SC_ARENA_BLAST", 0f, false, "EF_MORTAR");
			// The death mark burns its hero (30 a second for 6 s) unless the hero takes a power-up.
			Amount(model, "AM_MARK_BURN", AmountType.QUANTITY, 30f, AmountReference.SELF);
			Effect(model, "EF_ARENA_MARK", EffectType.DEATH_MARK_DOT_STATUS, null, new[] { "AM_MARK_BURN" }, new string[0]);
			model.statusesDM["ST_ARENA_MARK"] = new StatusDM { id = "ST_ARENA_MARK", effectId = "EF_ARENA_MARK", duration = 6f, skillScopeTeam = SkillScopeTeam.NONE };
			Effect(model, "EF_APPLY_ARENA_MARK", EffectType.APPLY_STATUS, null, new string[0], new[] { "ST_ARENA_MARK" });
			Skill(model, "SK_ARENA_DEATH_MARK", "TR_MANUAL", "SC_ARENA_MARKED", 0f, false, "EF_APPLY_ARENA_MARK");
			for (int wave = 1; wave <= ArenaWavesPerBracket; wave++)
			{
				List<ScenarioBracketConfigDM> brackets = new List<ScenarioBracketConfigDM>();
				foreach (Bracket bracket in new[] { Bracket.BRONZE, Bracket.SILVER, Bracket.GOLD })
				{
					brackets.Add(new ScenarioBracketConfigDM { bracket = bracket, mortarCooldown = 6f, mortarSkillId = "SK_ARENA_MORTAR", deathMarkCooldown = 10f, deathMarkSkillId = "SK_ARENA_DEATH_MARK" });
				}
				model.scenarioFeaturesConfigsDM["SF_WAVE_" + wave] = new ScenarioFeaturesConfigDM { waveCount = wave, bracketsConfig = brackets };
			}

			// Event point boosters: how many a battle may use and what they multiply the points by.
			model.eventPointsBoostDM["EPB_0"] = new EventPointsBoostDM { quantity = 0, multiplier = 1f };
			model.eventPointsBoostDM["EPB_1"] = new EventPointsBoostDM { quantity = 1, multiplier = 1.25f };
			model.eventPointsBoostDM["EPB_2"] = new EventPointsBoostDM { quantity = 2, multiplier = 1.5f };
			model.eventPointsBoostDM["EPB_3"] = new EventPointsBoostDM { quantity = 3, multiplier = 2f };

			// The arena's champion offer of each side.
			model.arenaEliteHeroesDM["HD0001"] = new ArenaEliteHeroDM { heroId = "HD0001", displayOnScene = true, atkMultiplier = 1.2f, hpMultiplier = 1.2f };
			model.arenaEliteHeroesDM["HD0004"] = new ArenaEliteHeroDM { heroId = "HD0004", displayOnScene = true, atkMultiplier = 1.2f, hpMultiplier = 1.2f };

			// The arena's entry on the planet map and its first-time help page (the events' art).
			model.arenaEventScreensDM["planetSelection"] = new AssetScreen2DM { assetName = "Events/PlanetSelection", bundleId = UiBundle };
			model.arenaEventScreensDM["firstTimeHelp1"] = new AssetScreen2DM { assetName = "Events/FirstTimeHelp1", bundleId = UiBundle };
			model.arenaHowToPlayFirstTimeHelpPagesDM["FTH_ARENA_1"] = new HowToPlayFirstTimeHelpPageDM { order = 1, content_eventScreenId = "firstTimeHelp1" };

			// The arena's hints, a page each: each pops up once, as the battle starts, the frenzy bar fills,
			// the mortar marks its first spot and the death mark falls for the first time.
			foreach (string hint in new[] { "Intro", "Frenzy", "Mortar", "DeathMark" })
			{
				string id = "DT_ARENA_" + hint.ToUpperInvariant();
				model.dynamicTutorialsDM[id] = new DynamicTutorialsDM { id = id, groupKey = "ARENA", popups = new[] { new AssetBundleDataDM { assetName = "DynamicTutorials/Arena" + hint, bundleId = UiBundle } } };
			}

			// The crowd's sounds.
			model.generalSoundsDM["SFX_CROWD"] = new GeneralSoundDM { assetName = "Sounds/Sfx/Crowd", bundleId = SoundBundle };
			model.generalSoundsDM["SFX_CROWD_DEATH"] = new GeneralSoundDM { assetName = "Sounds/Sfx/CrowdDeath", bundleId = SoundBundle };
			model.generalSoundsDM["SFX_CROWD_FRENZY"] = new GeneralSoundDM { assetName = "Sounds/Sfx/CrowdFrenzy", bundleId = SoundBundle };
			model.generalAssetsDM["SFX_CROWD_WAVE"] = new AssetScreenDM { assetName = "Sounds/Sfx/CrowdWave", bundleId = SoundBundle };
			// The mark over a tower out of action in the arena (repaired by a champion).
			model.generalAssetsDM["ARENA_TOWER_REPAIR"] = new AssetScreenDM { assetName = "Arena/TowerRepair", bundleId = UiBundle };

			model.arenaControlVarsDM = new ArenaControlVarsDM
			{
				arenaInitialScrapsAmount = 300,
				arenaInitialTimeLimit = 60,
				arenaSpecialWaveTimeLimit = 30,
				arenaTicketCost = 2,
				arenaUpgradeChampionsScrapCost = 100,
				arenaUpgradeChampionsSkillId = "SK_STATUS_STRONGER",
				enemiesMaxLevel = 10,
				enemiesEventPointsCurveMod = 1f,
				specialWaveEPValue = 50,
				frenzyPointsToActivate = 10,
				frenzyDuration = 5f,
				frenzyMultiplierPerKill = 2f,
				minPowerUpDropTime = 4f,
				maxPowerUpDropTime = 8f,
				orbitalBombardmentSkillId = "SK_CONS_BOMB",
				ionBombardmentSkillId = "SK_CONS_BOMB",
				towerActivationEffect = string.Empty,
				towerDeactivationEffect = string.Empty,
				towerRepairAssetId = "ARENA_TOWER_REPAIR",
				crowdSfx = "SFX_CROWD",
				crowdWaveStartSfx = "SFX_CROWD_WAVE",
				crowdHeroDeathSfx = "SFX_CROWD_DEATH",
				crowdFrenzySfx = "SFX_CROWD_FRENZY",
				dynamicTutorialGroupKey = "ARENA",
				dynamicTutorialIntro = "DT_ARENA_INTRO",
				dynamicTutorialFrenzy = "DT_ARENA_FRENZY",
				dynamicTutorialMortar = "DT_ARENA_MORTAR",
				dynamicTutorialDeathMark = "DT_ARENA_DEATHMARK",
				heroReward = "HD0002",
				heroOfferEndTs = firstDayStart + ArenaDays * day,
				missionGateLS = "C01W01M01",
				missionGateDS = "C01W01M01",
				eventMainRewardHowToGetHelpPageId = string.Empty,
			};

			Texts(model.arenaLocalizationsDM,
				ArenaLightId + "_name", "Rebel Arena", "Arena rebelde", "Arène rebelle", "Arena ribelle", "Rebellenarena",
				ArenaLightId + "_description", "Hold out against the waves until the time runs out.", "Resiste a las oleadas hasta que se acabe el tiempo.", "Tenez face aux vagues jusqu'à la fin du temps.", "Resisti alle ondate fino allo scadere del tempo.", "Halte den Wellen stand, bis die Zeit abläuft.",
				ArenaDarkId + "_name", "Imperial Arena", "Arena imperial", "Arène impériale", "Arena imperiale", "Imperiale Arena",
				ArenaDarkId + "_description", "Hold out against the waves until the time runs out.", "Resiste a las oleadas hasta que se acabe el tiempo.", "Tenez face aux vagues jusqu'à la fin du temps.", "Resisti alle ondate fino allo scadere del tempo.", "Halte den Wellen stand, bis die Zeit abläuft.",
				ArenaEventId + "_name", "Arena", "Arena", "Arène", "Arena", "Arena",
				"PreBattle_ArenaBoard_EPBooster_Amount", "Boosters {0}", "Potenciadores {0}", "Boosters {0}", "Potenziamenti {0}", "Booster {0}",
				"UI_GetEPBoosters_Title", "No boosters", "Sin potenciadores", "Pas de boosters", "Nessun potenziamento", "Keine Booster",
				"UI_GetEPBoosters_Message", "Get boosters from the hero boxes?", "¿Conseguir potenciadores en las cajas de héroes?", "Obtenir des boosters dans les boîtes de héros ?", "Ottenere potenziamenti dalle scatole degli eroi?", "Booster aus den Heldenboxen holen?",
				"EpBoosterPopup_Title", "Event point boosters", "Potenciadores de puntos", "Boosters de points", "Potenziamenti di punti", "Punkte-Booster",
				"EpBoosterPopup_Message", "Use boosters to earn more event points.", "Usa potenciadores para ganar más puntos.", "Utilisez des boosters pour gagner plus de points.", "Usa potenziamenti per guadagnare più punti.", "Nutze Booster für mehr Eventpunkte.",
				"PostBattle_ArenaResult", "Arena", "Arena", "Arène", "Arena", "Arena",
				"ArenaResult_Win", "Victory", "Victoria", "Victoire", "Vittoria", "Sieg",
				"ArenaResult_Lose", "Defeat", "Derrota", "Défaite", "Sconfitta", "Niederlage",
				"ArenaResult_TimesUp", "Time's up", "Se acabó el tiempo", "Temps écoulé", "Tempo scaduto", "Zeit abgelaufen",
				"Frenzy_Mode_Normal_Text", "Frenzy", "Frenesí", "Frénésie", "Frenesia", "Raserei",
				"Frenzy_Mode_Ready", "Frenzy ready!", "¡Frenesí listo!", "Frénésie prête !", "Frenesia pronta!", "Raserei bereit!",
				"Frenzy_Mode_Activated", "Frenzy! Double points", "¡Frenesí! Puntos dobles", "Frénésie ! Points doublés", "Frenesia! Punti doppi", "Raserei! Doppelte Punkte");
		}

		private static void Arena(ClientDataModel model, string id, ForceSide side, Faction faction)
		{
			model.arenasDM[id] = new ArenaDM
			{
				id = id,
				forceSide = side,
				faction = faction,
				worldId = WorldId,
				assetName = "Worlds/Arena/Arena_Map",
				bundleId = WorldBundle,
				previewAssetName = "Worlds/Arena/Arena_Preview",
				previewBundleId = WorldBundle,
				bgmAssetName = "Sounds/Music/Battle",
				bgmBundleId = SoundBundle,
				towerDecorationAssetName = "Worlds/C01W01/TowerDecoration",
				towerDecorationBundleId = WorldBundle,
			};
		}
	}
}
