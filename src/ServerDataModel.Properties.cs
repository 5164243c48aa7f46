/*
 * Holds one bundle of game data tables as a Thrift struct. Most members are dictionaries keyed by
 * string, by an enum, by int or by float; a few are single objects and two are arrays. The long
 * constructor fills the first group in one call, after first running the chained parameterless
 * constructor. The remaining group is exposed through properties. Each of their setters raises its
 * own flag in the shared __isset record and then stores the value, and each getter hands back the
 * stored instance unchanged.
 */
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public partial class ServerDataModel : TAbstractBase, TBase {
	/// <summary>
	/// Assigns each argument to the member of the same name, in the order the parameters are
	/// declared. It checks nothing, so null arguments and empty dictionaries are stored as given.
	/// Many neighbouring parameters share one type: eleven Dictionary&lt;string, RelicDM&gt; tables
	/// in a row, five numbered consumable stores and several GachaBoxDM tables. Swapping two
	/// positional arguments of the same type therefore compiles and silently files data under the
	/// wrong member. Passing them as named arguments avoids that.
	/// </summary>
	public ServerDataModel(
		DataModelInfo infoDM,
		Dictionary<string, EnemyDM> enemiesDM,
		Dictionary<string, TowerDM> towersDM,
		Dictionary<string, HeroDM> heroesDM,
		Dictionary<string, CurrencyDM> currenciesDM,
		Dictionary<string, ConsumableDM> consumablesDM,
		Dictionary<string, LocalizationDM> localizationsDM,
		Dictionary<string, BinaryVersionDM> binaryVersionsDM,
		Dictionary<string, TimerDM> timersDM,
		Dictionary<string, FeatureDM> featuresDM,
		Dictionary<string, MissionDM> missionsDM,
		Dictionary<string, WaveDM> wavesDM,
		Dictionary<string, SubwaveDM> subWavesDM,
		Dictionary<string, EnemyGroupDM> enemyGroupsDM,
		Dictionary<string, RelicDM> hDamageRelicDM,
		Dictionary<string, RelicDM> hHpRelicDM,
		Dictionary<string, RelicDM> hMSpeedRelicDM,
		Dictionary<string, RelicDM> hASpeedRelicDM,
		Dictionary<string, RelicDM> hArmorRelicDM,
		Dictionary<string, RelicDM> hDodgeRelicDM,
		Dictionary<string, RelicDM> hCChanceRelicDM,
		Dictionary<string, RelicDM> hTreasureRelicDM,
		Dictionary<string, RelicDM> tDamageRelicDM,
		Dictionary<string, RelicDM> tASpeedRelicDM,
		Dictionary<string, RelicDM> tCChanceRelicDM,
		Dictionary<string, HeroXPRequirementDM> heroesXPRequirementsDM,
		Dictionary<string, TowerXPRequirementDM> towersXPRequirementsDM,
		Dictionary<string, SpawnEntityDM> spawnsDM,
		StoreControlVariablesDM storeControlVariables,
		Dictionary<string, RewardSetDM> specialRewardsDM,
		Dictionary<string, WorldDM> worldsDM,
		Dictionary<string, RewardSetDM> storeRewardsDM,
		Dictionary<RelicRarity, RelicRarityDM> relicRaritiesDM,
		Dictionary<string, AscPackDM> ascPacksDM,
		Dictionary<string, LocalizationDM> heroLocalizationsDM,
		Dictionary<string, LocalizationDM> relicLocalizationsDM,
		Dictionary<string, LocalizationDM> retentionLocalizationsDM,
		Dictionary<string, MissionDifficultyDM> missionDifficultiesDM,
		EntitiesControlVarsDM entitiesControlVarsDM,
		GeneralConfigDM generalConfigDM,
		Dictionary<int, AssetBundleDM> assetBundlesDM,
		Dictionary<string, RelicDM> tTreasureRelicDM,
		Dictionary<int, RelicsDropDifficultyPassDM> relicsDropDifficultyPassDM,
		Dictionary<RelicType, RelicDropRateByTypeDM> relicDropRateByTypeDM,
		Dictionary<HeroRelicType, HeroRelicDropRateDM> heroRelicDropRateDM,
		Dictionary<TowerRelicType, TowerRelicDropRateDM> towerRelicDropRateDM,
		Dictionary<float, MissionLivesPointsMultipliersDM> missionLivesPointsMultipliersDM,
		MissionsControlVarsDM missionsControlVarsDM,
		Dictionary<string, HeadQuartersEntityDM> headquartersDM,
		PushMessagesDM[] pushMessagesDM,
		Dictionary<string, EffectDM> effectsDM,
		Dictionary<string, SkillTriggerDM> skillTriggersDM,
		Dictionary<string, SkillScopeDM> skillScopesDM,
		Dictionary<string, AmountDM> ammountsDM,
		Dictionary<string, AssetDefDM> assetDefsDM,
		Dictionary<TrophyType, RankPointsByTrophyDM> rankPointsByTrophyDM,
		Dictionary<string, KillAchievementDM> killAchievementsDM,
		Dictionary<string, HeroLevelAchievementDM> heroLevelAchievementsDM,
		Dictionary<string, TowerLevelAchievementDM> towerLevelAchievementsDM,
		Dictionary<string, MissionProgressAchievementDM> missionProgressAchievementsDM,
		Dictionary<string, CompositeAchievementDM> compositeAchievementsDM,
		Dictionary<string, UsedItemsAchievementDM> usedItemsAchievementsDM,
		Dictionary<string, UsedBoostersAchievementDM> usedBoostersAchievementsDM,
		Dictionary<string, RewardSetDM> achievementsRewardsDM,
		Dictionary<string, StoreOfferDM> softCurrencyStoreDM,
		Dictionary<string, GachaOfferDM> heroStoreDM,
		Dictionary<string, StoreOfferDM> energyStoreDM,
		Dictionary<string, PassiveItemDM> passiveItemsDM,
		Dictionary<string, HeroEvolutionLevelAchievementDM> heroEvolutionLevelAchievementsDM,
		Dictionary<string, GachaSetDM> gachaSetsDM,
		SourceByBoxDM[] sourceByBoxesDM,
		Dictionary<string, GachaBoxDM> gbl001DM,
		Dictionary<string, GachaBoxDM> gbl002DM,
		Dictionary<string, GachaBoxDM> gbd001DM,
		Dictionary<string, GachaBoxDM> gbd002DM,
		Dictionary<string, EnergyAchievementDM> energyAchievementsDM,
		Dictionary<string, DifferentMissionsAchievementDM> differentMissionsAchievementsDM,
		Dictionary<string, ActionsAchievementDM> actionsAchievementsDM,
		Dictionary<string, LoginAchievementDM> loginAchievementsDM,
		Dictionary<string, SoftCurrencyAchievementDM> softCurrencyAchievementsDM,
		Dictionary<string, StoreOfferDM> consumableStoreDM1,
		Dictionary<string, StoreOfferDM> consumableStoreDM2,
		Dictionary<string, StoreOfferDM> consumableStoreDM3,
		Dictionary<string, StoreOfferDM> consumableStoreDM4,
		Dictionary<string, StoreOfferDM> consumableStoreDM5,
		Dictionary<string, TowerUpgradeAchievementDM> towerUpgradeAchievementDM,
		Dictionary<string, TowerPlacementAchievementDM> towerPlacementAchievementDM,
		Dictionary<int, RetentionMessageDM> retentionMessageDM,
		Dictionary<string, CollectionsAchievementDM> collectionsAchievementDM,
		Dictionary<string, TowersUnlockedByMissionDM> towersUnlockedByMissionDM,
		Dictionary<string, MissionBalanceDM> missionBalanceDM,
		Dictionary<int, XPMultiplierDM> xpMultiplierDM,
		Dictionary<int, SoftCurrencyMultiplierDM> softCurrencyMultiplierDM,
		Dictionary<string, RewardSetDM> retentionRewardsDM,
		Dictionary<string, HeroesLevelCapDM> heroesLevelCapDM,
		Dictionary<string, BatchRewardListDM> batchRewardListsDM,
		Dictionary<string, RewardSetDM> batchRewardsDM,
		Dictionary<string, GachaBoxDM> gblts1DM,
		Dictionary<string, GachaBoxDM> gbdts1DM,
		Dictionary<string, LocalizationDM> dynamicTutorialLocalizationsDM,
		Dictionary<string, DynamicTutorialsDM> dynamicTutorialsDM,
		Dictionary<string, PlayerRankAchievementDM> playerRankAchievementDM,
		Dictionary<string, PointsMultiplierDM> pointsMultipliersDM,
		Dictionary<string, FTUPStoreOfferDM> ftupStoreDM,
		Dictionary<string, SoftCurrencyBaseRewardDM> softCurrencyBaseRewardsDM,
		Dictionary<string, RouletteRewardDM> rouletteRewardsDM,
		Dictionary<string, StoreOfferDM> consumableStoreDM6,
		Dictionary<string, StoreOfferDM> eventCurrencyStoreDM,
		Dictionary<string, AntiCheatTowerLevelDM> antiCheatTowerLevelDM,
		Dictionary<string, EventRouletteRewardDM> eventRouletteRewardsDM,
		Dictionary<string, RewardSetDM> eventRouletteRewardSetsDM,
		Dictionary<int, EventPointsDifficultyMultiplierDM> eventPointsDifficultyMultipliersDM,
		Dictionary<string, NewRouletteRewardDM> newRouletteRewardsDM,
		Dictionary<string, RewardSetDM> newRouletteRewardSetsDM,
		Dictionary<string, ArenaRouletteRewardDM> arenaRouletteRewardsDM,
		Dictionary<string, FastLevelUpStepsDM> fastLevelUpStepsDM,
		Dictionary<string, FastLevelUpBaseCostDM> fastLevelUpBaseCostDM,
		Dictionary<string, FastLevelUpSetupDM> fastLevelUpSetupDM,
		Dictionary<string, ChallengeEliteHeroDM> challengeEliteHeroesDM,
		Dictionary<string, GachaBoxDM> gbd101DM,
		Dictionary<string, GachaBoxDM> gbl101DM)
		: this()
	{
		// The chained this() has already run by this point, so anything it put into these members
		// is overwritten by the assignments below.
		this.infoDM = infoDM;
		this.enemiesDM = enemiesDM;
		this.towersDM = towersDM;
		this.heroesDM = heroesDM;
		this.currenciesDM = currenciesDM;
		this.consumablesDM = consumablesDM;
		this.localizationsDM = localizationsDM;
		this.binaryVersionsDM = binaryVersionsDM;
		this.timersDM = timersDM;
		this.featuresDM = featuresDM;
		this.missionsDM = missionsDM;
		this.wavesDM = wavesDM;
		this.subWavesDM = subWavesDM;
		this.enemyGroupsDM = enemyGroupsDM;
		// This and the next ten relic tables have the identical dictionary type. Only the member
		// name tells them apart, so each must receive exactly the matching argument.
		this.hDamageRelicDM = hDamageRelicDM;
		this.hHpRelicDM = hHpRelicDM;
		this.hMSpeedRelicDM = hMSpeedRelicDM;
		this.hASpeedRelicDM = hASpeedRelicDM;
		this.hArmorRelicDM = hArmorRelicDM;
		this.hDodgeRelicDM = hDodgeRelicDM;
		this.hCChanceRelicDM = hCChanceRelicDM;
		this.hTreasureRelicDM = hTreasureRelicDM;
		this.tDamageRelicDM = tDamageRelicDM;
		this.tASpeedRelicDM = tASpeedRelicDM;
		this.tCChanceRelicDM = tCChanceRelicDM;
		this.heroesXPRequirementsDM = heroesXPRequirementsDM;
		this.towersXPRequirementsDM = towersXPRequirementsDM;
		this.spawnsDM = spawnsDM;
		// A single object rather than a keyed table. A null argument is stored as is, with nothing
		// put in its place.
		this.storeControlVariables = storeControlVariables;
		this.specialRewardsDM = specialRewardsDM;
		this.worldsDM = worldsDM;
		this.storeRewardsDM = storeRewardsDM;
		// Keyed by the RelicRarity enum, so the table holds at most one entry per rarity value. A
		// Dictionary throws on Add with a duplicate key, while its indexer silently replaces the
		// existing entry.
		this.relicRaritiesDM = relicRaritiesDM;
		this.ascPacksDM = ascPacksDM;
		this.heroLocalizationsDM = heroLocalizationsDM;
		this.relicLocalizationsDM = relicLocalizationsDM;
		this.retentionLocalizationsDM = retentionLocalizationsDM;
		this.missionDifficultiesDM = missionDifficultiesDM;
		this.entitiesControlVarsDM = entitiesControlVarsDM;
		this.generalConfigDM = generalConfigDM;
		this.assetBundlesDM = assetBundlesDM;
		// Shares the relic table type with the eleven relic parameters above but sits apart from
		// them, after assetBundlesDM. Callers copying the earlier relic order must place this
		// argument separately.
		this.tTreasureRelicDM = tTreasureRelicDM;
		this.relicsDropDifficultyPassDM = relicsDropDifficultyPassDM;
		// This and the next two tables are keyed by three different enum types. Each enum value
		// maps to at most one drop-rate entry per table.
		this.relicDropRateByTypeDM = relicDropRateByTypeDM;
		this.heroRelicDropRateDM = heroRelicDropRateDM;
		this.towerRelicDropRateDM = towerRelicDropRateDM;
		// Float keys are matched by exact equality. A lookup with a computed value finds an entry
		// only if it compares equal to the stored key, so a result that rounding turns into
		// 0.30000001 instead of 0.3 misses.
		this.missionLivesPointsMultipliersDM = missionLivesPointsMultipliersDM;
		this.missionsControlVarsDM = missionsControlVarsDM;
		this.headquartersDM = headquartersDM;
		// One of the two arrays among the arguments, the other being sourceByBoxesDM. Entries keep
		// their order, may repeat, and are reached by index rather than by key.
		this.pushMessagesDM = pushMessagesDM;
		this.effectsDM = effectsDM;
		this.skillTriggersDM = skillTriggersDM;
		this.skillScopesDM = skillScopesDM;
		this.ammountsDM = ammountsDM;
		this.assetDefsDM = assetDefsDM;
		// Keyed by the TrophyType enum, so there is at most one rank-points entry per trophy
		// value.
		this.rankPointsByTrophyDM = rankPointsByTrophyDM;
		this.killAchievementsDM = killAchievementsDM;
		this.heroLevelAchievementsDM = heroLevelAchievementsDM;
		this.towerLevelAchievementsDM = towerLevelAchievementsDM;
		this.missionProgressAchievementsDM = missionProgressAchievementsDM;
		this.compositeAchievementsDM = compositeAchievementsDM;
		this.usedItemsAchievementsDM = usedItemsAchievementsDM;
		this.usedBoostersAchievementsDM = usedBoostersAchievementsDM;
		this.achievementsRewardsDM = achievementsRewardsDM;
		this.softCurrencyStoreDM = softCurrencyStoreDM;
		this.heroStoreDM = heroStoreDM;
		this.energyStoreDM = energyStoreDM;
		this.passiveItemsDM = passiveItemsDM;
		this.heroEvolutionLevelAchievementsDM = heroEvolutionLevelAchievementsDM;
		this.gachaSetsDM = gachaSetsDM;
		this.sourceByBoxesDM = sourceByBoxesDM;
		// gbl001DM through gbd002DM are four GachaBoxDM tables in a row. Their argument position
		// is the only thing that keeps them apart.
		this.gbl001DM = gbl001DM;
		this.gbl002DM = gbl002DM;
		this.gbd001DM = gbd001DM;
		this.gbd002DM = gbd002DM;
		this.energyAchievementsDM = energyAchievementsDM;
		this.differentMissionsAchievementsDM = differentMissionsAchievementsDM;
		this.actionsAchievementsDM = actionsAchievementsDM;
		this.loginAchievementsDM = loginAchievementsDM;
		this.softCurrencyAchievementsDM = softCurrencyAchievementsDM;
		// The five numbered consumable stores share the StoreOfferDM type with softCurrencyStoreDM
		// and energyStoreDM. They must arrive in numeric order.
		this.consumableStoreDM1 = consumableStoreDM1;
		this.consumableStoreDM2 = consumableStoreDM2;
		this.consumableStoreDM3 = consumableStoreDM3;
		this.consumableStoreDM4 = consumableStoreDM4;
		this.consumableStoreDM5 = consumableStoreDM5;
		this.towerUpgradeAchievementDM = towerUpgradeAchievementDM;
		this.towerPlacementAchievementDM = towerPlacementAchievementDM;
		// Keyed by int. Unlike the string-keyed tables, a lookup needs the exact integer rather
		// than its text form.
		this.retentionMessageDM = retentionMessageDM;
		this.collectionsAchievementDM = collectionsAchievementDM;
		this.towersUnlockedByMissionDM = towersUnlockedByMissionDM;
		this.missionBalanceDM = missionBalanceDM;
		this.xpMultiplierDM = xpMultiplierDM;
		this.softCurrencyMultiplierDM = softCurrencyMultiplierDM;
		this.retentionRewardsDM = retentionRewardsDM;
		this.heroesLevelCapDM = heroesLevelCapDM;
		this.batchRewardListsDM = batchRewardListsDM;
		this.batchRewardsDM = batchRewardsDM;
		// Another adjacent pair of GachaBoxDM tables. The gbl name comes before the gbd name here,
		// as in gbl001DM and gbd001DM.
		this.gblts1DM = gblts1DM;
		this.gbdts1DM = gbdts1DM;
		this.dynamicTutorialLocalizationsDM = dynamicTutorialLocalizationsDM;
		this.dynamicTutorialsDM = dynamicTutorialsDM;
		this.playerRankAchievementDM = playerRankAchievementDM;
		this.pointsMultipliersDM = pointsMultipliersDM;
		this.ftupStoreDM = ftupStoreDM;
		this.softCurrencyBaseRewardsDM = softCurrencyBaseRewardsDM;
		this.rouletteRewardsDM = rouletteRewardsDM;
		// consumableStoreDM6 and eventCurrencyStoreDM use the same StoreOfferDM type as the five
		// numbered stores, but they are passed near the end of the list.
		this.consumableStoreDM6 = consumableStoreDM6;
		this.eventCurrencyStoreDM = eventCurrencyStoreDM;
		this.antiCheatTowerLevelDM = antiCheatTowerLevelDM;
		this.eventRouletteRewardsDM = eventRouletteRewardsDM;
		this.eventRouletteRewardSetsDM = eventRouletteRewardSetsDM;
		this.eventPointsDifficultyMultipliersDM = eventPointsDifficultyMultipliersDM;
		this.newRouletteRewardsDM = newRouletteRewardsDM;
		this.newRouletteRewardSetsDM = newRouletteRewardSetsDM;
		this.arenaRouletteRewardsDM = arenaRouletteRewardsDM;
		this.fastLevelUpStepsDM = fastLevelUpStepsDM;
		this.fastLevelUpBaseCostDM = fastLevelUpBaseCostDM;
		this.fastLevelUpSetupDM = fastLevelUpSetupDM;
		this.challengeEliteHeroesDM = challengeEliteHeroesDM;
		// gbd101DM is passed before gbl101DM, the reverse of the gbl-before-gbd order of the
		// earlier gacha pairs. A caller following that pattern would swap these two without a
		// compile error.
		this.gbd101DM = gbd101DM;
		this.gbl101DM = gbl101DM;
	}


  	/// <summary>
  	/// This constructor assigns none of the properties from here to the end of the file. They are
  	/// set only through their setters after construction.
  	/// </summary>
  	public Dictionary<string, SkillDM> skillsDM
	{
		get
		{
			// Returns the stored instance itself. A caller that adds or removes entries therefore
			// changes this model's data without going through the setter, and the isset flag is
			// not touched.
			return _skillsDM;
		}
		set
		{
			// Marks the field as assigned in the shared __isset record before storing. The mark is
			// raised even when value is null, and this setter never clears it, so a later null
			// assignment still leaves it set.
			__isset.skillsDM = true;
			// Stores the reference exactly as received, with no null check and no copy of the
			// dictionary.
			this._skillsDM = value;
		}
	}

	public Dictionary<string, PromoCodeDM> promoCodesDM
	{
		get
		{
			return _promoCodesDM;
		}
		set
		{
			__isset.promoCodesDM = true;
			this._promoCodesDM = value;
		}
	}

	/// <summary>
	/// Same value type as arenaEventsDM below. The two are separate tables with separate flags, so
	/// setting one leaves the other's flag unchanged.
	/// </summary>
	public Dictionary<string, SWTDEventDM> eventsDM
	{
		get
		{
			return _eventsDM;
		}
		set
		{
			__isset.eventsDM = true;
			this._eventsDM = value;
		}
	}

	public Dictionary<string, BoardDM> boardsDM
	{
		get
		{
			return _boardsDM;
		}
		set
		{
			__isset.boardsDM = true;
			this._boardsDM = value;
		}
	}

	public Dictionary<string, ChallengeDM> challengesDM
	{
		get
		{
			return _challengesDM;
		}
		set
		{
			__isset.challengesDM = true;
			this._challengesDM = value;
		}
	}

	/// <summary>
	/// This and the next five properties each hold a different challenge-type table. Each has its
	/// own isset flag, so assigning some of them leaves the others' flags as they were.
	/// </summary>
	public Dictionary<string, NoHeroesChallengeTypeDM> noHeroesChallengeTypesDM
	{
		get
		{
			return _noHeroesChallengeTypesDM;
		}
		set
		{
			__isset.noHeroesChallengeTypesDM = true;
			this._noHeroesChallengeTypesDM = value;
		}
	}

	public Dictionary<string, LockedTowerSpotsChallengeTypeDM> lockedTowerSpotsChallengeTypesDM
	{
		get
		{
			return _lockedTowerSpotsChallengeTypesDM;
		}
		set
		{
			__isset.lockedTowerSpotsChallengeTypesDM = true;
			this._lockedTowerSpotsChallengeTypesDM = value;
		}
	}

	public Dictionary<string, InitialScrapsChallengeTypeDM> initialScrapsChallengeTypesDM
	{
		get
		{
			return _initialScrapsChallengeTypesDM;
		}
		set
		{
			__isset.initialScrapsChallengeTypesDM = true;
			this._initialScrapsChallengeTypesDM = value;
		}
	}

	public Dictionary<string, AllowedTowersChallengeTypeDM> allowedTowersChallengeTypesDM
	{
		get
		{
			return _allowedTowersChallengeTypesDM;
		}
		set
		{
			__isset.allowedTowersChallengeTypesDM = true;
			this._allowedTowersChallengeTypesDM = value;
		}
	}

	public Dictionary<string, DefensePointsChallengeTypeDM> defensePointsChallengeTypesDM
	{
		get
		{
			return _defensePointsChallengeTypesDM;
		}
		set
		{
			__isset.defensePointsChallengeTypesDM = true;
			this._defensePointsChallengeTypesDM = value;
		}
	}

	public Dictionary<string, NoConsumablesChallengeTypeDM> noConsumablesChallengeTypesDM
	{
		get
		{
			return _noConsumablesChallengeTypesDM;
		}
		set
		{
			__isset.noConsumablesChallengeTypesDM = true;
			this._noConsumablesChallengeTypesDM = value;
		}
	}

	/// <summary>
	/// Same value type as arenaEventDaysDM. An entry under a given key here is independent of any
	/// entry with that key in the arena table.
	/// </summary>
	public Dictionary<string, EventDayDM> eventDaysDM
	{
		get
		{
			return _eventDaysDM;
		}
		set
		{
			__isset.eventDaysDM = true;
			this._eventDaysDM = value;
		}
	}

	/// <summary>
	/// A single object rather than a dictionary. Its type differs from the ArenaEventSpecialWaveDM
	/// held by eventArenaSpecialWavesDM.
	/// </summary>
	public EventSpecialWaveDM eventSpecialWavesDM
	{
		get
		{
			return _eventSpecialWavesDM;
		}
		set
		{
			__isset.eventSpecialWavesDM = true;
			this._eventSpecialWavesDM = value;
		}
	}

	/// <summary>
	/// RewardSetDM tables appear under several members, here and in the constructor. The same key
	/// can name different reward sets in each, because the tables never share storage.
	/// </summary>
	public Dictionary<string, RewardSetDM> eventRewardSetDM
	{
		get
		{
			return _eventRewardSetDM;
		}
		set
		{
			__isset.eventRewardSetDM = true;
			this._eventRewardSetDM = value;
		}
	}

	public Dictionary<string, EventDayBracketRewardsDM> eventDayBracketRewardsDM
	{
		get
		{
			return _eventDayBracketRewardsDM;
		}
		set
		{
			__isset.eventDayBracketRewardsDM = true;
			this._eventDayBracketRewardsDM = value;
		}
	}

	/// <summary>
	/// This and the next two properties are single objects. Each setter marks its flag and stores
	/// the object as a whole.
	/// </summary>
	public RewardsGeneralConfigDM rewardsGeneralConfigDM
	{
		get
		{
			return _rewardsGeneralConfigDM;
		}
		set
		{
			__isset.rewardsGeneralConfigDM = true;
			this._rewardsGeneralConfigDM = value;
		}
	}

	public EventControlVarsDM eventControlVarsDM
	{
		get
		{
			return _eventControlVarsDM;
		}
		set
		{
			__isset.eventControlVarsDM = true;
			this._eventControlVarsDM = value;
		}
	}

	public FirstDayGroupingConfigDM firstDayGroupingConfigDM
	{
		get
		{
			return _firstDayGroupingConfigDM;
		}
		set
		{
			__isset.firstDayGroupingConfigDM = true;
			this._firstDayGroupingConfigDM = value;
		}
	}

	/// <summary>
	/// Same value type as arenaPointsRewardDM further down. Each keeps its own entries and its own
	/// flag.
	/// </summary>
	public Dictionary<string, EventPointsRewardDM> eventPointsRewardDM
	{
		get
		{
			return _eventPointsRewardDM;
		}
		set
		{
			__isset.eventPointsRewardDM = true;
			this._eventPointsRewardDM = value;
		}
	}

	public Dictionary<string, PreBuiltEntityDM> preBuiltEntitiesDM
	{
		get
		{
			return _preBuiltEntitiesDM;
		}
		set
		{
			__isset.preBuiltEntitiesDM = true;
			this._preBuiltEntitiesDM = value;
		}
	}

	public Dictionary<string, PlanetaryStarsAchievementDM> planetaryStarsAchievementDM
	{
		get
		{
			return _planetaryStarsAchievementDM;
		}
		set
		{
			__isset.planetaryStarsAchievementDM = true;
			this._planetaryStarsAchievementDM = value;
		}
	}

	/// <summary>
	/// Keyed by the UserClassification enum, so the table holds at most one entry per
	/// classification value.
	/// </summary>
	public Dictionary<UserClassification, NotFirstDayClassificationDM> notFirstDayClassificationDM
	{
		get
		{
			return _notFirstDayClassificationDM;
		}
		set
		{
			__isset.notFirstDayClassificationDM = true;
			this._notFirstDayClassificationDM = value;
		}
	}

	/// <summary>
	/// One of three tables keyed by the Bracket enum, together with bracketPromotionsDM and
	/// eventGroupMakingDM. A bracket can have one entry in each table independently.
	/// </summary>
	public Dictionary<Bracket, NotFirstDayGroupingLogicDM> notFirstDayGroupingLogicDM
	{
		get
		{
			return _notFirstDayGroupingLogicDM;
		}
		set
		{
			__isset.notFirstDayGroupingLogicDM = true;
			this._notFirstDayGroupingLogicDM = value;
		}
	}

	public Dictionary<string, EventDailyGiveawayDM> eventDailyGiveawaysDM
	{
		get
		{
			return _eventDailyGiveawaysDM;
		}
		set
		{
			__isset.eventDailyGiveawaysDM = true;
			this._eventDailyGiveawaysDM = value;
		}
	}

	/// <summary>
	/// Another RewardSetDM table, separate from the reward set tables that the constructor
	/// receives.
	/// </summary>
	public Dictionary<string, RewardSetDM> gachaRewardsDM
	{
		get
		{
			return _gachaRewardsDM;
		}
		set
		{
			__isset.gachaRewardsDM = true;
			this._gachaRewardsDM = value;
		}
	}

	public Dictionary<Bracket, BracketPromotionDM> bracketPromotionsDM
	{
		get
		{
			return _bracketPromotionsDM;
		}
		set
		{
			__isset.bracketPromotionsDM = true;
			this._bracketPromotionsDM = value;
		}
	}

	public Dictionary<Bracket, EventGroupMakingDM> eventGroupMakingDM
	{
		get
		{
			return _eventGroupMakingDM;
		}
		set
		{
			__isset.eventGroupMakingDM = true;
			this._eventGroupMakingDM = value;
		}
	}

	/// <summary>
	/// Holds SWTDEventDM values like eventsDM does, but under its own field and flag.
	/// </summary>
	public Dictionary<string, SWTDEventDM> arenaEventsDM
	{
		get
		{
			return _arenaEventsDM;
		}
		set
		{
			__isset.arenaEventsDM = true;
			this._arenaEventsDM = value;
		}
	}

	/// <summary>
	/// Same value type as eventDaysDM. Keys in the two tables do not interact.
	/// </summary>
	public Dictionary<string, EventDayDM> arenaEventDaysDM
	{
		get
		{
			return _arenaEventDaysDM;
		}
		set
		{
			__isset.arenaEventDaysDM = true;
			this._arenaEventDaysDM = value;
		}
	}

	/// <summary>
	/// A single object, like eventControlVarsDM, but with a distinct type and flag.
	/// </summary>
	public ArenaControlVarsDM arenaControlVarsDM
	{
		get
		{
			return _arenaControlVarsDM;
		}
		set
		{
			__isset.arenaControlVarsDM = true;
			this._arenaControlVarsDM = value;
		}
	}

	public Dictionary<string, TowerSetupDM> towerSetupsDM
	{
		get
		{
			return _towerSetupsDM;
		}
		set
		{
			__isset.towerSetupsDM = true;
			this._towerSetupsDM = value;
		}
	}

	public Dictionary<string, ArenaEnemyEventPointsDM> arenaEnemyEventPointsDM
	{
		get
		{
			return _arenaEnemyEventPointsDM;
		}
		set
		{
			__isset.arenaEnemyEventPointsDM = true;
			this._arenaEnemyEventPointsDM = value;
		}
	}

	public Dictionary<string, EventPointsBoostDM> eventPointsBoostDM
	{
		get
		{
			return _eventPointsBoostDM;
		}
		set
		{
			__isset.eventPointsBoostDM = true;
			this._eventPointsBoostDM = value;
		}
	}

	public Dictionary<string, ArenaTop100RewardDM> arenaTop100RewardsDM
	{
		get
		{
			return _arenaTop100RewardsDM;
		}
		set
		{
			__isset.arenaTop100RewardsDM = true;
			this._arenaTop100RewardsDM = value;
		}
	}

	public Dictionary<string, ArenaWaveDM> arenaWaveConfigsDM
	{
		get
		{
			return _arenaWaveConfigsDM;
		}
		set
		{
			__isset.arenaWaveConfigsDM = true;
			this._arenaWaveConfigsDM = value;
		}
	}

	public Dictionary<string, ArenaEnemyGroupDM> arenaEnemyGroupsDM
	{
		get
		{
			return _arenaEnemyGroupsDM;
		}
		set
		{
			__isset.arenaEnemyGroupsDM = true;
			this._arenaEnemyGroupsDM = value;
		}
	}

	public Dictionary<string, ArenaEnemyGroupModifierDM> arenaEnemyGroupModifiersDM
	{
		get
		{
			return _arenaEnemyGroupModifiersDM;
		}
		set
		{
			__isset.arenaEnemyGroupModifiersDM = true;
			this._arenaEnemyGroupModifiersDM = value;
		}
	}

	/// <summary>
	/// A single ArenaEventSpecialWaveDM object. It is not interchangeable with the
	/// EventSpecialWaveDM of eventSpecialWavesDM.
	/// </summary>
	public ArenaEventSpecialWaveDM eventArenaSpecialWavesDM
	{
		get
		{
			return _eventArenaSpecialWavesDM;
		}
		set
		{
			__isset.eventArenaSpecialWavesDM = true;
			this._eventArenaSpecialWavesDM = value;
		}
	}

	/// <summary>
	/// Keyed by int, so lookups match on the exact integer value.
	/// </summary>
	public Dictionary<int, EliteEPMultiplierDM> eliteEPMultiplierDM
	{
		get
		{
			return _eliteEPMultiplierDM;
		}
		set
		{
			__isset.eliteEPMultiplierDM = true;
			this._eliteEPMultiplierDM = value;
		}
	}

	public Dictionary<string, RewardSetDM> arenaRewardSetDM
	{
		get
		{
			return _arenaRewardSetDM;
		}
		set
		{
			__isset.arenaRewardSetDM = true;
			this._arenaRewardSetDM = value;
		}
	}

	public Dictionary<string, EventPointsRewardDM> arenaPointsRewardDM
	{
		get
		{
			return _arenaPointsRewardDM;
		}
		set
		{
			__isset.arenaPointsRewardDM = true;
			this._arenaPointsRewardDM = value;
		}
	}

	/// <summary>
	/// Same value type as eventDayBracketRewardsDM. Assigning one does not set the other's flag.
	/// </summary>
	public Dictionary<string, EventDayBracketRewardsDM> arenaDayBracketRewardsDM
	{
		get
		{
			return _arenaDayBracketRewardsDM;
		}
		set
		{
			__isset.arenaDayBracketRewardsDM = true;
			this._arenaDayBracketRewardsDM = value;
		}
	}

	public Dictionary<string, RewardSetDM> arenaRouletteRewardSetsDM
	{
		get
		{
			return _arenaRouletteRewardSetsDM;
		}
		set
		{
			__isset.arenaRouletteRewardSetsDM = true;
			this._arenaRouletteRewardSetsDM = value;
		}
	}

	/// <summary>
	/// Same value type as eventDailyGiveawaysDM, kept as a separate table.
	/// </summary>
	public Dictionary<string, EventDailyGiveawayDM> arenaDailyGiveawaysDM
	{
		get
		{
			return _arenaDailyGiveawaysDM;
		}
		set
		{
			__isset.arenaDailyGiveawaysDM = true;
			this._arenaDailyGiveawaysDM = value;
		}
	}

	/// <summary>
	/// Its value type, ArenaEliteHeroDM, is distinct from the ChallengeEliteHeroDM values of the
	/// constructor's challengeEliteHeroesDM.
	/// </summary>
	public Dictionary<string, ArenaEliteHeroDM> arenaEliteHeroesDM
	{
		get
		{
			return _arenaEliteHeroesDM;
		}
		set
		{
			// As in every setter here, the flag is raised before the value is stored. Reading the
			// property returns exactly the object assigned last.
			__isset.arenaEliteHeroesDM = true;
			this._arenaEliteHeroesDM = value;
		}
	}
}
