/*
 * Builds derived lookup tables on ClientDataModel from the per-type data dictionaries filled
 * elsewhere in the class. It merges the relic tables into one map, flattens the XP requirement
 * tables into lists, links wave dialogs to heroes, reorders each world's mission ids, filters
 * features by client version and OS, groups store offers per consumable, sorts fast level-up
 * steps, wraps every typed achievement in a shared AchievementDM map, and picks one base tower per
 * class. Each post-process method reads source dictionaries that must already be populated and
 * replaces its derived field. IsFeatureEnabled, IdForFeature and IsAchievementEnabled read what
 * FeaturesPostProcess and AchievementPostProcess produce, so those two must run first.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using System.Linq;
    
public partial class ClientDataModel : TAbstractBase, TBase
{
    /// <summary>
    /// Merges the twelve relic tables (eight h-prefixed, four t-prefixed) into relicsDM. It keys
    /// each entry by the relic's own id field, not by its key in the source table. Add throws
    /// ArgumentException if two relics in any of the tables share an id, and a null source table
    /// throws when enumerated.
    /// </summary>
    private void RelicsPostProcess()
    {
        // A fresh dictionary is created on each call, so running this again replaces the merged
        // map instead of adding duplicates to it.
        relicsDM = new Dictionary<string, RelicDM>();

        foreach (KeyValuePair<string,RelicDM> item in hDamageRelicDM) 
        {
            relicsDM.Add(item.Value.id,item.Value);
        }

        foreach (KeyValuePair<string, RelicDM> item in hHpRelicDM) 
        {
            relicsDM.Add(item.Value.id,item.Value);
        }

        foreach (KeyValuePair<string,RelicDM> item in hMSpeedRelicDM) 
        {
            relicsDM.Add(item.Value.id,item.Value);
        }

        foreach (KeyValuePair<string,RelicDM> item in hASpeedRelicDM) 
        {
            relicsDM.Add(item.Value.id,item.Value);
        }

        foreach (KeyValuePair<string,RelicDM> item in hArmorRelicDM) 
        {
            relicsDM.Add(item.Value.id,item.Value);
        }

        foreach (KeyValuePair<string,RelicDM> item in hDodgeRelicDM) 
        {
            relicsDM.Add(item.Value.id,item.Value);
        }

        foreach (KeyValuePair<string,RelicDM> item in hCChanceRelicDM) 
        {
            relicsDM.Add(item.Value.id,item.Value);
        }

        foreach (KeyValuePair<string,RelicDM> item in hTreasureRelicDM) 
        {
            relicsDM.Add(item.Value.id,item.Value);
        }

        foreach (KeyValuePair<string,RelicDM> item in tDamageRelicDM) 
        {
            relicsDM.Add(item.Value.id,item.Value);
        }

        foreach (KeyValuePair<string,RelicDM> item in tASpeedRelicDM) 
        {
            relicsDM.Add(item.Value.id,item.Value);
        }

        foreach (KeyValuePair<string,RelicDM> item in tCChanceRelicDM) 
        {
            relicsDM.Add(item.Value.id,item.Value);
        }

        foreach (KeyValuePair<string,RelicDM> item in tTreasureRelicDM) 
        {
            relicsDM.Add(item.Value.id,item.Value);
        }
    }

    private void HeroXPReqPostProcess()
    {
        heroesXPRequirementsList = new List<Int32>();
        // Reads keys "1" up to Count-1 as decimal strings, so list index i-1 holds the
        // cumulativeXP of key i. For example, Count 4 reads keys "1", "2" and "3" and gives a
        // 3-entry list. A key equal to Count is never read, and a missing key in that range throws
        // KeyNotFoundException.
        for(int i = 1; i < heroesXPRequirementsDM.Count; i++)
        {
            heroesXPRequirementsList.Add(heroesXPRequirementsDM[i.ToString()].cumulativeXP);
        }
    }

    private void TowerXPReqPostProcess()
    {
        towersXPRequirementsList = new List<Int32>();
        // Same shape as the hero list: with Count 5, keys "1" to "4" fill list indexes 0 to 3 with
        // cumulativeXP. Any gap in the numbering throws KeyNotFoundException.
        for(int i = 1; i < towersXPRequirementsDM.Count; i++)
        {
            towersXPRequirementsList.Add(towersXPRequirementsDM[i.ToString()].cumulativeXP);
        }
    }

    /// <summary>
    /// Guarantees waveDialogsDM is non-null, so later readers can enumerate it safely, then
    /// attaches the matching HeroDM to each dialog by its heroId.
    /// </summary>
    private void MissionsPostProcess()
    {
        // init the dictionary
        if(waveDialogsDM==null)
        {
            waveDialogsDM = new Dictionary<String,WaveDialogDM>();
        }

        // assign hero dm back to the wave dialog
        foreach(WaveDialogDM waveDialogDM in waveDialogsDM.Values)
        {
            HeroDM heroDM = heroesDM.TryGetValue(waveDialogDM.heroId);
            // The hero is assigned only when the lookup yields a value, so a dialog whose heroId
            // is not in heroesDM keeps whatever heroDM it already had.
            if(heroDM!=null)
            {
                waveDialogDM.heroDM = heroDM;
            }
        }
    }

    private void WorldPostProcess()
    {
        // Iterates over a copied array of the world keys while each world's missionIds array is
        // replaced inside the loop.
        var worldIds = worldsDM.Keys.ToArray();
        foreach (var worldId in worldIds)
        {
            var worldMissions = new List<MissionDM>();
            var world = worldsDM[worldId];
            // A world with a null or empty mission list is skipped and keeps its value unchanged.
            if (world.missionIds == null || world.missionIds.Length == 0)
            {
                continue;
            }

            for (int i = 0, iMax = world.missionIds.Length; i < iMax; i++)
            {
                // The missionsDM indexer throws KeyNotFoundException for an id with no mission. A
                // duplicate id stays in the list as a duplicate.
                worldMissions.Add(missionsDM[world.missionIds[i]]);
            }

            // Orders by missionIndex ascending. For ids ["m3","m1"] with missionIndex 5 and 2, the
            // list becomes m1, m3.
            worldMissions.Sort(SortMissionsByMissionIndexAsc);

            // Writes the sorted ids back onto the world object. List.Sort is not stable, so
            // missions with equal missionIndex may come out in either order.
            world.missionIds = worldMissions.Select(s => s.id).ToArray();
        }
    }

    private void FeaturesPostProcess()
    {
        // The list is created before the early return, so after this runs IsFeatureEnabled sees an
        // empty list rather than null when featuresDM is empty.
        enabledFeatures = new List<FeatureType>();
        if (featuresDM == null || featuresDM.Count == 0)
        {
            return;
        }
        foreach (var featureKeyValuePair in featuresDM)
        {
            var featureDM = featureKeyValuePair.Value;
            
            // skip unsupported features
            if (VersionUtility.CompareVersions(AppConfig.clientVersion, featureDM.minimumBinaryVersion) < 0)
            {
                // A negative comparison means the client version is below the feature's
                // minimumBinaryVersion, so the feature is left out.
                continue;
            }
            // featureType is turned into a string and parsed back into FeatureType. An entry whose
            // string does not parse is dropped.
            var featureType = FeatureType.NONE;
            if (!ParseUtility.TryParseEnum(featureDM.featureType.ToString(), ref featureType))
            {
                continue;
            }

            // Each platform flag is checked only when clientOS equals that enum member's name. A
            // clientOS matching none of ios, android or amazon passes all three checks.
            if (AppConfig.clientOS == ClientOS.ios.ToString() && !featureDM.enablediOS)
            {
                continue;
            }

            if (AppConfig.clientOS == ClientOS.android.ToString() && !featureDM.enabledAndroid)
            {
                continue;
            }

            if (AppConfig.clientOS == ClientOS.amazon.ToString() && !featureDM.enabledAmazon)
            {
                continue;
            }

            // Adds the entry's own featureType rather than the parsed copy. Several entries of one
            // type that pass the filters add that type more than once.
            enabledFeatures.Add(featureDM.featureType);
        }
    }

    /// <summary>
    /// Linear search of the list built by FeaturesPostProcess. A duplicated type still just yields
    /// true.
    /// </summary>
    public bool IsFeatureEnabled(FeatureType featureType)
    {
        return enabledFeatures.IndexOf(featureType) >= 0;
    }

    /// <summary>
    /// Returns the id of the first entry of this type in featuresDM enumeration order, but only
    /// when the type is in enabledFeatures. Returns null when featuresDM is null or empty, or when
    /// no match is found.
    /// </summary>
    public string IdForFeature(FeatureType featureType)
    {
        if(featuresDM == null || featuresDM.Count == 0)
        {
            return null;
        }
        
        foreach (var featureKeyValuePair in featuresDM)
        {
            var featureDM = featureKeyValuePair.Value;
            // The Contains check tests the type, not this entry. With several entries of one type,
            // the first one enumerated is returned whenever any entry of that type was enabled.
            if (featureDM.featureType == featureType && enabledFeatures.Contains(featureType))
            {
                return featureDM.id;
            }
        }
        return null;
    }

    public bool IsAchievementEnabled(AchievementType achievementType)
    {
        // Every AchievementType value is seeded by AchievementPostProcess, so after it runs this
        // returns true only when at least one visible achievement of that type exists. Before it
        // runs, the dictionary may be missing.
        return availableAchievements[achievementType];
    }

    /// <summary>
    /// Comparison for List.Sort that puts null missions before non-null ones and otherwise orders
    /// by missionIndex.
    /// </summary>
    private int SortMissionsByMissionIndexAsc(MissionDM a, MissionDM b)
    {
        if (a == null && b != null)
        {
            return -1;
        }
        if (a != null && b == null)
        {
            return 1;
        }
        if (a == null && b == null)
        {
            return 0;
        }
        // A negative result puts a before b. For example, a.missionIndex 7 and b.missionIndex 3
        // gives 4, so a sorts after b.
        return a.missionIndex - b.missionIndex;
    }

    private void ConsumablesStorePostProcess()
    {
        // Maps each consumable id to the offers of one of six store tables, chosen by its
        // storeIndex.
        consumablesStoreItems = new Dictionary<string, StoreOfferDM[]>();
        foreach(ConsumableDM consumableDM in consumablesDM.Values)
        {
            Dictionary<string, StoreOfferDM> store = null;
            switch(consumableDM.storeIndex)
            {
                case 1:
                    store = consumableStoreDM1;
                    break;
                case 2:
                    store = consumableStoreDM2;
                    break;
                case 3:
                    store = consumableStoreDM3;
                    break;
                case 4:
                    store = consumableStoreDM4;
                    break;
                case 5:
                    store = consumableStoreDM5;
                    break;
                case 6:
                    store = consumableStoreDM6;
                    break;
            }
            // A storeIndex outside 1 to 6, or a store table that is null, leaves store null, so
            // that consumable gets no entry at all.
            if(store!=null)
            {
                // Consumables sharing a storeIndex each get their own array holding the same
                // offers, in that store dictionary's enumeration order. Add throws on a repeated
                // consumable id.
                consumablesStoreItems.Add(consumableDM.id,store.Values.ToArray());
            }
        }
    }
    private void FastLevelUpStepsPostProcess()
    {
        // A null or empty table is left as it is.
        if(fastLevelUpStepsDM!=null && fastLevelUpStepsDM.Count>0)
        {
            var sortList = new List<FastLevelUpStepsDM>();
            foreach(var kv in fastLevelUpStepsDM)
            {
                sortList.Add(kv.Value);
            }

            //sort this list by total seconds ascending
            sortList.Sort(
                delegate(FastLevelUpStepsDM dm1, FastLevelUpStepsDM dm2)
                {
                    // Ascending by totalSeconds. For example, steps of 600, 60 and 3600 seconds
                    // end up ordered 60, 600, 3600.
                    return dm1.totalSeconds.CompareTo(dm2.totalSeconds);
                }
            );

            //now recreate the dictionary with the list in new order
            fastLevelUpStepsDM = new Dictionary<string, FastLevelUpStepsDM>();
            for(int i=0, iMax = sortList.Count; i < iMax; i++)
            {
                // Entries are re-added in sorted order, keyed by stepId rather than their original
                // key. Add throws ArgumentException if two steps share a stepId.
                fastLevelUpStepsDM.Add(sortList[i].stepId, sortList[i]);
            }
        }
    }

    // get an achievementDM by ID. will search all achievement types.
    public bool TryGetAchievement(string id, out AchievementDM ach)
    {
        // Checks eighteen typed tables in a fixed order and wraps the first match in a new
        // AchievementDM, so each successful call returns a distinct wrapper object. An id present
        // in two tables resolves to the earlier table in this order. Every table except
        // actionsAchievementsDM must be non-null.
        ach = null;
        if (killAchievementsDM.ContainsKey(id))
        {
            ach = new AchievementDM(killAchievementsDM[id]);
            return true;
        }
        if (heroLevelAchievementsDM.ContainsKey(id))
        {
            ach = new AchievementDM(heroLevelAchievementsDM[id]);
            return true;
        }
		if (heroEvolutionLevelAchievementsDM.ContainsKey(id))
		{
            ach = new AchievementDM(heroEvolutionLevelAchievementsDM[id]);
            return true;
		}
        if (towerLevelAchievementsDM.ContainsKey(id))
        {
            ach = new AchievementDM(towerLevelAchievementsDM[id]);
            return true;
        }
        if (missionProgressAchievementsDM.ContainsKey(id))
        {
            ach = new AchievementDM(missionProgressAchievementsDM[id]);
            return true;
        }
        if (planetaryStarsAchievementDM.ContainsKey(id))
        {
            ach = new AchievementDM(planetaryStarsAchievementDM[id]);
            return true;
        }
        if (differentMissionsAchievementsDM.ContainsKey(id))
        {
            ach = new AchievementDM(differentMissionsAchievementsDM[id]);
            return true;
        }
        if (energyAchievementsDM.ContainsKey(id))
        {
            ach = new AchievementDM(energyAchievementsDM[id]);
            return true;
        }
        if (loginAchievementsDM.ContainsKey(id))
        {
            ach = new AchievementDM(loginAchievementsDM[id]);
            return true;
        }
        if (softCurrencyAchievementsDM.ContainsKey(id))
        {
            ach = new AchievementDM(softCurrencyAchievementsDM[id]);
            return true;
        }
        // The actions table is the only one here allowed to be null. The other tables throw
        // NullReferenceException if missing.
        if (actionsAchievementsDM != null && actionsAchievementsDM.ContainsKey(id))
        {
            ach = new AchievementDM(actionsAchievementsDM[id]);
            return true;
        }
        if (usedItemsAchievementsDM.ContainsKey(id))
        {
            ach = new AchievementDM(usedItemsAchievementsDM[id]);
            return true;
        }
        if (towerUpgradeAchievementDM.ContainsKey(id))
        {
            ach = new AchievementDM(towerUpgradeAchievementDM[id]);
            return true;
        }
        if (towerPlacementAchievementDM.ContainsKey(id))
        {
            ach = new AchievementDM(towerPlacementAchievementDM[id]);
            return true;
        }
        if (usedBoostersAchievementsDM.ContainsKey(id))
        {
            ach = new AchievementDM(usedBoostersAchievementsDM[id]);
            return true;
        }
        if (compositeAchievementsDM.ContainsKey(id))
        {
            ach = new AchievementDM(compositeAchievementsDM[id]);
            return true;
        }
        if (playerRankAchievementDM.ContainsKey(id))
        {
            ach = new AchievementDM(playerRankAchievementDM[id]);
            return true;
        }
        if (collectionsAchievementDM.ContainsKey(id))
        {
            ach = new AchievementDM(collectionsAchievementDM[id]);
            return true;
        }
        // No table holds the id, so ach stays null.
        return false;
    }

    private void AchievementPostProcess()
    {
        // Builds achievementsDM, one wrapper per id across all typed tables, and
        // availableAchievements, which records per type whether anything is visible in the
        // collection.
        Log.Debug("Begin achievements post process!!!");
        // achievements post-process
        achievementsDM = new Dictionary<String, AchievementDM>();
        // Every enum value is seeded false so that IsAchievementEnabled's indexer finds a key for
        // each type, even when that type has no data.
        availableAchievements = new Dictionary<AchievementType, bool>();
        foreach (AchievementType type in Enum.GetValues(typeof(AchievementType)))
        {
            availableAchievements[type] = false;
        }

        // Each block below follows the same steps. It looks up the id through TryGetAchievement,
        // which always succeeds because the key comes from a table it searches. It stores the
        // wrapper on the typed entry and in achievementsDM, and marks the type available when the
        // wrapper is visible. An id that appears in two tables makes achievementsDM.Add throw on
        // the second block that reaches it.
        foreach (KeyValuePair<String, KillAchievementDM> keyValuePair in killAchievementsDM)
        {
            AchievementDM achievementInDataList;
            if (TryGetAchievement(keyValuePair.Key, out achievementInDataList))
            {
                // The typed entry and achievementsDM share the same wrapper object, so changes
                // through either one are seen by both.
                keyValuePair.Value.achievementDM = achievementInDataList;
                achievementsDM.Add(keyValuePair.Key, achievementInDataList);
                if (achievementInDataList.isVisibleInCollection)
                {
                    availableAchievements[AchievementType.KILL_ACHIEVEMENT] = true;
                }
            }
        }

        foreach (KeyValuePair<String, UsedItemsAchievementDM> keyValuePair in usedItemsAchievementsDM)
        {
            AchievementDM achievementInDataList;
            if (TryGetAchievement(keyValuePair.Key, out achievementInDataList))
            {
                keyValuePair.Value.achievementDM = achievementInDataList;
                achievementsDM.Add(keyValuePair.Key, achievementInDataList);
                if (achievementInDataList.isVisibleInCollection)
                {
                    availableAchievements[AchievementType.USED_ITEMS_ACHIEVEMENT] = true;
                }
            }
        }

        foreach (KeyValuePair<String, UsedBoostersAchievementDM> keyValuePair in usedBoostersAchievementsDM)
        {
            AchievementDM achievementInDataList;
            if (TryGetAchievement(keyValuePair.Key, out achievementInDataList))
            {
                keyValuePair.Value.achievementDM = achievementInDataList;
                achievementsDM.Add(keyValuePair.Key, achievementInDataList);
                if (achievementInDataList.isVisibleInCollection)
                {
                    availableAchievements[AchievementType.USED_BOOSTERS_ACHIEVEMENT] = true;
                }
            }
        }

        foreach (KeyValuePair<String, HeroLevelAchievementDM> keyValuePair in heroLevelAchievementsDM)
        {
            AchievementDM achievementInDataList;
            if (TryGetAchievement(keyValuePair.Key, out achievementInDataList))
            {
                keyValuePair.Value.achievementDM = achievementInDataList;
                achievementsDM.Add(keyValuePair.Key, achievementInDataList);
                if (achievementInDataList.isVisibleInCollection)
                {
                    availableAchievements[AchievementType.HERO_LEVEL_ACHIEVEMENT] = true;
                }
            }
        }

        foreach (KeyValuePair<String, TowerLevelAchievementDM> keyValuePair in towerLevelAchievementsDM)
        {
            AchievementDM achievementInDataList;
            if (TryGetAchievement(keyValuePair.Key, out achievementInDataList))
            {
                keyValuePair.Value.achievementDM = achievementInDataList;
                achievementsDM.Add(keyValuePair.Key, achievementInDataList);
                if (achievementInDataList.isVisibleInCollection)
                {
                    availableAchievements[AchievementType.TOWER_LEVEL_ACHIEVEMENT] = true;
                }
            }
        }

        // Blocks run in a different order from TryGetAchievement's search. If an id exists in an
        // earlier-searched table, the wrapper stored here comes from that table, not from
        // heroEvolutionLevelAchievementsDM.
        foreach (KeyValuePair<String, HeroEvolutionLevelAchievementDM> keyValuePair in heroEvolutionLevelAchievementsDM)
        {
            AchievementDM achievementInDataList;
            if (TryGetAchievement(keyValuePair.Key, out achievementInDataList))
            {
                keyValuePair.Value.achievementDM = achievementInDataList;
                achievementsDM.Add(keyValuePair.Key, achievementInDataList);
                if (achievementInDataList.isVisibleInCollection)
                {
                    availableAchievements[AchievementType.HERO_EVOLUTION_LEVEL_ACHIEVEMENT] = true;
                }
            }
        }
        
        foreach (KeyValuePair<String, MissionProgressAchievementDM> keyValuePair in missionProgressAchievementsDM)
        {
            AchievementDM achievementInDataList;
            if (TryGetAchievement(keyValuePair.Key, out achievementInDataList))
            {
                keyValuePair.Value.achievementDM = achievementInDataList;
                achievementsDM.Add(keyValuePair.Key, achievementInDataList);
                if (achievementInDataList.isVisibleInCollection)
                {
                    availableAchievements[AchievementType.MISSION_PROGRESS_ACHIEVEMENT] = true;
                }
            }
        }

        foreach (KeyValuePair<String, PlanetaryStarsAchievementDM> keyValuePair in planetaryStarsAchievementDM)
        {
            AchievementDM achievementInDataList;
            if (TryGetAchievement(keyValuePair.Key, out achievementInDataList))
            {
                keyValuePair.Value.achievementDM = achievementInDataList;
                achievementsDM.Add(keyValuePair.Key, achievementInDataList);
                if (achievementInDataList.isVisibleInCollection)
                {
                    availableAchievements[AchievementType.PLANETARY_ACHIEVEMENT] = true;
                }
            }
        }

        foreach (KeyValuePair<String, CompositeAchievementDM> keyValuePair in compositeAchievementsDM)
        {
            AchievementDM achievementInDataList;
            if (TryGetAchievement(keyValuePair.Key, out achievementInDataList))
            {
                keyValuePair.Value.achievementDM = achievementInDataList;
                achievementsDM.Add(keyValuePair.Key, achievementInDataList);
                if (achievementInDataList.isVisibleInCollection)
                {
                    availableAchievements[AchievementType.COMPOSITE_ACHIEVEMENT] = true;
                }
            }
        }

        foreach (KeyValuePair<String, EnergyAchievementDM> keyValuePair in energyAchievementsDM)
        {
            AchievementDM achievementInDataList;
            if (TryGetAchievement(keyValuePair.Key, out achievementInDataList))
            {
                keyValuePair.Value.achievementDM = achievementInDataList;
                achievementsDM.Add(keyValuePair.Key, achievementInDataList);
                if (achievementInDataList.isVisibleInCollection)
                {
                    availableAchievements[AchievementType.ENERGY_ACHIEVEMENT] = true;
                }
            }
        }

        foreach (KeyValuePair<String, DifferentMissionsAchievementDM> keyValuePair in differentMissionsAchievementsDM)
        {
            AchievementDM achievementInDataList;
            if (TryGetAchievement(keyValuePair.Key, out achievementInDataList))
            {
                keyValuePair.Value.achievementDM = achievementInDataList;
                achievementsDM.Add(keyValuePair.Key, achievementInDataList);
                if (achievementInDataList.isVisibleInCollection)
                {
                    availableAchievements[AchievementType.DIFFERENT_MISSIONS_ACHIEVEMENT] = true;
                }
            }
        }



        // Matches TryGetAchievement's null tolerance for the actions table; every other table here
        // is enumerated without a check.
        if (actionsAchievementsDM != null)
        {
            foreach (KeyValuePair<String, ActionsAchievementDM> keyValuePair in actionsAchievementsDM)
            {
                AchievementDM achievementInDataList;
                if (TryGetAchievement(keyValuePair.Key, out achievementInDataList))
                {
                    keyValuePair.Value.achievementDM = achievementInDataList;
                    achievementsDM.Add(keyValuePair.Key, achievementInDataList);
                    if (achievementInDataList.isVisibleInCollection)
                    {
                        availableAchievements[AchievementType.ACTIONS_ACHIEVEMENT] = true;
                    }
                }
            }
        }

        foreach (KeyValuePair<String, LoginAchievementDM> keyValuePair in loginAchievementsDM)
        {
            AchievementDM achievementInDataList;
            if (TryGetAchievement(keyValuePair.Key, out achievementInDataList))
            {
                keyValuePair.Value.achievementDM = achievementInDataList;
                achievementsDM.Add(keyValuePair.Key, achievementInDataList);
                if (achievementInDataList.isVisibleInCollection)
                {
                    availableAchievements[AchievementType.LOGIN_ACHIEVEMENT] = true;
                }
            }
        }

        foreach (KeyValuePair<String, SoftCurrencyAchievementDM> keyValuePair in softCurrencyAchievementsDM)
        {
            AchievementDM achievementInDataList;
            if (TryGetAchievement(keyValuePair.Key, out achievementInDataList))
            {
                keyValuePair.Value.achievementDM = achievementInDataList;
                achievementsDM.Add(keyValuePair.Key, achievementInDataList);
                if (achievementInDataList.isVisibleInCollection)
                {
                    availableAchievements[AchievementType.SOFT_CURRENCY_ACHIEVEMENT] = true;
                }
            }
        }
        foreach (KeyValuePair<String, TowerUpgradeAchievementDM> keyValuePair in towerUpgradeAchievementDM)
        {
            AchievementDM achievementInDataList;
            if (TryGetAchievement(keyValuePair.Key, out achievementInDataList))
            {
                keyValuePair.Value.achievementDM = achievementInDataList;
                achievementsDM.Add(keyValuePair.Key, achievementInDataList);
                if (achievementInDataList.isVisibleInCollection)
                {
                    availableAchievements[AchievementType.TOWER_UPGRADE_ACHIEVEMENT] = true;
                }
            }
        }
        foreach (KeyValuePair<String, TowerPlacementAchievementDM> keyValuePair in towerPlacementAchievementDM)
        {
            AchievementDM achievementInDataList;
            if (TryGetAchievement(keyValuePair.Key, out achievementInDataList))
            {
                keyValuePair.Value.achievementDM = achievementInDataList;
                achievementsDM.Add(keyValuePair.Key, achievementInDataList);
                if (achievementInDataList.isVisibleInCollection)
                {
                    availableAchievements[AchievementType.TOWER_PLACEMENT_ACHIEVEMENT] = true;
                }
            }
        }
        foreach (KeyValuePair<String, PlayerRankAchievementDM> keyValuePair in playerRankAchievementDM)
        {
            AchievementDM achievementInDataList;
            if (TryGetAchievement(keyValuePair.Key, out achievementInDataList))
            {
                keyValuePair.Value.achievementDM = achievementInDataList;
                achievementsDM.Add(keyValuePair.Key, achievementInDataList);
                if (achievementInDataList.isVisibleInCollection)
                {
                    availableAchievements[AchievementType.PLAYER_RANK_ACHIEVEMENT] = true;
                }
            }
        }
        // This is the last table processed. After it, any type whose achievements are all hidden
        // from the collection stays false in availableAchievements.
        foreach (KeyValuePair<String, CollectionsAchievementDM> keyValuePair in collectionsAchievementDM)
        {
            AchievementDM achievementInDataList;
            if (TryGetAchievement(keyValuePair.Key, out achievementInDataList))
            {
                keyValuePair.Value.achievementDM = achievementInDataList;
                achievementsDM.Add(keyValuePair.Key, achievementInDataList);
                if (achievementInDataList.isVisibleInCollection)
                {
                    availableAchievements[AchievementType.COLLECTIONS_ACHIEVEMENT] = true;
                }
            }
        }
    }

    private void BaseTowersPostProcess()
    {
        // Keeps one entry-level tower per TowerClass, meaning a tower with no required_TowerId.
        baseTowers = new Dictionary<TowerClass, TowerDM>();

        // Populate the baseTowers list using towers which do not have required towers
        foreach (TowerDM towerDM in towersDM.Values)
        {
            // The ContainsKey check keeps only the first qualifying tower of each class in
            // towersDM enumeration order. A class with no such tower gets no entry.
            if (string.IsNullOrEmpty(towerDM.required_TowerId) && !baseTowers.ContainsKey(towerDM.towerClass))
            {
                baseTowers.Add(towerDM.towerClass, towerDM);
            }
        }
    }

    public Dictionary<string, PromotionDM> promotionsDM
    {
        get {
            return this._promotionsDM;
        }
        set {
            // Marks the field as set in __isset, which Thrift-generated Write code checks before
            // serializing a field. Assigning null still marks it set.
            this.__isset.promotionsDM = true;
            this._promotionsDM = value;
        }
    }


    public Dictionary<string, PromoCodeDM> promoCodesDM
    {
        get {
            return this._promoCodesDM;
        }
        set {
            // Same pattern: the __isset flag is raised on any assignment, including null.
            this.__isset.promoCodesDM = true;
            this._promoCodesDM = value;
        }
    }

    public Dictionary<int, FTUPMessageDM> ftupMessagesDM
    {
        get {
            return this._ftupMessagesDM;
        }
        set {
            // Same pattern for the FTUP message table, keyed by int rather than string.
            this.__isset.ftupMessagesDM = true;
            this._ftupMessagesDM = value;
        }
    }
}
