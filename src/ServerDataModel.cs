/*
 * Holds one in-memory snapshot of game configuration data as a Thrift struct. Most members are
 * dictionaries from an identifier (usually a string, sometimes an enum, int or float) to a
 * configuration record, alongside a few single records and two arrays. Public members are read and
 * written directly, while the private ones are reachable only through members this class itself
 * declares. The nested Isset struct carries booleans named after the fields, so a field that was
 * supplied can be told apart from one left at its default. A new instance starts with every
 * reference member null and every flag false, so it must be populated before any lookup.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

[Serializable]
public partial class ServerDataModel : TAbstractBase, TBase
{

  /// <summary>
  /// These private string-keyed maps have no initializer, so each stays null until code inside the
  /// class assigns it, and calling TryGetValue or the indexer on one before that throws
  /// NullReferenceException.
  /// </summary>
  private Dictionary<string, SkillDM> _skillsDM;
  private Dictionary<string, PromoCodeDM> _promoCodesDM;
  private Dictionary<string, SWTDEventDM> _eventsDM;
  private Dictionary<string, BoardDM> _boardsDM;
  private Dictionary<string, ChallengeDM> _challengesDM;
  /// <summary>
  /// The challenge-type maps each hold a different record type, so the same string key may appear
  /// in several of them without conflict; the map chosen, not the key, decides which record type a
  /// lookup returns.
  /// </summary>
  private Dictionary<string, NoHeroesChallengeTypeDM> _noHeroesChallengeTypesDM;
  private Dictionary<string, LockedTowerSpotsChallengeTypeDM> _lockedTowerSpotsChallengeTypesDM;
  private Dictionary<string, InitialScrapsChallengeTypeDM> _initialScrapsChallengeTypesDM;
  private Dictionary<string, AllowedTowersChallengeTypeDM> _allowedTowersChallengeTypesDM;
  private Dictionary<string, DefensePointsChallengeTypeDM> _defensePointsChallengeTypesDM;
  private Dictionary<string, NoConsumablesChallengeTypeDM> _noConsumablesChallengeTypesDM;
  private Dictionary<string, EventDayDM> _eventDaysDM;
  /// <summary>
  /// _eventSpecialWavesDM, like _rewardsGeneralConfigDM, _eventControlVarsDM and
  /// _firstDayGroupingConfigDM below, is a single record rather than a map, so it holds one value
  /// for the whole model instead of one per key.
  /// </summary>
  private EventSpecialWaveDM _eventSpecialWavesDM;
  private Dictionary<string, RewardSetDM> _eventRewardSetDM;
  private Dictionary<string, EventDayBracketRewardsDM> _eventDayBracketRewardsDM;
  private RewardsGeneralConfigDM _rewardsGeneralConfigDM;
  private EventControlVarsDM _eventControlVarsDM;
  private FirstDayGroupingConfigDM _firstDayGroupingConfigDM;
  private Dictionary<string, EventPointsRewardDM> _eventPointsRewardDM;
  private Dictionary<string, PreBuiltEntityDM> _preBuiltEntitiesDM;
  private Dictionary<string, PlanetaryStarsAchievementDM> _planetaryStarsAchievementDM;
  /// <summary>
  /// Keyed by an enum rather than a string; enum keys compare by their underlying integer, so a
  /// value cast from an integer that has no named member is still a distinct, valid key.
  /// </summary>
  private Dictionary<UserClassification, NotFirstDayClassificationDM> _notFirstDayClassificationDM;
  /// <summary>
  /// _notFirstDayGroupingLogicDM, _bracketPromotionsDM and _eventGroupMakingDM all use Bracket as
  /// key, so each bracket has at most one record per map; Dictionary.Add with a bracket already
  /// present throws ArgumentException, while assigning through the indexer replaces the old record.
  /// </summary>
  private Dictionary<Bracket, NotFirstDayGroupingLogicDM> _notFirstDayGroupingLogicDM;
  private Dictionary<string, EventDailyGiveawayDM> _eventDailyGiveawaysDM;
  private Dictionary<string, RewardSetDM> _gachaRewardsDM;
  private Dictionary<Bracket, BracketPromotionDM> _bracketPromotionsDM;
  private Dictionary<Bracket, EventGroupMakingDM> _eventGroupMakingDM;
  /// <summary>
  /// Uses the same key and value types as _eventsDM, and the next map matches _eventDaysDM, but
  /// these are separate dictionaries, so arena entries and regular event entries never collide or
  /// overwrite each other even when their keys are equal.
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
  private ArenaEventSpecialWaveDM _eventArenaSpecialWavesDM;
  /// <summary>
  /// Keyed by int; as with the other int- and enum-keyed maps here, the indexer throws
  /// KeyNotFoundException for an absent key, so TryGetValue is the way to probe for an entry that
  /// may be missing.
  /// </summary>
  private Dictionary<int, EliteEPMultiplierDM> _eliteEPMultiplierDM;
  private Dictionary<string, RewardSetDM> _arenaRewardSetDM;
  private Dictionary<string, EventPointsRewardDM> _arenaPointsRewardDM;
  private Dictionary<string, EventDayBracketRewardsDM> _arenaDayBracketRewardsDM;
  private Dictionary<string, RewardSetDM> _arenaRouletteRewardSetsDM;
  private Dictionary<string, EventDailyGiveawayDM> _arenaDailyGiveawaysDM;
  private Dictionary<string, ArenaEliteHeroDM> _arenaEliteHeroesDM;

  /// <summary>
  /// A single record; because it is a public field, assigning it runs no code, so __isset.infoDM
  /// stays false unless it is set separately.
  /// </summary>
  public DataModelInfo infoDM;

  /// <summary>
  /// Public string-keyed maps built with the default comparer, which is ordinal and case-sensitive:
  /// "Hero1" and "hero1" are different keys, and a lookup must match the stored case exactly.
  /// </summary>
  public Dictionary<string, EnemyDM> enemiesDM;

  public Dictionary<string, TowerDM> towersDM;

  public Dictionary<string, HeroDM> heroesDM;

  public Dictionary<string, CurrencyDM> currenciesDM;

  public Dictionary<string, ConsumableDM> consumablesDM;

  public Dictionary<string, LocalizationDM> localizationsDM;

  public Dictionary<string, BinaryVersionDM> binaryVersionsDM;

  public Dictionary<string, TimerDM> timersDM;

  public Dictionary<string, FeatureDM> featuresDM;

  public Dictionary<string, MissionDM> missionsDM;

  public Dictionary<string, WaveDM> wavesDM;

  public Dictionary<string, SubwaveDM> subWavesDM;

  public Dictionary<string, EnemyGroupDM> enemyGroupsDM;

  /// <summary>
  /// These relic maps, together with tTreasureRelicDM further down, share the RelicDM value type
  /// and differ only in field name; each is its own dictionary, so a key present in one says
  /// nothing about the others.
  /// </summary>
  public Dictionary<string, RelicDM> hDamageRelicDM;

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

  public Dictionary<string, HeroXPRequirementDM> heroesXPRequirementsDM;

  public Dictionary<string, TowerXPRequirementDM> towersXPRequirementsDM;

  public Dictionary<string, SpawnEntityDM> spawnsDM;

  public StoreControlVariablesDM storeControlVariables;

  /// <summary>
  /// specialRewardsDM is one of many maps with RewardSetDM values (store, achievement, retention,
  /// batch, roulette, event and arena ones too); each is a separate dictionary, so a reward set is
  /// found only in the map it was stored in.
  /// </summary>
  public Dictionary<string, RewardSetDM> specialRewardsDM;

  public Dictionary<string, WorldDM> worldsDM;

  public Dictionary<string, RewardSetDM> storeRewardsDM;

  /// <summary>
  /// Keyed by the RelicRarity enum, so there is at most one record per rarity; adding a second
  /// record for the same rarity with Add throws rather than keeping both.
  /// </summary>
  public Dictionary<RelicRarity, RelicRarityDM> relicRaritiesDM;

  public Dictionary<string, AscPackDM> ascPacksDM;

  public Dictionary<string, LocalizationDM> heroLocalizationsDM;

  public Dictionary<string, LocalizationDM> relicLocalizationsDM;

  public Dictionary<string, LocalizationDM> retentionLocalizationsDM;

  public Dictionary<string, MissionDifficultyDM> missionDifficultiesDM;

  public EntitiesControlVarsDM entitiesControlVarsDM;

  public GeneralConfigDM generalConfigDM;

  /// <summary>
  /// Keyed by int rather than by name, so lookups need the numeric identifier; the same holds for
  /// relicsDropDifficultyPassDM below.
  /// </summary>
  public Dictionary<int, AssetBundleDM> assetBundlesDM;

  public Dictionary<string, RelicDM> tTreasureRelicDM;

  public Dictionary<int, RelicsDropDifficultyPassDM> relicsDropDifficultyPassDM;

  public Dictionary<RelicType, RelicDropRateByTypeDM> relicDropRateByTypeDM;

  public Dictionary<HeroRelicType, HeroRelicDropRateDM> heroRelicDropRateDM;

  public Dictionary<TowerRelicType, TowerRelicDropRateDM> towerRelicDropRateDM;

  /// <summary>
  /// Keyed by float: a lookup hits only when the float is exactly equal to the stored key, so a key
  /// stored as 1.5f is found by 1.5f but not by a computed value that rounds to 1.4999999f; take
  /// keys from the map itself or from values passed through unchanged.
  /// </summary>
  public Dictionary<float, MissionLivesPointsMultipliersDM> missionLivesPointsMultipliersDM;

  public MissionsControlVarsDM missionsControlVarsDM;

  public Dictionary<string,HeadQuartersEntityDM> headquartersDM;

  /// <summary>
  /// An array rather than a map: entries are reached by position or by scanning, its length is
  /// fixed once assigned, and indexing past the end throws IndexOutOfRangeException.
  /// </summary>
  public PushMessagesDM[] pushMessagesDM;

  public Dictionary<string, EffectDM> effectsDM;
  public Dictionary<string, SkillTriggerDM> skillTriggersDM;
  public Dictionary<string, SkillScopeDM> skillScopesDM;
  public Dictionary<string, AmountDM> ammountsDM;
  public Dictionary<string, AssetDefDM> assetDefsDM;
  /// <summary>
  /// Keyed by the TrophyType enum, giving one RankPointsByTrophyDM per trophy type.
  /// </summary>
  public Dictionary<TrophyType, RankPointsByTrophyDM> rankPointsByTrophyDM;

  //Achievements
  public Dictionary<string, KillAchievementDM> killAchievementsDM;
  /// <summary>
  /// Each achievement map holds its own record type, while achievementsRewardsDM keeps RewardSetDM
  /// values apart from them in a dictionary of its own.
  /// </summary>
  public Dictionary<string, HeroLevelAchievementDM> heroLevelAchievementsDM;
  public Dictionary<string, TowerLevelAchievementDM> towerLevelAchievementsDM;
  public Dictionary<string, MissionProgressAchievementDM> missionProgressAchievementsDM;
  public Dictionary<string, CompositeAchievementDM> compositeAchievementsDM;
  public Dictionary<string, UsedItemsAchievementDM> usedItemsAchievementsDM;
  public Dictionary<string, UsedBoostersAchievementDM> usedBoostersAchievementsDM;
  public Dictionary<string, RewardSetDM> achievementsRewardsDM;
  
  /// <summary>
  /// softCurrencyStoreDM, energyStoreDM, the numbered consumable stores and eventCurrencyStoreDM
  /// share StoreOfferDM, whereas heroStoreDM holds GachaOfferDM and ftupStoreDM holds
  /// FTUPStoreOfferDM, so offers from those two cannot be placed in the other store maps.
  /// </summary>
  public Dictionary<string, StoreOfferDM> softCurrencyStoreDM;
  public Dictionary<string, GachaOfferDM> heroStoreDM;
  public Dictionary<string, StoreOfferDM> energyStoreDM;

  public Dictionary<string, PassiveItemDM> passiveItemsDM;
  
  public Dictionary<string, HeroEvolutionLevelAchievementDM> heroEvolutionLevelAchievementsDM;
  
  /// <summary>
  /// gachaSetsDM holds GachaSetDM records, while gbl001DM, gbl002DM, gbd001DM, gbd002DM and the
  /// later gblts1DM, gbdts1DM, gbd101DM and gbl101DM all hold GachaBoxDM values in separate
  /// dictionaries.
  /// </summary>
  public Dictionary<string, GachaSetDM> gachaSetsDM;
  /// <summary>
  /// Like pushMessagesDM, an array: it has no key lookup, and its order is the only way to address
  /// an entry.
  /// </summary>
  public SourceByBoxDM[] sourceByBoxesDM;
  public Dictionary<string, GachaBoxDM> gbl001DM;
  public Dictionary<string, GachaBoxDM> gbl002DM;
  public Dictionary<string, GachaBoxDM> gbd001DM;
  public Dictionary<string, GachaBoxDM> gbd002DM;

  public Dictionary<string, EnergyAchievementDM> energyAchievementsDM;
  public Dictionary<string, DifferentMissionsAchievementDM> differentMissionsAchievementsDM;
  public Dictionary<string, ActionsAchievementDM> actionsAchievementsDM;
  public Dictionary<string, LoginAchievementDM> loginAchievementsDM;
  public Dictionary<string, SoftCurrencyAchievementDM> softCurrencyAchievementsDM;

  /// <summary>
  /// consumableStoreDM1 to consumableStoreDM5, and consumableStoreDM6 further down, are separate
  /// maps of the same type told apart only by their numeric suffix; a key stored in one is not seen
  /// by lookups in the others.
  /// </summary>
  public Dictionary<string, StoreOfferDM> consumableStoreDM1;
  public Dictionary<string, StoreOfferDM> consumableStoreDM2;
  public Dictionary<string, StoreOfferDM> consumableStoreDM3;
  public Dictionary<string, StoreOfferDM> consumableStoreDM4;
  public Dictionary<string, StoreOfferDM> consumableStoreDM5;
  
  public Dictionary<string, TowerUpgradeAchievementDM> towerUpgradeAchievementDM;
  public Dictionary<string, TowerPlacementAchievementDM> towerPlacementAchievementDM;
  /// <summary>
  /// Keyed by int; a missing integer key makes the indexer throw instead of returning null.
  /// </summary>
  public Dictionary<int, RetentionMessageDM> retentionMessageDM;
  public Dictionary<string, CollectionsAchievementDM> collectionsAchievementDM;
  public Dictionary<string, TowersUnlockedByMissionDM> towersUnlockedByMissionDM;
  public Dictionary<string, MissionBalanceDM> missionBalanceDM;
  /// <summary>
  /// xpMultiplierDM and softCurrencyMultiplierDM are both int-keyed, so the same integer can map to
  /// different records in each without conflict.
  /// </summary>
  public Dictionary<int, XPMultiplierDM> xpMultiplierDM;
  public Dictionary<int, SoftCurrencyMultiplierDM> softCurrencyMultiplierDM;

  public Dictionary<string, RewardSetDM> retentionRewardsDM;

  public Dictionary<string, HeroesLevelCapDM> heroesLevelCapDM;

  public Dictionary<string, BatchRewardListDM> batchRewardListsDM;
  public Dictionary<string, RewardSetDM> batchRewardsDM;

  public Dictionary<string, GachaBoxDM> gblts1DM;
  public Dictionary<string, GachaBoxDM> gbdts1DM;

  /// <summary>
  /// One of several LocalizationDM maps, alongside localizationsDM, heroLocalizationsDM,
  /// relicLocalizationsDM and retentionLocalizationsDM; each is its own dictionary, so a text key
  /// resolves only in the map it was loaded into.
  /// </summary>
  public Dictionary<string, LocalizationDM> dynamicTutorialLocalizationsDM;
  public Dictionary<string, DynamicTutorialsDM> dynamicTutorialsDM;

  public Dictionary<string, PlayerRankAchievementDM> playerRankAchievementDM;
  public Dictionary<string, PointsMultiplierDM> pointsMultipliersDM;
  public Dictionary<string, FTUPStoreOfferDM> ftupStoreDM;

  public Dictionary<string, SoftCurrencyBaseRewardDM> softCurrencyBaseRewardsDM;
  public Dictionary<string, RouletteRewardDM> rouletteRewardsDM;
  public Dictionary<string, StoreOfferDM> consumableStoreDM6;

  public Dictionary<string, StoreOfferDM> eventCurrencyStoreDM;

  public Dictionary<string, AntiCheatTowerLevelDM> antiCheatTowerLevelDM;

  public Dictionary<string, EventRouletteRewardDM> eventRouletteRewardsDM;
  public Dictionary<string, RewardSetDM> eventRouletteRewardSetsDM;
  /// <summary>
  /// Keyed by int, so each integer key holds a single multiplier record, and a missing key must be
  /// checked with TryGetValue or ContainsKey before indexing.
  /// </summary>
  public Dictionary<int, EventPointsDifficultyMultiplierDM> eventPointsDifficultyMultipliersDM;

  public Dictionary<string, NewRouletteRewardDM> newRouletteRewardsDM;
  public Dictionary<string, RewardSetDM> newRouletteRewardSetsDM;

  public Dictionary<string, ArenaRouletteRewardDM> arenaRouletteRewardsDM;

  /// <summary>
  /// Three string-keyed maps with distinct record types; nothing in their types ties their keys
  /// together, so a key present in one may be absent from another, and each lookup needs its own
  /// check.
  /// </summary>
  public Dictionary<string, FastLevelUpStepsDM> fastLevelUpStepsDM;
  public Dictionary<string, FastLevelUpBaseCostDM> fastLevelUpBaseCostDM;
  public Dictionary<string, FastLevelUpSetupDM> fastLevelUpSetupDM;

  /// <summary>
  /// Holds ChallengeEliteHeroDM values, a different type from _arenaEliteHeroesDM, so challenge and
  /// arena elite hero records are kept apart.
  /// </summary>
  public Dictionary<string, ChallengeEliteHeroDM> challengeEliteHeroesDM;

  public Dictionary<string, GachaBoxDM> gbd101DM;
  public Dictionary<string, GachaBoxDM> gbl101DM;

  /// <summary>
  /// __isset is a struct held by value: reading model.__isset into a local variable copies it, so a
  /// flag set on the copy leaves the model unchanged; flags must be written through
  /// model.__isset.name directly.
  /// </summary>
  public Isset __isset;
  /// <summary>
  /// Isset needs this attribute because it is the type of a field of the serializable enclosing
  /// class; runtime serialization of the model fails on any field whose type is not marked
  /// serializable.
  /// </summary>
  [Serializable]
  public struct Isset {
    /// <summary>
    /// Each flag defaults to false and is independent of the member it names: assigning a public
    /// field does not set its flag, and setting a flag does not give the field a value.
    /// </summary>
    public bool infoDM;
    public bool enemiesDM;
    public bool towersDM;
    public bool heroesDM;
    public bool currenciesDM;
    public bool consumablesDM;
    public bool localizationsDM;
    public bool binaryVersionsDM;
    public bool timersDM;
    public bool featuresDM;
    public bool missionsDM;
    public bool wavesDM;
    public bool subWavesDM;
    public bool enemyGroupsDM;
    public bool hDamageRelicDM;
    public bool hHpRelicDM;
    public bool hMSpeedRelicDM;
    public bool hASpeedRelicDM;
    public bool hArmorRelicDM;
    public bool hDodgeRelicDM;
    public bool hCChanceRelicDM;
    public bool hTreasureRelicDM;
    public bool tDamageRelicDM;
    public bool tASpeedRelicDM;
    public bool tCChanceRelicDM;
    public bool heroesXPRequirementsDM;
    public bool towersXPRequirementsDM;
    public bool spawnsDM;
    public bool storeControlVariables;
    public bool specialRewardsDM;
    public bool worldsDM;
    public bool storeRewardsDM;
    public bool relicRaritiesDM;
    public bool ascPacksDM;
    public bool heroLocalizationsDM;
    public bool relicLocalizationsDM;
    public bool retentionLocalizationsDM;
    public bool missionDifficultiesDM;
    public bool entitiesControlVarsDM;
    public bool generalConfigDM;
    public bool assetBundlesDM;
    public bool tTreasureRelicDM;
    public bool relicsDropDifficultyPassDM;
    public bool relicDropRateByTypeDM;
    public bool heroRelicDropRateDM;
    public bool towerRelicDropRateDM;
    public bool missionLivesPointsMultipliersDM;
    public bool missionsControlVarsDM;
    public bool missionWaveDifficultiesPassDM;
    public bool harvestablesDM;
    public bool promoCodesDM;
    public bool headquartersDM;
    public bool pushMessagesDM;
    public bool eventsDM;
    public bool skillsDM;
    public bool boardsDM;
    public bool challengesDM;
    public bool noHeroesChallengeTypesDM;
    public bool lockedTowerSpotsChallengeTypesDM;
    public bool initialScrapsChallengeTypesDM;
    public bool allowedTowersChallengeTypesDM;
    public bool defensePointsChallengeTypesDM;
    public bool noConsumablesChallengeTypesDM;
    public bool effectsDM;
    public bool skillTriggersDM;
    public bool skillScopesDM;
    public bool ammountsDM;
    public bool assetDefsDM;
    public bool eventDaysDM;
    public bool eventSpecialWavesDM;
    public bool eventRewardSetDM;
    public bool eventDayBracketRewardsDM;
    public bool rewardsGeneralConfigDM;
    public bool eventControlVarsDM;
    public bool firstDayGroupingConfigDM;
    public bool eventPointsRewardDM;
    public bool preBuiltEntitiesDM;
    public bool planetaryStarsAchievementDM;
    public bool notFirstDayClassificationDM;
    public bool notFirstDayGroupingLogicDM;
    public bool eventDailyGiveawaysDM;
    public bool gachaRewardsDM;
    public bool bracketPromotionsDM;
    public bool eventGroupMakingDM;
    public bool rankPointsByTrophyDM;
    public bool killAchievementsDM;
    public bool heroLevelAchievementsDM;
    public bool towerLevelAchievementsDM;
    public bool missionProgressAchievementsDM;
    public bool compositeAchievementsDM;
    public bool usedItemsAchievementsDM;
    public bool usedBoostersAchievementsDM;
    public bool achievementsRewardsDM;
    public bool softCurrencyStoreDM;
    public bool heroStoreDM;
    public bool energyStoreDM;
    public bool energyAchievementsDM;
    public bool differentMissionsAchievementsDM;
    public bool actionsAchievementsDM;
    public bool loginAchievementsDM;
    public bool softCurrencyAchievementsDM;
    public bool consumableStoreDM1;
    public bool consumableStoreDM2;
    public bool consumableStoreDM3;
    public bool consumableStoreDM4;
    public bool consumableStoreDM5;
    public bool towerUpgradeAchievementDM;
    public bool towerPlacementAchievementDM;
    public bool passiveItemsDM;
    public bool retentionMessageDM;
    public bool collectionsAchievementDM;
    public bool towersUnlockedByMissionDM;
    public bool missionBalanceDM;
    public bool xpMultiplierDM;
    public bool softCurrencyMultiplierDM;
    public bool retentionRewardsDM;
    public bool heroesLevelCapDM;
    public bool batchRewardListsDM;
    public bool batchRewardsDM;
    public bool gblts1DM;
    public bool gbdts1DM;
    public bool dynamicTutorialsDM;
    public bool dynamicTutorialLocalizationsDM;
    public bool playerRankAchievementDM;
    public bool pointsMultipliersDM;
    public bool ftupStoreDM;
    public bool softCurrencyBaseRewardsDM;
    public bool rouletteRewardsDM;
    public bool consumableStoreDM6;
    public bool eventCurrencyStoreDM;
    public bool antiCheatTowerLevelDM;
    public bool eventRouletteRewardsDM;
    public bool eventRouletteRewardSetsDM;
    public bool eventPointsDifficultyMultipliersDM;
    public bool newRouletteRewardsDM;
    public bool newRouletteRewardSetsDM;
    public bool arenaRouletteRewardsDM;
    public bool fastLevelUpStepsDM;
    public bool fastLevelUpBaseCostDM;
    public bool fastLevelUpSetupDM;
    public bool hClassRelicsDM;
    public bool tClassRelicsDM;
    public bool arenaEventsDM;
    public bool arenaEventDaysDM;
    public bool arenaControlVarsDM;
    public bool towerSetupsDM;
    public bool arenaEnemyEventPointsDM;
    public bool eventPointsBoostDM;
    public bool arenaTop100RewardsDM;
    public bool arenaWaveConfigsDM;
    public bool arenaEnemyGroupsDM;
    public bool arenaEnemyGroupModifiersDM;
    public bool eventArenaSpecialWavesDM;
    public bool eliteEPMultiplierDM;
    public bool arenaRewardSetDM;
    public bool arenaPointsRewardDM;
    public bool arenaDayBracketRewardsDM;
    public bool arenaRouletteRewardSetsDM;
    public bool arenaDailyGiveawaysDM;
    public bool arenaEliteHeroesDM;
    public bool gbd101DM;
    public bool gbl101DM;

  }

  /// <summary>
  /// The empty body leaves all fields at their defaults, so after new ServerDataModel() every
  /// dictionary, array and single record is null and every __isset flag is false; code that reads a
  /// member before it is filled must check it for null.
  /// </summary>
  public ServerDataModel() {
  }

}
