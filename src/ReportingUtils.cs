/*
 * Collects per-mission counters in MinigameReport and turns game, profile and event state into
 * short delimited strings, mostly entries whose fields are joined by underscores and separated by
 * commas. The per-wave Add methods fill a dictionary that the matching Reset method adds into a
 * running total and then replaces, so a total only holds counts from per-wave dictionaries that
 * were reset. The Calculate methods fill summary counters from mission objects, several of them by
 * adding to fields that only ResetAllKillCounters or a new report clears. The static helpers read
 * the user profile, client data model and event manager singletons directly, build each string by
 * appending entries, and trim a trailing separator with RemoveLastChar.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class ReportingUtils
{
    /// <summary>
    /// Explicit values 0 to 2. The enums below rely on default numbering from 0 in declaration
    /// order, so reordering their members changes any integer written from them.
    /// </summary>
    public enum RateUsType
    {
        YES = 0,
        NO = 1,
        ASKLATER = 2
    }

    public enum FriendInviteScene
    {
        STAGE,
        REQUEST_ENERGY,
        POSTBATTLE
    }

    public enum CurrencyUsed
    {
        NONE,
        SOFT_CURRENCY,
        CREDITS
    }

    public enum BuyItemType
    {
        NONE,
        BOOSTER,
        SOFT_CURRENCY,
        LIFE,
        TICKETS
    }

    /// <summary>
    /// ClaimRewards writes these as integers (ACHIEVEMENT 0, ENERGYREQUEST 1), and -1 when neither
    /// applies.
    /// </summary>
    public enum InboxSource
    {
        ACHIEVEMENT,
        ENERGYREQUEST
    }

    /// <summary>
    /// ClaimRewards writes these as integers, SOFT_CURRENCY 0 up to ENERGY 5, so inserting or
    /// reordering members changes the codes in its output.
    /// </summary>
    public enum InboxRewardType
    {
        SOFT_CURRENCY,
        CREDIT,
        RELIC,
        CONSUMABLE,
        HERO,
        ENERGY
    }

    /// <summary>
    /// Mutable record of one mission. Most dictionaries start null and are created on first use by
    /// their Add methods or by AddValuesToDict, so readers must expect null for anything never
    /// recorded.
    /// </summary>
    public class MinigameReport
    {
    

        public MissionDM missionDM;
        public string missionUid;
        public int remDefPoints;
        public MissionResult mResult;
        public int tSlotsUsed;						// tower slots used so far (not necessarily used)
        public int tSlotsRem;						// tower slots not yet used
        public int remCredits;						// spendable credits at the end of the mission
        public int totalShieldsUsed;
        public int totalFrenzyActivations;
        public int eventPointsTotal;

        /// <summary>
        /// Created eagerly, unlike the other dictionaries. Maps a spot id to the tower id placed
        /// there before play; AddTowerPreBuilt uses Add, so a repeated spot id throws.
        /// </summary>
        public Dictionary<string, string> preBuiltTowers = new Dictionary<string, string>();    

        public Dictionary<string, int> heroSkillUsedPerWaveNumber;  // HERO activations, spike the first value of the dict
        public Dictionary<string, int> heroSkillUsedNumber;         // all HERO activations  (activeHeroAbilitiesNumber + tower ability skills)
        public Dictionary<string, int> towerUsedNumber;             // towers built and how many times
        public Dictionary<string, int> towerActivationsPerWaveNumber;     // TOWER activations, spike the first value of the dict
        public Dictionary<string, int> towerActivationsNumber;      // all TOWER activations  (activeTowerAbilitiesNumber + tower ability skills)
        /// <summary>
        /// Rebuilt from scratch by UpdateTowerSlotsStatus: spot name to tower id, or "OFF" for a
        /// buildable spot holding no tower.
        /// </summary>
        public Dictionary<string, string> towerUsedStatus;          // all the tower slots and the status of each one
        public Dictionary<string, int> itemsCaptureUsed;            // items and the amount of items used in total
        public Dictionary<string, int> itemsCapturePerWaveUsed;     // items captured up to this wave, number is the total number of items used
        public Dictionary<string, int> boostersUsed;			    // all currencies used
        public Dictionary<string, int> boostersPerWaveUsed;			// booster used so far, number is the total from the beginning of the battle
        /// <summary>
        /// Replaced wholesale by CalculateDeltaAchievements.
        /// </summary>
        public Dictionary<string, int> achvIdType;
        /// <summary>
        /// Replaced by AddFreeRelic on every call, so it never holds more than one relic.
        /// </summary>
        public Dictionary<string, int> relicIdRarity;

        public int totalXP;
        public int softCurrencyAmount;
        public bool isFirstTimeClear;
        //ENEMY KILLED
        public int enemKilledByTowers;
        public int enemKilledByHeroes;
        public int enemKilledByBooster;
        public int starRanking;						// number of stars
        public int creditsUsed;						// credits used during the mission
        public int lastWave;						// the last wave the player got to
        public float timeSpent;						// time spent in the mission (could be overkill)
        public int escapedMonsterAmount;			// amount of monsters that leave the last waypoint (defence points)
        public int towerSold;						//number of towers sold
        public int creditsBySell;					//amount of credits that were given back from selling towers
        public int blockedSlots;					//number of green tiles that the player removed from blocked status. They are permanently cleared once the mission is complete
        public int unblockedSlots;					//number of tiles player had not lifted from blocked state: for end of mission.
        public int score;							// score of the level
        public RewardItem rouletteReward;			// roulette reward
        public float specialEnemyMultiplier;		// wave speed of the special enemy
        public bool fastForward;					// was fast forward used? Set to true, if key was used at some point
        /// <summary>
        /// Filled by SetSpecialWave as "No" or four underscore-joined fields.
        /// </summary>
        public string specialWave;                  // special wave archetype_Spawned_Dead

        /// <summary>
        /// Writes straight into the total towerUsedNumber; unlike the per-wave counters below there
        /// is no separate per-wave dictionary or reset for builds.
        /// </summary>
        public void AddTowerBuild(string towerId)
        {
            if (towerUsedNumber == null)
                towerUsedNumber = new Dictionary<string, int>();

            if (towerUsedNumber.ContainsKey(towerId))
                towerUsedNumber[towerId]++;
            else
                towerUsedNumber[towerId] = 1;
        }

        public void AddTowerPreBuilt(string towerSpotId, string towerId)
        {
            preBuiltTowers.Add(towerSpotId, towerId);
        }

        /// <summary>
        /// With no wave id, or an id not found in wavesDM, the result is "No". Otherwise the
        /// expected enemy count is the enemyAmount of every chunk in every enemy group of the
        /// wave's subwaves, plus specialEnemiesSpawns; subwaves or enemy groups missing from the
        /// data model are skipped and add nothing.
        /// </summary>
        public void SetSpecialWave(int killedSpecialEnemies, int specialEnemiesSpawns, bool didStopSpecialWave, string specialWaveId)
        {
            if (String.IsNullOrEmpty(specialWaveId))
                specialWave = "No";
            else {
                WaveDM wave = ClientDataModel.current.wavesDM.TryGetValue(specialWaveId);

                if (wave == null)
                    specialWave = "No";
                else {
                    int numEnemiesThatShouldBeSpawns = 0;
                    foreach(var subwaveId in wave.subwaveIds) {
                        SubwaveDM subwave = ClientDataModel.current.subWavesDM.TryGetValue(subwaveId);
                        if (subwave == null)
                            continue;
                        EnemyGroupDM enemyGroup = ClientDataModel.current.enemyGroupsDM.TryGetValue(subwave.enemyGroupId);
                        if (enemyGroup == null)
                            continue;
                        foreach(var chunk in enemyGroup.enemyChunks) {
                            numEnemiesThatShouldBeSpawns += chunk.enemyAmount;
                        }
                    }
                    // Example: chunks of 4 and 6, 2 extra spawns, 7 kills and a stopped wave give
                    // the event value followed by _7_12_True; the bool is written with .NET's
                    // "True"/"False" text.
                    specialWave = ClientDataModel.current.eventControlVarsDM.specialWaveEPValue + "_" + killedSpecialEnemies + "_" + ((numEnemiesThatShouldBeSpawns+specialEnemiesSpawns)) + "_" + didStopSpecialWave;
                }
            }
        }

        /// <summary>
        /// Counts into the per-wave dictionary only; boostersUsed sees these counts after
        /// ResetBoostersPerWaveUsed runs.
        /// </summary>
        public void AddBoosterUsed(string boosterId)
        {
            if (boostersPerWaveUsed == null)
                boostersPerWaveUsed = new Dictionary<string, int>();

            if (boostersPerWaveUsed.ContainsKey(boosterId))
                boostersPerWaveUsed[boosterId]++;
            else
                boostersPerWaveUsed.Add(boosterId, 1);
        }

        /// <summary>
        /// Adds the per-wave counts into boostersUsed, creating it if null, then starts a new empty
        /// per-wave dictionary. Calling this twice without new boosters adds nothing the second
        /// time.
        /// </summary>
        public void ResetBoostersPerWaveUsed()
        {
            AddValuesToDict(ref boostersUsed, boostersPerWaveUsed);
            boostersPerWaveUsed = new Dictionary<string, int>();
        }

        /// <summary>
        /// Resets totalXP, then adds the side towers' XP change and each hero's change. Only heroes
        /// in oldDeck whose id is also a key in newDeck count; heroes only in the new deck add
        /// nothing. Example: towers 100 to 150 and one hero 40 to 70 give 80.
        /// </summary>
        public void CalculateXpGain(ForceSideTowers oldSideTowers, ForceSideTowers newSideTowers, List<HeroInstance> oldDeck, Dictionary<string, HeroInstance> newDeck)
        {
            totalXP = 0;
            totalXP += newSideTowers.xp - oldSideTowers.xp;
        
            foreach(var hero in oldDeck) {
                HeroInstance newHero;
                if (newDeck.TryGetValue(hero.id, out newHero))
                    totalXP += newHero.xp-hero.xp;
            }

        }
        /// <summary>
        /// Each sale adds one to towerSold and the tower's sellPrice to creditsBySell.
        /// </summary>
        public void OnSellTower(TowerEntity tower) 
        {
            towerSold++;
            creditsBySell += tower.sellPrice;
        }
        /// <summary>
        /// Counts occupied spots whose occupant is a DebrisEntity. The count is added to the field
        /// without clearing it, so calling this twice doubles the result.
        /// </summary>
        public void CalculateTowerBlockedSlots(List<BuildableSpot> buildableSpots) 
        {
            for (int i = 0; i < buildableSpots.Count; i++) {
                BuildableSpot spot = buildableSpots[i];
                if (spot.isOccupied && spot.occupant is DebrisEntity)
                {
                    blockedSlots++;
                }
            }
        }
        /// <summary>
        /// An occupied spot counts as used only when a TowerEntity sits there; spots occupied by
        /// anything else, such as debris, count as neither used nor remaining. Both counters
        /// accumulate across calls.
        /// </summary>
        public void CalculateTowerSlots(List<BuildableSpot> buildableSpots) 
        {
            for (int i = 0; i < buildableSpots.Count; i++) {
                BuildableSpot spot = buildableSpots[i];
                if (spot.isOccupied && spot.occupant is TowerEntity)
                {
                    tSlotsUsed++;
                }
                else if(!spot.isOccupied)
                {
                    tSlotsRem++;
                }

            }
        }
        /// <summary>
        /// Needs live EntityFactory and MissionController instances. Towers are listed first, then
        /// every remaining buildable spot is marked "OFF", so a spot with a tower never gets "OFF".
        /// </summary>
        public void UpdateTowerSlotsStatus() 
        {
            if (towerUsedStatus == null)
                towerUsedStatus = new Dictionary<string, string>();

            towerUsedStatus.Clear();
            foreach(var twr in DisposableSingleton<EntityFactory>.instance.towers) {
                // Only a tower that is the current occupant of its own spot is recorded; a tower
                // whose spot now holds something else is skipped.
                if (twr == (twr.occupiedSpot.occupant as TowerEntity)) {
                    // The first tower recorded for a spot name wins; any later one is only logged.
                    if (!towerUsedStatus.ContainsKey(twr.occupiedSpot.name))
                    {
                        towerUsedStatus.Add(twr.occupiedSpot.name, twr.towerDM.id);
                    }
                    else {
                        Log.Warning("tower spot already occupied by towerId [{0}] unable to set new towerId [{1}]", 
                            towerUsedStatus[twr.occupiedSpot.name], twr.towerDM.id);
                    }
                }

            }

            foreach(var spots in DisposableSingleton<MissionController>.instance.map.buildableSpots) {
                if (!towerUsedStatus.ContainsKey(spots.name)) {
                    towerUsedStatus.Add(spots.name, "OFF");
                }
            }
        }
        /// <summary>
        /// Sums every per-enemy kill count across all tower classes into enemKilledByTowers and
        /// returns the running total. With null or empty input it returns 0 without touching the
        /// field. The loops walk ToList copies, so they iterate snapshots of the dictionaries
        /// rather than the dictionaries themselves.
        /// </summary>
        public int CalculateTowerKill(Dictionary<TowerClass, TowerKills> towerKills) {
            if (towerKills == null || towerKills.Count == 0)
                return 0;

            foreach (var kv in towerKills.ToList())
            {
                  if (kv.Value.enemies == null || kv.Value.enemies.Count == 0)
                    continue;

            
                foreach (var k in kv.Value.enemies.ToList())
                {
                  enemKilledByTowers += k.Value;
                }

            }
            return enemKilledByTowers;

        }
        /// <summary>
        /// Same summing as CalculateTowerKill, into enemKilledByHeroes; the field keeps growing
        /// across calls until ResetAllKillCounters.
        /// </summary>
        public int CalculateHeroKill(Dictionary<string, HeroKills> heroKills) {
            if (heroKills == null || heroKills.Count == 0)
                return 0;
            
            foreach (var kv in heroKills.ToList())
            {
                if (kv.Value.enemies == null || kv.Value.enemies.Count == 0)
                    continue;

              
                foreach (var k in kv.Value.enemies.ToList())
                {
                    enemKilledByHeroes += k.Value;
                }

            }
            return enemKilledByHeroes;

        }

        /// <summary>
        /// Same summing again, into enemKilledByBooster.
        /// </summary>
        public int CalculateBoosterKill(Dictionary<string, ConsumableKills> consumableKills) {
            if (consumableKills == null || consumableKills.Count == 0)
                return 0;

            foreach (var kv in consumableKills.ToList())
            {
                if (kv.Value.enemies == null || kv.Value.enemies.Count == 0)
                    continue;
                
                
                foreach (var k in kv.Value.enemies.ToList())
                {
                    enemKilledByBooster += k.Value;
                }

            }
            return enemKilledByBooster;
        }

        public void ResetAllKillCounters() {
            enemKilledByTowers = 0;
            enemKilledByHeroes = 0;
            enemKilledByBooster = 0;

        }

        /// <summary>
        /// The dictionary is replaced before the checks, so an empty or unknown id leaves
        /// relicIdRarity empty, not null. A known relic is stored with its rarity as an integer.
        /// </summary>
        public void AddFreeRelic(string relicDMId)
        {
            relicIdRarity = new Dictionary<string, int>();

            if (String.IsNullOrEmpty(relicDMId))
                return;

            RelicDM relic;

            if (ClientDataModel.current.relicsDM.TryGetValue(relicDMId, out relic))
                relicIdRarity.Add(relicDMId, (int)relic.relicRarity);

        }
        public void CalculateDeltaAchievements(Dictionary<string, Achievement> oldAchievements, Dictionary<string, Achievement> newAchievements) {
            achvIdType = Singleton<AchievementUtils>.instance.DeltaAchievements(oldAchievements, newAchievements);
        }
        /// <summary>
        /// Per-wave tower activation counts; ResetTowerActivationNumber moves them into
        /// towerActivationsNumber.
        /// </summary>
        public void AddTowerActivation(string id)
        {
            if (towerActivationsPerWaveNumber == null)
                towerActivationsPerWaveNumber = new Dictionary<string, int>();

            if (towerActivationsPerWaveNumber.ContainsKey(id))
                towerActivationsPerWaveNumber[id]++;
            else
                towerActivationsPerWaveNumber.Add(id, 1);
        }
        /// <summary>
        /// Adds this wave's tower activations into the total, creating it if null, then starts a
        /// new per-wave dictionary.
        /// </summary>
        public void ResetTowerActivationNumber()
        {
            AddValuesToDict(ref towerActivationsNumber, towerActivationsPerWaveNumber);
            towerActivationsPerWaveNumber = new Dictionary<string, int>();
        }
        /// <summary>
        /// Per-wave hero skill counts; ResetHeroesSkillsUsed moves them into heroSkillUsedNumber.
        /// </summary>
        public void AddHeroSkillUsed(string id)
        {
            if (heroSkillUsedPerWaveNumber == null)
                heroSkillUsedPerWaveNumber = new Dictionary<string, int>();

            if (heroSkillUsedPerWaveNumber.ContainsKey(id))
                heroSkillUsedPerWaveNumber[id]++;
            else
                heroSkillUsedPerWaveNumber.Add(id, 1);
        }
        /// <summary>
        /// Adds this wave's hero skill counts into the total, creating it if null, then starts a
        /// new per-wave dictionary.
        /// </summary>
        public void ResetHeroesSkillsUsed()
        {
            AddValuesToDict(ref heroSkillUsedNumber, heroSkillUsedPerWaveNumber);
            heroSkillUsedPerWaveNumber = new Dictionary<string, int>();
        }

        /// <summary>
        /// Per-wave item capture counts; ResetItemsCapturePerWaveUsed moves them into
        /// itemsCaptureUsed.
        /// </summary>
        public void AddItemCapturePerWaveNumber(string id)
        {
            if (itemsCapturePerWaveUsed == null)
                itemsCapturePerWaveUsed = new Dictionary<string, int>();

            if (itemsCapturePerWaveUsed.ContainsKey(id))
                itemsCapturePerWaveUsed[id]++;
            else
                itemsCapturePerWaveUsed.Add(id, 1);
        }
        /// <summary>
        /// Adds this wave's capture counts into the total, creating it if null, then starts a new
        /// per-wave dictionary.
        /// </summary>
        public void ResetItemsCapturePerWaveUsed()
        {
            AddValuesToDict(ref itemsCaptureUsed, itemsCapturePerWaveUsed);
            itemsCapturePerWaveUsed = new Dictionary<string, int>();
        }

    }

    public class UserProfileReport
    {
        public Dictionary<string,int> activeConsumables;

        /// <summary>
        /// Rebuilds activeConsumables on every call, keeping only entries whose key exists in
        /// consumablesDM. Null or empty input leaves an empty dictionary, not null.
        /// </summary>
        public void AddActiveConsumables(Dictionary<string, int> currencies)
        {
            activeConsumables = new Dictionary<string, int>();
            if (currencies == null || currencies.Count == 0)
                return;

            foreach (var currency in currencies)
            {
                if (ClientDataModel.current.consumablesDM.ContainsKey(currency.Key))
                {
                    activeConsumables.Add(currency.Key, currency.Value);
                }
            }
        }

    }

    /// <summary>
    /// One entry per force side, "side_level_xp" with the side as its integer. Example: a side with
    /// value 1 at level 5 with 230 XP gives 1_5_230. The comma goes before every entry but the
    /// first, so the final RemoveLastChar normally has nothing to remove.
    /// </summary>
    static public string GetTowerLevels(Dictionary<ForceSide, ForceSideTowers> towersDict)
    {
        if (towersDict == null || towersDict.Count == 0)
            return string.Empty;

        string towerLevels = string.Empty;
        towersDict.Keys.ToList().ForEach(forceSide => 
            {
                if (!string.IsNullOrEmpty(towerLevels)) 
                { 
                    towerLevels += ","; 
                }
                towerLevels += string.Format("{0}_{1}_{2}",(int)forceSide,towersDict[forceSide].level,towersDict[forceSide].xp);
                
            });

        return RemoveLastChar(towerLevels,',');
    }

    /// <summary>
    /// Removes a single trailing instance of removeChar, if present. A null string throws on
    /// Length, so callers always pass a built string.
    /// </summary>
    static public string RemoveLastChar(string toReturn, char removeChar = ',') 
    {
        if (toReturn.Length > 0 && toReturn[toReturn.Length - 1] == removeChar) {
            toReturn = toReturn.Substring(0, toReturn.Length - 1); 
        }
        return toReturn;
    }

    /// <summary>
    /// Two flags from Unity's Application, genuine then genuineCheckAvailable, each as "1" or "0";
    /// "1_1" means both are true.
    /// </summary>
    static public string CheckGenuine()
    { 
        return string.Format("{0}_{1}", Application.genuine?"1":"0",Application.genuineCheckAvailable?"1":"0");
    }
    /// <summary>
    /// Counts relic instances of the given type by relicId, skipping instances with no relicDM
    /// after a warning. The result is "id:count" entries, so two instances of relic a and one of b
    /// give a:2,b:1.
    /// </summary>
    static public string GetRelicsAmountPerType(Dictionary<string, RelicInstance> relicsDict,RelicType type)
    {
        if (relicsDict == null || relicsDict.Count == 0)
            return string.Empty;

        var relicsCounter = new Dictionary<string,int>();
        foreach (var relic in relicsDict) {
            if(relic.Value.relicDM == null){
                Log.Warning("Unable to read invalid relic. {0}",relic.Value.relicId);
                continue;
            }
            if (relic.Value.relicDM.relicType != type)
                continue;

            if (relicsCounter.ContainsKey(relic.Value.relicId))
            {
                relicsCounter[relic.Value.relicId]++;
            }
            else
            {
                relicsCounter[relic.Value.relicId] = 1;
            }
        }

        string relicAmounts = string.Empty;
        relicsCounter.Keys.ToList().ForEach(r => 
        {
            if (!string.IsNullOrEmpty(relicAmounts)) 
            { 
                relicAmounts += ","; 
            }
            relicAmounts += string.Format("{0}:{1}",r, relicsCounter[r]);

        });

        return RemoveLastChar(relicAmounts,',');
    }
    /// <summary>
    /// Keeps only the profile currencies that exist in consumablesDM and writes them as "id_amount"
    /// entries through DictToString.
    /// </summary>
    static public string  ActiveSupport(UserProfile userProf)
    {
        if (userProf.currencies == null || userProf.currencies.Count == 0)
            return string.Empty;

        Dictionary<string,int> supports = new Dictionary<string, int>();
        foreach (var currency in userProf.currencies)
        {
            if (ClientDataModel.current.consumablesDM.ContainsKey(currency.Key))
            {
                supports.Add(currency.Key, currency.Value);
            }
        }

        return DictToString(supports);
    }

    /// <summary>
    /// One entry per relic equipped on a deck hero: side code (2 for the dark deck, 1 for the light
    /// deck), then the relic's modifier types as integers joined by colons, then the relic id.
    /// </summary>
    static public string DeckRelics(HeroDecks heroDecks)
    {
        string deckRelics = string.Empty;
        if (heroDecks.darkSideDeckInstances != null) {
            foreach(var hero in heroDecks.darkSideDeckInstances) {
                foreach(var relic in hero.Value.relics) {
                    deckRelics += 2 + "_";

                    foreach(var chunk in relic.relicDM.relicChunks) {
                        deckRelics += (int)chunk.relicModifierType+":";
                    }
                    
                    // Trace with chunks 3 and 5: "2_3:5:" keeps its underscore here and loses the
                    // colon on the next line, giving 2_3:5_id. With no chunks "2_" loses the
                    // underscore instead, giving 2_id, so a relic with no chunks has no empty
                    // middle field.
                    deckRelics = RemoveLastChar(deckRelics,'_');
                    deckRelics = RemoveLastChar(deckRelics,':');

                    deckRelics += "_" + relic.relicDM.id + ",";
                }
            }
        }
        if (heroDecks.lightSideDeckInstances != null) {
            foreach(var hero in heroDecks.lightSideDeckInstances) {
                foreach(var relic in hero.Value.relics) {
                    deckRelics += 1 + "_";

                    foreach(var chunk in relic.relicDM.relicChunks) {
                        deckRelics += (int)chunk.relicModifierType+":";
                    }
                    
                    deckRelics = RemoveLastChar(deckRelics,'_');
                    deckRelics = RemoveLastChar(deckRelics,':');

                    deckRelics += "_" + relic.relicDM.id + ",";
                }
            }
        }
        return RemoveLastChar(deckRelics,',');
    }
    
    /// <summary>
    /// Entries are "side_towerId_relicId" with the side as an integer. Null tower lists, null relic
    /// arrays and relics without relicDM are skipped.
    /// </summary>
    static public string UserTowerRelics(Dictionary<ForceSide, ForceSideTowers> towers)
    {
        string towerRelcis = string.Empty;
        if (towers == null)
            return towerRelcis;

        foreach (var side in towers) {      
            if (side.Value.towers == null)
                continue;
            foreach(var tower in side.Value.towers) {
                if (tower.relics == null)
                    continue;
                foreach(var relic in tower.relics) {
                    if (relic.relicDM == null)
                        continue;
                    towerRelcis += (int)side.Key + "_" + tower.id +"_"+ relic.relicDM.id;
                    towerRelcis += ",";
                }
            }
        }
        return RemoveLastChar(towerRelcis);
    }
    /// <summary>
    /// LIGHT_SIDE reads the light deck; any other side reads the dark deck. Entries are
    /// "heroId_level_levelCap", and heroes missing from the data model are logged and left out.
    /// </summary>
    static public string HeroesLevel(ForceSide forceSide) 
    {
        string heroesLevel = string.Empty;
        UserProfile userProf = Singleton<UserProfileManager>.instance.userProfile;
        
        Dictionary<string, HeroInstance> deck = forceSide == ForceSide.LIGHT_SIDE ? userProf.decks.lightSideDeckInstances : userProf.decks.darkSideDeckInstances;

        if (deck == null)
            return string.Empty;

        foreach (var hero in deck) {
            if (hero.Value.heroDM == null)
            {
                Log.Error("Unable to process hero with id: {0}. Doesn't exists in datamodel", hero.Value.heroId);
                continue;
            }
            heroesLevel += hero.Value.heroDM.id +"_"+ hero.Value.level + "_" + hero.Value.actualLevelCap + ",";
        }

        return RemoveLastChar(heroesLevel);
    }
    /// <summary>
    /// Lists "world_stars" for each world of the given side, leaving out worlds where the player
    /// has no stars, so a side with no stars gives an empty string.
    /// </summary>
    static public string GetTotalStarsPerWorld(ForceSide side) {
        string stars = string.Empty;

        List<string> worldNames = ClientDataModel.current.worldsDM.Where(w => w.Value.forceSide == side).Select(s => s.Key).ToList();
        for (int w = 0, worldL = worldNames.Count; w < worldL; w++)
        {
            int totalStarsAcquiredInWorld = MissionUtils.TotalStarsAcquiredInWorld(worldNames[w]);
            if (totalStarsAcquiredInWorld <= 0)
                continue;

            stars += string.Format("{0}_{1},", worldNames[w], totalStarsAcquiredInWorld.ToString());
        }

        return RemoveLastChar(stars);
    }

    /// <summary>
    /// "1" only when the obtained hero is at upgrade level 1.
    /// </summary>
    static public string IsFirstHeroSpin(HeroInstance heroObtained) 
    {
        return heroObtained.upgradeLevel == 1 ? "1" : "0";
    }

    /// <summary>
    /// "1" only when the profile holds a purchase record for the offer's SKU with an amount of
    /// exactly 1; no record gives "0".
    /// </summary>
    static public string IsFirstBoxSpin(GachaOfferDM gachaOfferDM) 
    {
        UserProfile userProf = Singleton<UserProfileManager>.instance.userProfile;

        if (!userProf.purchases.ContainsKey(gachaOfferDM.sKU))
            return "0";

        return userProf.purchases[gachaOfferDM.sKU].amount == 1 ? "1" : "0";
    }

    /// <summary>
    /// Sums how many upgrade levels remain for each listed hero: maxEvolutionLevel minus the owned
    /// hero's upgradeLevel, or the full maxEvolutionLevel if the player does not own it. Example:
    /// max 5 owned at 2, plus an unowned max 5, gives "8". Ownership is matched by comparing heroDM
    /// references.
    /// </summary>
    static public string RemainingHeroes(string[] remainingHeroes)
    {
        int amountOfCopies = 0;
        List<HeroInstance> userHeroes = new List<HeroInstance>(Singleton<UserProfileManager>.instance.userProfile.heroes.Values);
        for (int i = 0; i < remainingHeroes.Length; i++) {
            HeroDM heroDM = ClientDataModel.current.heroesDM[remainingHeroes[i]];
            HeroInstance heroInstance = userHeroes.Find(item => item.heroDM == heroDM);
            if (heroInstance != null)
            {
                amountOfCopies += heroDM.maxEvolutionLevel - heroInstance.upgradeLevel;
            }
            else 
            {
                amountOfCopies += heroDM.maxEvolutionLevel;
            }
        }
        return amountOfCopies.ToString();
    }

    /// <summary>
    /// "heroId_remaining", where remaining is maxEvolutionLevel minus upgradeLevel.
    /// </summary>
    static public string RemainingHeroCopies(HeroInstance heroObtained) 
    {
        return string.Concat(heroObtained.heroDM.id, "_", heroObtained.heroDM.maxEvolutionLevel - heroObtained.upgradeLevel);
    }

    /// <summary>
    /// Starts from the hero's base hp and attack and applies the HP and DAMAGE modifiers from its
    /// hero relics when present. The result is "heroId_attack_hp", so attack comes before hp.
    /// </summary>
    static public string HeroAtkHP(HeroInstance hero)
    {
        RelicStatsManager statsManager = new RelicStatsManager(hero.relics, RelicType.HERO);

        int hp = hero.hp;
        int atk = hero.attack;

        StatsManagerInfo mInfo;
        if (statsManager.TryGetInfo(RelicModifierType.HP, out mInfo))
        {
            hp = mInfo.ApplyStatsToInt(hp);
        }

        if (statsManager.TryGetInfo(RelicModifierType.DAMAGE, out mInfo))
        {
            atk = mInfo.ApplyStatsToInt(atk);
        }

        return hero.heroDM.id + "_" + atk + "_" + hp;
    
    }
    /// <summary>
    /// Entries are "heroId_level_xp"; null or empty input gives an empty string.
    /// </summary>
    static public string CurrentHeroesLevel(List<HeroInstance> heroesList) 
    {
        if (heroesList == null || heroesList.Count == 0)
            return string.Empty;

        string heroStats = string.Empty;
        foreach(var hero in heroesList) {
            heroStats += hero.heroDM.id + "_" + hero.level + "_" + hero.xp +",";
        }
            
        return RemoveLastChar(heroStats,',');
    }

    static public string PassiveItems(List<string> passiveItems)
    {
      
        return passiveItems != null && passiveItems.Count != 0 ? string.Join(",", passiveItems.ToArray()) : string.Empty;
    }

    /// <summary>
    /// Only an EscapeRuleBook has these points: escapeLimit minus livesTaken, so a limit of 20 with
    /// 3 taken gives 17. Any other rule book gives 0.
    /// </summary>
    static public int DefensivePointsRemaing(BaseRuleBook ruleBook) 
    {
        int pointsRemaing = 0;

        if (ruleBook is EscapeRuleBook)
        {
            var escapeRuleBook = ruleBook as EscapeRuleBook;
            pointsRemaing = escapeRuleBook.escapeLimit - escapeRuleBook.livesTaken;
        }

        return pointsRemaing;

    }
    /// <summary>
    /// Escaped enemies from an EscapeRuleBook; any other rule book gives 0.
    /// </summary>
    static public int EnemiesEscaped(BaseRuleBook ruleBook) 
    {
        if (ruleBook is EscapeRuleBook)
        {
            var escapeRuleBook = ruleBook as EscapeRuleBook;
            return escapeRuleBook.escapedEnemies;
        }

        return 0;
    }

    /// <summary>
    /// Relic ids of the hero joined by commas, in array order.
    /// </summary>
    static public string HeroRelics(HeroInstance hero) 
    {
        if (hero == null || hero.relics == null || hero.relics.Length == 0)
            return string.Empty;
        
        string toReturn = string.Empty;

        for (int i = 0; i < hero.relics.Length; i++) {
            var relic = hero.relics[i];
            toReturn += relic.relicDM.id + ",";
        }

        return RemoveLastChar(toReturn);

    }

    /// <summary>
    /// Compares the stored difficulty for the mission with the one asked about. No profile missions
    /// or no record gives "0", a lower stored difficulty gives "0", an equal one gives starsAmount
    /// plus 1 (stored 1 gives "2"), and a higher one gives ClientDataModel.maxStars.
    /// </summary>
    static public string ActualStars(int difficulty, MissionDM missionDM)
    {
        if (Singleton<UserProfileManager>.instance.userProfile.missions == null)
            return "0";

        MissionProgress mProgress;
        if (Singleton<UserProfileManager>.instance.userProfile.missions.TryGetValue(missionDM.id, out mProgress))
        {
            if (mProgress.difficulty < difficulty)
            {
                return "0";
            }
            else if (mProgress.difficulty == difficulty)
            {
                return (mProgress.starsAmount + 1).ToString();
            }
            else
            {
                // greter than current difficulty means full
                return ClientDataModel.maxStars.ToString();
            }
        }
        return "0";
    }

    /// <summary>
    /// Entries are "key_value" in the dictionary's enumeration order; null or empty gives an empty
    /// string.
    /// </summary>
    static public string DictToString(Dictionary<string, int> genericDict)
    {
        if (genericDict == null || genericDict.Count == 0)
            return string.Empty;
        
        string toReturn = string.Empty;

        foreach (var item in genericDict) 
        {
            toReturn += item.Key + "_" + item.Value + ",";
        }

        return RemoveLastChar(toReturn,',');
    }

    /// <summary>
    /// Merges one dictionary into another. A key already in dictToAddTo has the incoming value
    /// added to it. A null source leaves the target untouched, including a null
    /// target.
    /// </summary>
    static public void AddValuesToDict(ref Dictionary<string, int> dictToAddTo, Dictionary<string, int> dictToAddFrom) 
    {
        // The target is passed by ref, so a null caller field receives the new dictionary.
        // Example: target {a:2} and source {a:1, b:4} leave {a:3, b:4}.
        if (dictToAddFrom == null)
            return;
        
        if (dictToAddTo == null) 
        {
            dictToAddTo = new Dictionary<string, int>();
        }

        foreach (var item in dictToAddFrom) {
            if (dictToAddTo.ContainsKey(item.Key))
                dictToAddTo[item.Key] += item.Value;
            else 
                dictToAddTo.Add(item.Key, item.Value);
        }
    }


    /// <summary>
    /// String-valued form of DictToString with the same "key_value" entries.
    /// </summary>
    static public string DictToString(Dictionary<string, string> genericDict)
    {
        if (genericDict == null || genericDict.Count == 0)
            return string.Empty;

        string toReturn = string.Empty;

        foreach (var item in genericDict) 
        {
            toReturn += item.Key + "_" + item.Value + ",";
        }

        return RemoveLastChar(toReturn,',');
    }

    /// <summary>
    /// Each reward item becomes "id_type_amount". A null item inside the array gives an empty
    /// entry, leaving two commas next to each other.
    /// </summary>
    static public string RewardSetUtil(RewardSetDM rewards)
    {
        if (rewards == null || rewards.rewardItems == null || rewards.rewardItems.Length == 0)
            return string.Empty;

        string rewardString = string.Empty;
        foreach(var r in rewards.rewardItems) {
            rewardString += RewardItemToString(r) + ",";
        }

        return RemoveLastChar(rewardString,',');
    }

    // id_type_amount
    static public string RewardItemToString(RewardItem rewardItem)
    {
        if (rewardItem == null)
            return string.Empty;

        return rewardItem.rewardId + "_" + (int)rewardItem.rewardType + "_" + rewardItem.rewardAmount;
    }

    // id_type_source_amount,...
    static public string ClaimRewards(List<InboxRecord> acceptedMessages)
    {
        string rewardString = string.Empty;
        foreach(var inbox in acceptedMessages) {
            if (inbox.rewardItem == null)
                continue;

            int type = -1;
            if (inbox.rewardItem.rewardType == RewardType.CURRENCY)
            {
                if (inbox.rewardItem.rewardId == KnownCurrency.softCurrency.ToString()) {
                    type = (int)InboxRewardType.SOFT_CURRENCY;
                }
                else if (inbox.rewardItem.rewardId == KnownCurrency.playingEnergy.ToString())
                {
                    type = (int)InboxRewardType.ENERGY;
                }
                else 
                {
                    type = (int)InboxRewardType.CREDIT;
                }
            }
            else 
            {
                switch(inbox.rewardItem.rewardType)
                {
                    case (RewardType.RELICS):
                        type = (int)InboxRewardType.RELIC;
                        break;
                    case (RewardType.CONSUMABLE):
                        type = (int)InboxRewardType.CONSUMABLE;
                        break;
                    case (RewardType.HERO):
                        type = (int)InboxRewardType.HERO;
                        break;
                    default:
                        break;

                }
            }

            // Achievement messages take precedence; otherwise only an energy currency reward gets
            // the ENERGYREQUEST source, and everything else stays -1. Example: an energy reward of
            // 5 from a non-achievement message gives its id followed by _5_1_5.
            int source = -1;
            if (inbox.messageSource == InboxMessageType.ACHIEVEMENT) 
            {
                source = (int)InboxSource.ACHIEVEMENT;
            }
            else if (inbox.rewardItem.rewardId == KnownCurrency.playingEnergy.ToString())
            {
                source =(int)InboxSource.ENERGYREQUEST;
            }

            rewardString += inbox.rewardItem.rewardId + "_" + type + "_" + source + "_" +inbox.rewardItem.rewardAmount+ ",";
        }
        return RemoveLastChar(rewardString,',');
    }

    /// <summary>
    /// Every entry uses the profile's current side, not a side stored with the relic, followed by
    /// the tower key and the relic id.
    /// </summary>
    static public string EquipTowerRelics(Dictionary<TowerClass,List<RelicEquipSlot>> towerRelic)
    {
        string towerRelicString = string.Empty;
        foreach(var tower in towerRelic) {
            foreach(var relic in tower.Value) {
                towerRelicString += (int)Singleton<UserProfileManager>.instance.userProfile.currentSide + "_" + tower.Key + "_" + relic.relicDM.id + ",";
            }
        }

        return RemoveLastChar(towerRelicString,',');  
    }

    /// <summary>
    /// "OFF" when no event is running, "0" when there is no controller or it reports null points.
    /// </summary>
    static public string EventDailyPoints()
    {
        if (Singleton<SWTDEventManager>.instance.currentEvent == null)
            return "OFF";
        
        if (Singleton<SWTDEventManager>.instance.managerController == null)
            return "0";
        
        string currentEventPoints = Singleton<SWTDEventManager>.instance.managerController.GetUserAccumulatedEventPoints();
        return currentEventPoints == null ? "0" : currentEventPoints;
    }

    /// <summary>
    /// Numeric form of EventDailyPoints; 0 for both the no-event and no-controller cases.
    /// </summary>
    static public int EventDailyPointsValue()
    {
        if (Singleton<SWTDEventManager>.instance.currentEvent == null)
            return 0;
        if (Singleton<SWTDEventManager>.instance.managerController == null)
            return 0;
        return Singleton<SWTDEventManager>.instance.managerController.GetUserAccumulatedEventPointsValue();
    }

    /// <summary>
    /// "OFF" when there is no event or no rank position. The controller is used without a null
    /// check, unlike in EventDailyPoints.
    /// </summary>
    static public string EventDailyPosition()
    {
        if (Singleton<SWTDEventManager>.instance.currentEvent == null)
            return "OFF";

        string rankingPosition = Singleton<SWTDEventManager>.instance.managerController.GetUserRankPosition();
        return rankingPosition == null ? "OFF" : rankingPosition;

    }

    static public string EventDay()
    {
        EventDayDM eventDayDM = Singleton<SWTDEventManager>.instance.currentEventDay;
        return eventDayDM != null ? eventDayDM.dayIndex.ToString() : "OFF";
    }

    /// <summary>
    /// A bracket of -1 is written as "OFF".
    /// </summary>
    static public string EventBracket()
    {
        int currentEventBracket = Singleton<SWTDEventManager>.instance.currentBracket;
        return currentEventBracket != -1 ? currentEventBracket.ToString() : "OFF";
    }

    /// <summary>
    /// Challenge type values joined by commas; a null challenge or type list gives an empty string.
    /// </summary>
    static public string EventChallengeTypes(ChallengeDM challenge) 
    {
        string toReturn = string.Empty;

        if (challenge == null || challenge.challengeTypeReferencesDM == null)
            return toReturn;

        foreach(var challengeType in challenge.challengeTypeReferencesDM) {
            toReturn += challengeType.challengeType + ",";
        }

        return RemoveLastChar(toReturn,',');
    }

    /// <summary>
    /// Top scores from a challenge or arena controller; any other controller, or none, gives an
    /// empty array, so the helpers below see no players.
    /// </summary>
    static private BaseUserScore[] EventPlayers() {
        EventManagerController eventManager = Singleton<SWTDEventManager>.instance.managerController;

        if (eventManager == null)
            return new BaseUserScore[0];

        if (eventManager is EventManagerChallengeController)
            return (eventManager as EventManagerChallengeController).topScores;
        
        if (eventManager is EventManagerArenaController)
            return (eventManager as EventManagerArenaController).topScores;

        return new BaseUserScore[0];
    }

    /// <summary>
    /// Counts only players with more than zero base points.
    /// </summary>
    static public string ActiveEventPlayers() {

        BaseUserScore[] userScore = EventPlayers();

        return userScore.Count(s => s.basePoints>0).ToString();
    }

    /// <summary>
    /// Mean base points over all top-score players, including those with zero. Example: 10, 20 and
    /// 25 give 18.3333, because the format keeps at most four decimals. No players gives "0". The
    /// decimal separator follows the current culture.
    /// </summary>
    static public string AverageEventPoints() {
        BaseUserScore[] userScore = EventPlayers();
        int totalPoints = 0;
        int amountOfPlayers = userScore.Length;
        foreach (BaseUserScore u in userScore) {
            totalPoints += u.basePoints;
        }
        return (amountOfPlayers != 0 ? ((1f * totalPoints)/amountOfPlayers) : 0).ToString("0.####");
    }

    /// <summary>
    /// Starts at 0, so when no player has positive points the result is "0".
    /// </summary>
    static public string MaxEventPoints() {
        int maxPoints = 0;
        BaseUserScore[] userScore = EventPlayers();
        foreach (BaseUserScore u in userScore) {
            maxPoints = Mathf.Max(maxPoints, u.basePoints);
        }
        return maxPoints.ToString();
    }

    /// <summary>
    /// "0" when the profile has no arena data; otherwise the stored maximum daily event points.
    /// </summary>
    static public string BestDailyScore() {
        ArenaEventBasicData arenaEvent = Singleton<UserProfileManager>.instance.userProfile.arenaEventUserData;
        if (arenaEvent == null)
            return "0";
        return arenaEvent.maxDailyEventPoints.ToString() ;

    }
}
