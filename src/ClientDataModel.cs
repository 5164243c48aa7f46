/*
 * Holds the client's whole configuration model in one object: dozens of lookup tables keyed mostly
 * by string id, some by enum, int or float, plus a few single configuration records. Implementing
 * Thrift's TBase means the class provides Read and Write over a TProtocol, so the whole model
 * moves through a Thrift stream as one struct. The static current field gives the rest of the
 * program one shared instance to read from. Construction allocates nothing, so each table stays
 * null until something assigns it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Thrift.Protocol;
using Thrift.Collections;

[Serializable]
public partial class ClientDataModel : TAbstractBase, TBase
{
	/// <summary>
	/// Keyed by string id like most tables here; indexing a missing key throws
	/// KeyNotFoundException, so ids that may be absent should be read through TryGetValue.
	/// </summary>
	public Dictionary<string, RelicDM> relicsDM;
	/// <summary>
	/// Indexed by position rather than id, so a read needs a count check: on a list of 5 entries,
	/// index 5 throws ArgumentOutOfRangeException.
	/// </summary>
	public List<int> heroesXPRequirementsList;
	public List<int> towersXPRequirementsList;
	/// <summary>
	/// Unlike the other store tables, each value is an array, so one key maps to several
	/// StoreOfferDM entries, and that array can be empty even when the key exists.
	/// </summary>
	public Dictionary<string, StoreOfferDM[]> consumablesStoreItems;
	public Dictionary<string, AchievementDM> achievementsDM;
	/// <summary>
	/// Keyed by the TowerClass enum, so each class has at most one base TowerDM; writing through
	/// the indexer with an existing class replaces the entry, while Add with it throws
	/// ArgumentException.
	/// </summary>
	public Dictionary<TowerClass, TowerDM> baseTowers;
	public Dictionary<string, ChallengeTypeDM> challengeTypesDM;

	/// <summary>
	/// A type missing from this map and a type mapped to false are different states, and reading a
	/// missing type through the indexer throws rather than returning false.
	/// </summary>
	private Dictionary<AchievementType, bool> availableAchievements;
	/// <summary>
	/// A list, not a set: it can hold the same FeatureType twice, and Contains scans it linearly.
	/// </summary>
	private List<FeatureType> enabledFeatures;

	/// <summary>
	/// Being static, this is null until something assigns it; reassigning it switches every later
	/// reader to the new model, while code still holding the old reference keeps reading the old
	/// tables.
	/// </summary>
	public static ClientDataModel current;

	/// <summary>
	/// Fields with a leading underscore are private, so only code inside this class reaches them;
	/// several reuse a value type of a public table, such as RewardSetDM or LocalizationDM, in a
	/// separate dictionary.
	/// </summary>
	private Dictionary<string, PromotionDM> _promotionsDM;
	private Dictionary<string, PromoCodeDM> _promoCodesDM;
	private Dictionary<int, FTUPMessageDM> _ftupMessagesDM;
	private Dictionary<string, SWTDEventDM> _eventsDM;
	private Dictionary<string, BoardDM> _boardsDM;
	private Dictionary<string, ChallengeDM> _challengesDM;
	private Dictionary<string, AssetScreenDM> _eventScreensDM;
	/// <summary>
	/// Each challenge variant has its own typed table beside challengeTypesDM; an id present in one
	/// of them is not automatically present in challengeTypesDM or in another variant's table.
	/// </summary>
	private Dictionary<string, LockedTowerSpotsChallengeTypeDM> _lockedTowerSpotsChallengeTypesDM;
	private Dictionary<string, InitialScrapsChallengeTypeDM> _initialScrapsChallengeTypesDM;
	private Dictionary<string, AllowedTowersChallengeTypeDM> _allowedTowersChallengeTypesDM;
	private Dictionary<string, DefensePointsChallengeTypeDM> _defensePointsChallengeTypesDM;
	private Dictionary<string, NoHeroesChallengeTypeDM> _noHeroesChallengeTypesDM; 
	private Dictionary<string, NoConsumablesChallengeTypeDM> _noConsumablesChallengeTypesDM;
	private Dictionary<string, EventDayDM> _eventDaysDM;
	/// <summary>
	/// A single record rather than a table, like _eventControlVarsDM and _rewardsGeneralConfigDM
	/// below: there is no key lookup, only a null check until it is assigned.
	/// </summary>
	private EventSpecialWaveDM _eventSpecialWavesDM;
	private EventControlVarsDM _eventControlVarsDM;
	private Dictionary<string, RewardSetDM> _eventRewardSetDM;
	private RewardsGeneralConfigDM _rewardsGeneralConfigDM;
	private Dictionary<string, AssetScreenDM> _generalAssetsDM;
	private Dictionary<string, PreBuiltEntityDM> _preBuiltEntitiesDM;
	private Dictionary<string, PlanetaryStarsAchievementDM> _planetaryStarsAchievementDM;
	private Dictionary<string, EventPointsRewardDM> _eventPointsRewardDM;
	private Dictionary<string, EventDayBracketRewardsDM> _eventDayBracketRewardsDM;
	private Dictionary<string, HowToPlayFirstTimeHelpPageDM> _howToPlayFirstTimeHelpPagesDM;
	private Dictionary<string, LocalizationDM> _eventUILocalizationsDM;
	/// <summary>
	/// Keyed by the Bracket enum, so each bracket has at most one entry here and one in the next
	/// table.
	/// </summary>
	private Dictionary<Bracket, BracketPromotionDM> _bracketPromotionsDM;
	private Dictionary<Bracket, EventGroupMakingDM> _eventGroupMakingDM;
	private Dictionary<string, ArenaDM> _arenasDM;
	private Dictionary<int, EliteEPMultiplierDM> _eliteEPMultiplierDM;
	/// <summary>
	/// Shares the SWTDEventDM and EventDayDM value types with _eventsDM and _eventDaysDM but not
	/// the dictionaries, so an id found in one event table says nothing about the other.
	/// </summary>
	private Dictionary<string, SWTDEventDM> _arenaEventsDM;
	private Dictionary<string, EventDayDM> _arenaEventDaysDM;
	private ArenaControlVarsDM _arenaControlVarsDM;
	private Dictionary<string, TowerSetupDM> _towerSetupsDM;
	private Dictionary<string, ArenaEnemyEventPointsDM> _arenaEnemyEventPointsDM;
	private Dictionary<string, EventPointsBoostDM> _eventPointsBoostDM;
	private Dictionary<string, ArenaTop100RewardDM> _arenaTop100RewardsDM;
	private Dictionary<string, ArenaWaveDM> _arenaWaveConfigsDM;
	private Dictionary<string, ArenaEnemyGroupDM> _arenaEnemyGroupsDM;
	private Dictionary<string, ArenaEnemyGroupModifierDM> _arenaEnemyGroupModifiersDM;
	private Dictionary<string, ArenaEnemyFrenzyPointsDM> _arenaEnemyFrenzyPointsDM;
	private Dictionary<string, ArenaPowerUpDM> _arenaPowerUpsDM;
	private Dictionary<string, LocalizationDM> _arenaLocalizationsDM;
	private Dictionary<string, ScenarioFeaturesConfigDM> _scenarioFeaturesConfigsDM;
	private ArenaEventSpecialWaveDM _eventArenaSpecialWavesDM;
	private Dictionary<string, ArenaEliteHeroDM> _arenaEliteHeroesDM;
	private Dictionary<string, AssetScreen2DM> _arenaEventScreensDM;
	private Dictionary<string, ArenaEntitiesMovementSpeedModDM> _entitiesMovementSpeedModsDM;
	private Dictionary<string, RewardSetDM> _arenaRewardSetDM;
	private Dictionary<string, EventPointsRewardDM> _arenaPointsRewardDM;
	private Dictionary<string, EventDayBracketRewardsDM> _arenaDayBracketRewardsDM;
	private Dictionary<string, RewardSetDM> _arenaRouletteRewardSetsDM;
	
	/// <summary>
	/// Public fields from here on can be read and replaced by any caller holding the model,
	/// including through ClientDataModel.current.
	/// </summary>
	public DataModelInfo infoDM;
	public Dictionary<string, EnemyDM> enemiesDM;
	public Dictionary<string, TowerDM> towersDM;
	public Dictionary<string, HeadQuartersEntityDM> headquartersDM;
	public Dictionary<string, SkillDM> skillsDM;
	public Dictionary<string, EffectDM> effectsDM;
	public Dictionary<string, SkillTriggerDM> skillTriggersDM;
	public Dictionary<string, SkillScopeDM> skillScopesDM;
	public Dictionary<string, AmountDM> ammountsDM;
	public Dictionary<string, AssetDefDM> assetDefsDM;
	public Dictionary<string, StatusDM> statusesDM;
	public Dictionary<string, CollectionsAchievementDM> collectionsAchievementDM;
	public StoreControlVariablesDM storeControlVariables;
	public Dictionary<string, CurrencyDM> currenciesDM;
	public Dictionary<string, ConsumableDM> consumablesDM;
	public Dictionary<RelicRarity, RelicRarityDM> relicRaritiesDM;
	public Dictionary<string, BinaryVersionDM> binaryVersionsDM;
	public Dictionary<string, TimerDM> timersDM;
	public Dictionary<string, FeatureDM> featuresDM;
	public Dictionary<string, MissionDM> missionsDM;
	public Dictionary<string, WaveDM> wavesDM;
	public Dictionary<string, SubwaveDM> subWavesDM;
	public Dictionary<string, EnemyGroupDM> enemyGroupsDM;
	public Dictionary<string, SpawnEntityDM> spawnsDM;
	public Dictionary<string, HeroDM> heroesDM;
	public Dictionary<string, RewardSetDM> missionRewardsDM;
	public Dictionary<string, WorldDM> worldsDM;
	public Dictionary<string, HeroesLevelCapDM> heroesLevelCapDM;
	public Dictionary<string, WaveDialogDM> waveDialogsDM;
	/// <summary>
	/// These RelicDM tables, down to tTreasureRelicDM, are separate dictionaries of one value type;
	/// the same string key can appear in several and map to different RelicDM objects.
	/// </summary>
	public Dictionary<string, RelicDM> hHpRelicDM;
	public Dictionary<string, RelicDM> hMSpeedRelicDM;
	public Dictionary<string, RelicDM> hASpeedRelicDM;
	public Dictionary<string, RelicDM> hArmorRelicDM;
	public Dictionary<string, RelicDM> hDodgeRelicDM;
	public Dictionary<string, RelicDM> hCChanceRelicDM;
	public Dictionary<string, RelicDM> hTreasureRelicDM;
	public Dictionary<string, RelicDM> tDamageRelicDM;
	public Dictionary<string, RelicDM> tASpeedRelicDM;
	public Dictionary<string, RelicDM> tCChanceRelicDM;
	public Dictionary<string, RelicDM> hDamageRelicDM;
	public Dictionary<string, HeroXPRequirementDM> heroesXPRequirementsDM;
	public Dictionary<string, TowerXPRequirementDM> towersXPRequirementsDM;
	/// <summary>
	/// One of several RewardSetDM tables; a reward-set id resolves only in the dictionary it was
	/// stored in.
	/// </summary>
	public Dictionary<string, RewardSetDM> specialRewardsDM;
	public Dictionary<string, RelicDM> tTreasureRelicDM;
	public Dictionary<string, RewardSetDM> storeRewardsDM;
	public Dictionary<string, InteractiveElementDM> interactiveElementsDM;
	public Dictionary<string, StoreOfferDM> softCurrencyStoreDM;
	public Dictionary<string, GachaOfferDM> heroStoreDM;
	public Dictionary<string, StoreOfferDM> energyStoreDM;
	public Dictionary<string, HardCurrencyOfferDM> hardCurrencyStoreDM;
	/// <summary>
	/// Six numbered tables of identical type, told apart only by the number; they are distinct from
	/// consumablesStoreItems, which holds arrays of offers.
	/// </summary>
	public Dictionary<string, StoreOfferDM> consumableStoreDM1;
	public Dictionary<string, StoreOfferDM> consumableStoreDM2;
	public Dictionary<string, StoreOfferDM> consumableStoreDM3;
	public Dictionary<string, StoreOfferDM> consumableStoreDM4;
	public Dictionary<string, StoreOfferDM> consumableStoreDM5;
	public Dictionary<string, StoreOfferDM> consumableStoreDM6;
	/// <summary>
	/// Localization entries are split across many LocalizationDM tables, so a key found in
	/// localizationsDM is not found in heroLocalizationsDM unless that table holds it too.
	/// </summary>
	public Dictionary<string, LocalizationDM> localizationsDM;
	public Dictionary<string, LocalizationDM> heroLocalizationsDM;
	public Dictionary<string, LocalizationDM> explorationLocalizationDM;
	public Dictionary<string, LocalizationDM> towerLocalizationDM;
	public Dictionary<string, LocalizationDM> enemyLocalizationDM;
	public Dictionary<string, LocalizationDM> heroActiveSkillsLocalizationDM;
	public Dictionary<string, LocalizationDM> heroPassiveSkillsLocalizationDM;
	public Dictionary<string, LocalizationDM> tutorialLocalizationsDM;
	public Dictionary<string, LocalizationDM> postTutorialLocalizationsDM;
	public Dictionary<string, LocalizationDM> achievementLocalizationsDM;
	public Dictionary<string, LocalizationDM> retentionLocalizationsDM;
	public Dictionary<string, LocalizationDM> storeLocalizationDM;
	public Dictionary<string, LocalizationDM> relicLocalizationsDM;
	public Dictionary<string, LocalizationDM> synergyLocalizationsDM;
	public Dictionary<string, DamageTypeSkillDM> damageTypeSkillsDM;
	public Dictionary<string, MissionDifficultyDM> missionDifficultiesDM;
	/// <summary>
	/// Single control records, like generalConfigDM and missionsControlVarsDM just below; null
	/// until assigned.
	/// </summary>
	public EntitiesControlVarsDM entitiesControlVarsDM;
	public GeneralConfigDM generalConfigDM;
	/// <summary>
	/// Keyed by int rather than string, as are retentionMessageDM and
	/// eventPointsDifficultyMultipliersDM below.
	/// </summary>
	public Dictionary<int, AssetBundleDM> assetBundlesDM;
	public MissionsControlVarsDM missionsControlVarsDM;
	public Dictionary<string, DebrisCostsDM> debrisCostsDM;
	public Dictionary<string, DebrisEntityDM> debrisEntitiesDM;
	public Dictionary<string, HeroSynergyDM> heroSynergyDM;
	public Dictionary<string, PlanetSynergyDM> planetSynergyDM;
	/// <summary>
	/// Keyed by float, so lookups need the exact stored value: a key stored as 0.75f is found by
	/// 0.75f, but 0.7499999f, as arithmetic can produce, misses.
	/// </summary>
	public Dictionary<float, MissionLivesPointsMultipliersDM> missionLivesPointsMultipliersDM;
	public Dictionary<string, PointsMultiplierDM> pointsMultipliersDM;
	public Dictionary<string, PassiveItemDM> passiveItemsDM;
	/// <summary>
	/// Values are AchievementCategory itself rather than a DM record type, unlike the neighbouring
	/// tables.
	/// </summary>
	public Dictionary<string, AchievementCategory> achievementCategoryDM;
	/// <summary>
	/// Keyed by the TrophyType enum, giving at most one RankPointsByTrophyDM per trophy type.
	/// </summary>
	public Dictionary<TrophyType, RankPointsByTrophyDM> rankPointsByTrophyDM;
	public Dictionary<string, RewardSetDM> achievementsRewardsDM;
	public Dictionary<string, KillAchievementDM> killAchievementsDM;
	public Dictionary<string, HeroLevelAchievementDM> heroLevelAchievementsDM;
	public Dictionary<string, HeroEvolutionLevelAchievementDM> heroEvolutionLevelAchievementsDM;
	public Dictionary<string, TowerLevelAchievementDM> towerLevelAchievementsDM;
	public Dictionary<string, MissionProgressAchievementDM> missionProgressAchievementsDM;
	public Dictionary<string, DifferentMissionsAchievementDM> differentMissionsAchievementsDM;
	public Dictionary<string, EnergyAchievementDM> energyAchievementsDM;
	public Dictionary<string, LoginAchievementDM> loginAchievementsDM;
	public Dictionary<string, SoftCurrencyAchievementDM> softCurrencyAchievementsDM;
	public Dictionary<string, ActionsAchievementDM> actionsAchievementsDM;
	public Dictionary<string, UsedItemsAchievementDM> usedItemsAchievementsDM;
	public Dictionary<string, TowerUpgradeAchievementDM> towerUpgradeAchievementDM;
	public Dictionary<string, TowerPlacementAchievementDM> towerPlacementAchievementDM;
	public Dictionary<string, UsedBoostersAchievementDM> usedBoostersAchievementsDM;
	public Dictionary<string, CompositeAchievementDM> compositeAchievementsDM;
	public Dictionary<string, PlayerRankAchievementDM> playerRankAchievementDM;
	public Dictionary<string, TowersUnlockedByMissionDM> towersUnlockedByMissionDM;
	public Dictionary<string, MissionBalanceDM> missionBalanceDM;
	public Dictionary<int, RetentionMessageDM> retentionMessageDM;
	public Dictionary<string, RewardSetDM> retentionRewardsDM;
	public Dictionary<string, AscPackDM> ascPacksDM;
	public Dictionary<string, LocalizationDM> dynamicTutorialLocalizationsDM;
	public Dictionary<string, DynamicTutorialsDM> dynamicTutorialsDM;
	public Dictionary<string, SoundAssetDM> soundAssetsDM;
	public Dictionary<string, AttackSoundDM> attackSoundsDM;
	public Dictionary<string, FTUPStoreOfferDM> ftupStoreDM;
	public Dictionary<string, GeneralSoundDM> generalSoundsDM;
	public Dictionary<string, SoftCurrencyBaseRewardDM> softCurrencyBaseRewardsDM;
	public Dictionary<string, RouletteRewardDM> rouletteRewardsDM;
	public Dictionary<string, GachaSetDM> gachaSetsDM;
	public Dictionary<string, RewardSetDM> gachaRewardsDM;
	public Dictionary<string, StoreOfferDM> eventCurrencyStoreDM;
	public Dictionary<string, HowToPlayEventPageDM> howToPlayEventPagesDM;
	public Dictionary<string, LocalizationDM> howToPlayLocalizationsDM;
	public Dictionary<string, RewardSetDM> eventRouletteRewardSetsDM;
	/// <summary>
	/// A difficulty with no entry throws on indexer lookup; TryGetValue instead returns false and
	/// leaves the out value null.
	/// </summary>
	public Dictionary<int, EventPointsDifficultyMultiplierDM> eventPointsDifficultyMultipliersDM;
	public Dictionary<string, HowToPlayEventPageDM> arenaHowToPlayEventPagesDM;
	public Dictionary<string, HowToPlayFirstTimeHelpPageDM> arenaHowToPlayFirstTimeHelpPagesDM;
	public Dictionary<string, FastLevelUpStepsDM> fastLevelUpStepsDM;
	public Dictionary<string, FastLevelUpBaseCostDM> fastLevelUpBaseCostDM;
	public Dictionary<string, FastLevelUpSetupDM> fastLevelUpSetupDM;
	public Dictionary<string, ChallengeEliteHeroDM> challengeEliteHeroesDM;

	/// <summary>
	/// Carries the Thrift C# Isset flags for this struct; because the tables are plain fields,
	/// assigning one directly leaves these flags unchanged.
	/// </summary>
	public Isset __isset;

	/// <summary>
	/// Initialises nothing: every table, record and __isset keep their defaults, so each reference
	/// field is null until assigned.
	/// </summary>
	public ClientDataModel()
	{
	}
}
