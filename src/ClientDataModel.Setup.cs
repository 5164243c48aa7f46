/*
 * Builds the client's catalogue model from the tables the server sends, publishes it as the shared
 * instance, and turns the id references between catalogue entries into direct object links. The
 * constructor only stores the tables. PostProcess then runs a fixed sequence of linking passes
 * over them and finally asks the loaded user profile to re-read. SetCurrent swaps the static
 * instance. The passes share objects rather than copies: one EffectDM can sit in several skills'
 * effect lists and also behind a status, so a later pass that rebuilds an effect's lists changes
 * what every earlier link sees.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

public partial class ClientDataModel : TAbstractBase, TBase
{
    /// <summary>
    /// Static, so it is shared by every model instance rather than belonging to the one being
    /// built; changing it at runtime affects all of them.
    /// </summary>
    public static int maxStars = 3;

    /// <summary>
    /// Stores every received table as given, with no copying or null checks; cross-references
    /// between entries stay unresolved until PostProcess runs.
    /// </summary>
    public ClientDataModel(DataModelInfo infoDM, Dictionary<string, EnemyDM> enemiesDM, Dictionary<string, TowerDM> towersDM, Dictionary<string, HeadQuartersEntityDM> headquartersDM, Dictionary<string, SkillDM> skillsDM, Dictionary<string, EffectDM> effectsDM, Dictionary<string, SkillTriggerDM> skillTriggersDM, Dictionary<string, SkillScopeDM> skillScopesDM, Dictionary<string, AmountDM> ammountsDM, Dictionary<string, AssetDefDM> assetDefsDM, Dictionary<string, StatusDM> statusesDM, Dictionary<string, CollectionsAchievementDM> collectionsAchievementDM, StoreControlVariablesDM storeControlVariables, Dictionary<string, CurrencyDM> currenciesDM, Dictionary<string, ConsumableDM> consumablesDM, Dictionary<RelicRarity, RelicRarityDM> relicRaritiesDM, Dictionary<string, BinaryVersionDM> binaryVersionsDM, Dictionary<string, TimerDM> timersDM, Dictionary<string, FeatureDM> featuresDM, Dictionary<string, MissionDM> missionsDM, Dictionary<string, WaveDM> wavesDM, Dictionary<string, SubwaveDM> subWavesDM, Dictionary<string, EnemyGroupDM> enemyGroupsDM, Dictionary<string, SpawnEntityDM> spawnsDM, Dictionary<string, HeroDM> heroesDM, Dictionary<string, RewardSetDM> missionRewardsDM, Dictionary<string, WorldDM> worldsDM, Dictionary<string, HeroesLevelCapDM> heroesLevelCapDM, Dictionary<string, WaveDialogDM> waveDialogsDM, Dictionary<string, RelicDM> hHpRelicDM, Dictionary<string, RelicDM> hMSpeedRelicDM, Dictionary<string, RelicDM> hASpeedRelicDM, Dictionary<string, RelicDM> hArmorRelicDM, Dictionary<string, RelicDM> hDodgeRelicDM, Dictionary<string, RelicDM> hCChanceRelicDM, Dictionary<string, RelicDM> hTreasureRelicDM, Dictionary<string, RelicDM> tDamageRelicDM, Dictionary<string, RelicDM> tASpeedRelicDM, Dictionary<string, RelicDM> tCChanceRelicDM, Dictionary<string, RelicDM> hDamageRelicDM, Dictionary<string, HeroXPRequirementDM> heroesXPRequirementsDM, Dictionary<string, TowerXPRequirementDM> towersXPRequirementsDM, Dictionary<string, RewardSetDM> specialRewardsDM, Dictionary<string, RelicDM> tTreasureRelicDM, Dictionary<string, RewardSetDM> storeRewardsDM, Dictionary<string, InteractiveElementDM> interactiveElementsDM, Dictionary<string, StoreOfferDM> softCurrencyStoreDM, Dictionary<string, GachaOfferDM> heroStoreDM, Dictionary<string, StoreOfferDM> energyStoreDM, Dictionary<string, HardCurrencyOfferDM> hardCurrencyStoreDM, Dictionary<string, StoreOfferDM> consumableStoreDM1, Dictionary<string, StoreOfferDM> consumableStoreDM2, Dictionary<string, StoreOfferDM> consumableStoreDM3, Dictionary<string, StoreOfferDM> consumableStoreDM4, Dictionary<string, StoreOfferDM> consumableStoreDM5, Dictionary<string, StoreOfferDM> consumableStoreDM6, Dictionary<string, LocalizationDM> localizationsDM, Dictionary<string, LocalizationDM> heroLocalizationsDM, Dictionary<string, LocalizationDM> explorationLocalizationDM, Dictionary<string, LocalizationDM> towerLocalizationDM, Dictionary<string, LocalizationDM> enemyLocalizationDM, Dictionary<string, LocalizationDM> heroActiveSkillsLocalizationDM, Dictionary<string, LocalizationDM> heroPassiveSkillsLocalizationDM, Dictionary<string, LocalizationDM> tutorialLocalizationsDM, Dictionary<string, LocalizationDM> postTutorialLocalizationsDM, Dictionary<string, LocalizationDM> achievementLocalizationsDM, Dictionary<string, LocalizationDM> retentionLocalizationsDM, Dictionary<string, LocalizationDM> storeLocalizationDM, Dictionary<string, LocalizationDM> relicLocalizationsDM, Dictionary<string, LocalizationDM> synergyLocalizationsDM, Dictionary<string, DamageTypeSkillDM> damageTypeSkillsDM, Dictionary<string, MissionDifficultyDM> missionDifficultiesDM, EntitiesControlVarsDM entitiesControlVarsDM, GeneralConfigDM generalConfigDM, Dictionary<int, AssetBundleDM> assetBundlesDM, MissionsControlVarsDM missionsControlVarsDM, Dictionary<string, DebrisCostsDM> debrisCostsDM, Dictionary<string, DebrisEntityDM> debrisEntitiesDM, Dictionary<string, HeroSynergyDM> heroSynergyDM, Dictionary<string, PlanetSynergyDM> planetSynergyDM, Dictionary<float, MissionLivesPointsMultipliersDM> missionLivesPointsMultipliersDM, Dictionary<string, PointsMultiplierDM> pointsMultipliersDM, Dictionary<string, PassiveItemDM> passiveItemsDM, Dictionary<string, AchievementCategory> achievementCategoryDM, Dictionary<TrophyType, RankPointsByTrophyDM> rankPointsByTrophyDM, Dictionary<string, RewardSetDM> achievementsRewardsDM, Dictionary<string, KillAchievementDM> killAchievementsDM, Dictionary<string, HeroLevelAchievementDM> heroLevelAchievementsDM, Dictionary<string, HeroEvolutionLevelAchievementDM> heroEvolutionLevelAchievementsDM, Dictionary<string, TowerLevelAchievementDM> towerLevelAchievementsDM, Dictionary<string, MissionProgressAchievementDM> missionProgressAchievementsDM, Dictionary<string, DifferentMissionsAchievementDM> differentMissionsAchievementsDM, Dictionary<string, EnergyAchievementDM> energyAchievementsDM, Dictionary<string, LoginAchievementDM> loginAchievementsDM, Dictionary<string, SoftCurrencyAchievementDM> softCurrencyAchievementsDM, Dictionary<string, ActionsAchievementDM> actionsAchievementsDM, Dictionary<string, UsedItemsAchievementDM> usedItemsAchievementsDM, Dictionary<string, TowerUpgradeAchievementDM> towerUpgradeAchievementDM, Dictionary<string, TowerPlacementAchievementDM> towerPlacementAchievementDM, Dictionary<string, UsedBoostersAchievementDM> usedBoostersAchievementsDM, Dictionary<string, CompositeAchievementDM> compositeAchievementsDM, Dictionary<string, PlayerRankAchievementDM> playerRankAchievementDM, Dictionary<string, TowersUnlockedByMissionDM> towersUnlockedByMissionDM, Dictionary<string, MissionBalanceDM> missionBalanceDM, Dictionary<int, RetentionMessageDM> retentionMessageDM, Dictionary<string, RewardSetDM> retentionRewardsDM, Dictionary<string, AscPackDM> ascPacksDM, Dictionary<string, LocalizationDM> dynamicTutorialLocalizationsDM, Dictionary<string, DynamicTutorialsDM> dynamicTutorialsDM, Dictionary<string, SoundAssetDM> soundAssetsDM, Dictionary<string, AttackSoundDM> attackSoundsDM, Dictionary<string, FTUPStoreOfferDM> ftupStoreDM, Dictionary<string, GeneralSoundDM> generalSoundsDM, Dictionary<string, SoftCurrencyBaseRewardDM> softCurrencyBaseRewardsDM, Dictionary<string, RouletteRewardDM> rouletteRewardsDM, Dictionary<string, GachaSetDM> gachaSetsDM, Dictionary<string, RewardSetDM> gachaRewardsDM, Dictionary<string, StoreOfferDM> eventCurrencyStoreDM, Dictionary<string, HowToPlayEventPageDM> howToPlayEventPagesDM, Dictionary<string, LocalizationDM> howToPlayLocalizationsDM, Dictionary<string, RewardSetDM> eventRouletteRewardSetsDM, Dictionary<int, EventPointsDifficultyMultiplierDM> eventPointsDifficultyMultipliersDM, Dictionary<string, HowToPlayEventPageDM> arenaHowToPlayEventPagesDM, Dictionary<string, HowToPlayFirstTimeHelpPageDM> arenaHowToPlayFirstTimeHelpPagesDM, Dictionary<string, FastLevelUpStepsDM> fastLevelUpStepsDM, Dictionary<string, FastLevelUpBaseCostDM> fastLevelUpBaseCostDM, Dictionary<string, FastLevelUpSetupDM> fastLevelUpSetupDM, Dictionary<string, ChallengeEliteHeroDM> challengeEliteHeroesDM) : this()
    {
        // The this() call runs before this body, so anything the parameterless constructor puts in
        // these fields is overwritten by the arguments. A null argument leaves its field null.
        // PostProcess walks skillsDM, statusesDM, effectsDM, damageTypeSkillsDM and the trigger,
        // scope, amount and asset tables without null checks, so those must be non-null before it
        // runs.
        this.infoDM = infoDM;
        this.enemiesDM = enemiesDM;
        this.towersDM = towersDM;
        this.headquartersDM = headquartersDM;
        this.skillsDM = skillsDM;
        this.effectsDM = effectsDM;
        this.skillTriggersDM = skillTriggersDM;
        this.skillScopesDM = skillScopesDM;
        this.ammountsDM = ammountsDM;
        this.assetDefsDM = assetDefsDM;
        this.statusesDM = statusesDM;
        this.collectionsAchievementDM = collectionsAchievementDM;
        // One of the few arguments that is a single object rather than a dictionary;
        // entitiesControlVarsDM, generalConfigDM and missionsControlVarsDM below are the same.
        this.storeControlVariables = storeControlVariables;
        this.currenciesDM = currenciesDM;
        this.consumablesDM = consumablesDM;
        // Keyed by the RelicRarity enum rather than by a string id, so lookups use the enum value
        // directly.
        this.relicRaritiesDM = relicRaritiesDM;
        this.binaryVersionsDM = binaryVersionsDM;
        this.timersDM = timersDM;
        this.featuresDM = featuresDM;
        this.missionsDM = missionsDM;
        this.wavesDM = wavesDM;
        this.subWavesDM = subWavesDM;
        this.enemyGroupsDM = enemyGroupsDM;
        this.spawnsDM = spawnsDM;
        this.heroesDM = heroesDM;
        this.missionRewardsDM = missionRewardsDM;
        this.worldsDM = worldsDM;
        this.heroesLevelCapDM = heroesLevelCapDM;
        this.waveDialogsDM = waveDialogsDM;
        // Each relic stat has its own dictionary of RelicDM. The same RelicDM type serves every
        // stat, so which stat a relic raises is decided by which table holds it.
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
        this.hDamageRelicDM = hDamageRelicDM;
        this.heroesXPRequirementsDM = heroesXPRequirementsDM;
        this.towersXPRequirementsDM = towersXPRequirementsDM;
        this.specialRewardsDM = specialRewardsDM;
        this.tTreasureRelicDM = tTreasureRelicDM;
        this.storeRewardsDM = storeRewardsDM;
        this.interactiveElementsDM = interactiveElementsDM;
        this.softCurrencyStoreDM = softCurrencyStoreDM;
        this.heroStoreDM = heroStoreDM;
        this.energyStoreDM = energyStoreDM;
        this.hardCurrencyStoreDM = hardCurrencyStoreDM;
        // Six consumable store tables are kept side by side as separate fields, each a dictionary
        // of StoreOfferDM.
        this.consumableStoreDM1 = consumableStoreDM1;
        this.consumableStoreDM2 = consumableStoreDM2;
        this.consumableStoreDM3 = consumableStoreDM3;
        this.consumableStoreDM4 = consumableStoreDM4;
        this.consumableStoreDM5 = consumableStoreDM5;
        this.consumableStoreDM6 = consumableStoreDM6;
        this.localizationsDM = localizationsDM;
        this.heroLocalizationsDM = heroLocalizationsDM;
        this.explorationLocalizationDM = explorationLocalizationDM;
        this.towerLocalizationDM = towerLocalizationDM;
        this.enemyLocalizationDM = enemyLocalizationDM;
        this.heroActiveSkillsLocalizationDM = heroActiveSkillsLocalizationDM;
        this.heroPassiveSkillsLocalizationDM = heroPassiveSkillsLocalizationDM;
        this.tutorialLocalizationsDM = tutorialLocalizationsDM;
        this.postTutorialLocalizationsDM = postTutorialLocalizationsDM;
        this.achievementLocalizationsDM = achievementLocalizationsDM;
        this.retentionLocalizationsDM = retentionLocalizationsDM;
        this.storeLocalizationDM = storeLocalizationDM;
        this.relicLocalizationsDM = relicLocalizationsDM;
        this.synergyLocalizationsDM = synergyLocalizationsDM;
        this.damageTypeSkillsDM = damageTypeSkillsDM;
        this.missionDifficultiesDM = missionDifficultiesDM;
        this.entitiesControlVarsDM = entitiesControlVarsDM;
        this.generalConfigDM = generalConfigDM;
        // Keyed by int, unlike most tables, which are keyed by string id.
        this.assetBundlesDM = assetBundlesDM;
        this.missionsControlVarsDM = missionsControlVarsDM;
        this.debrisCostsDM = debrisCostsDM;
        this.debrisEntitiesDM = debrisEntitiesDM;
        this.heroSynergyDM = heroSynergyDM;
        this.planetSynergyDM = planetSynergyDM;
        // Keyed by float. A lookup only matches a key that is exactly equal, so a computed value
        // that differs in the last bit from the stored key is not found.
        this.missionLivesPointsMultipliersDM = missionLivesPointsMultipliersDM;
        this.pointsMultipliersDM = pointsMultipliersDM;
        this.passiveItemsDM = passiveItemsDM;
        // The values here are AchievementCategory objects, not a type with the DM suffix the other
        // tables use.
        this.achievementCategoryDM = achievementCategoryDM;
        // Keyed by the TrophyType enum.
        this.rankPointsByTrophyDM = rankPointsByTrophyDM;
        this.achievementsRewardsDM = achievementsRewardsDM;
        this.killAchievementsDM = killAchievementsDM;
        this.heroLevelAchievementsDM = heroLevelAchievementsDM;
        this.heroEvolutionLevelAchievementsDM = heroEvolutionLevelAchievementsDM;
        this.towerLevelAchievementsDM = towerLevelAchievementsDM;
        this.missionProgressAchievementsDM = missionProgressAchievementsDM;
        this.differentMissionsAchievementsDM = differentMissionsAchievementsDM;
        this.energyAchievementsDM = energyAchievementsDM;
        this.loginAchievementsDM = loginAchievementsDM;
        this.softCurrencyAchievementsDM = softCurrencyAchievementsDM;
        this.actionsAchievementsDM = actionsAchievementsDM;
        this.usedItemsAchievementsDM = usedItemsAchievementsDM;
        this.towerUpgradeAchievementDM = towerUpgradeAchievementDM;
        this.towerPlacementAchievementDM = towerPlacementAchievementDM;
        this.usedBoostersAchievementsDM = usedBoostersAchievementsDM;
        this.compositeAchievementsDM = compositeAchievementsDM;
        this.playerRankAchievementDM = playerRankAchievementDM;
        this.towersUnlockedByMissionDM = towersUnlockedByMissionDM;
        this.missionBalanceDM = missionBalanceDM;
        // Keyed by int, as are assetBundlesDM and eventPointsDifficultyMultipliersDM.
        this.retentionMessageDM = retentionMessageDM;
        this.retentionRewardsDM = retentionRewardsDM;
        this.ascPacksDM = ascPacksDM;
        this.dynamicTutorialLocalizationsDM = dynamicTutorialLocalizationsDM;
        this.dynamicTutorialsDM = dynamicTutorialsDM;
        this.soundAssetsDM = soundAssetsDM;
        this.attackSoundsDM = attackSoundsDM;
        this.ftupStoreDM = ftupStoreDM;
        this.generalSoundsDM = generalSoundsDM;
        this.softCurrencyBaseRewardsDM = softCurrencyBaseRewardsDM;
        this.rouletteRewardsDM = rouletteRewardsDM;
        this.gachaSetsDM = gachaSetsDM;
        this.gachaRewardsDM = gachaRewardsDM;
        this.eventCurrencyStoreDM = eventCurrencyStoreDM;
        this.howToPlayEventPagesDM = howToPlayEventPagesDM;
        this.howToPlayLocalizationsDM = howToPlayLocalizationsDM;
        this.eventRouletteRewardSetsDM = eventRouletteRewardSetsDM;
        this.eventPointsDifficultyMultipliersDM = eventPointsDifficultyMultipliersDM;
        this.arenaHowToPlayEventPagesDM = arenaHowToPlayEventPagesDM;
        this.arenaHowToPlayFirstTimeHelpPagesDM = arenaHowToPlayFirstTimeHelpPagesDM;
        this.fastLevelUpStepsDM = fastLevelUpStepsDM;
        this.fastLevelUpBaseCostDM = fastLevelUpBaseCostDM;
        this.fastLevelUpSetupDM = fastLevelUpSetupDM;
        // The challenge table and the per-kind challenge type tables are not parameters of this
        // constructor, so they hold only what the parameterless constructor leaves in them. The
        // two challenge passes check them for null before use.
        this.challengeEliteHeroesDM = challengeEliteHeroesDM;
    }

    /// <summary>
    /// Replaces the shared instance; callers should run PostProcess on the new model first, so that
    /// readers never see unlinked entries.
    /// </summary>
    public static void SetCurrent(ClientDataModel dataModel)
    {
        // Only the reference changes. Code that already holds the previous model keeps reading it;
        // only later reads of current see the new one.
        current = dataModel;
    }

    /// <summary>
    /// Links entries that refer to each other by id, then lets the user profile re-read against the
    /// new catalogue. The order matters: ChallengeTypesPostProcess builds challengeTypesDM, and
    /// ChallengesPostProcess reads it, so the two must not be swapped.
    /// </summary>
    public void PostProcess()
    {
        // The "+" and "-" lines bracket the whole run. If any pass throws, the closing line is
        // never written, which is how a partial run shows up in the log.
        Log.Info("Datamodel.PostProcess +");

        FeaturesPostProcess();
        // Skill linking fills effect amount lists, and StatusPostProcess then rebuilds the amount
        // list for effects that statuses use. The later pass wins for any effect both reach.
        SkillPostProcess();
        // SkillPostProcess puts StatusDM objects into each effect's statusList before those
        // statuses have their own effect linked. This pass fills in status.effect on the same
        // objects, so the skill → effect → status → effect chain is complete only after both
        // passes have run.
        StatusPostProcess();
        // Reads only damageTypeSkillsDM and writes only its entries, so as shown it does not
        // depend on the skill or status passes.
        DamageTypeSkillsPostProcess();
        RelicsPostProcess();
        HeroXPReqPostProcess();
        TowerXPReqPostProcess();
      MissionsPostProcess();
        WorldPostProcess();
        ConsumablesStorePostProcess();
        AchievementPostProcess();
        BaseTowersPostProcess();
        // Rebuilds challengeTypesDM from scratch on every run; ChallengesPostProcess on the next
        // line resolves ids against that fresh dictionary.
        ChallengeTypesPostProcess();
        ChallengesPostProcess();
        FastLevelUpStepsPostProcess();

        // Profile post-read runs last, so that it sees fully linked definitions; it is skipped
        // when no profile has been loaded yet.
        UserProfile userProfile = Singleton<UserProfileManager>.instance.userProfile;
        // PostRead is called whether or not this model has already been published with SetCurrent;
        // the profile comes from the UserProfileManager singleton, not from this model.
        if (userProfile != null)
            userProfile.PostRead();

        // Reached only when every pass above returned normally.
        Log.Info("Datamodel.PostProcess -");
    }
    
    /// <summary>
    /// Resolves each challenge's type references into objects. References with an empty id are
    /// skipped, and unknown ids are logged and dropped, so the list may be shorter than the
    /// references.
    /// </summary>
    private void ChallengesPostProcess()
    {
        // Without challenge definitions there is nothing to link.
        if (challengesDM == null) return;
        foreach (ChallengeDM challengeDM in challengesDM.Values)
        {
            // The list is rebuilt on every run, so calling PostProcess again never duplicates
            // entries.
            challengeDM.challengeTypesDM = new List<ChallengeTypeDM>();
            // A challenge with no reference list still ends with an empty, non-null
            // challengeTypesDM. For example, references with ids "a", "" and "x", where only "a"
            // is a known type, give a list holding just the "a" type, with one error logged for
            // "x".
            if (challengeDM.challengeTypeReferencesDM != null)
            {
                foreach (ChallengeTypeReferenceDM challengeTypeReference in challengeDM.challengeTypeReferencesDM)
                {
                    // Null and empty ids are skipped silently, with no log entry, unlike unknown
                    // ids.
                    if (string.IsNullOrEmpty(challengeTypeReference.challengeTypeId))
                    {
                        continue;
                    }
                    // Reads challengeTypesDM directly, so ChallengeTypesPostProcess must have run
                    // first or this throws a null reference.
                    if (!challengeTypesDM.ContainsKey(challengeTypeReference.challengeTypeId))
                    {
                        // The log names both the challenge id and the missing type id, so the
                        // faulty catalogue row can be found without stepping through.
                        Log.Error("ChallengeDM of id {0}: client definition does not contain challenge Type of id {1}", challengeDM.id, challengeTypeReference.challengeTypeId);
                    }
                    else
                    {
                        // The list holds the shared ChallengeTypeDM object, not a copy. A
                        // challenge that references the same id twice gets that object twice in
                        // its list.
                        challengeDM.challengeTypesDM.Add(challengeTypesDM[challengeTypeReference.challengeTypeId]);
                    }
                }
            }
        }
    }

      /// <summary>
      /// Merges every per-kind challenge type table into one lookup by id. A missing table is
      /// skipped. When an id appears twice, the first one merged is kept and the later one is
      /// logged and ignored, so the order of the blocks below decides which wins.
      /// </summary>
      private void ChallengeTypesPostProcess()
      {
          // A fresh dictionary each time, so stale types from an earlier load never survive.
          challengeTypesDM = new Dictionary<string, ChallengeTypeDM>();
          // The blocks run in this fixed order: locked tower spots, no heroes, initial scraps,
          // allowed towers, defense points, no consumables. If id "c1" appears in both the
          // no-heroes and defense-points tables, the no-heroes entry is kept and one error is
          // logged.
          if (lockedTowerSpotsChallengeTypesDM != null)
          {
              foreach (LockedTowerSpotsChallengeTypeDM challengeType in lockedTowerSpotsChallengeTypesDM.Values)
              {
                  if (challengeTypesDM.ContainsKey(challengeType.id))
                  {
                      Log.Error("ChallengeTypesPostProcess: repeated ChallengeType id: " + challengeType.id);
                  }
                  else
                  {
                      // The key is the type's own id field, not the key it had in its source
                      // table, so an entry whose table key and id differ is stored under its id. A
                      // null id makes ContainsKey throw ArgumentNullException. Each per-kind type
                      // is stored as a ChallengeTypeDM.
                      challengeTypesDM.Add(challengeType.id, challengeType);
                  }
              }
          }
          if (noHeroesChallengeTypesDM != null)
          {
              foreach (NoHeroesChallengeTypeDM challengeType in noHeroesChallengeTypesDM.Values)
              {
                  if (challengeTypesDM.ContainsKey(challengeType.id))
                  {
                      Log.Error("ChallengeTypesPostProcess: repeated ChallengeType id: " + challengeType.id);
                  }
                  else
                  {
                      challengeTypesDM.Add(challengeType.id, challengeType);
                  }
              }
          }
          if (initialScrapsChallengeTypesDM != null)
          {
              foreach (InitialScrapsChallengeTypeDM challengeType in initialScrapsChallengeTypesDM.Values)
              {
                  if (challengeTypesDM.ContainsKey(challengeType.id))
                  {
                      Log.Error("ChallengeTypesPostProcess: repeated ChallengeType id: " + challengeType.id);
                  }
                  else
                  {
                      challengeTypesDM.Add(challengeType.id, challengeType);
                  }
              }
          }
          if (allowedTowersChallengeTypesDM != null)
          {
              foreach (AllowedTowersChallengeTypeDM challengeType in allowedTowersChallengeTypesDM.Values)
              {
                  if (challengeTypesDM.ContainsKey(challengeType.id))
                  {
                      Log.Error("ChallengeTypesPostProcess: repeated ChallengeType id: " + challengeType.id);
                  }
                  else
                  {
                      challengeTypesDM.Add(challengeType.id, challengeType);
                  }
              }
          }
          if (defensePointsChallengeTypesDM != null)
          {
              foreach (DefensePointsChallengeTypeDM challengeType in defensePointsChallengeTypesDM.Values)
              {
                  if (challengeTypesDM.ContainsKey(challengeType.id))
                  {
                      Log.Error("ChallengeTypesPostProcess: repeated ChallengeType id: " + challengeType.id);
                  }
                  else
                  {
                      challengeTypesDM.Add(challengeType.id, challengeType);
                  }
              }
          }
          // This is the last block, so its entries lose every id clash against the tables merged
          // above.
          if (noConsumablesChallengeTypesDM != null)
          {
              foreach (NoConsumablesChallengeTypeDM challengeType in noConsumablesChallengeTypesDM.Values)
              {
                  if (challengeTypesDM.ContainsKey(challengeType.id))
                  {
                      Log.Error("ChallengeTypesPostProcess: repeated ChallengeType id: " + challengeType.id);
                  }
                  else
                  {
                      challengeTypesDM.Add(challengeType.id, challengeType);
                  }
              }
          }
      }

      /// <summary>
      /// Resolves each skill's effect, amount, status, trigger and scope ids into objects.
      /// Dictionary indexers throw KeyNotFoundException on an unknown effect, amount, trigger or
      /// scope id, which aborts the whole PostProcess.
      /// </summary>
      private void SkillPostProcess()
    {
        // Only the values are changed during the loop, never the dictionary itself, so iterating
        // skillsDM while linking is allowed.
        foreach (KeyValuePair<string, SkillDM> keyValuePair in skillsDM)
        {
            // Rebuilt per skill, so running this again does not duplicate effects.
            keyValuePair.Value.effectList = new List<EffectDM>();
            // The effect list keeps the order of effectIds, and a repeated id adds the same
            // EffectDM object twice. A null effectIds throws here.
            foreach (string str in keyValuePair.Value.effectIds)
            {
                // Effects are shared objects, so an effect used by several skills is updated once
                // per reference; the result is the same each time.
                EffectDM effectDm = effectsDM[str];
                // A missing asset only logs a warning, and the effect keeps whatever asset it
                // already had.
                if (!string.IsNullOrEmpty(effectDm.assetDefId))
                {
                    if (assetDefsDM.ContainsKey(effectDm.assetDefId))
                    {
                        // The asset object is shared with every other effect that names the same
                        // asset id.
                        effectDm.asset = assetDefsDM[effectDm.assetDefId];
                    }
                    else
                    {
                        Log.Warning("There is no definition for {0} in assetDefsDM", effectDm.assetDefId);
                    }
                }
                // Unlike the status pass, a null amountIds here would throw.
                effectDm.amountList = new List<AmountDM>();
                // The amount list keeps the order of amountIds, duplicates included: ids "dmg",
                // "dmg" give two references to the same AmountDM. An unknown id throws
                // KeyNotFoundException.
                foreach (string key in effectDm.amountIds)
                    effectDm.amountList.Add(ammountsDM[key]);
                // Rebuilt each time the effect is reached, so an effect shared by several skills
                // ends with one statusList, not one appended per skill.
                effectDm.statusList = new List<StatusDM>();
                foreach (string key in effectDm.statusIds)
                {
                    // Empty status ids are treated as absent slots.
                    if (string.IsNullOrEmpty(key))
                        continue;
                    if (!statusesDM.ContainsKey(key))
                    {
                        Log.Warning("There is no definition for {0} in statusesDM", key);
                    }
                    // After the warning this lookup still runs, so an unknown status id throws
                    // right after being logged.
                    effectDm.statusList.Add(statusesDM[key]);
                }
                // By this point the effect's asset, amounts and statuses are set, so the skill
                // gets a fully linked effect. Since effects are shared, another skill's list
                // points at the same object.
                keyValuePair.Value.effectList.Add(effectDm);
            }
            // Triggers are shared objects; every skill naming this id gets the same SkillTriggerDM
            // in its trigger field.
            SkillTriggerDM skillTriggerDm = skillTriggersDM[keyValuePair.Value.skillTriggerId];
            // Only known amount ids are added. The amountDMs list is cleared first, so a trigger
            // shared by several skills or a repeated PostProcess run holds each amount once.
            skillTriggerDm.amountDMs.Clear();
            // A null amountIds throws on Length. Unknown ids are skipped without a log entry,
            // unlike effect amounts, which throw: ids "a" and "zz" with only "a" known give an
            // amountDMs holding just "a".
            if (skillTriggerDm.amountIds.Length > 0)
            {
                foreach (string key in skillTriggerDm.amountIds)
                {
                    if (ammountsDM.ContainsKey(key))
                        skillTriggerDm.amountDMs.Add(ammountsDM[key]);
                }
            }
            // Assigned after the trigger's amounts are rebuilt, so the skill always points at a
            // trigger whose amount list is current.
            keyValuePair.Value.trigger = skillTriggerDm;
            // A scope is optional; an empty id leaves scope as it was.
            if (!string.IsNullOrEmpty(keyValuePair.Value.skillScopeId))
                keyValuePair.Value.scope = skillScopesDM[keyValuePair.Value.skillScopeId];
        }
    }

    /// <summary>
    /// Links each status to its effect and that effect's asset and amounts. Unlike
    /// SkillPostProcess, an unknown asset id throws here instead of warning.
    /// </summary>
    private void StatusPostProcess()
    {
        foreach (KeyValuePair<string, StatusDM> keyValuePair in statusesDM)
        {
            // An unknown effectId throws KeyNotFoundException here and stops the pass.
            keyValuePair.Value.effect = effectsDM[keyValuePair.Value.effectId];
            // An empty assetDefId leaves the effect's asset as it was, which may be the value
            // SkillPostProcess already set.
            if (!string.IsNullOrEmpty(keyValuePair.Value.effect.assetDefId))
                keyValuePair.Value.effect.asset = assetDefsDM[keyValuePair.Value.effect.assetDefId];
            // Reset even when there are no amount ids, leaving an empty list instead of null.
            keyValuePair.Value.effect.amountList = new List<AmountDM>();
            // A null or empty amountIds leaves the freshly created empty list, so readers can
            // iterate amountList without a null check after this pass.
            if (keyValuePair.Value.effect.amountIds != null && keyValuePair.Value.effect.amountIds.Length > 0)
            {
                // Order and duplicates follow amountIds, as in the skill pass; an unknown id
                // throws.
                foreach (string key in keyValuePair.Value.effect.amountIds)
                    keyValuePair.Value.effect.amountList.Add(ammountsDM[key]);
            }
        }
    }

    /// <summary>
    /// Turns the per-enemy-type damage array into a lookup. Two entries with the same enemy type
    /// make Add throw an ArgumentException.
    /// </summary>
    private void DamageTypeSkillsPostProcess()
    {
        foreach (KeyValuePair<string, DamageTypeSkillDM> keyValuePair in damageTypeSkillsDM)
        {
            // A fresh dictionary per entry, so a second PostProcess run does not collide with keys
            // added by the first.
            keyValuePair.Value.damage = new Dictionary<EnemyType, float>();
            // A null damagePerTypeArray throws here. Two entries for different enemy types, with
            // damages 1.5 and 0.5, give a dictionary in which each type maps to its own value,
            // looked up by EnemyType.
            foreach (DamageTypeStruct damageTypeStruct in keyValuePair.Value.damagePerTypeArray)
                keyValuePair.Value.damage.Add(damageTypeStruct.enemyType, damageTypeStruct.damage);
        }
    }
}
