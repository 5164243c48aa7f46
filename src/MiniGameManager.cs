/*
 * Runs one tower-defense mission from setup to the results screen. ConfigMinigame, started as a
 * coroutine, reads the scene model and works out whether a challenge or an arena event is being
 * played. It then picks the hero deck and the buildable towers, creates empty kill tallies,
 * preloads the asset bundles and effects the mission can need, and chooses the rule book and
 * special-wave manager before setting isConfigured. WaitForConfigure polls that flag, and
 * IntroCoroutine then starts the waves. During play, enemy death and escape handlers and the
 * public kill-recording methods fill the tallies, pay coins, count arena event points and pull
 * pending waves forward. GameFinished routes the result to one of three finishing coroutines by
 * event type; each sends the tallies to the server through the rule book and sets
 * isMissionEndRequestCompleted, which ShowAchievementsCoroutine waits on before opening the
 * results scene.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Built on DisposableSingleton, so other code reaches the running manager through
/// MiniGameManager.instance, as the finishing coroutines here also do when they report the last
/// wave.
/// </summary>
public class MiniGameManager : DisposableSingleton<MiniGameManager>
{
    /// <summary>
    /// Both data models are taken from the scene model's mission definition in ConfigMinigame and
    /// are read by nearly every later step, so they must be set before any event-type check can
    /// return true.
    /// </summary>
    public WorldDM worldDM;
    public MissionDM missionDM;
    /// <summary>
    /// Reference time for the wave schedule: CheckAnticipateWave treats each unspawned wave as due
    /// at waveStartTime plus its delay minus waveReducedTime.
    /// </summary>
    [NonSerialized]
    public float waveStartTime;
    /// <summary>
    /// Total seconds by which pending waves have been pulled forward; CheckAnticipateWave only ever
    /// adds a non-negative amount to it, so waves can come earlier but never later.
    /// </summary>
    [NonSerialized]
    public float waveReducedTime;
    /// <summary>
    /// Chosen by ConfigureRuleBook from the mission type; scoring casts it back to EscapeRuleBook
    /// or ObjectiveRuleBook, so the two choices must keep matching.
    /// </summary>
    public BaseRuleBook ruleBook;
    public MiniGameSceneController.Model model;
    /// <summary>
    /// Running total of coins paid out by EnemyDeathHandler; enemies created from a skill are not
    /// counted.
    /// </summary>
    public int coinsAddedEnemyDeath;
    public int coinsAddedTowerSell;
    public int coinsAddedCallEarlyWave;
    public FrenzyBarController frenzyBar;
    #region EVENTS
    /// <summary>
    /// Shared signature for the start and finish notifications; onMinigameStarted is raised by the
    /// hasStarted setter and onMinigameFinished by GameFinished(MissionResult).
    /// </summary>
    public delegate void MinigameStartedHandler ();
    public event MinigameStartedHandler onMinigameStarted;
    public event MinigameStartedHandler onMinigameFinished;
    /// <summary>
    /// Raised at the very end of ReportWavePassed, after the per-wave counters have been reset,
    /// with the wave number that was just reported.
    /// </summary>
    public delegate void WaveEndedReportingHandler(int waveNum);
    public event WaveEndedReportingHandler onWaveEndedReporting;

    /// <summary>
    /// Raised by CheckAnticipateWave with the finished wave and MissionController.wavesSpawned; in
    /// arena mode HandleonWaveFinished is subscribed to it to trigger the next wave.
    /// </summary>
    public event Action<Wave, int> onWaveFinished;
    public event Action<Wave> onWaveStarted;
    /// <summary>
    /// Null check keeps the call from throwing when nothing has subscribed.
    /// </summary>
    public void FireOnWaveStarted(Wave waveInstance) {
        if (onWaveStarted != null) onWaveStarted(waveInstance);
    }
    public delegate void BoosterSpawnAcquiredHandler(BoosterSpawnPoint boosterSpawnPoint);
    public event BoosterSpawnAcquiredHandler onBoosterSpawnAcquired;
    /// <summary>
    /// Same pattern as FireOnWaveStarted: raises the event only when it has subscribers.
    /// </summary>
    public void FireOnBoosterSpawnAcquired(BoosterSpawnPoint boosterSpawnPoint) {
        if (onBoosterSpawnAcquired != null) onBoosterSpawnAcquired(boosterSpawnPoint);
    }
    #endregion

    /// <summary>
    /// Writing true raises onMinigameStarted every time, even if the flag was already true; writing
    /// false only stores the value.
    /// </summary>
    public bool hasStarted {
        get { return _hasStarted; } 
        set {
            _hasStarted = value;
            if (_hasStarted && (onMinigameStarted != null)) onMinigameStarted();
        }
    }
    
    /// <summary>
    /// Set only in ArenaFinishedCoroutine; GetTotalEventPointsArena reads it, so estimates taken
    /// earlier never include the special-wave bonus.
    /// </summary>
    private bool arenaDidStopSpecialWave;
    bool _hasStarted = false;
    #region KILLS TRACKING
    /// <summary>
    /// Keyed by hero instance id, one entry per deck hero, created in ConfigMinigame; AddHeroKill
    /// only adds to existing entries.
    /// </summary>
    Dictionary<string, HeroKills> heroKills;
    // ONLY FOR ARENA: part 1 - these dictionaries hold only end mission data (not wave data)
    Dictionary<string, Dictionary<string, Dictionary<string, int>>> arenaHeroEnemyKills;
    /// <summary>
    /// Both arena maps are shaped wave id to hero instance or consumable id to enemy id to kill
    /// count; they are created only for arena missions and stay null otherwise.
    /// </summary>
    Dictionary<string, Dictionary<string, Dictionary<string, int>>> arenaConsumableKills;
    /// <summary>
    /// Holds one entry for each TowerClass value, so AddTowerKill finds every valid class.
    /// </summary>
    Dictionary<TowerClass, TowerKills> towerKills;
    /// <summary>
    /// One entry per consumable id in the consumables data model; kills by unknown ids are logged
    /// once the tutorial is done and not counted.
    /// </summary>
    Dictionary<string, ConsumableKills> consumableKills;
    #endregion
    /// <summary>
    /// Enemy ids met in this mission; filled only outside events because ConfigureEnemy returns
    /// early there, and sent to the server with the end request.
    /// </summary>
    List<string> seenEnemies;
    /// <summary>
    /// Summed by AddCoinsForEarlyWave and sent only with the standard EndMission request.
    /// </summary>
    int coinsForEarlyWaves;
    /// <summary>
    /// Becomes true at the end of ConfigMinigame; WaitForConfigure spins on it.
    /// </summary>
    bool isConfigured;
    /// <summary>
    /// Set at the end of each finishing coroutine, or early for editor runs;
    /// ShowAchievementsCoroutine will not move to the results scene until it is true.
    /// </summary>
    bool isMissionEndRequestCompleted;
    /* for Towers use */
    public Dictionary<string, TowerDM> availableTowersToBuild;
    /// <summary>
    /// Only filled for challenges that restrict towers: every tower the challenge does not allow.
    /// </summary>
    public Dictionary<string, TowerDM> blockedTowersToBuild;
    /// <summary>
    /// The heroes playing this mission, keyed by instance id; it may stay empty, and the kill
    /// tallies, asset preloading and post-battle model all read it.
    /// </summary>
    public Dictionary<string, HeroInstance> selectedDeck;

    /// <summary>
    /// These placement, sale and spawn records are recreated empty in ConfigMinigame and passed to
    /// the rule book's end-of-mission request.
    /// </summary>
    [HideInInspector] public List<TowerPlacement> towerPlacements;
    [HideInInspector] public List<TowerPlacement> towerSales;
    [HideInInspector] public List<string> soldTowerSpotIds;
    [HideInInspector] public Dictionary<string, UpgradedTowerSpots> upgradedTowerSpots;
    [HideInInspector] public Dictionary<string, int> spawnedEnemies;
    
    [HideInInspector]
    public bool showingWaveDialog;

    // Contains information about special waves for CHALLENGES AND ARENAS
    public SpecialWaveManager    specialWaveManager;

    /// <summary>
    /// Minigame-clock time captured near the end of ConfigMinigame; elapsedTime and every report's
    /// timeSpent are measured from it.
    /// </summary>
    float startTime;

    /// <summary>
    /// Minigame time since the mission started, in milliseconds.
    /// </summary>
    public long elapsedTime
    {
        // Seconds on the minigame clock turned into whole milliseconds, e.g. a clock at 72.5 with
        // startTime 60.0 gives 12500.
        get { return (long)((Singleton<MiniGameRealTime>.instance.time - startTime) * 1000f); }
    }

    
    /*
        MiniGame Reporting 
    */
    public ReportingUtils.MinigameReport reportGatherer;

    #region
    // Prefabs
    public TerrainTapHandler terrainTapHandler { get; private set; }
    /// <summary>
    /// Tomb placed where a hero fell; PlaceDefaultDeadHeroPrefab skips placing anything when it is
    /// unset.
    /// </summary>
    public UnityEngine.GameObject deadHeroDefaultPrefab;
    #endregion
    
    #region DEBUG
    public bool debugNeverLoseorWin = false;
    public bool enableAreaAttackHelpers = false;
    public bool enableDamageNotifiers;
    #endregion

    #region AUDIO
    public AudioClip winBgmLightSide;
    public AudioClip loseBgmLightSide;
    public AudioClip winBgmDarkSide;
    public AudioClip loseBgmDarkSide;
    #endregion

    public RangeDetectorPrefabComponent rangeDetectorPrefab;

    #region ASSET_BUNDLE_MANAGEMENT
    /// <summary>
    /// Filled lazily by GetTowerDecorationAssetBundleinfo.
    /// </summary>
    AssetBundleInfo towerDecorationABInfo;
    #endregion
    
    /*
     * ARENA
     */
    private string _currentEventId;

    /// <summary>
    /// Read-only; set in ConfigMinigame for challenges and arenas only, and stays null when no
    /// event is current.
    /// </summary>
    public string currentEventId
    {
        get { return _currentEventId; }
    }

    // Multipliers
    private float frenzyMultiplier;
    /// <summary>
    /// Factor for frenzy mode: the configured per-kill frenzy multiplier while frenzy is on,
    /// otherwise 1.
    /// </summary>
    public float multipliers
    {
        get
        {
            return isFrenzyModeActive ? frenzyMultiplier : 1;
        }
    }

    /// <summary>
    /// Event-point boost bought for this arena run; stays 1 unless ConfigMinigame finds a boost
    /// whose quantity matches model.epBoostUsed.
    /// </summary>
    private float cachedEpBoostMultiplier = 1f;

    // Reporting Data
    public List<int> enemiesKilledCountPerWave = new List<int>();
    /// <summary>
    /// Read by ReportWavePassed at index waveNum - 1 as the number of enemies a wave contained.
    /// </summary>
    public List<int> enemiesTotalCountPerWave = new List<int>();
    /// <summary>
    /// Arena kills made outside frenzy, shaped wave id to enemy id to timer type to count;
    /// AddGlobalArenaEnemyKill fills it and GetEstimatedTotalEventPoints prices it.
    /// </summary>
    private Dictionary<string, Dictionary<string, Dictionary<ArenaEnemyTimerType, int>>> regularKills = new Dictionary<string, Dictionary<string, Dictionary<ArenaEnemyTimerType, int>>>();
    /// <summary>
    /// Same shape as regularKills but for kills made while frenzy mode was active; it is priced
    /// with the frenzy multiplier.
    /// </summary>
    private Dictionary<string, Dictionary<string, Dictionary<ArenaEnemyTimerType, int>>> frenzyKills = new Dictionary<string, Dictionary<string, Dictionary<ArenaEnemyTimerType, int>>>();
    /// <summary>
    /// Frenzy activations per wave number, created on the first activation.
    /// </summary>
    private Dictionary<int, int> frenzyActivationsCounterPerWave;
    private bool _isFrenzyModeActive;
    /// <summary>
    /// Writing true counts an activation for the current wave and in the mission report, even when
    /// frenzy was already on; writing false only clears the flag.
    /// </summary>
    public bool isFrenzyModeActive
    {
        get
        {
            return _isFrenzyModeActive;
        }
        set
        {
            _isFrenzyModeActive = value;
            if (_isFrenzyModeActive)
            {
                // Keyed by wavesSpawned, the same number later passed to ReportWavePassed, so
                // GetFrenzyActivationsCounterByWave can read it back for that wave.
                int waveNum = MissionController.instance.wavesSpawned;
                if (frenzyActivationsCounterPerWave == null)
                {
                    frenzyActivationsCounterPerWave = new Dictionary<int, int>();
                }
                if (frenzyActivationsCounterPerWave.ContainsKey(waveNum))
                {
                    frenzyActivationsCounterPerWave[waveNum]++;
                }
                else
                {
                    frenzyActivationsCounterPerWave.Add(waveNum, 1);
                }

                // Needs reportGatherer, which ConfigMinigame creates, so this must not be set to
                // true before configuration.
                reportGatherer.totalFrenzyActivations++;
            }
        }
    }
    /// <summary>
    /// Returns 0 both when nothing was ever activated and when the given wave had no activations.
    /// </summary>
    private int GetFrenzyActivationsCounterByWave(int waveNum)
    {
        if (frenzyActivationsCounterPerWave == null)
        {
            return 0;
        }
        if (frenzyActivationsCounterPerWave.ContainsKey(waveNum))
        {
            return frenzyActivationsCounterPerWave[waveNum];
        }
        return 0;
    }

    private Dictionary<int, int> upgradeChampionCounterPerWave;
    private bool _upgradeChampionsActive;
    /// <summary>
    /// Same counting scheme as isFrenzyModeActive: each write of true counts one activation for the
    /// current wave and increments the report's totalShieldsUsed.
    /// </summary>
    public bool upgradeChampionsActive
    {
        get
        {
            return _upgradeChampionsActive;
        }
        set
        {
            _upgradeChampionsActive = value;
            if (_upgradeChampionsActive)
            {
                int waveNum = MissionController.instance.wavesSpawned;
                if (upgradeChampionCounterPerWave == null)
                {
                    upgradeChampionCounterPerWave = new Dictionary<int,int>();
                }
                if (upgradeChampionCounterPerWave.ContainsKey(waveNum))
                {
                    upgradeChampionCounterPerWave[waveNum]++;
                }
                else
                {
                    upgradeChampionCounterPerWave.Add(waveNum, 1);
                }

                reportGatherer.totalShieldsUsed++;
            }
        }
    }
    /// <summary>
    /// Returns 0 when the map was never created or the wave has no entry.
    /// </summary>
    private int GetUpgradeChampionsActivationsCounterByWave(int waveNum)
    {
        if (upgradeChampionCounterPerWave == null)
        {
            return 0;
        }
        if (upgradeChampionCounterPerWave.ContainsKey(waveNum))
        {
            return upgradeChampionCounterPerWave[waveNum];
        }
        return 0;
    }

    /// <summary>
    /// Arena wave config id used to look up the special wave's enemy level and sent as
    /// maxWaveReached in the arena end request.
    /// </summary>
    public string maxWaveReachedId;

    /// <summary>
    /// Enemy level for the current fight, chosen by mode: a positive challenge level wins, arenas
    /// use the level of the current wave's position, and standard missions use the level for the
    /// chosen difficulty.
    /// </summary>
    public int MissionLevel
    {
        get
        {
            
            // If challenge, always return minimum level
            if (IsPlayingEventOfType(SWTDEventType.CHALLENGE) && model.challengeLevel > 0)
            {
                return model.challengeLevel;
            }
            
            // Arena
            if (IsPlayingEventOfType(SWTDEventType.ARENA))
            {
                
                Wave currentWave = MissionController.instance.currentWave;
                // IndexOf gives -1 when the current wave is not one of the mission's own waves,
                // which is how a special wave is recognized below.
                int waveIndex = MissionController.instance.waves.IndexOf(currentWave);

                if (waveIndex >= 0)
                {
                    // In arenas the enemyLevels array is indexed by wave position, e.g. the third
                    // wave (index 2) uses enemyLevels[2].
                    return model.missionDefinition.enemyLevels[waveIndex];
                }

                // Check for special wave
                if (currentWave.waveDM.id == model.specialWaveId)
                {
                    // The special wave takes its level from the wave config of the furthest wave
                    // reached, not from the mission definition.
                    return ClientDataModel.current.arenaWaveConfigsDM[maxWaveReachedId].specialWaveEnemyLevel;
                }

                // Respect the game design, we want to force this issue
                Log.Error(this, "Unable to set MissionLevel for Arena Mission... " +
                "CurrentWave: {0}, waveIndex: {1}", currentWave.waveDM.id, waveIndex);

                // Fallback level after logging, so the game keeps running with level 1 enemies.
                return 1;
            }

            // standard mission
            int difficulty = MissionController.instance.difficulty;
            // Difficulty is counted from 1, so difficulty 2 reads enemyLevels[1].
            return model.missionDefinition.enemyLevels[difficulty-1];
        }
    }

    /// <summary>
    /// Spawns a tomb at a fallen hero's position under the in-map UI and records it by name so
    /// RemoveDefaultDeadHeroPrefab can take it away.
    /// </summary>
    public void PlaceDefaultDeadHeroPrefab(string name, Vector3 position)
    {
        // sometimes this is called after the instance is destroyed, throwing errors
        if (UIManager.instance == null) return;

        if (deadHeroDefaultPrefab != null)
        {
            GameObject deadHero = Instantiate(deadHeroDefaultPrefab, position, Quaternion.identity) as GameObject;
            deadHero.name = name;
            deadHero.transform.parent = UIManager.instance.inMapUI.transform;
            // Stored under the given name; placing again with the same name replaces the map
            // entry.
            activeTombs[name] = deadHero;
        }
    }
    /// <summary>
    /// Tombs currently on the map, keyed by the name given to PlaceDefaultDeadHeroPrefab.
    /// </summary>
    public Dictionary<string, GameObject> activeTombs = new Dictionary<string, GameObject>();

    /// <summary>
    /// Names that were never placed, or were already removed, are ignored.
    /// </summary>
    public void RemoveDefaultDeadHeroPrefab(string name)
    {
        if (! activeTombs.ContainsKey(name)) return;
        GameObject obj = activeTombs[name];
        
        // The entry is dropped before the object is destroyed, so the map never holds a destroyed
        // tomb.
        activeTombs.Remove(name);
        Destroy(obj);
    }

    /// <summary>
    /// Must run to completion, as a coroutine, before IntroCoroutine. The order matters: model and
    /// missionDM are set before any IsPlayingEventOfType check, the towers are chosen before assets
    /// are preloaded, and the MissionController is initialized before the arsenal, rule book and
    /// director are set up.
    /// </summary>
    public IEnumerator ConfigMinigame (MiniGameSceneController.Model _model)
	{
        // Applies the minigame clock settings first; every finishing path undoes this with
        // ResetTimeSettings.
        Singleton<MiniGameRealTime>.instance.SetMiniGameTimeSettings();
        this.model = _model;
        // Every enemy spawned from now on is routed through ConfigureEnemy, which hooks its death
        // and escape handlers and hands it to the rule book.
        EntityFactory.instance.OnEnemySpawned += ConfigureEnemy;

        missionDM = _model.missionDefinition.missionDm;
        worldDM = missionDM.worldDM;

        // gather initialization data
        UserProfile profile = Singleton<UserProfileManager> .instance.userProfile;

        // Only events record an event id; without a current event the id stays null and only a
        // warning is logged.
        if (IsPlayingEventOfType(SWTDEventType.CHALLENGE) || IsPlayingEventOfType(SWTDEventType.ARENA))
        {
            SWTDEventDM eventUserIsCurrentlyPlaying = Singleton<SWTDEventManager>.instance.currentEvent;
            if (eventUserIsCurrentlyPlaying == null) {
                Log.Warning("Trying to play an event with null ID!!!!!!!!");
            } else {
                _currentEventId = eventUserIsCurrentlyPlaying.id;
            }
        }
        
        // Read for every mission type, but the multipliers property only applies it while frenzy
        // is active.
        frenzyMultiplier = ClientDataModel.current.arenaControlVarsDM.frenzyMultiplierPerKill;

        heroKills = new Dictionary<string, HeroKills>();
        // The nested arena kill maps exist only in arena missions; AddArenaHeroKill and
        // AddArenaConsumableKill are called only in that mode.
        if (IsPlayingEventOfType(SWTDEventType.ARENA))
        {
            arenaHeroEnemyKills = new Dictionary<string, Dictionary<string, Dictionary<string, int>>>();
            arenaConsumableKills = new Dictionary<string, Dictionary<string, Dictionary<string, int>>>();
        }

        // Starts empty, and stays empty for a finished tutorial playing a no-heroes challenge and
        // for tutorial steps other than mission B's start.
        selectedDeck = new Dictionary<string, HeroInstance>();
        if (TutorialState.IsDone)
        {
            if (IsPlayingEventOfType(SWTDEventType.ARENA) && !model.startedFromEditor)
            {
                selectedDeck = profile.currentArenaDeck; // ARENA DECK
                // Finds the boost whose quantity equals the number used for this run; when none
                // matches, the multiplier stays at 1.
                EventPointsBoostDM epBoostDM = ClientDataModel.current.eventPointsBoostDM.Values.Where(b => b.quantity == model.epBoostUsed).FirstOrDefault();
                if (epBoostDM != null)
                {
                    cachedEpBoostMultiplier = epBoostDM.multiplier;
                }
            }
            else if (! IsPlayingEventOfType(SWTDEventType.CHALLENGE) || model.challengeDm.GetChallengeTypeDM<NoHeroesChallengeTypeDM>() == null)
            {
                selectedDeck = profile.currentDeck; // CURRENT DECK
            }
        }
        else if (TutorialState.currentStep == TutorialState.Step.MissionB_Begin)
        {
            // tutorial B: inject three traditional heroes as soon as mission B starts; you'll be able to select
            // differently (and will keep your choice for future missions) when the tutorial ends

            HeroInstance hero = null;

            // Indexes 0 to 2 are the three tutorial heroes; each one is stored by its instance id.
            hero = TutorialMissionBController.GetTutorialHeroInstance (0);
            selectedDeck[hero.id] = hero;

            hero = TutorialMissionBController.GetTutorialHeroInstance (1);
            selectedDeck[hero.id] = hero;

            hero = TutorialMissionBController.GetTutorialHeroInstance (2);
            selectedDeck[hero.id] = hero;
        }

        // Each deck hero gets empty enemy and spawn tallies; Dictionary.Add throws if two deck
        // heroes share an id.
        if (selectedDeck != null && selectedDeck.Count > 0)
        {
            foreach (HeroInstance hero in selectedDeck.Values)
            {
                HeroKills hkills = new HeroKills();
                hkills.enemies = new Dictionary<string, int>();
                hkills.spawns = new Dictionary<string, int>();
                heroKills.Add(hero.id, hkills);
            }
        }
        else
        {
            // With no heroes the tallies stay empty, so hero kills are later logged as errors once
            // the tutorial is done.
            Log.Warning("Unable to initialize hero kills, there is no data for current user deck");
        }

        towerKills = new Dictionary<TowerClass, TowerKills>();
        // Every TowerClass value gets a tally up front.
        foreach (TowerClass t in Enum.GetValues (typeof(TowerClass)))
        {
            TowerKills tKills = new TowerKills();
            tKills.enemies = new Dictionary<string, int>();
            tKills.spawns = new Dictionary<string, int>();
            towerKills.Add(t, tKills);
        }

        consumableKills = new Dictionary<string, ConsumableKills>();
        // One tally for every consumable in the data model, not only the ones the player owns.
        foreach (ConsumableDM cons in ClientDataModel.current.consumablesDM.Values)
        {
            ConsumableKills cKills = new ConsumableKills();
            cKills.enemies = new Dictionary<string, int>();
            cKills.spawns = new Dictionary<string, int>();
            consumableKills.Add(cons.id, cKills);
        }

        // load all the UI and in-level decoration
        UIManager.instance.SetGameType ();
        
        // Must come before PreloadAssetBundles, which loads models only for the towers chosen
        // here.
        InitializeAvailableTowers();

        // The per-mission lists are recreated on each configuration, so nothing carries over from
        // a previous mission.
        seenEnemies = new List<string> ();

        towerPlacements = new List<TowerPlacement>();
        towerSales = new List<TowerPlacement>();
        soldTowerSpotIds = new List<string>();
        upgradedTowerSpots = new Dictionary<string,UpgradedTowerSpots>();
        spawnedEnemies = new Dictionary<string, int>();

        

        // The mission clock starts here, before the heavier coroutines below, so loading time is
        // counted in elapsedTime and timeSpent.
        startTime = Singleton<MiniGameRealTime>.instance.time;

        // Created before any wave or frenzy code can touch it; the frenzy and upgrade setters and
        // every report call rely on it.
        reportGatherer = new ReportingUtils.MinigameReport();
        reportGatherer.missionDM = missionDM;
        reportGatherer.missionUid = model.missionUid;
        reportGatherer.fastForward = false;

        // launch the sun, moon, earth formation
        yield return StartCoroutine (MissionController.instance.InitializeCoroutine(model.missionId, model.difficulty));
        // The arsenal is configured with the same deck that the kill tallies were built from.
        Arsenal.instance.Configure(selectedDeck);

        // velvet rope
        ConfigureRuleBook();

        ConfigureSpecialWaveManager();

        // Pre-load asset bundles
        yield return StartCoroutine(PreloadAssetBundles());

        // prepare FX for skills
        yield return StartCoroutine (CacheHeroSkillsCoroutine ());
        // Effects are warmed up by creating each asset once and destroying it; see
        // CreateAssetForCacheCoroutine.
        yield return StartCoroutine (CacheEnemySkillsCoroutine (model.missionDefinition));

        Director.instance.Initialize ();
        ConsumablesUIManager.instance.Init ();
        // level rendering complete, set up the rules
        ruleBook.Initialize ();
        // Records the buildable spots that start blocked, before any tower is placed.
        reportGatherer.CalculateTowerBlockedSlots(MissionController.instance.map.buildableSpots);
        
        // Passive items are created before the BEGIN_MISSION consumables are fired.
        AttachPassiveConsumibles();
        
        ConsumableFactory.instance.FireConsumables(SkillTriggerType.BEGIN_MISSION);

        Singleton<AchievementUtils>.instance.currentPopup = AchievementUtils.AchievementUtilsPopUp.NONE;

        // From here WaitForConfigure returns; the remaining steps only report, show the debug
        // label and start an async asset load.
        isConfigured = true;
        
        /* ARENA reporting stuff */
        if (IsPlayingEventOfType(SWTDEventType.ARENA))
        {
            // Arena runs report their pre-built towers once, at setup.
            Reporting.EventArenaTowers(model.missionUid, reportGatherer.preBuiltTowers);
        }

        UIManager.instance.ShowDebugLabel();

        // Starts an asynchronous load, so terrainTapHandler may still be null right after
        // configuration finishes.
        ConfigureWaveStringAndTerrainTapAsset();
    }
    
    /// <summary>
    /// Plays the rule book's intro, then starts either the arena flow or the standard wave markers;
    /// input is initialized only after that.
    /// </summary>
    public IEnumerator IntroCoroutine ()
	{
		yield return StartCoroutine(ruleBook.PlayMissionIntro());
        if (IsPlayingEventOfType(SWTDEventType.ARENA))
        {
            StartArenaMiniGame();
        }
        else
        {
            StartMinigame();
        }
        InputManager.instance.Initialize ();
	}

    /// <summary>
    /// Lets other coroutines yield on configuration finishing; it checks the flag once per frame.
    /// </summary>
    public IEnumerator WaitForConfigure ()
	{
		while (!isConfigured)
			yield return null;
	}
    
    /// <summary>
    /// Fills availableTowersToBuild by mode. With arena data and tower setups present, a weighted
    /// random setup decides. Otherwise a challenge may block towers, and the unlocked set comes
    /// from the player's completed missions plus the current one, or is every tower for editor runs
    /// and unfinished tutorials.
    /// </summary>
    void InitializeAvailableTowers() 
    {
        availableTowersToBuild = new Dictionary<string, TowerDM>();
        blockedTowersToBuild = new Dictionary<string, TowerDM>();
        // Arena Towers
        if (model.arenaDm != null && ClientDataModel.current.towerSetupsDM != null 
            && ClientDataModel.current.towerSetupsDM.Count > 0)
        {
            List<TowerSetupDM> towerSetups = ClientDataModel.current.towerSetupsDM.Values.ToList();
            // Weights are rounded up to integers for the random pick, so a weight of 0.2 counts as
            // 1.
            TowerSetupDM towerSetup = towerSetups.Random(s => s.weight.CeilToInt());
            // The chosen setup id is written back into the model so later code can tell which
            // setup was used.
            model.arenaTowerSetId = towerSetup.id;
            ArenaTowerSetupDetail[] towerSetiupDetails = ClientDataModel.current.towerSetupsDM[model.arenaTowerSetId].towerSetupDetails; 
            for (int i = 0; i < towerSetiupDetails.Length; i++)
            {
                // Tower ids missing from the data model are logged and skipped rather than
                // stopping the mission.
                TowerDM towerDM = ClientDataModel.current.towersDM.TryGetValue(towerSetiupDetails[i].towerId);
                if (towerDM != null)
                {
                    availableTowersToBuild[towerDM.id] = towerDM;
                }
                else
                {
                    Log.Warning("Trying to unlock a tower that doesn't exists... towerId: {0}", towerSetiupDetails[i].towerId);
                }
            }
        }
        else
        {
            // Challenge Towers (and Story Towers)
            if (IsPlayingEventOfType(SWTDEventType.CHALLENGE))
            {
                AllowedTowersChallengeTypeDM towersDM = null;
                towersDM = model.challengeDm.GetChallengeTypeDM<AllowedTowersChallengeTypeDM>();
                if (towersDM != null)
                {
                    foreach (TowerDM tower in ClientDataModel.current.towersDM.Values)
                    {
                        if (towersDM.IsTowerAllowed(tower.id)) continue;

                        blockedTowersToBuild.Add(tower.id, tower);
                    }
                }
            }
            
            UserProfile profile = Singleton<UserProfileManager>.instance.userProfile;
            ForceSide side = profile.currentSide;
            
            ClientDataModel data = ClientDataModel.current;
            if (data.towersUnlockedByMissionDM != null &&
                data.towersUnlockedByMissionDM.Count > 0)
            {
                

                // Editor runs and players still in the tutorial get every tower, using the data
                // model's own dictionary instead of a filtered copy.
                if (model.startedFromEditor || !TutorialState.IsDone)
                {
                    availableTowersToBuild = data.towersDM;
                    Log.Debug("All towers unlocked!");
                }
                else 
                {
                    // Missions are unlocked in the order the profile's values enumerate;
                    // AddUnlockedTowers ignores towers that are already present.
                    if (profile.missions != null && profile.missions.Count > 0)
                    {
                        MissionProgress[] missions = profile.missions.Values.ToArray();
                        for (int i = 0; i < missions.Length; i++)
                        {
                            
                            // towers are not unlocked for this mission
                            if (!data.towersUnlockedByMissionDM.ContainsKey(missions[i].id)) continue;
                            
                            // when changing the side at the island selection areas, the stats are not upated 
                            if (missions[i].forceSide != side) continue;

                            // ok, unlock this guy!
                            AddUnlockedTowers (missions[i].id);
                        }
                    }

                    // The current mission's own unlocks are added even if the player has never
                    // finished it.
                    if (data.towersUnlockedByMissionDM.ContainsKey(missionDM.id)) {
                        AddUnlockedTowers (missionDM.id);
                    }
                }
            }
            else
            {
                // With no unlock data at all the dictionary stays empty, so no tower can be built.
                Log.Warning("No towersUnlockedByMission data. Starting mission with no towers!");
            }
        }
    }

    /// <summary>
    /// Adds the towers unlocked by one mission; callers check that the mission id exists, because
    /// the lookup below uses the indexer.
    /// </summary>
    void AddUnlockedTowers (string missionId)
    {

        // is there anything to unlock?
        TowersUnlockedByMissionDM list = ClientDataModel.current.towersUnlockedByMissionDM[missionId];
        // A missing entry or an empty tower list unlocks nothing.
        if (list == null || list.towerIds == null || list.towerIds.Length == 0) return;

        // ok, unlock each one of them
        for (int i = 0; i < list.towerIds.Length; i++)
        {
            string towerId = list.towerIds[i];
            // Blank and whitespace-only ids are logged with their position and skipped.
            if (string.IsNullOrEmpty(towerId) || string.IsNullOrEmpty(towerId.Trim()))
            {
                Log.Error("Empty unlock data for mission: {0}, position: {1}", missionId, i);
                continue;
            }

            // Skipping ids already present keeps Add from throwing when several missions unlock
            // the same tower.
            if (availableTowersToBuild.ContainsKey(towerId)) continue;

            availableTowersToBuild.Add(towerId, ClientDataModel.current.towersDM[towerId]);
        }
    }

    /// <summary>
    /// Creates one consumable for each passive item chosen for the run; the items are looked up by
    /// id with the indexer.
    /// </summary>
    private void AttachPassiveConsumibles()
    {
        if (model.selectedPassiveItems != null)
        {
            foreach (string pItemId in model.selectedPassiveItems)
            {
                ConsumableFactory.instance.CreateConsumable(ClientDataModel.current.passiveItemsDM[pItemId]);
            }
        }
    }

    /// <summary>
    /// Runs for each spawned enemy: hooks up the death and escape handlers, lets the rule book
    /// configure it, and, in non-event missions, shows the new-enemy panel the first time an enemy
    /// type appears.
    /// </summary>
    void ConfigureEnemy (EnemyEntity enemy)
	{
        enemy.onDeath += EnemyDeathHandler;
        enemy.onEscape += EnemyEscapedHandler;
        ruleBook.ConfigureEnemy(enemy);

        // No tips in special Missions or challenges/arenas
        if (IsPlayingEventOfType(SWTDEventType.CHALLENGE) || IsPlayingEventOfType(SWTDEventType.ARENA)) return;

        // Only the first enemy of each type in this mission is checked, so the panel appears at
        // most once per type per mission.
        if (!seenEnemies.Contains (enemy.enemyDM.id)) {
            seenEnemies.Add (enemy.enemyDM.id);
            // ok, new enemy in town; if it's never been seen by the player, show some info
            if (TutorialState.IsDone) {
                // The panel shows only when the player has finished the tutorial and the enemy is
                // absent from their collection; a null collection shows nothing.
                string[] enemiesCollection = UserProfileManager.instance.userProfile.enemiesCollection;
                if (enemiesCollection != null && !enemiesCollection.Contains (enemy.enemyDM.id)) {
                    UIManager.instance.ShowNewEnemy (enemy.enemyDM);
                }
            }
        }
	}

    /// <summary>
    /// Warms up one effect asset: loads it into a temporary object, disables its frame events so
    /// they do not run, waits one frame and destroys the object.
    /// </summary>
    IEnumerator CreateAssetForCacheCoroutine(string assetName, int bundleId)
    {
        GameObject go = new GameObject();
        PrefabProxy pProxy = go.AddComponent<PrefabProxy>();
        yield return StartCoroutine(pProxy.ChangeAssetCoroutine(assetName, bundleId, -1, true));
        TexturePackerFrameEvent[] frameEvents = pProxy.GetComponentsInChildren<TexturePackerFrameEvent>();
        foreach (TexturePackerFrameEvent frameEvent in frameEvents) {
            frameEvent.enabled = false;
        }
        // The one-frame wait keeps the object alive through one update before it is destroyed.
        yield return null;
        Destroy(go);
    }
    
    /// <summary>
    /// Warms up the skill effects of every deck hero, one after another; an empty deck does
    /// nothing.
    /// </summary>
    IEnumerator CacheHeroSkillsCoroutine ()
	{
        // iterate over the heroes in the play deck and grab all the skill FX
        foreach (HeroInstance heroInstance in selectedDeck.Values)
        {
            yield return PreLoadAssetsFromSkillDM(heroInstance.skillDM);
        }
    }
	
    /// <summary>
    /// Walks mission waves, then subwaves, enemy groups, enemy chunks, enemies and their skills,
    /// warming up each skill's effects. Missing wave, subwave, group or enemy entries are skipped,
    /// with warnings for the last two, so bad data never stops loading.
    /// </summary>
    IEnumerator CacheEnemySkillsCoroutine (MiniGameSceneController.MissionDefinition missionDefinition) {
        if (missionDefinition.missionDm == null || missionDefinition.missionDm.waveIds == null || missionDefinition.missionDm.waveIds.Length == 0) {
            Log.Warning(this, "Unable to cache enemy effect prefabs ... mission is null or there are no waves in the given mission");
            yield break;
        }

        // Wave ids with no wave definition are skipped silently.
        for (int index = 0, max = missionDefinition.missionDm.waveIds.Length; index < max; index++) {
            WaveDM waveDefinition = missionDefinition.wavesDM.TryGetValue(missionDefinition.missionDm.waveIds[index]);

            if (waveDefinition == null) continue;

            for (int subWaveIndex = 0, subWaveCount = waveDefinition.subwaveIds.Length; subWaveIndex < subWaveCount; subWaveIndex++)
            {
                SubwaveDM subWaveInfo = missionDefinition.subWavesDM.TryGetValue(waveDefinition.subwaveIds[subWaveIndex]);
                if (subWaveInfo == null) continue;

                EnemyGroupDM enemyGroupInfo = missionDefinition.enemyGroupsDM.TryGetValue(subWaveInfo.enemyGroupId);
                if (enemyGroupInfo == null || enemyGroupInfo.enemyChunks == null || enemyGroupInfo.enemyChunks.Length == 0) {
                    Log.Warning("given enemy group [{0}] is null or doesn't have enemy chunk data ...", subWaveInfo.enemyGroupId);
                    continue;
                }

                for (int enemyChunkIndex = 0, enemyChunkCount = enemyGroupInfo.enemyChunks.Length; enemyChunkIndex < enemyChunkCount; enemyChunkIndex++) {
                    EnemyDM enemyInfo = ClientDataModel.current.enemiesDM.TryGetValue(enemyGroupInfo.enemyChunks[enemyChunkIndex].enemyId);
                    if (enemyInfo == null) {
                        Log.Warning("Unable to fetch enemy data from enemy id: {0}", enemyGroupInfo.enemyChunks[enemyChunkIndex].enemyId);
                        continue;                        
                    }

                    if (enemyInfo.skillIds == null || enemyInfo.skillIds.Length == 0) continue;

                    for (int skillIndex = 0, skillCount = enemyInfo.skillIds.Length; skillIndex < skillCount; skillIndex++) {
                        SkillDM skillInfo = ClientDataModel.current.skillsDM.TryGetValue(enemyInfo.skillIds[skillIndex]);
                        Log.Debug("Processing skill for skill: {0}", enemyInfo.skillIds[skillIndex]);
                        // Each listed skill is warmed up separately, even when several enemies
                        // share it.
                        yield return StartCoroutine(PreLoadAssetsFromSkillDM(skillInfo));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Warms up up to four assets per effect (location, target, self and init), skipping empty
    /// names; a null skill or effect list does nothing.
    /// </summary>
    private IEnumerator PreLoadAssetsFromSkillDM(SkillDM skillDm) {
        if (skillDm == null ) yield break;
        if (skillDm.effectList == null) yield break;

        foreach (EffectDM effectDM in skillDm.effectList)
        {
            if (effectDM.asset == null ) continue;
            if (!string.IsNullOrEmpty(effectDM.asset.locationAssetName))
            {
                yield return StartCoroutine(CreateAssetForCacheCoroutine(effectDM.asset.locationAssetName, effectDM.asset.locationBundleId));
            }
            if (!string.IsNullOrEmpty(effectDM.asset.targetAssetName))
            {
                yield return StartCoroutine(CreateAssetForCacheCoroutine(effectDM.asset.targetAssetName, effectDM.asset.targetBundleId));
            }
            if (!string.IsNullOrEmpty(effectDM.asset.selfAssetName))
            {
                yield return StartCoroutine(CreateAssetForCacheCoroutine(effectDM.asset.selfAssetName, effectDM.asset.selfBundleId));
            }
            if (!string.IsNullOrEmpty(effectDM.asset.initAssetName))
            {
                yield return StartCoroutine(CreateAssetForCacheCoroutine(effectDM.asset.initAssetName, effectDM.asset.initBundleId));
            }
        }

    }
    
    /// <summary>
    /// Lazily builds the decoration bundle info from worldDM on the first call, and rebuilds it
    /// while its asset name is still empty.
    /// </summary>
    public AssetBundleInfo GetTowerDecorationAssetBundleinfo() {
        if (string.IsNullOrEmpty(towerDecorationABInfo.assetName)) {
            towerDecorationABInfo = new AssetBundleInfo {
                                                            assetName = worldDM.towerDecorationAssetName
                                                            , bundleId = worldDM.towerDecorationBundle
                                                        };
        }
        
        return towerDecorationABInfo;
    }

    /// <summary>
    /// Collects every bundle the mission may need into one list, then hands it to the
    /// AssetBundleManager. Sources: the challenge's blocked-spot marker, tower decoration, tutorial
    /// popups, deck heroes, every enemy in every wave, wave dialog sounds, available and pre-built
    /// towers with their spawns, store and passive consumables, the effects of all gathered skills,
    /// terrain tap and arena extras.
    /// </summary>
    IEnumerator PreloadAssetBundles()
    {
        // This method signature needs massive refactoring in the guts from the layers below where the requests do not make sense
        List<AssetBundleInfo> assetsToLoad = new List<AssetBundleInfo>();
        List<SkillDM> enemySkillsDM = new List<SkillDM>();

        // The blocked-spot asset is needed only when a challenge locks tower spots.
        if (IsPlayingEventOfType(SWTDEventType.CHALLENGE))
        {
            LockedTowerSpotsChallengeTypeDM towerSpotsDM = null;
            towerSpotsDM = model.challengeDm.GetChallengeTypeDM<LockedTowerSpotsChallengeTypeDM>();
            if (towerSpotsDM != null)
            {
                assetsToLoad.Add(new AssetBundleInfo
                {
                    assetName = ClientDataModel.current.generalConfigDM.blockedTowerSpotAssetName,
                    bundleId = ClientDataModel.current.generalConfigDM.blockedTowerSpotBundleId
                });
            }
        }
        
        assetsToLoad.Add(GetTowerDecorationAssetBundleinfo());

        foreach (DynamicTutorialsDM tutorial in ClientDataModel.current.dynamicTutorialsDM.Values)
        {

            // Add arena tutorial always
            if (IsPlayingEventOfType(SWTDEventType.ARENA) && tutorial.groupKey == ClientDataModel.current.arenaControlVarsDM.dynamicTutorialGroupKey)
            {
                // The arena tutorial group is always loaded in arenas, whatever mission it belongs
                // to and whether it was already completed.
                AssetBundleDataDM[] bundleData = tutorial.popups;
                for (int i = 0; i < bundleData.Length; i++)
                {
                    AssetBundleDataDM data = bundleData[i];
                    if (!string.IsNullOrEmpty(data.assetName))
                    {
                        assetsToLoad.Add(new AssetBundleInfo
                        {
                            assetName = data.assetName,
                            bundleId = data.bundleId
                        });
                    }
                }
                // Skips the mission and completion checks below, which apply only to the other
                // tutorials.
                continue;
            }

            // Other tutorials load only when tied to this mission on either side and not yet
            // completed.
            if (tutorial.darkside_missionId != missionDM.id && tutorial.lightside_missionId != missionDM.id)
            {
                continue;
            }
            if (Singleton<DynamicTutorialsState>.instance.isStepCompleted(tutorial.id))
            {
                continue;
            }

            AssetBundleDataDM[] bundleData2 = tutorial.popups;
            for (int i = 0; i < bundleData2.Length; i++)
            {
                AssetBundleDataDM data = bundleData2[i];
                if (!string.IsNullOrEmpty(data.assetName))
                {
                    assetsToLoad.Add(new AssetBundleInfo
                    {
                        assetName = data.assetName,
                        bundleId = data.bundleId
                    });
                }
            }
        }

        // Each deck hero adds its model, its attack sounds and its skill; the skill list collects
        // hero, tower and item skills as well as enemy skills despite its name.
        foreach (HeroInstance heroInstance in selectedDeck.Values)
        {
            assetsToLoad.Add(new AssetBundleInfo
            {
                assetName = heroInstance.heroDM.assetName,
                bundleId = heroInstance.heroDM.bundleId
            });
            ExtractSoundABInfoFromEntity(assetsToLoad, heroInstance.heroDM);
            enemySkillsDM.Add(heroInstance.skillDM);
        }

        // These lookups use indexers, so every wave, subwave, group and enemy listed by the
        // mission must exist in the data.
        foreach (string waveId in missionDM.waveIds)
        {
            WaveDM w = model.missionDefinition.wavesDM[waveId];
            foreach (string subwaveId in w.subwaveIds)
            {
                SubwaveDM subwave = model.missionDefinition.subWavesDM[subwaveId];
                EnemyGroupDM EnemyGroup = model.missionDefinition.enemyGroupsDM[subwave.enemyGroupId];
                foreach (EnemyChunkDM enemyChunk in EnemyGroup.enemyChunks)
                {
                    EnemyDM enemy = ClientDataModel.current.enemiesDM[enemyChunk.enemyId];
                    assetsToLoad.Add(new AssetBundleInfo
                    {
                        assetName = enemy.assetName,
                        bundleId = enemy.bundleId
                    });
                    // The portrait lives in a separate bundle from the enemy's model.
                    assetsToLoad.Add(new AssetBundleInfo
                    {
                        assetName = enemy.portraitAssetName,
                        bundleId = enemy.metaGameBundleId
                    });
                    ExtractSoundABInfoFromEntity(assetsToLoad, enemy);
                    
                    string[] skillIds = enemy.skillIds;
                    for (int i = 0; i < skillIds.Length; i++)
                    {
                        string skillId = skillIds[i];
                        SkillDM skill;
                        // Blank skill ids and ids missing from the skill data are skipped.
                        if (string.IsNullOrEmpty(skillId) || !ClientDataModel.current.skillsDM.TryGetValue(skillId, out skill)) continue;
                        
                        enemySkillsDM.Add(skill);
                    }
                }
            }
            // A wave dialog adds its sound only when the sound entry exists and has a name.
            WaveDialogDM waveDialogDM = ClientDataModel.current.waveDialogsDM.TryGetValue(w.id);
            if (waveDialogDM != null)
            {
                GeneralSoundDM soundDM = ClientDataModel.current.generalSoundsDM.TryGetValue(waveDialogDM.soundId);
                if (soundDM != null && !string.IsNullOrEmpty(soundDM.assetName))
                {
                    assetsToLoad.Add(new AssetBundleInfo { assetName = soundDM.assetName, bundleId = soundDM.bundleId });
                }
            }
        }


        // Available towers come first; pre-built towers are then added when not already in the
        // list, so each tower model is loaded once.
        List<TowerDM> towerDMsToLoad = new List<TowerDM>();

        towerDMsToLoad.AddRange(availableTowersToBuild.Values);
        
        foreach (PreBuiltEntityDM perBuiltEntity in ClientDataModel.current.preBuiltEntitiesDM.Values)
        {
            // Every pre-built entity in the data model is included, not only those on this map.
            TowerDM towerDM = ClientDataModel.current.towersDM[perBuiltEntity.towerId];
            if (towerDMsToLoad.Contains(towerDM)) continue;

            towerDMsToLoad.Add(towerDM);
        }
        
        foreach (TowerDM tower in towerDMsToLoad) 
        {
            // Tower and spawn models are chosen by the faction of the mission's world.
            assetsToLoad.Add(tower.GetAssetInfo(missionDM.worldDM.faction));
            ExtractSoundABInfoFromEntity(assetsToLoad, tower);
            
            SkillDM currentSkillDM;
            if (!string.IsNullOrEmpty(tower.skillId) && 
                ClientDataModel.current.skillsDM.TryGetValue(tower.skillId, out currentSkillDM))
            {
                enemySkillsDM.Add(currentSkillDM);
            }

            SpawnEntityDM spawnEntityDM;
            // A tower that spawns units also loads the spawn's model, sounds and skill.
            if (!string.IsNullOrEmpty(tower.spawnEntityId)
                && ClientDataModel.current.spawnsDM.TryGetValue(tower.spawnEntityId, out spawnEntityDM))
            {
                assetsToLoad.Add(spawnEntityDM.GetAssetInfo(missionDM.worldDM.faction));
                ExtractSoundABInfoFromEntity(assetsToLoad, spawnEntityDM);
                if (!string.IsNullOrEmpty(spawnEntityDM.skillId) 
                    && ClientDataModel.current.skillsDM.TryGetValue(spawnEntityDM.skillId, out currentSkillDM))
                {
                    enemySkillsDM.Add(currentSkillDM);
                }
            }
        }

        // Store consumables are included only when they have a consumable entry.
        foreach (string consumableId in ClientDataModel.current.consumablesStoreItems.Keys)
        {
            ConsumableDM consumableDM;
            if (!ClientDataModel.current.consumablesDM.TryGetValue(consumableId, out consumableDM)) continue;
            
            enemySkillsDM.Add(consumableDM.skillDM);
        }

        if (model.selectedPassiveItems != null)
        {
            foreach (string passiveItemId in model.selectedPassiveItems)
            {
                PassiveItemDM consumableDM = ClientDataModel.current.passiveItemsDM[passiveItemId];
                enemySkillsDM.Add(consumableDM.skillDM);
            }
        }

        // Skills are expanded only here, after all sources have been gathered, so each skill,
        // effect, status and spawn is visited once.
        assetsToLoad.AddRange(ExtractABInfoFromSkills(enemySkillsDM));
        assetsToLoad.Add(new AssetBundleInfo { assetName = worldDM.terrainTapAssetName, bundleId = worldDM.terrainTapBundle });

        // Arena missions also load the tower repair screen and four crowd sounds, each only when
        // its data entry exists and has a name.
        if (IsPlayingEventOfType(SWTDEventType.ARENA))
        {
            // Repair asset
            ArenaControlVarsDM arenaControlVars = ClientDataModel.current.arenaControlVarsDM;
            AssetScreenDM repairTowerScreen = ClientDataModel.current.generalAssetsDM.TryGetValue(arenaControlVars.towerRepairAssetId);
            if (repairTowerScreen != null && !string.IsNullOrEmpty(repairTowerScreen.assetName))
            {
                assetsToLoad.Add(new AssetBundleInfo { assetName = repairTowerScreen.assetName, bundleId = repairTowerScreen.bundleId });
            }
            // Crowd cheering sound fx
            GeneralSoundDM sfxDM = ClientDataModel.current.generalSoundsDM.TryGetValue(arenaControlVars.crowdSfx);
            if (sfxDM != null && !string.IsNullOrEmpty(sfxDM.assetName))
            {
                assetsToLoad.Add(new AssetBundleInfo { assetName = sfxDM.assetName, bundleId = sfxDM.bundleId });
            }
            sfxDM = ClientDataModel.current.generalSoundsDM.TryGetValue(arenaControlVars.crowdWaveStartSfx);
            if (sfxDM != null && !string.IsNullOrEmpty(sfxDM.assetName))
            {
                assetsToLoad.Add(new AssetBundleInfo { assetName = sfxDM.assetName, bundleId = sfxDM.bundleId });
            }
            sfxDM = ClientDataModel.current.generalSoundsDM.TryGetValue(arenaControlVars.crowdHeroDeathSfx);
            if (sfxDM != null && !string.IsNullOrEmpty(sfxDM.assetName))
            {
                assetsToLoad.Add(new AssetBundleInfo { assetName = sfxDM.assetName, bundleId = sfxDM.bundleId });
            }
            sfxDM = ClientDataModel.current.generalSoundsDM.TryGetValue(arenaControlVars.crowdFrenzySfx);
            if (sfxDM != null && !string.IsNullOrEmpty(sfxDM.assetName))
            {
                assetsToLoad.Add(new AssetBundleInfo { assetName = sfxDM.assetName, bundleId = sfxDM.bundleId });
            }
        }

        // Drops entries with no bundle (-1) or no name, which covers data slots left blank in any
        // of the sources above.
        assetsToLoad.RemoveAll(item => item.bundleId == -1 || string.IsNullOrEmpty(item.assetName));

        yield return StartCoroutine(AssetBundleManager.instance.PreloadAssetBundles(assetsToLoad, false));
    }

    /// <summary>
    /// Gathers bundle info from a list of skills, walking effects, statuses and spawns. The visited
    /// lists are shared across the whole call, so anything reached twice is handled once, and a
    /// skill that leads back to itself through a spawn does not recurse forever.
    /// </summary>
    List<AssetBundleInfo> ExtractABInfoFromSkills(List<SkillDM> skills)
    {
        List<AssetBundleInfo> assetsInfo = new List<AssetBundleInfo>();
        List<SkillDM> processedSkills = new List<SkillDM>();
        List<EffectDM> processedEffects = new List<EffectDM>();
        List<StatusDM> processedStatuses = new List<StatusDM>();
        List<string> processedSpawnIds = new List<string>();
        foreach (var skillDM in skills)
        {
            ExtractABInfoFromSkill(skillDM, assetsInfo, processedSkills, processedEffects, processedStatuses, processedSpawnIds);
        }
        return assetsInfo;
    }



    /// <summary>
    /// Marks the skill visited before walking its effects, which stops the recursion when a spawned
    /// unit's skill leads back here.
    /// </summary>
    void ExtractABInfoFromSkill(SkillDM skillDM, List<AssetBundleInfo> assetsInfo, List<SkillDM> processedSkills, List<EffectDM> processedEffects, List<StatusDM> processedStatuses, List<string> processedSpawnIds)
    {
        if (processedSkills.Contains(skillDM))
        {
            return;
        }
        processedSkills.Add(skillDM);
        foreach (EffectDM effectDM in skillDM.effectList)
        {
            ExtractABInfoFromEffect(effectDM, assetsInfo, processedSkills, processedEffects, processedStatuses, processedSpawnIds);
        }
    }

    /// <summary>
    /// Adds the effect's four asset slots and all its sounds, then follows its statuses and its
    /// spawn id; each effect is handled once per extraction.
    /// </summary>
    void ExtractABInfoFromEffect(EffectDM effectDM, List<AssetBundleInfo> assetsInfo, List<SkillDM> processedSkills, List<EffectDM> processedEffects, List<StatusDM> processedStatuses, List<string> processedSpawnIds)
    {
        if (processedEffects.Contains(effectDM))
        {
            return;
        }
        processedEffects.Add(effectDM);
        if (effectDM.asset != null)
        {
            if (!string.IsNullOrEmpty(effectDM.asset.locationAssetName))
            {
                assetsInfo.Add(new AssetBundleInfo
                {
                    assetName = effectDM.asset.locationAssetName,
                    bundleId = effectDM.asset.locationBundleId
                });
            }
            if (!string.IsNullOrEmpty(effectDM.asset.targetAssetName))
            {
                assetsInfo.Add(new AssetBundleInfo
                {
                    assetName = effectDM.asset.targetAssetName,
                    bundleId = effectDM.asset.targetBundleId
                });
            }
            if (!string.IsNullOrEmpty(effectDM.asset.selfAssetName))
            {
                assetsInfo.Add(new AssetBundleInfo
                {
                    assetName = effectDM.asset.selfAssetName,
                    bundleId = effectDM.asset.selfBundleId
                });
            }
            if (!string.IsNullOrEmpty(effectDM.asset.initAssetName))
            {
                assetsInfo.Add(new AssetBundleInfo
                {
                    assetName = effectDM.asset.initAssetName,
                    bundleId = effectDM.asset.initBundleId
                });
            }
            // Sound entries are added without checks here; blank names or bundle ids are removed
            // later by the filter in PreloadAssetBundles.
            foreach (var soundAssetDM in effectDM.asset.soundAssetList)
            {
                assetsInfo.Add(new AssetBundleInfo
                {
                    assetName = soundAssetDM.soundAssetName,
                    bundleId = soundAssetDM.soundAssetBundleId
                });
            }
        }
        if (effectDM.statusList != null)
        {
            foreach (var status in effectDM.statusList)
            {
                ExtractABInfoFromStatus(status, assetsInfo, processedSkills, processedEffects, processedStatuses, processedSpawnIds);
            }
        }
        if (!string.IsNullOrEmpty(effectDM.spawnId))
        {
            ExtractABInfoFromSpawnId(effectDM.spawnId, assetsInfo, processedSkills, processedEffects, processedStatuses, processedSpawnIds);
        }
    }

    /// <summary>
    /// Resolves a spawn id first as an enemy, then as a spawn entity, and gathers its model, sounds
    /// and skills. The id is marked visited before the lookup, so an unknown id is tried only once.
    /// </summary>
    void ExtractABInfoFromSpawnId(string spawnId, List<AssetBundleInfo> assetsInfo, List<SkillDM> processedSkills, List<EffectDM> processedEffects, List<StatusDM> processedStatuses, List<string> processedSpawnIds)
    {
        if (processedSpawnIds.Contains(spawnId))
        {
            return;
        }
        processedSpawnIds.Add(spawnId);
        SpawnEntityDM spawnDM;
        EnemyDM monsterDM;
        // An id present in both tables is treated as an enemy.
        if (ClientDataModel.current.enemiesDM.TryGetValue(spawnId, out monsterDM))
        {
            assetsInfo.Add(new AssetBundleInfo { assetName = monsterDM.assetName, bundleId = monsterDM.bundleId });
            assetsInfo.Add(new AssetBundleInfo { assetName = monsterDM.portraitAssetName, bundleId = monsterDM.metaGameBundleId });
            ExtractSoundABInfoFromEntity(assetsInfo, monsterDM);
            foreach (string skillId in monsterDM.skillIds)
            {
                SkillDM skillDM;
                if (string.IsNullOrEmpty(skillId) || !ClientDataModel.current.skillsDM.TryGetValue(skillId, out skillDM))
                {
                    continue;
                }
                ExtractABInfoFromSkill(skillDM, assetsInfo, processedSkills, processedEffects, processedStatuses, processedSpawnIds);
            }
            ExtractSoundABInfoFromEntity(assetsInfo, monsterDM);
        }
        else if (ClientDataModel.current.spawnsDM.TryGetValue(spawnId, out spawnDM))
        {
            assetsInfo.Add(spawnDM.GetAssetInfo(missionDM.worldDM.faction));
            ExtractSoundABInfoFromEntity(assetsInfo, spawnDM);
            SkillDM skillDM;
            if (!string.IsNullOrEmpty(spawnDM.skillId) && ClientDataModel.current.skillsDM.TryGetValue(spawnDM.skillId, out skillDM))
            {
                ExtractABInfoFromSkill(skillDM, assetsInfo, processedSkills, processedEffects, processedStatuses, processedSpawnIds);
            }
        }
    }

    /// <summary>
    /// The four overloads read the same five attack-sound slots from each entity type.
    /// </summary>
    void ExtractSoundABInfoFromEntity(List<AssetBundleInfo> assetsInfo, HeroDM datamodel)
    {
        ExtractSoundABInfoFromAttackSoundDM(assetsInfo, datamodel.onStartNormalAttackSoundDM);
        ExtractSoundABInfoFromAttackSoundDM(assetsInfo, datamodel.onStartSpecialattackSoundDM);
        ExtractSoundABInfoFromAttackSoundDM(assetsInfo, datamodel.onFireNormalAttackSoundDM);
        ExtractSoundABInfoFromAttackSoundDM(assetsInfo, datamodel.onFireSpecialAttackSoundDM);
        ExtractSoundABInfoFromAttackSoundDM(assetsInfo, datamodel.onHitNormalattackSoundDM);
    }
    void ExtractSoundABInfoFromEntity(List<AssetBundleInfo> assetsInfo, EnemyDM datamodel)
    {
        ExtractSoundABInfoFromAttackSoundDM(assetsInfo, datamodel.onStartNormalAttackSoundDM);
        ExtractSoundABInfoFromAttackSoundDM(assetsInfo, datamodel.onStartSpecialattackSoundDM);
        ExtractSoundABInfoFromAttackSoundDM(assetsInfo, datamodel.onFireNormalAttackSoundDM);
        ExtractSoundABInfoFromAttackSoundDM(assetsInfo, datamodel.onFireSpecialAttackSoundDM);
        ExtractSoundABInfoFromAttackSoundDM(assetsInfo, datamodel.onHitNormalattackSoundDM);
    }
    void ExtractSoundABInfoFromEntity(List<AssetBundleInfo> assetsInfo, SpawnEntityDM datamodel)
    {
        ExtractSoundABInfoFromAttackSoundDM(assetsInfo, datamodel.onStartNormalAttackSoundDM);
        ExtractSoundABInfoFromAttackSoundDM(assetsInfo, datamodel.onStartSpecialattackSoundDM);
        ExtractSoundABInfoFromAttackSoundDM(assetsInfo, datamodel.onFireNormalAttackSoundDM);
        ExtractSoundABInfoFromAttackSoundDM(assetsInfo, datamodel.onFireSpecialAttackSoundDM);
        ExtractSoundABInfoFromAttackSoundDM(assetsInfo, datamodel.onHitNormalattackSoundDM);
    }
    void ExtractSoundABInfoFromEntity(List<AssetBundleInfo> assetsInfo, TowerDM datamodel)
    {
        ExtractSoundABInfoFromAttackSoundDM(assetsInfo, datamodel.onStartNormalAttackSoundDM);
        ExtractSoundABInfoFromAttackSoundDM(assetsInfo, datamodel.onStartSpecialattackSoundDM);
        ExtractSoundABInfoFromAttackSoundDM(assetsInfo, datamodel.onFireNormalAttackSoundDM);
        ExtractSoundABInfoFromAttackSoundDM(assetsInfo, datamodel.onFireSpecialAttackSoundDM);
        ExtractSoundABInfoFromAttackSoundDM(assetsInfo, datamodel.onHitNormalattackSoundDM);
    }

    /// <summary>
    /// Adds one bundle entry per named sound; a null slot, missing data or an empty array adds
    /// nothing.
    /// </summary>
    private void ExtractSoundABInfoFromAttackSoundDM(List<AssetBundleInfo> assetsInfo, AttackSoundDM attackSoundDM)
    {
        if (attackSoundDM == null) return;
        if (attackSoundDM.data == null) return;
        if (attackSoundDM.data.Length <= 0) return;
        foreach (AttackSoundData attackSoundData in attackSoundDM.data)
        {
            if (string.IsNullOrEmpty(attackSoundData.soundName)) continue;
            assetsInfo.Add(new AssetBundleInfo { assetName = attackSoundData.soundName, bundleId = attackSoundData.soundBundleId });
        }
    }

    /// <summary>
    /// A status contributes only through its effect, which goes through the shared effect walk.
    /// </summary>
    void ExtractABInfoFromStatus(StatusDM statusDM, List<AssetBundleInfo> assetsInfo, List<SkillDM> processedSkills, List<EffectDM> processedEffects, List<StatusDM> processedStatuses, List<string> processedSpawnIds)
    {
        if (processedStatuses.Contains(statusDM))
        {
            return;
        }
        processedStatuses.Add(statusDM);
        if (statusDM.effect != null)
        {
            ExtractABInfoFromEffect(statusDM.effect, assetsInfo, processedSkills, processedEffects, processedStatuses, processedSpawnIds);
        }
    }
    


    /// <summary>
    /// Picks the rule book from the mission type. Escape missions take their defense points from
    /// the mission, or from a challenge's defense-points rule when one exists; tutorial and unknown
    /// types only log an error and leave ruleBook as it was.
    /// </summary>
    void ConfigureRuleBook ()
	{
		switch (missionDM.missionType)
        {
			case MissionType.OBJECTIVE:
				ruleBook = new ObjectiveRuleBook ();
				break;

			case MissionType.ESCAPE:
                // Example: a mission with 20 defense points played as a challenge whose rule says
                // 10 starts with 10.
                int defensePoints = missionDM.defensePoints;
                if (IsPlayingEventOfType(SWTDEventType.CHALLENGE))
                {
                    DefensePointsChallengeTypeDM challengeDM = model.challengeDm.GetChallengeTypeDM<DefensePointsChallengeTypeDM>();
                    if (challengeDM != null)
                    {
                        defensePoints = challengeDM.defensePoints;
                    }
                }
                EscapeRuleBook escapeRuleBook = new EscapeRuleBook();
				escapeRuleBook.Configure(defensePoints);
				this.ruleBook = escapeRuleBook;
				break;

            case MissionType.ARENA:
                ArenaRuleBook aRuleBook = new ArenaRuleBook();
                this.ruleBook = aRuleBook;
                break;

            case MissionType.TUTORIAL:
            case MissionType.TUTORIAL_A:
            default: 
                Log.Error("ConfigureRuleBook... needs implementation");
                break;
        }
	}

    /// <summary>
    /// Challenges and arenas get their own special-wave managers; every other mission gets the base
    /// manager, which GameFinished still queries.
    /// </summary>
    void ConfigureSpecialWaveManager ()
    {
        if (IsPlayingEventOfType(SWTDEventType.CHALLENGE))
        {
            specialWaveManager = new ChallengeSpecialWaveManager();
        }
        else if (IsPlayingEventOfType(SWTDEventType.ARENA))
        {
            specialWaveManager = new ArenaSpecialWaveManager();
        }
        else
        {
            specialWaveManager = new SpecialWaveManager();
        }
    }
   
	/// <summary>
	/// Cycles the minigame speed 1, 2, 4, 8 and back to 1. A speed below 1 is first raised to 1 and
	/// then doubled, so 0.5 becomes 2; 8 or more goes straight back to 1.
	/// </summary>
	public void FastForward ()
	{
		if (Singleton<MiniGameRealTime>.instance.timeScale < 1.0f)
		{
			Singleton<MiniGameRealTime>.instance.timeScale = 1.0f;
		}
		if (Singleton<MiniGameRealTime>.instance.timeScale >= 8.0f)
		{
			Singleton<MiniGameRealTime>.instance.timeScale = 1.0f;
			return;
		}
		Singleton<MiniGameRealTime>.instance.timeScale *= 2.0f;
	}

    /// <summary>
    /// On an enemy's death, coins are paid and arena kills recorded, except for enemies created by
    /// a skill; the wave-anticipation check runs unless the dead enemy spawns others.
    /// </summary>
    void EnemyDeathHandler (InteracterEntity interacter)
	{
        EnemyEntity enemyEntity = interacter as EnemyEntity;
        // Enemies created by a skill give no coins and no arena points.
        if (!enemyEntity.createdFromSkill)
        {
            Wallet.instance.Deposit (enemyEntity.coinDrop);
            coinsAddedEnemyDeath += enemyEntity.coinDrop;

            if (IsPlayingEventOfType(SWTDEventType.ARENA))
            {
                AddGlobalArenaEnemyKill(enemyEntity);
            }
        }
        else
        {
            Log.Debug("EnemyDeathHandler: Not processing enemyId {0} because was created from skill ...", interacter.gameObject.name);
        }

		// An enemy that spawns more enemies on death would leave the wave unfinished, so the
		// anticipation check waits for those.
		if (!interacter.SpawnsEnemyOnDeath()) 
            CheckAnticipateWave();            
	}
    #region ARENA stuff
    /// <summary>
    /// Counts one arena kill for event points, bucketed by wave id, enemy id and whether the enemy
    /// had a retreat timer; kills made during frenzy go into frenzyKills.
    /// </summary>
    private void AddGlobalArenaEnemyKill(EnemyEntity enemy)
    {
        // Special-wave kills are left out; a stopped special wave is scored as a single bonus in
        // GetEstimatedTotalEventPoints.
        if (enemy.missionWaveId == this.model.specialWaveId)
        {
            return;
        }

        Dictionary<string, Dictionary<string, Dictionary<ArenaEnemyTimerType, int>>> currentKills = null;
        // The bucket depends on frenzy state at the moment of death, so one enemy type can appear
        // in both maps for the same wave.
        if (isFrenzyModeActive)
        {
            currentKills = frenzyKills;
        }
        else 
        {
            currentKills = regularKills;
        }
        
        if (! currentKills.ContainsKey(enemy.missionWaveId))
        {
            currentKills[enemy.missionWaveId] = new Dictionary<string, Dictionary<ArenaEnemyTimerType, int>>();
        }

        if (! currentKills[enemy.missionWaveId].ContainsKey(enemy.enemyDM.id))
        {
            currentKills[enemy.missionWaveId][enemy.enemyDM.id] = new Dictionary<ArenaEnemyTimerType, int>();
        }

        ArenaEnemyTimerType timerType = enemy.hasRetreatTimer ? ArenaEnemyTimerType.WITH_TIMER : ArenaEnemyTimerType.WITHOUT_TIMER;
        if (! currentKills[enemy.missionWaveId][enemy.enemyDM.id].ContainsKey(timerType))
        {
            currentKills[enemy.missionWaveId][enemy.enemyDM.id][timerType] = 0;
        }

        currentKills[enemy.missionWaveId][enemy.enemyDM.id][timerType]++;
    }
    #endregion

    /// <summary>
    /// An escaped enemy can also end a wave, so it runs the same check as a death.
    /// </summary>
    void EnemyEscapedHandler (CharacterEntity character)
	{
		CheckAnticipateWave();
	}

	/// <summary>
	/// When the current wave is fully cleared and more waves remain, raises onWaveFinished and
	/// pulls the next wave forward so it starts after only the preview time. Nothing happens during
	/// the tutorial, while enemies remain, or after the last wave.
	/// </summary>
	void CheckAnticipateWave ()
	{

        // We don't want to anticipate waves before begin mission b wave 4
        // since the intro it's customized to play this way (see TIME-TO-POWERS Intro)
        if (!TutorialState.IsDone) return;

        // um... ok; no more waves for this level?
        if (!MissionController.instance.HasPendingWaves()) return;
		// or, do I need to wait for more enemies on screen?
        if (EntityFactory.instance.enemiesCounter > 0) return;

        // Spawning may still be in progress even with no enemies alive, so the wave itself must
        // report that it is done.
        if (! MissionController.instance.currentWave.isDone) return;

        // notify observers that we have finish a wave
        if (this.onWaveFinished != null)
        {
            // In arenas HandleonWaveFinished listens here and triggers the next wave.
            this.onWaveFinished(MissionController.instance.currentWave, MissionController.instance.wavesSpawned);
        }

        // okay, let's retrieve all the spawns that are waiting to kick in
        float nextWaveTime = float.MaxValue;
        // Finds the earliest due time among unspawned waves, using the same formula the wave
        // schedule uses.
        foreach (Wave wave in MissionController.instance.waves)
        {
            if (wave.hasSpawned) continue;

            nextWaveTime = Math.Min (nextWaveTime, waveStartTime + wave.waveDM.delay - waveReducedTime);
        }

        // anticipate the next wave in as much time as we can without exceeding the wavePreviewDuration
        float reductionTimeAvailable = nextWaveTime - Singleton<MiniGameRealTime>.instance.time - ClientDataModel.current.missionsControlVarsDM.wavePreviewDuration - ClientDataModel.current.generalConfigDM.additionalWaveSpeedUpTime;
        // Example: next wave due at 60, time now 30, preview 10 and extra speed-up 5 give 15; the
        // clamp stops a wave that is already close from being pushed later.
        reductionTimeAvailable = Mathf.Clamp (reductionTimeAvailable, 0.0f, float.MaxValue);
        // Adding 15 in that example moves the due time to 45, so the wave arrives 15 seconds from
        // now, exactly the preview plus the extra time.
        waveReducedTime += reductionTimeAvailable;
    }

    /// <summary>
    /// Counts down the mission's remaining subwaves before asking the special-wave manager whether
    /// the special wave is over.
    /// </summary>
    public void CheckSpecialWaveFinished(Subwave subwave)
    {
        MissionController.instance.remaningSubwaves--;
        specialWaveManager.CheckSpecialWaveFinished();
    }

    public void CreateSpecialWave()
    {
        StartCoroutine(specialWaveManager.CreateSpecialWaveCoroutine());
    }

    /// <summary>
    /// Ends the mission with a result, except when a challenge is won and its special wave has
    /// neither been created nor escaped: then the special wave is started and play continues. A
    /// later call, once the wave exists, passes that check and finishes normally.
    /// </summary>
    public void GameFinished (MissionResult mResult)
	{
        if (mResult == MissionResult.WIN && !specialWaveManager.wasSpecialWaveCreated && !specialWaveManager.didSpecialWaveEscaped 
            && IsPlayingEventOfType(SWTDEventType.CHALLENGE))
        {
            CreateSpecialWave();
            return;
        }
        // The clock is reset before listeners run and before any finishing coroutine starts.
        Singleton<MiniGameRealTime>.instance.ResetTimeSettings();

        if (onMinigameFinished != null)
        {
            onMinigameFinished();
        }

        // Routes to the finishing coroutine for the event type; each of them returns at once if
        // the mission has already been marked finished.
        if (IsPlayingEventOfType(SWTDEventType.CHALLENGE))
        {
            StartCoroutine(ChallengeFinishedCoroutine(mResult));
        }
        else if (IsPlayingEventOfType(SWTDEventType.ARENA))
        {
            StartCoroutine(ArenaFinishedCoroutine(mResult));
        }
        else
        {
            StartCoroutine(GameFinishedCoroutine(mResult));
        }
        
    }

    /// <summary>
    /// Aborts the mission on a server error. It stops all of this component's coroutines, including
    /// any finishing coroutine, marks the mission finished so none can start again, restores clock,
    /// caches and input, and shows a popup whose button leaves the mission.
    /// </summary>
    public void GameFinished (ErrorCode error)
    {
        base.StopAllCoroutines();

        // Marking the mission finished makes any later GameFinished coroutine exit at its first
        // check.
        MissionController.instance.missionFinished = true;

        // reset game speed and overall minigame variables
        Singleton<MiniGameRealTime>.instance.ResetTimeSettings();
        
        // update the user profile
        UserProfile profile = Singleton<UserProfileManager>.instance.userProfile;
        profile.enableStatsCache = true;
        profile.CacheHeroStats (false);
        profile.CacheTowerStats(0);

        Singleton<AchievementUtils>.instance.currentPopup = AchievementUtils.AchievementUtilsPopUp.NORMAL;
        
        // remove any lingering input blockages
        UICamera.StopBlockingInput ();

        // show the debug error message
        System.Action onRetry = () => {
            SceneTransitionManager.PopToScene (SceneRegistry.PlanetSelectionScene);
        };

        // Weird but ok, at least for now (just remove this comment when backend team is ok with having this error code comming diff)
        if (error == ErrorCode.OutOfEventUseItem)
        {
            // The two event-ended errors only return to planet selection, with a localized
            // explanation.
            PopupManager.ShowPopup(PopupDataModel.Ok(Singleton<AppLocalization>.instance.Get("EC_Event_Ended"), Singleton<AppLocalization>.instance.Get("EventError_UseItem"), onRetry, SceneRegistry.PopUpScene));
        }
        else if (error == ErrorCode.OutOfEventChallengeComplete)
        {
            PopupManager.ShowPopup(PopupDataModel.Ok(Singleton<AppLocalization>.instance.Get("EC_Event_Ended"), Singleton<AppLocalization>.instance.Get("EventError_ChallengeComplete"), onRetry, SceneRegistry.PopUpScene));
        }
        else
        {
            // Any other error resets the session: clears scene history, goes online again, drops
            // queued requests and popups, and returns to the splash scene.
            onRetry = () => {
                SceneTransitionManager.ClearHistory();
                Singleton<InitializationManager> .instance.GoOnline ();
                Singleton<SessionManager> .instance.ClearRequestQueue ();
                PopupManager.ClearAllPopUps();
                SceneTransitionManager.PopToScene(SceneRegistry.SplashScene);
            };
            // Players see the generic out-of-sync popup; verbose builds show the raw error code
            // instead.
            if (!AppConfig.verboseErrors) {
                PopupManager.ShowPopup (PopupDataModel.OutOfSync (onRetry));
            } else {
                PopupManager.ShowPopup (PopupDataModel.One ("Network Error", "Debug Code: " + error, "OK", onRetry, SceneRegistry.PopUpScene));
            }
        }
    }

    /// <summary>
    /// Star count from 0 to 3 and the score that earned it.
    /// </summary>
    struct MissionScore
    {
        public int stars;
        public float score;
    }
    
    /// <summary>
    /// Scores the mission from the rule book. Escape uses defense points minus lives taken,
    /// objective uses the remaining HP percent, and any other type scores 0. Stars start at 1 and
    /// each threshold strictly exceeded adds one; any non-win result gives 0 stars and 0 score.
    /// </summary>
    MissionScore GetMissionScore(MissionResult mResult)
    {
        int stars = 1;
        float finalScore = 0;
        if (missionDM.missionType == MissionType.ESCAPE)
        {
            // Example: 20 defense points with 3 lives taken scores 17; with thresholds 10 and 18
            // that earns 2 stars.
            finalScore = missionDM.defensePoints - ((EscapeRuleBook)(ruleBook)).livesTaken;
        }
        else if (missionDM.missionType == MissionType.OBJECTIVE)
        {
            finalScore = ((ObjectiveRuleBook)(ruleBook)).remainingHpPercent;
        }
        // The comparisons are strict, so a score equal to a threshold does not earn that star.
        if (finalScore > missionDM.twoStarsRatingCondition)
        {
            stars += 1;
        }
        if (finalScore > missionDM.threeStarsRatingCondition)
        {
            stars += 1;
        }
        
        // Besides scoring, the tower slot status is refreshed, and on a win after the tutorial the
        // final wave is reported.
        reportGatherer.UpdateTowerSlotsStatus();
        
        if (mResult != MissionResult.WIN) // lose
        {
            stars = 0;
            finalScore = 0;
        }
        else if (TutorialState.IsDone)
        {
            ReportWavePassed(MissionController.instance.wavesSpawned);
        }

        return new MissionScore { stars = stars, score = finalScore };
    }

    /// <summary>
    /// Finishes a standard mission. It builds the post-battle model and the kill sums, waits for
    /// open popups, shows the end popup unless retreating, and sends the end request when not in
    /// the editor. It then updates caches and reports, and sets isMissionEndRequestCompleted so
    /// ShowAchievementsCoroutine can move to the results scene.
    /// </summary>
    IEnumerator GameFinishedCoroutine(MissionResult mResult)
    {
        // Guards against running twice, for example after GameFinished(ErrorCode) has already
        // ended the mission.
        if (MissionController.instance.missionFinished)
        {
            yield break;
        }
        
        Log.Debug("MiniGameManager.GameFinishedCoroutine start... result: " + mResult.ToString());
        MissionController.instance.missionFinished = true;

        TexturePackerParserAdaptor.ClearCache();   

        // update the not yet committed scores
        UserProfile profile = Singleton<UserProfileManager>.instance.userProfile;
        profile.enableStatsCache = true;

        // Finishing at this tutorial step moves the tutorial forward.
        if (TutorialState.currentStep == TutorialState.Step.MissionB_SpawnMoreHeroes)
        {
            TutorialState.Advance();
        }

        // setup data we pass to the post battle scene
        PostBattleResultsController.Model postBattleModel = new PostBattleResultsController.Model();
        // Snapshot of the deck and tower levels before the server updates them; the level-up
        // reports below compare against it.
        postBattleModel.oldHeroes = new List<HeroInstance>(selectedDeck.Values);
        postBattleModel.oldTowers = profile.towers[profile.currentSide];
        postBattleModel.worldToReturn = worldDM;
        postBattleModel.lastMission = missionDM;
        postBattleModel.missionResult = mResult;
        postBattleModel.missionUid = model.missionUid;
        // The three mult fields start at 0 and are filled below with total kill counts by heroes,
        // towers and consumables.
        postBattleModel.heroMult = 0;
        postBattleModel.towerMult = 0;
        postBattleModel.consumableMult = 0;
        postBattleModel.difficulty = model.difficulty;
        postBattleModel.isPlayingEvent = false;
        postBattleModel.missionResult = mResult;

        string relic = null;
        int oldRank = profile.userRank;

        // Bonus XP gathering for passive items
        float bonusXpMultiplier = 1;
        // Multiplies together every percentage amount from passive items whose skill scope is
        // minigame experience; unknown item ids are skipped.
        if (model.selectedPassiveItems != null)
        {
            foreach (string passiveItemId in model.selectedPassiveItems)
            {
                PassiveItemDM passiveItemDM;
                if (! ClientDataModel.current.passiveItemsDM.TryGetValue(passiveItemId, out passiveItemDM)) continue;
                if (passiveItemDM.skillDM.scope.skillScopeType != SkillScopeType.MINIGAME_VALUE_EXP) continue;

                foreach (EffectDM effect in passiveItemDM.skillDM.effectList)
                {
                    foreach (AmountDM amount in effect.amountList)
                    {
                        if (amount.amountType != AmountType.PERCENTAGE) continue;
                        
                        bonusXpMultiplier *= amount.value;
                    }
                }
            }
        }
        // Turns the product into a whole percent bonus, e.g. items of 1.1 and 1.2 give 1.32 and a
        // bonus of 32.
        postBattleModel.bonusXp = Mathf.RoundToInt(100*(bonusXpMultiplier - 1));

        foreach (HeroKills hKills in heroKills.Values)
        {
            if (hKills.enemies == null) continue;
            foreach (int enKills in hKills.enemies.Values)
            {
                postBattleModel.heroMult += enKills;
            }
        }

        foreach (TowerKills tKills in towerKills.Values)
        {
            if (tKills.enemies == null) continue;
            foreach (int enKills in tKills.enemies.Values)
            {
                postBattleModel.towerMult += enKills;
            }
        }

        foreach (ConsumableKills cKills in consumableKills.Values)
        {
            if (cKills.enemies == null) continue;
            foreach (int enKills in cKills.enemies.Values)
            {
                postBattleModel.consumableMult += enKills;
            }
        }

        // Computed before waiting for popups, so the reports inside GetMissionScore run at this
        // point.
        MissionScore missionScore = GetMissionScore(mResult);
        
        // wait until any pending popups show and are done
        Log.Debug("MiniGameManager.GameFinishedCoroutine...waiting for pending poups.");
        // The end popup is shown only once no other popup is open.
        while (PopupManager.PopupCount > 0)
            yield return null;
        Log.Debug("MiniGameManager.GameFinishedCoroutine...status ok: no pending poups:");

        // make sure the input is blocked until the data is sent to the server
        UICamera.StartBlockingInput();

        // #33851 -> Since login optimization, the game won't load if we want to retreat before StartMission is done,
        // so we first leave the game normally until if we change how login is (if we need to hit server for retreat).
        if (mResult != MissionResult.RETREAT)
        {
            MiniGameEndingPopUpController.Model miniGameEndingPopUpModel =
                PopupDataModel.MiniGameEndPopUp(
                    Singleton<AppLocalization>.instance.Get((mResult == MissionResult.WIN) ? "WinLose_Win" : "WinLose_Lose"), missionScore.stars,
                    false, SceneRegistry.MiniGameEndingPopUpScene);
            PopupManager.ShowPopup(miniGameEndingPopUpModel);

            // cross-fade the victory/defeat music
            PlayWinLoseBgm(mResult == MissionResult.WIN);

            // Runs alongside the server request; it waits for isMissionEndRequestCompleted, which
            // is set at the end of this coroutine.
            StartCoroutine(ShowAchievementsCoroutine(oldRank, postBattleModel, miniGameEndingPopUpModel));
        }

        // Editor runs and unfinished tutorials skip the leaderboard, the END_MISSION consumables,
        // the mission report and the server request.
        if (! model.startedFromEditor && TutorialState.IsDone)
        {
            // FB leaderboard
            int oldScore = 0;
            // Before the request, records the player's old score and rank position for a won
            // mission so the results screen can tell whether the rank improved.
            if (profile.IsLoggedWithFacebook && mResult == MissionResult.WIN)
            {
                if (profile.missions != null)
                {
                    MissionProgress mp;
                    if (profile.missions.TryGetValue(missionDM.id, out mp))
                    {
                        oldScore = mp.score;
                        LeaderBoards.FriendsMissions.AddUserToLeaderBoard(worldDM.id, missionDM.id, profile.basicUserData._id.ToString(), profile.basicUserData.name, mp.score, null);
                        MissionLeaderboard ldb = LeaderBoards.FriendsMissions.GetMissionLeaderBoard(worldDM.id, missionDM.id);
                        ldb.SortAscending();
                        UserScore[] scores = ldb.scores;
                        foreach (UserScore s in scores)
                        {
                            if (s.userId == profile.basicUserData._id.ToString())
                            {
                                postBattleModel.oldRankPosition = s.rankPosition;
                                break;
                            }
                        }
                    }
                    else
                    {
                        MissionLeaderboard mldb = LeaderBoards.FriendsMissions.GetMissionLeaderBoard(worldDM.id, missionDM.id);
                        if (mldb != null && mldb.scores != null)
                        {
                            // With no earlier score the player is treated as ranked just below
                            // everyone on the board, e.g. 7 entries gives position 8.
                            postBattleModel.oldRankPosition = mldb.scores.Length + 1;
                        }
                    }
                }
            }

            ConsumableFactory.instance.FireConsumables(SkillTriggerType.END_MISSION);

            reportGatherer.remCredits = Wallet.instance.coins;
            // Read before the end request, which is expected to mark the mission complete.
            reportGatherer.isFirstTimeClear = !MissionUtils.IsMissionComplete(missionDM.id);

            reportGatherer.CalculateTowerKill(towerKills);
            reportGatherer.CalculateHeroKill(heroKills);
            reportGatherer.CalculateBoosterKill(consumableKills);
            reportGatherer.lastWave = MissionController.instance.wavesSpawned;
            reportGatherer.timeSpent = Singleton<MiniGameRealTime>.instance.time - startTime;
            reportGatherer.escapedMonsterAmount = ReportingUtils.EnemiesEscaped(ruleBook);
            reportGatherer.mResult = mResult;
            reportGatherer.remDefPoints = ReportingUtils.DefensivePointsRemaing(ruleBook);
            reportGatherer.CalculateTowerSlots(MissionController.instance.map.buildableSpots);


            // Achieve check
            Dictionary<string, Achievement> oldAchievements = Singleton<UserProfileManager>.instance.userProfile.achievements;
            
            //You need to go through our servers to validate that you actually completed a mission   
            Log.Warning("upgradedTowerSpots ===========================");
            foreach (string key in upgradedTowerSpots.Keys)
            {
                foreach (string towerId in upgradedTowerSpots[key].towers)
                {
                    Log.Warning("upgradedTowerSpots: spot:" + key + " towerId: " + towerId);
                }
            }

            // The rule book builds the server request from all the tallies gathered during play,
            // including coins earned by calling waves early.
            var endMissionRequest = ruleBook.EndMission(MissionController.instance.missionDM.id, mResult, heroKills, towerKills, consumableKills,
                    seenEnemies, towerPlacements, towerSales,spawnedEnemies, soldTowerSpotIds, upgradedTowerSpots, coinsForEarlyWaves);
            
            Log.Debug("MiniGameManager.GameFinishedCoroutine...waiting for server request.");
            // Execution continues only after the request finishes; a null value means no reward
            // data is copied.
            yield return StartCoroutine(endMissionRequest.WaitForCompletition());
            Log.Debug("MiniGameManager.GameFinishedCoroutine...status ok: server request done.");
            // keep the session's user profile and the server's copy in sync
            if (endMissionRequest.value != null)
            {
                relic = endMissionRequest.value.relic;
                postBattleModel.heroPoints = endMissionRequest.value.heroPoints;
                postBattleModel.towerPoints = endMissionRequest.value.towerPoints;
                postBattleModel.consumablePoints = endMissionRequest.value.consumablePoints;
                postBattleModel.extraMult1 = endMissionRequest.value.multi1;
                postBattleModel.extraMult2 = endMissionRequest.value.multi2;
                postBattleModel.baseSoftCurrencyEarned = endMissionRequest.value.baseSoftCurrencyEarned;
                postBattleModel.passiveSoftCurrencyEarned = endMissionRequest.value.passiveSoftCurrencyEarned;
                postBattleModel.rouletteReward = endMissionRequest.value.rewardItem;
                postBattleModel.firstWinMultiplier = endMissionRequest.value.firstWinMultiplier;
                // A zero first-win multiplier from the server is replaced with 1.
                if(postBattleModel.firstWinMultiplier == 0f)
                {
                    Log.Warning("firstWin multiplier is zero? reset value to 1");
                    postBattleModel.firstWinMultiplier = 1f;
                }

                // The client recomputes the total only to compare it with the server's; the
                // client's number is the one stored in the report.
                int total = EstimateTotalPoints(endMissionRequest.value);
                if (total != endMissionRequest.value.totalPoints)
                {
                    Log.Warning("ERROR: Client and server total points don't match -> {0}, {1}", total, endMissionRequest.value.totalPoints);
                }
                reportGatherer.score = total;
                reportGatherer.softCurrencyAmount = endMissionRequest.value.baseSoftCurrencyEarned + endMissionRequest.value.passiveSoftCurrencyEarned;
                reportGatherer.rouletteReward = endMissionRequest.value.rewardItem;

                // FB Leaderboard
                if (profile.IsLoggedWithFacebook && mResult == MissionResult.WIN && total > oldScore)
                {
                    // The leaderboard is updated only when the new total beats the old score.
                    LeaderBoards.FriendsMissions.AddUserToLeaderBoard(worldDM.id, missionDM.id, profile.basicUserData._id.ToString(), profile.basicUserData.name, total, null);
                    MissionLeaderboard ldb = LeaderBoards.FriendsMissions.GetMissionLeaderBoard(worldDM.id, missionDM.id);
                    ldb.SortAscending();
                    UserScore[] scores = ldb.scores;
                    foreach (UserScore s in scores)
                    {
                        if (s.userId == profile.basicUserData._id.ToString())
                        {
                            // The leaderboard is shown only when other players are on it and the
                            // player's position improved.
                            postBattleModel.showLeaderboard = (ldb.scores.Length > 1) && (s.rankPosition < postBattleModel.oldRankPosition);
                            break;
                        }
                    }
                }
            }

            // Reads the mission progress after the request, so the results show the server-updated
            // score.
            MissionProgress missionProgress = Singleton<UserProfileManager>.instance.userProfile.missions.TryGetValue(MissionController.instance.missionDM.id);

            if (missionProgress != null)
            {
                postBattleModel.score = missionProgress.score;
            }
            
            reportGatherer.AddFreeRelic(relic);

            reportGatherer.CalculateDeltaAchievements(oldAchievements, Singleton<UserProfileManager>.instance.userProfile.achievements);

        }
        else if (model.startedFromEditor)
        {
            // the editor needs this to block the UI until the mission end request is done
            isMissionEndRequestCompleted = true;
        }
        
        // update cached heroes
        profile.CacheHeroStats (false);
        // The hero and tower caches are refreshed on every path, editor and tutorial included.
        profile.CacheTowerStats(0);

        Singleton<AchievementUtils>.instance.currentPopup = AchievementUtils.AchievementUtilsPopUp.MINIGAME;
        postBattleModel.stars = missionScore.stars;
        reportGatherer.starRanking = missionScore.stars;
        // Experience is reported by comparing the pre-battle snapshot with the profile as it is
        // now.
        reportGatherer.CalculateXpGain(postBattleModel.oldTowers, Singleton<UserProfileManager>.instance.userProfile.towers[Singleton<UserProfileManager>.instance.userProfile.currentSide], postBattleModel.oldHeroes, selectedDeck);
        // post-battle logging
        if (postBattleModel.oldTowers.level < Singleton<UserProfileManager>.instance.userProfile.towers[Singleton<UserProfileManager>.instance.userProfile.currentSide].level)
        {
            // Tower and hero level-ups are found by comparing old and new levels; heroes no longer
            // in the current deck are skipped.
            Reporting.TowerLevelUpEvent(model.missionUid, postBattleModel.oldTowers.level, Singleton<UserProfileManager>.instance.userProfile.towers[Singleton<UserProfileManager>.instance.userProfile.currentSide].level, missionDM);
        }
        foreach (HeroInstance oldHero in postBattleModel.oldHeroes)
        {
            HeroInstance newHero;
            if (Singleton<UserProfileManager>.instance.userProfile.currentDeck.TryGetValue(oldHero.id, out newHero))
            {
                if (newHero.level > oldHero.level)
                {
                    Reporting.HeroLevelUpEvent(oldHero, newHero, postBattleModel.lastMission, model.missionUid);
                }
            }
        }
        
        if (TutorialState.IsDone)
        {
            // On a win GetMissionScore has already reported the final wave; this reports it again,
            // then sends the mission-end reports.
            MiniGameManager.instance.ReportWavePassed(MissionController.instance.wavesSpawned);
            Reporting.MissionEndEvent(reportGatherer);
            Reporting.MissionEndTowerEvent(reportGatherer);
        }

        // skip the post-game scene if we're retreating 
        if (mResult == MissionResult.RETREAT)
        {
            Singleton<AchievementUtils>.instance.currentPopup = AchievementUtils.AchievementUtilsPopUp.NORMAL;

            // A retreat skips the results scene: it returns to stage selection and unblocks input
            // here, since ShowAchievementsCoroutine never started.
            SceneTransitionManager.PopToScene(SceneRegistry.StageSelectionScene);
            UICamera.StopBlockingInput();
        }

        Log.Debug("MiniGameManager.GameFinishedCoroutine...end");
        // Releases ShowAchievementsCoroutine for non-retreat endings.
        isMissionEndRequestCompleted = true;
    }

    /**
     *
     * START CHALLENGE stuff
     **/
    IEnumerator ChallengeFinishedCoroutine(MissionResult mResult)
    {
        // Challenge counterpart of GameFinishedCoroutine, with the same single-run guard; it sends
        // EndEventChallenge instead and returns to the event board on retreat.
        if (MissionController.instance.missionFinished)
        {
            yield break;
        }

        Log.Debug("MiniGameManager.GameFinishedCoroutine start... result: " + mResult.ToString());
        MissionController.instance.missionFinished = true;

        TexturePackerParserAdaptor.ClearCache();

        // update the not yet committed scores
        UserProfile profile = Singleton<UserProfileManager>.instance.userProfile;
        profile.enableStatsCache = true;

        // setup data we pass to the post battle scene
        PostBattleResultsController.Model postBattleModel = new PostBattleResultsController.Model();
        postBattleModel.lastMission = missionDM;
        postBattleModel.missionResult = mResult;
        postBattleModel.missionUid = model.missionUid;
        postBattleModel.difficulty = model.difficulty;
        postBattleModel.isPlayingEvent = true;
        postBattleModel.missionResult = mResult;
        // Frenzy multiplier and base event points are shown only for a win; a loss shows 0 base
        // points.
        postBattleModel.frenzyMult = (mResult == MissionResult.WIN) ? model.challengeFrenzyMult : 0f;
        postBattleModel.eventPoints = (mResult == MissionResult.WIN) ? ChallengeDM.GetPoints(model.challengeDm.points, model.difficulty, false, 0f, false).CeilToInt() : 0;
        // The elite multiplier is filled for every result, not only wins.
        postBattleModel.eliteMult = ChallengeDM.GetEliteEPMultiplier();

        MissionScore missionScore = GetMissionScore(mResult);

        // wait until any pending popups show and are done
        while (PopupManager.PopupCount > 0)
            yield return null;

        // make sure the input is blocked until the data is sent to the server
        UICamera.StartBlockingInput();

        if (mResult != MissionResult.RETREAT)
        {
            // Challenges pass 0 stars to the end popup, and its flag is true only on a win.
            MiniGameEndingPopUpController.Model miniGameEndingPopUpModel =
                PopupDataModel.MiniGameEndPopUp(
                    Singleton<AppLocalization>.instance.Get((mResult == MissionResult.WIN) ? "WinLose_Win" : "WinLose_Lose"), 0,
                    mResult == MissionResult.WIN, SceneRegistry.MiniGameEndingPopUpScene);
            PopupManager.ShowPopup(miniGameEndingPopUpModel);

            // cross-fade the victory/defeat music
            PlayWinLoseBgm(mResult == MissionResult.WIN);

            // The rank captured here is the current rank, since this path has no earlier snapshot.
            StartCoroutine(ShowAchievementsCoroutine(Singleton<UserProfileManager>.instance.userProfile.userRank, postBattleModel, miniGameEndingPopUpModel));
        }

        if (!model.startedFromEditor && TutorialState.IsDone)
        {
            ConsumableFactory.instance.FireConsumables(SkillTriggerType.END_MISSION);

            // setup for special wave
            bool didStopSpecialWave = !specialWaveManager.didSpecialWaveEscaped && !string.IsNullOrEmpty(model.specialWaveId) && mResult == MissionResult.WIN;
            Log.Debug("MiniGameManager.ChallengeFinishedCoroutine...didStopSpecialWave: " + didStopSpecialWave);

            postBattleModel.specialWavePoints = 0;
            // The special wave counts as stopped only when a special wave id is set, it did not
            // escape, and the mission was won.
            if (didStopSpecialWave)
            {
                // Special-wave points are trimmed one at a time until base plus special points no
                // longer exceed the total with the special wave; e.g. 100 base, 30 special and a
                // total of 120 ends at 20.
                postBattleModel.specialWavePoints = ChallengeDM.GetPoints(0, model.difficulty, true, 0f, false).CeilToInt();
                int testPoints = ChallengeDM.GetPoints(model.challengeDm.points, model.difficulty, true, 0f, false).CeilToInt();
                // base points plus special wave points never exceed the total points
                while (postBattleModel.eventPoints + postBattleModel.specialWavePoints > testPoints)
                {
                    postBattleModel.specialWavePoints--;
                }
            }

            reportGatherer.remCredits = Wallet.instance.coins;
            reportGatherer.CalculateTowerKill(towerKills);
            reportGatherer.CalculateHeroKill(heroKills);
            reportGatherer.CalculateBoosterKill(consumableKills);
            reportGatherer.lastWave = MissionController.instance.wavesSpawned;
            reportGatherer.timeSpent = Singleton<MiniGameRealTime>.instance.time - startTime;
            reportGatherer.escapedMonsterAmount = ReportingUtils.EnemiesEscaped(ruleBook);
            reportGatherer.mResult = mResult;
            reportGatherer.remDefPoints = ReportingUtils.DefensivePointsRemaing(ruleBook);
            reportGatherer.CalculateTowerSlots(MissionController.instance.map.buildableSpots);
            // Challenges earn no soft currency in the report.
            reportGatherer.softCurrencyAmount = 0;

            // Special Wave
            reportGatherer.SetSpecialWave(specialWaveManager.specialWaveEnemiesKilled, specialWaveManager.specialWaveEnemiesCreatedFromSkill, didStopSpecialWave, model.specialWaveId);
            Log.Debug("MiniGameManager.ChallengeFinishedCoroutine...reportGatherer.specialWave: " + reportGatherer.specialWave);

            Dictionary<string, Achievement> oldAchievements = Singleton<UserProfileManager>.instance.userProfile.achievements;

            // Sent with the event id recorded in ConfigMinigame; seenEnemies is empty here because
            // ConfigureEnemy does not record enemies during events.
            var endMissionRequest = ruleBook.EndEventChallenge(currentEventId, model.challengeDm.id, mResult, heroKills, towerKills, consumableKills,
                    seenEnemies, towerPlacements, towerSales, spawnedEnemies, didStopSpecialWave);

            Log.Debug("MiniGameManager.ChallengeFinishedCoroutine...waiting for server request.");
            yield return StartCoroutine(endMissionRequest.WaitForCompletition());
            // Event leaderboards are refreshed before any results are read.
            yield return StartCoroutine(Singleton<SWTDEventManager>.instance.RefreshLeaderboards());
            Log.Debug("MiniGameManager.ChallengeFinishedCoroutine...status ok: server request done.");

            if (endMissionRequest.value != null)
            {
                postBattleModel.rouletteReward = endMissionRequest.value.rewardItem;
                postBattleModel.rouletteRewardSetId = endMissionRequest.value.rewardSetId;

                // The client's point estimate includes frenzy and special wave; it is compared
                // only for wins, and the server's number is what gets reported.
                int points = ChallengeDM.GetPoints(model.challengeDm.points, model.difficulty, didStopSpecialWave, model.challengeFrenzyMult, true).CeilToInt();
                if (mResult == MissionResult.WIN && points != endMissionRequest.value.eventPoints)
                {
                    Log.Warning("ERROR: Client and server total points don't match -> {0}, {1}", points, endMissionRequest.value.eventPoints);
                }
                reportGatherer.score = endMissionRequest.value.eventPoints;
                reportGatherer.rouletteReward = endMissionRequest.value.rewardItem;
                reportGatherer.specialEnemyMultiplier = 1;
            }

            reportGatherer.CalculateDeltaAchievements(oldAchievements, Singleton<UserProfileManager>.instance.userProfile.achievements);
        }
        else if (model.startedFromEditor)
        {
            // the editor needs this to block the UI until the mission end request is done
            isMissionEndRequestCompleted = true;
        }

        // update cached heroes
        profile.CacheHeroStats (false);
        profile.CacheTowerStats(0);

        Singleton<AchievementUtils>.instance.currentPopup = AchievementUtils.AchievementUtilsPopUp.MINIGAME;
        postBattleModel.stars = missionScore.stars;
        reportGatherer.starRanking = missionScore.stars;

        if (TutorialState.IsDone)
        {
            MiniGameManager.instance.ReportWavePassed(MissionController.instance.wavesSpawned);
            Reporting.EventChallengeEnd(reportGatherer);
            Reporting.EventChallengeTowerEnd(reportGatherer);
        }

        // skip the post-game scene if we're retreating 
        if (mResult == MissionResult.RETREAT)
        {
            Singleton<AchievementUtils>.instance.currentPopup = AchievementUtils.AchievementUtilsPopUp.NORMAL;

            // On retreat it returns to the event board instead of a scene.
            Singleton<SWTDEventManager>.instance.ReturnToBoard();
            UICamera.StopBlockingInput();
        }

        Log.Debug("MiniGameManager.ChallengeFinishedCoroutine...end");
        // Releases ShowAchievementsCoroutine.
        isMissionEndRequestCompleted = true;
    }
    
    /**
     *
     * START ARENA stuff
     **/
    IEnumerator ArenaFinishedCoroutine(MissionResult mResult)
    {
        // Arena counterpart of GameFinishedCoroutine. It picks the popup title per result, counts
        // the special wave as stopped only if it was created, and sends the nested arena kill maps
        // with ArenaCompleteRequest.
        if (MissionController.instance.missionFinished)
        {
            yield break;
        }

        Log.Debug("MiniGameManager.GameFinishedCoroutine start... result: " + mResult.ToString());
        MissionController.instance.missionFinished = true;

        TexturePackerParserAdaptor.ClearCache();

        // update the not yet committed scores
        UserProfile profile = Singleton<UserProfileManager>.instance.userProfile;
        profile.enableStatsCache = true;

        // setup data we pass to the post battle scene
        PostBattleResultsController.Model postBattleModel = new PostBattleResultsController.Model();
        postBattleModel.oldHeroes = new List<HeroInstance>(selectedDeck.Values);
        postBattleModel.lastMission = missionDM;
        postBattleModel.missionResult = mResult;
        postBattleModel.missionUid = model.missionUid;
        postBattleModel.difficulty = model.difficulty;
        postBattleModel.isPlayingEvent = true;
        // Carries the boost multiplier found in ConfigMinigame to the results screen.
        postBattleModel.epBoostMult = cachedEpBoostMultiplier;

        MissionScore missionScore = GetMissionScore(mResult);
        
        // wait until any pending popups show and are done
        Log.Debug("MiniGameManager.GameFinishedCoroutine...waiting for pending poups.");
        while (PopupManager.PopupCount > 0)
            yield return null;
        Log.Debug("MiniGameManager.GameFinishedCoroutine...status ok: no pending poups:");

        // make sure the input is blocked until the data is sent to the server
        UICamera.StartBlockingInput();

        // #33851 -> Since login optimization, the game won't load if we want to retreat before StartMission is done,
        // so we first leave the game normally until if we change how login is (if we need to hit server for retreat).
        if (mResult != MissionResult.RETREAT)
        {
            // Title keys exist for lose, time-up and win; any other result leaves the title empty.
            string resultTitleText = string.Empty;
            switch (mResult)
            {
                case MissionResult.LOSE:
                    resultTitleText = "ArenaResult_Lose";
                    break;
                case MissionResult.TIMES_UP:
                    resultTitleText = "ArenaResult_TimesUp";
                    break;
                case MissionResult.WIN:
                    resultTitleText = "ArenaResult_Win";
                    break;
            }
            MiniGameEndingPopUpController.Model miniGameEndingPopUpModel =
                PopupDataModel.MiniGameEndPopUp(
                    Singleton<AppLocalization>.instance.Get(resultTitleText), 0, false, SceneRegistry.MiniGameEndingPopUpScene);
            PopupManager.ShowPopup(miniGameEndingPopUpModel);

            // cross-fade the victory/defeat music
            PlayWinLoseBgm((mResult == MissionResult.WIN || mResult == MissionResult.TIMES_UP));

            StartCoroutine(ShowAchievementsCoroutine(Singleton<UserProfileManager>.instance.userProfile.userRank, postBattleModel, miniGameEndingPopUpModel));
        }

        // setup for special wave
        arenaDidStopSpecialWave = !string.IsNullOrEmpty(model.specialWaveId) && specialWaveManager.wasSpecialWaveCreated 
            && !specialWaveManager.didSpecialWaveEscaped && mResult == MissionResult.WIN;
        // Must be set before GetTotalEventPointsArena below, which includes the special-wave bonus
        // only when this is true.
        Log.Debug("MiniGameManager.ArenaFinishedCoroutine...didStopSpecialWave: " + arenaDidStopSpecialWave);

        // Unlike the other paths, the arena report is filled even for editor runs; only the server
        // request is limited to non-editor runs.
        if (TutorialState.IsDone)
        {
            // remaining credits after the minigame
            reportGatherer.remCredits = Wallet.instance.coins;

            reportGatherer.CalculateTowerKill(towerKills);
            reportGatherer.CalculateHeroKill(heroKills);
            reportGatherer.CalculateBoosterKill(consumableKills);
            reportGatherer.lastWave = MissionController.instance.wavesSpawned;
            reportGatherer.timeSpent = Singleton<MiniGameRealTime>.instance.time - startTime;
            reportGatherer.escapedMonsterAmount = ReportingUtils.EnemiesEscaped(ruleBook);
            reportGatherer.mResult = mResult;
            reportGatherer.remDefPoints = ReportingUtils.DefensivePointsRemaing(ruleBook);
            reportGatherer.CalculateTowerSlots(MissionController.instance.map.buildableSpots);
            reportGatherer.softCurrencyAmount = 0;

            // Special Wave
            reportGatherer.SetSpecialWave(specialWaveManager.specialWaveEnemiesKilled, specialWaveManager.specialWaveEnemiesCreatedFromSkill, arenaDidStopSpecialWave, model.specialWaveId);
            Log.Debug("MiniGameManager.ArenaFinishedCoroutine...reportGatherer.specialWave: " + reportGatherer.specialWave);

            if (!model.startedFromEditor) 
            {
                ConsumableFactory.instance.FireConsumables(SkillTriggerType.END_MISSION);

                // OLD STUFF WE STILL MADE REPORTING
                Dictionary<string, Achievement> oldAchievements = Singleton<UserProfileManager>.instance.userProfile.achievements;

                // Carries the nested per-wave kill maps, the frenzy and regular kill buckets, and
                // the furthest wave reached.
                ArenaCompleteRequest request = new ArenaCompleteRequest();
                request.eventId = currentEventId;
                request.missionResult = mResult;
                request.heroEnemyKills = arenaHeroEnemyKills;
                request.consumableKills = arenaConsumableKills;
                request.regularKills = regularKills;
                request.frenzyKills = frenzyKills;
                request.didStopSpecialWave = arenaDidStopSpecialWave;
                request.maxWaveReached = maxWaveReachedId;

                // we're showing estimated points before finishing the arena
                int estimatedTotalEventPoints = GetTotalEventPointsArena();
                // The estimate is shown before the server answers and is compared with the
                // server's total afterwards.
                UIManager.instance.arenaEventStuff.SetEventPointsLabel(estimatedTotalEventPoints);
                Log.Debug("Estimated Arena Event Points: {0}", estimatedTotalEventPoints);

                var endMissionRequest = ruleBook.EndEventArena(request);
                
                // We got our ArenaCompleteResponseObject and all the bonuss
                Log.Debug("MiniGameManager.ArenaFinishedCoroutine...waiting for server request.");
                // The points and rewards below are copied only when the response has a value.
                yield return StartCoroutine(endMissionRequest.WaitForCompletition());
                yield return StartCoroutine(Singleton<SWTDEventManager>.instance.RefreshLeaderboards());
                Log.Debug("MiniGameManager.ArenaFinishedCoroutine...status ok: server request done.");

                if (endMissionRequest.value != null)
                {
                    postBattleModel.rouletteReward = endMissionRequest.value.rewardItem;
                    postBattleModel.rouletteRewardSetId = endMissionRequest.value.rewardSetId;
                    // Base and special-wave points come from the server.
                    postBattleModel.eventPoints = endMissionRequest.value.baseEventPoints;
                    postBattleModel.specialWavePoints = endMissionRequest.value.specialWavePoints;

                    int total = endMissionRequest.value.totalEventPoints;
                    // A mismatch is only logged; the server total is the one kept in the report.
                    if (total != estimatedTotalEventPoints)
                    {
                        Log.Warning("Something is wrong. Estimated value for event points is different from we received from server\nLocal: {0}\nServer: {1}", estimatedTotalEventPoints, total);
                    }
                    reportGatherer.score = total;
                    reportGatherer.rouletteReward = endMissionRequest.value.rewardItem;

                    reportGatherer.specialEnemyMultiplier = 1;
                }

                reportGatherer.CalculateDeltaAchievements(oldAchievements, Singleton<UserProfileManager>.instance.userProfile.achievements);
            }
            
        }
        
        // update cached heroes
        profile.CacheHeroStats (false);
        profile.CacheTowerStats(0);

        Singleton<AchievementUtils>.instance.currentPopup = AchievementUtils.AchievementUtilsPopUp.MINIGAME;
        postBattleModel.stars = missionScore.stars;
        reportGatherer.starRanking = missionScore.stars;

        if (TutorialState.IsDone)
        {
            // Kill counters are cleared before the final ReportWavePassed, which counts kills
            // through those counters for its per-wave number.
            MiniGameManager.instance.reportGatherer.ResetAllKillCounters();
            MiniGameManager.instance.ReportWavePassed(MissionController.instance.wavesSpawned);
            Reporting.EventArenaEnd(reportGatherer);
            Reporting.EventArenaPowerUpsEnd(reportGatherer);
        }

        // skip the post-game scene if we're retreating 
        if (mResult == MissionResult.RETREAT)
        {
            Singleton<AchievementUtils>.instance.currentPopup = AchievementUtils.AchievementUtilsPopUp.NORMAL;

            // On retreat it goes back to the event board instead of the results scene.
            Singleton<SWTDEventManager>.instance.ReturnToBoard();
            UICamera.StopBlockingInput();
        }

        Log.Debug("MiniGameManager.ArenaFinishedCoroutine...end");
        isMissionEndRequestCompleted = true;
    }

    /// <summary>
    /// Estimates arena event points from the current kill buckets, the special-wave flag and the
    /// boost multiplier; callable during play to update the on-screen total.
    /// </summary>
    public int GetTotalEventPointsArena()
    {
        return GetEstimatedTotalEventPoints(regularKills, frenzyKills, arenaDidStopSpecialWave, cachedEpBoostMultiplier);
    }

    /// <summary>
    /// Sums frenzy and regular kill points and adds the special-wave bonus when stopped, then
    /// applies the boost and rounds up; e.g. 40 + 25 + 10 with a 1.5 boost gives 112.5, rounded to
    /// 113.
    /// </summary>
    int GetEstimatedTotalEventPoints(Dictionary<string, Dictionary<string, Dictionary<ArenaEnemyTimerType, int>>> regularKills, 
                                                        Dictionary<string, Dictionary<string, Dictionary<ArenaEnemyTimerType, int>>> frenzyKills, 
                                                        bool didStopSpecialWave, float epBoosMultiplier)
    {
        float total = 0;
        Bracket currentBracket = EventArenaMissionController.instance.currentBracket;
        float frenzyMult = ClientDataModel.current.arenaControlVarsDM.frenzyMultiplierPerKill;

        // ok, frenzy during the wave
        if (frenzyKills != null && frenzyKills.Count > 0)
        {
            // Frenzy kills are priced with the configured per-kill frenzy multiplier and regular
            // kills with 1.
            total += GetEpGainedForEnemyKills(currentBracket, frenzyKills, frenzyMult);
        }

        // not frenzy
        if (regularKills != null && regularKills.Count > 0)
        {
            total += GetEpGainedForEnemyKills(currentBracket, regularKills, 1f);
        }

        // stopped the special wave in time
        if (didStopSpecialWave)
        {
            total += ClientDataModel.current.arenaControlVarsDM.specialWaveEPValue;
        }

        return (total * epBoosMultiplier).CeilToInt();
    }
    
    /// <summary>
    /// Prices each wave's kills at that wave's enemy level, skipping special-wave entries. Each
    /// kill's value is rounded up after the timer multiplier and again after the mode multiplier,
    /// then multiplied by the kill count.
    /// </summary>
    int GetEpGainedForEnemyKills(Bracket currentBracket, Dictionary<string, Dictionary<string, Dictionary<ArenaEnemyTimerType, int>>> enemyKills, float multiplier)
    {
        float total = 0;
        foreach (string waveId in enemyKills.Keys)
        {
            Dictionary<string, Dictionary<ArenaEnemyTimerType, int>> waveInfo = enemyKills[waveId];

            if (waveId == model.specialWaveId)
            {
                Log.Warning("You don't have to add special wave enemy kills. WaveId: {0}", waveId);
                continue;
            }

            // The wave id must exist in the arena wave config data, since the indexer is used.
            int enemyLevel = ClientDataModel.current.arenaWaveConfigsDM[waveId].enemyLevel;
            foreach (string enemyId in waveInfo.Keys)
            {
                Dictionary<ArenaEnemyTimerType, int> enemyKillsInWave = waveInfo[enemyId];
                float enemyEpValue = GetEpPointsForEnemyByLevel(enemyId, enemyLevel);
                foreach (var enemyTimerType in enemyKillsInWave.Keys)
                {
                    float multiplierTimer = 1;
                    // Only enemies killed while their retreat timer ran get the timed multiplier,
                    // and only when the enemy has an event-points entry.
                    if (enemyTimerType == ArenaEnemyTimerType.WITH_TIMER && ClientDataModel.current.arenaEnemyEventPointsDM.ContainsKey(enemyId))
                    {
                        multiplierTimer = ClientDataModel.current.arenaEnemyEventPointsDM[enemyId].timedMultiplier;
                    }
                    // Example: 3.2 points with a 1.5 timer gives 4.8, rounded up to 5, doubled by
                    // frenzy to 10; four kills add 40.
                    total += Mathf.Ceil(Mathf.Ceil(enemyEpValue * multiplierTimer) * multiplier) * enemyKillsInWave[enemyTimerType];
                }
            }
        }
        
        return total.CeilToInt();
    }

    /// <summary>
    /// Enemies without an event-points entry are worth 0; otherwise the value lies on the
    /// configured curve between min and max points for the given level, up to the maximum level.
    /// </summary>
    float GetEpPointsForEnemyByLevel(string enemyId, int enemyLevel)
    {
        Dictionary<string, ArenaEnemyEventPointsDM> enemiesInfo = ClientDataModel.current.arenaEnemyEventPointsDM;
        ArenaEnemyEventPointsDM enemyInfo = enemiesInfo.TryGetValue(enemyId);

        if (enemyInfo == null) return 0;

        int maxEp = enemyInfo.maxEP;
        int minEp = enemyInfo.minEP;
        float curveModifier = ClientDataModel.current.arenaControlVarsDM.enemiesEventPointsCurveMod;
        int maxLevel = ClientDataModel.current.arenaControlVarsDM.enemiesMaxLevel;

        return UserProfile.CalculateCurveValueFloat(minEp, maxEp, maxLevel, enemyLevel, curveModifier);
    }

    /**
     * 
     * END ARENA stuff
     **/


    IEnumerator ShowAchievementsCoroutine(int oldRank, PostBattleController.Model postBattleModel, MiniGameEndingPopUpController.Model miniGameEndingPopUpModel)
    {
        // Waits for the end popup's star animation, then for the finishing coroutine to finish its
        // server work, before any further popups.
        while (! MiniGameEndingPopUpController.starsAnimationCompleted)
            yield return null;

        // Wait until Finished mission does its stuff
        while (! isMissionEndRequestCompleted)
            yield return null;

        // Rank change is measured against the rank passed in by the caller.
        int newRank = Singleton<UserProfileManager> .instance.userProfile.userRank;
        bool rankChanged = oldRank != newRank;

        // A newly unlocked next difficulty shows its popup, and the coroutine waits until that
        // popup is destroyed.
        if (Singleton<UserProfileManager>.instance.GetUnlockedNextDifficulty())
        {
            PopupDataModel popup = PopupDataModel.DifficultyUnlockedModel(model.difficulty + 1, SceneRegistry.MiniGameDifficultyUnlockedPopUpScene);
            PopupManager.ShowPopup(popup);
            while (!popup._destroy) yield return null;
        }

        // Pending achievement popups are shown one at a time before the rank popup.
        yield return StartCoroutine(Singleton<AchievementUtils> .instance.ShowPopUpCoroutine());

        if (rankChanged) 
        {
            // A rank change logs a level-achieved app event and then shows the new-rank popup.
            FB.AppEvents.LogEvent("fb_mobile_level_achieved", null, new Dictionary<string, object>() { { "fb_level", newRank } } );

            PopupDataModel popup = PopupDataModel.RankUnlockedModel(Singleton<UserProfileManager>.instance.userProfile.userRank.ToString(), SceneRegistry.MiniGameRankUnlockedPopUpScene);
            PopupManager.ShowPopup(popup);
            while (!popup._destroy) yield return null;
        }
        // Keeps the end popup up for three seconds of minigame time before removing it.
        yield return StartCoroutine(Singleton<MiniGameRealTime> .instance.Wait (3.0f));

        PopupManager.DestroyPopup(miniGameEndingPopUpModel);

        // Waits one frame after destroying the popup before changing popup mode and input.
        yield return null;

        // hide the popup
        Singleton<AchievementUtils> .instance.currentPopup = AchievementUtils.AchievementUtilsPopUp.NORMAL;

        // Input blocked by the finishing coroutine is released just before the results scene is
        // pushed.
        UICamera.StopBlockingInput ();

        // transition into post battle results
        SceneTransitionManager.PushToScene (SceneRegistry.PostBattleResultsScene, postBattleModel, false);
    }
    
    /// <summary>
    /// Client-side check of the server's total: points are summed, multiplied by multi1 and rounded
    /// up, then multiplied by multi2 and rounded up again; e.g. 175 at 1.5 gives 263, then at 1.1
    /// gives 290.
    /// </summary>
    int EstimateTotalPoints (MissionCompletePayload resp)
    {
        int total = resp.heroPoints + resp.towerPoints + resp.consumablePoints;
        total = Mathf.CeilToInt(total * resp.multi1);
        total = Mathf.CeilToInt(total * resp.multi2);
        return total;
    }

    /// <summary>
    /// Plays the win or lose track for the player's side; a side other than light or dark, or an
    /// unset clip, plays nothing.
    /// </summary>
    void PlayWinLoseBgm (bool playerWon)
	{
		AudioClip   clip = null;

		switch (Singleton<UserProfileManager>.instance.userProfile.currentSide)
		{
			case ForceSide.LIGHT_SIDE:
				clip = playerWon ? this.winBgmLightSide : this.loseBgmLightSide;
				break;

			case ForceSide.DARK_SIDE:
				clip = playerWon ? this.winBgmDarkSide : this.loseBgmDarkSide;
				break;
		}

		if (clip != null)
		{
			Singleton<AudioManager>.instance.PlayMusic (clip);
		}
	}

	void ConfigureWaveStringAndTerrainTapAsset ()
	{
		// The tap marker loads asynchronously into the particles container; terrainTapHandler
		// stays null until the callback runs.
		Singleton<AssetFactory> .instance.LoadAsset (new AssetFactory.AssetFactoryParams { 
			assetName = worldDM.terrainTapAssetName,
			bundleId = worldDM.terrainTapBundle,
			parent = MissionController.instance.particlesContainer, 
			usePrefabTransform = true,
			timeForSelfDestruct = -1.0f
		}, (PrefabProxy p) => { 
			this.terrainTapHandler = p.Prefab.GetComponent<TerrainTapHandler>();
		});

		// The wave counter starts at 0 of the mission's wave count.
		UIManager.instance.ChangeWaveString (0, MissionController.instance.waves.Count);

        // Challenges also play their intro animation here.
        if (IsPlayingEventOfType(SWTDEventType.CHALLENGE))
        {
            UIManager.instance.ShowEventChallengeAnim(model.challengeDm);
        }
	}

	/// <summary>
	/// Standard missions show a marker for every wave at once: a special marker for the wave with
	/// the smallest delay, a final marker for the one with the largest, and normal markers for the
	/// rest. The rule book is then told that the mission started.
	/// </summary>
	void StartMinigame ()
	{
		Wave    firstWave = null;
		Wave    lastWave = null;
		float   firstWaveDelay = float.PositiveInfinity;
		float   lastWaveDelay = 0f;

		foreach (Wave wave in MissionController.instance.waves)
        {
			// Strict comparisons mean that on equal delays the first wave in the list wins both
			// roles.
			if (wave.waveDM.delay < firstWaveDelay)
            {
				firstWaveDelay = wave.waveDM.delay;
				firstWave = wave;
            }

			// lastWaveDelay starts at 0, so when every delay is 0 no wave is marked as last.
			if (wave.waveDM.delay > lastWaveDelay)
            {
				lastWaveDelay = wave.waveDM.delay;
				lastWave = wave;
			}
		}

		foreach (Wave wave in MissionController.instance.waves)
        {
			// A wave that is both first and last gets only the first-wave marker.
			if (wave == firstWave)
            {
				StartCoroutine (WaveMarkerDisplay.ShowFirstWaveMarker (wave));
            }
			else if (wave == lastWave)
            {
				StartCoroutine (WaveMarkerDisplay.ShowWaveMarker (wave, true));
            }
			else
            {
				StartCoroutine (WaveMarkerDisplay.ShowWaveMarker (wave, false));
            }
		}

        ruleBook.OnMissionStart();
    }

    /// <summary>
    /// Arenas trigger only the first wave here; each later wave is triggered from
    /// HandleonWaveFinished, which is subscribed after the mission starts.
    /// </summary>
    void StartArenaMiniGame()
    {
        Wave firstWave = MissionController.instance.waves[0];
        StartCoroutine(WaveMarkerDisplay.TriggerFirstArenaWave(firstWave));

        ruleBook.OnMissionStart();

        this.onWaveFinished += HandleonWaveFinished;
    }

    /// <summary>
    /// Treats waveNumber, the count of waves spawned so far, as the index of the next wave; e.g.
    /// with five waves, 2 triggers waves[2] and 4 triggers waves[4] as the last wave.
    /// </summary>
    void HandleonWaveFinished(Wave waveFinished, int waveNumber)
    {
        List<Wave> waves = MissionController.instance.waves;

        bool isLastWave = waveNumber == waves.Count - 1;
        StartCoroutine(WaveMarkerDisplay.TriggerNormalWave(waves[waveNumber], isLastWave));
    }

    /// <summary>
    /// Records a kill or spawn kill for the deck hero whose data id matches heroDMId, using the
    /// first match. Unknown heroes are logged once the tutorial is done, and in arenas the kill is
    /// also recorded per wave.
    /// </summary>
    public void AddHeroKill (string heroDMId, string enemyId, bool isSpawn)
    {
        string	heroInstanceId = string.Empty;
        foreach (HeroInstance hero in selectedDeck.Values)
        {
            if (hero.heroId == heroDMId)
            {
                heroInstanceId = hero.id;
                break;
            }
        };

        // The instance id stays empty when no deck hero matches, and then nothing is added to
        // heroKills.
        if (!string.IsNullOrEmpty(heroInstanceId) && heroKills.ContainsKey (heroInstanceId))
        {
            AddKill (heroKills[heroInstanceId], enemyId, isSpawn);
        }
        else if (TutorialState.IsDone)
        {
            Log.Error("Unable to add hero kill for heroDmId: {0}, enemyId: {1}, isSpawn: {2}", heroDMId, enemyId, isSpawn);
        }

        // ARENA stuff
        if (IsPlayingEventOfType(SWTDEventType.ARENA))
        {
            // Called even when no hero matched, so the arena map can get an entry under the empty
            // id.
            AddArenaHeroKill(heroInstanceId, enemyId, isSpawn);
        }
    }
    /// <summary>
    /// Adds one kill to the current wave's map for this hero and enemy, creating nested entries as
    /// needed; spawn kills are not counted here.
    /// </summary>
    void AddArenaHeroKill(string heroInstanceId, string enemyId, bool isSpawn)
    {
        if (isSpawn) return;
        string currentWaveId = MissionController.instance.currentWave.waveDM.id;
        
        if (! arenaHeroEnemyKills.ContainsKey(currentWaveId))
        {
            arenaHeroEnemyKills[currentWaveId] = new Dictionary<string, Dictionary<string, int>>();
        }

        if (! arenaHeroEnemyKills[currentWaveId].ContainsKey(heroInstanceId))
        {
            arenaHeroEnemyKills[currentWaveId][heroInstanceId] = new Dictionary<string, int>();
        }

        if (! arenaHeroEnemyKills[currentWaveId][heroInstanceId].ContainsKey(enemyId))
        {
            arenaHeroEnemyKills[currentWaveId][heroInstanceId][enemyId] = 0;
        }

        arenaHeroEnemyKills[currentWaveId][heroInstanceId][enemyId] += 1;
    }

    /// <summary>
    /// Adds a tower kill or spawn kill; every TowerClass already has a tally from ConfigMinigame,
    /// so the error branch covers only values outside the enum.
    /// </summary>
    public void AddTowerKill (TowerClass towerClass, string enemyId, bool isSpawn)
	{
		if (towerKills.ContainsKey (towerClass))
        {
			AddKill (towerKills[towerClass], enemyId, isSpawn);			
		}
		else if (TutorialState.IsDone)
        {
            Log.Error("Unable to add tower kill for towerclass: {0}, enemyId: {1}, isSpawn: {2}", towerClass.ToString(), enemyId, isSpawn);
        }
    }

    /// <summary>
    /// Adds a consumable kill or spawn kill, and in arenas also counts it per wave.
    /// </summary>
    public void AddConsumableKill (string consumableId, string enemyId, bool isSpawn)
    {
        if (consumableKills.ContainsKey(consumableId))
        {
            AddKill(consumableKills[consumableId], enemyId, isSpawn);
        }
        else if (TutorialState.IsDone)
        {
            Log.Error("Unable to add consumable kill for consumable id: {0}, enemyId: {1}, isSpawn: {2}", consumableId, enemyId, isSpawn);
        }

        // ARENA stuff
        if (IsPlayingEventOfType(SWTDEventType.ARENA))
        {
            AddArenaConsumableKill(consumableId, enemyId, isSpawn);
        }
    }

    /// <summary>
    /// Same nesting as AddArenaHeroKill, keyed by consumable id; it needs arenaConsumableKills,
    /// which exists only in arena missions.
    /// </summary>
    public void AddArenaConsumableKill(string consumableId, string enemyId, bool isSpawn)
    {
        if (isSpawn) return;
        string currentWaveId = MissionController.instance.currentWave.waveDM.id;

        if (!arenaConsumableKills.ContainsKey(currentWaveId))
        {
            arenaConsumableKills[currentWaveId] = new Dictionary<string, Dictionary<string, int>>();
        }

        if (!arenaConsumableKills[currentWaveId].ContainsKey(consumableId))
        {
            arenaConsumableKills[currentWaveId][consumableId] = new Dictionary<string, int>();
        }

        if (!arenaConsumableKills[currentWaveId][consumableId].ContainsKey(enemyId))
        {
            arenaConsumableKills[currentWaveId][consumableId][enemyId] = 0;
        }

        arenaConsumableKills[currentWaveId][consumableId][enemyId] +=1;
    }

    /// <summary>
    /// Spawn kills and enemy kills are stored separately in the same summary.
    /// </summary>
    void AddKill (KillSummary killSummary, string enemyId, bool isSpawn)
	{
		if (isSpawn)
			killSummary.AddSpawn (enemyId);
		else
			killSummary.AddEnemy (enemyId);
	}
	
	/// <summary>
	/// Sends the wave-passed report for the current mode, then clears the per-wave counters and
	/// raises onWaveEndedReporting. Callers pass MissionController.wavesSpawned, the same key the
	/// frenzy and upgrade counters use.
	/// </summary>
	public void ReportWavePassed (int waveNum)
	{
        // Update arg: towerStatus
        reportGatherer.UpdateTowerSlotsStatus();

        if (IsPlayingEventOfType(SWTDEventType.CHALLENGE)) 
        {
                Reporting.EventWavePassed(missionDM, model.missionUid, waveNum, ruleBook, Wallet.instance.coins, reportGatherer.boostersUsed, reportGatherer.towerUsedStatus, UIManager.instance.ffwdClicked);
        }
        else if (IsPlayingEventOfType(SWTDEventType.ARENA))
        {

            int frenzyActivations = GetFrenzyActivationsCounterByWave(waveNum);
            int upgCount = GetUpgradeChampionsActivationsCounterByWave(waveNum);

            // True when the mission has no win or time-up result, which includes waves passed
            // mid-mission before any result is set.
            bool baseResult = !((reportGatherer.mResult == MissionResult.WIN) || (reportGatherer.mResult == MissionResult.TIMES_UP));
            // Adds up kills recorded by towers, heroes and consumables since the counters were
            // last reset.
            int calculatedEnemiesKilled = reportGatherer.CalculateTowerKill(towerKills) + 
                        reportGatherer.CalculateHeroKill(heroKills) + 
                        reportGatherer.CalculateBoosterKill(consumableKills);

            if(enemiesKilledCountPerWave.Count ==0)
            {
                enemiesKilledCountPerWave.Add(calculatedEnemiesKilled);
            }
            else
            {
                // Subtracts every earlier per-wave entry, so the stored value is the gain since
                // those waves; e.g. with 10 already stored and a sum of 25, this wave stores 15.
                for (int i = enemiesKilledCountPerWave.Count - 1; i >= 0; --i )
                {
                    calculatedEnemiesKilled -= enemiesKilledCountPerWave[i];
                }

                enemiesKilledCountPerWave.Add(calculatedEnemiesKilled);
            }
             
            int enemiesKilled = calculatedEnemiesKilled;
            int totalEnemies = enemiesKilled; // by default, everything killed by the player
            // Takes the wave's enemy total from index waveNum - 1; for wave 0 or an empty list the
            // killed count is used as the total.
            if (waveNum > 0 && enemiesTotalCountPerWave.Count > 0)
            {
                totalEnemies = enemiesTotalCountPerWave[waveNum - 1];
            }
            else
            {
                Log.Warning("No enemiesTotalCountPerWave initialization from MiniGameSceneController? Watch out if you are not debugging!");
            }

            Reporting.ArenaWavePassed(missionDM, model.missionUid, waveNum, baseResult, enemiesKilled, totalEnemies, frenzyActivations, 
                Wallet.instance.coins, reportGatherer.boostersPerWaveUsed, reportGatherer.heroSkillUsedPerWaveNumber, 
                reportGatherer.towerActivationsPerWaveNumber, upgCount, UIManager.instance.ffwdClicked);
        }
        else
        {
            // Standard missions send the same report fields as challenges, under the mission
            // report.
            Reporting.MissionWavePassed(missionDM, model.missionUid, waveNum, ruleBook, Wallet.instance.coins, reportGatherer.boostersUsed, reportGatherer.towerUsedStatus, UIManager.instance.ffwdClicked);
        }
        
        // We need to reset all kill counters here, since we have both: waveCount and mission count, and
        // we don't want to delete the total counters since we do reporting like "monsters_killed_by"
        // when waveCount gets to this method, it means the wave is completed and its stats are ripe for import
        ResetWaveCounters();

        if (onWaveEndedReporting != null)
        {
            onWaveEndedReporting(waveNum);
        }
	}

    /// <summary>
    /// Clears only the per-wave counters in the report; the mission-wide kill tallies in this class
    /// are kept.
    /// </summary>
    void ResetWaveCounters()
    {
        reportGatherer.ResetHeroesSkillsUsed();
        reportGatherer.ResetTowerActivationNumber();
        reportGatherer.ResetItemsCapturePerWaveUsed();              // Item - Slot
        reportGatherer.ResetBoostersPerWaveUsed();
        reportGatherer.ResetAllKillCounters();
        
    }

    /// <summary>
    /// Accumulates coins from calling waves early; the sum is sent with the standard end-mission
    /// request.
    /// </summary>
    public void AddCoinsForEarlyWave (int coins)
	{
		coinsForEarlyWaves += coins;
	}

    /// <summary>
    /// Tells which event the mission is being played as. It returns false for every type until
    /// ConfigMinigame has set model and missionDM.
    /// </summary>
    public bool IsPlayingEventOfType(SWTDEventType eventType)
    {
        if (model == null || missionDM == null) return false;

        // An arena needs both arena data and an arena mission type.
        if (eventType == SWTDEventType.ARENA && model.arenaDm != null && missionDM.missionType == MissionType.ARENA)
        {
            return true;
        }
        // A challenge needs challenge data and any mission type except arena, so arena data on an
        // arena mission never also counts as a challenge.
        if (eventType == SWTDEventType.CHALLENGE && model.challengeDm != null && missionDM != null && missionDM.missionType != MissionType.ARENA)
        {
            return true;
        }
        return false;
    }
}
