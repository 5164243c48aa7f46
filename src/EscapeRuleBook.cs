/*
 * Runs escape-mode missions, where escaping enemies cost lives and the player wins once no waves
 * are pending and no enemy remains. Configure sets the limit and hooks the subwave-finished event.
 * Initialize prepares the UI and the wave listeners, and ConfigureEnemy wires each enemy's death
 * and escape to CheckWin and CheckLose. livesTaken is the shared counter, and every change to it
 * is clamped and pushed to the lives display. The End methods send results to the session manager
 * and return an AsyncResult that completes in the callback.
 */
using System.Collections.Generic;


using UnityEngine;



public class EscapeRuleBook : BaseRuleBook {
    public int escapedEnemies = 0;

    public int escapeLimit = 0;
    /// <summary>
    /// The setter clamps to the range 0 to escapeLimit, so with a limit of 20, adding 25 stores 20.
    /// It also refreshes the lives UI, so escapeLimit must be set before any change.
    /// </summary>
    public int livesTaken {
        get {
            return _livesTaken;
        }
        protected set {
            _livesTaken = Mathf.Clamp(value, 0, escapeLimit);

            DisposableSingleton<UIManager>.instance.ChangeLivesString(currentLives, escapeLimit);
        }
    }
    private int _livesTaken = 0;

    protected int livesTakenBeforeConsumable = 0;
    /// <summary>
    /// Derived from the limit; a limit of 20 with 5 lives taken gives 15.
    /// </summary>
    public int currentLives {
        get {
            return escapeLimit - livesTaken;
        }
    }


    public override void Initialize() {
        // Inicializo el UIManager
        DisposableSingleton<UIManager>.instance.InitializeForEscapeMap();

        DisposableSingleton<UIManager>.instance.ChangeLivesString(currentLives, escapeLimit);

        // Escucho cuando cada wave se spawnea
        foreach (Wave wave in DisposableSingleton<MissionController>.instance.waves) {
            wave.onWaveSpawned += onWaveSpawnedListener;
        }
    }

    /// <summary>
    /// Must run before lives are taken, because until then escapeLimit is 0 and the setter clamps
    /// every value to 0.
    /// </summary>
    public void Configure(int _escapeLimit) {
        escapeLimit = _escapeLimit;

        DisposableSingleton<MissionController>.instance.onSubwaveFinished += CheckWin;
    }

    /// <summary>
    /// Skips entities that spawn an enemy on death; for any other entity it runs the full win
    /// check.
    /// </summary>
    public void CheckWin(InteracterEntity entity) {
        if (entity.SpawnsEnemyOnDeath() )
            return;

        CheckWin();
    }

    private void onWaveSpawnedListener(Wave wave) {
        // Pre-increments the shared wavesSpawned count before displaying it, so the first spawn
        // shows 1 of the total wave count.
        DisposableSingleton<UIManager>.instance.ChangeWaveString(++DisposableSingleton<MissionController>.instance.wavesSpawned, DisposableSingleton<MissionController>.instance.waves.Count);

        TriggerNormalWaveSpawnEvent(wave);
    }

    private void CheckWin() {
        // Me fijo si faltan más waves
        if (DisposableSingleton<MissionController>.instance.HasPendingWaves() )
            return;

        // Me fijo si sigue habiendo enemigos
        if (DisposableSingleton<EntityFactory>.instance.characters.Find(c => c.team == Entity.TEAM.ENEMY ) != null)
            return;
        
        // During the tutorial step that waits for enemies to die, clearing the field advances the
        // tutorial instead of finishing the game.
        if (!TutorialState.IsDone && TutorialState.currentStep == TutorialState.Step.MissionA_WaitForEnemiesToDie) {
            TutorialState.Advance();
            return;
        }

        DisposableSingleton<MiniGameManager>.instance.GameFinished(MissionResult.WIN);
    }

    /// <summary>
    /// Ignores non-enemy teams. The damage indicator direction comes from the map bound the enemy
    /// crossed: x below 0 gives -1 and x above mapSize.x gives 1, likewise for y, and a corner sets
    /// both axes.
    /// </summary>
    public void CheckLose(EnemyEntity entity) {
        if (entity.team != Entity.TEAM.ENEMY)
            return;

        escapedEnemies++;

        Vector2 dir = Vector2.zero;

        if (entity.position2D.x < 0)
            dir.x = -1;

        if (entity.position2D.y < 0)
            dir.y = -1;

        if (entity.position2D.x > DisposableSingleton<MissionController>.instance.map.mapSize.x)
            dir.x = 1;

        if (entity.position2D.y > DisposableSingleton<MissionController>.instance.map.mapSize.y)
            dir.y = 1;

        DisposableSingleton<UIManager>.instance.ShowDamageIndicator(dir);

        // Each escape costs the enemy's defensePointsTaken rather than one life. Reaching the
        // limit loses; otherwise the last escaping enemy can still trigger the win check.
        livesTaken += entity.enemyDM.defensePointsTaken;

        if (livesTaken >= escapeLimit)
            DisposableSingleton<MiniGameManager>.instance.GameFinished(MissionResult.LOSE);
        else
            CheckWin();
    }

    public override AsyncResult<MissionCompletePayload> EndMission(string missionId, MissionResult mResult, Dictionary<string, HeroKills> hKills, Dictionary<TowerClass, TowerKills> tKills, Dictionary<string, ConsumableKills> cKills, List<string> seenEnemies, List<TowerPlacement> towerPlacements, List<TowerPlacement> towerSales, Dictionary<string, int> spawnedEnemies, List<string> soldTowerSpots, Dictionary<string, UpgradedTowerSpots> upgradedTowerSpots, int coinsForEarlyWaves) {
        MissionProgress preProgress;
        AsyncResult<MissionCompletePayload> response = new AsyncResult<MissionCompletePayload>();

        // si ya gané ese nivel entonces no guardo el misionId para no desbloquearlo
        string missionIdToUnlock = missionId;
        // missionIdToUnlock stays set only on a first-time win, and nextWorld only if it was
        // locked before the request, so the callback flags only newly unlocked content.
        if (MissionUtils.IsMissionComplete(missionId) || mResult != MissionResult.WIN)
            missionIdToUnlock = null;

        //Desbloqueo el mundo solo si no estaba desbloqueado previamente
        WorldDM nextWorld = null;
        WorldDM world = ClientDataModel.current.missionsDM[missionId].worldDM;
        nextWorld = MissionUtils.GetNextWorld(world);
        if (MissionUtils.IsWorldUnlocked(nextWorld))
            nextWorld = null;

        // chequeo si avanza de dificultad
        Singleton<UserProfileManager>.instance.userProfile.missions.TryGetValue(missionId, out preProgress);
        Singleton<SessionManager>.instance.EndMission(missionId, mResult, hKills, tKills, cKills, seenEnemies, livesTaken, towerPlacements, towerSales, spawnedEnemies, soldTowerSpots, upgradedTowerSpots, coinsForEarlyWaves, (MissionCompleteResponse resp) => {
            response.value = resp.payload;
            if (missionId.Equals(missionIdToUnlock))
                Singleton<UserProfileManager>.instance.SetNewLevelUnlocked(missionIdToUnlock);
            if (nextWorld != null && MissionUtils.IsWorldUnlocked(nextWorld))
                Singleton<UserProfileManager>.instance.SetNewPlanetUnlockedId(nextWorld.id);
            MissionProgress postProgress = Singleton<UserProfileManager>.instance.userProfile.missions.TryGetValue(missionId);
            // True on a win where stars now equal maxStars minus one and difficulty is below the
            // maximum. One more condition must hold: there was no earlier progress, or earlier
            // stars were below that at the same difficulty, or the difficulty rose.
            bool unlockedNextDifficulty = (mResult == MissionResult.WIN && postProgress != null &&
                                           (int)postProgress.starsAmount + 1 == ClientDataModel.maxStars &&
                                           postProgress.difficulty < ClientDataModel.current.missionsControlVarsDM.maxDifficultyLevel &&
                                           (preProgress == null || ((int)preProgress.starsAmount + 1 < ClientDataModel.maxStars && preProgress.difficulty == postProgress.difficulty) ||
                                            preProgress.difficulty < postProgress.difficulty));
            Singleton<UserProfileManager>.instance.SetUnlockedNextDifficulty(unlockedNextDifficulty);
            response.isDone = true;
        });

        return response;
    }

    /// <summary>
    /// On error the game ends with the error code and isDone is never set, so a coroutine waiting
    /// on the result keeps yielding.
    /// </summary>
    public override AsyncResult<EventChallengeCompleteResponseObject> EndEventChallenge(string eventId, string challengeId, MissionResult mResult, Dictionary<string, HeroKills> hKills, Dictionary<TowerClass, TowerKills> tKills, Dictionary<string, ConsumableKills> cKills, List<string> seenEnemies, List<TowerPlacement> towerPlacements, List<TowerPlacement> towerSales, Dictionary<string, int> spawnedEnemies, bool didStoppedSpecialWave) {
        AsyncResult<EventChallengeCompleteResponseObject> response = new AsyncResult<EventChallengeCompleteResponseObject>();

        Singleton<SessionManager>.instance.EventChallengeComplete(eventId, challengeId, mResult, hKills, tKills, cKills, seenEnemies.ToArray(), towerPlacements.ToArray(), towerSales.ToArray(), spawnedEnemies, didStoppedSpecialWave, livesTaken, (Error err, EventChallengeCompleteResponse resp) => {
            if (err == null)
                response.value = resp.payload;
            else {
                DisposableSingleton<MiniGameManager>.instance.GameFinished(err.code);
                return;
            }

            Singleton<UserProfileManager>.instance.SetUnlockedNextDifficulty(false);
            response.isDone = true;
        });

        return response;
    }

    /// <summary>
    /// Handles the callback the same way as EndEventChallenge and clears the next-difficulty flag
    /// on success.
    /// </summary>
    public override AsyncResult<ArenaCompleteResponseObject> EndEventArena(ArenaCompleteRequest request) {
        AsyncResult<ArenaCompleteResponseObject> response = new AsyncResult<ArenaCompleteResponseObject>();

        Singleton<SessionManager>.instance.EventArenaComplete(request, (Error err, ArenaCompleteResponse resp) => {
            if (err == null)
                response.value = resp.payload;
            else {
                DisposableSingleton<MiniGameManager>.instance.GameFinished(err.code);
                return;
            }

            Singleton<UserProfileManager>.instance.SetUnlockedNextDifficulty(false);
            response.isDone = true;
        });

        return response;
    }

    public override void ConfigureEnemy(EnemyEntity enemy) {
        enemy.onDeath += CheckWin;
        enemy.onEscape += CheckLose;
        enemy.SetBehaviour(new BaseEnemyBehaviour());
    }

    /// <summary>
    /// Stores livesTaken, the count already lost, for GetLivesBeforeConsumable to return.
    /// </summary>
    public override void StoreLivesBeforeConsumable() {
        livesTakenBeforeConsumable = livesTaken;
    }

    public override int GetLivesBeforeConsumable() {
        return livesTakenBeforeConsumable;
    }

    /// <summary>
    /// Ignored once the mission is finished. Otherwise converts remaining lives to lives taken: a
    /// limit of 20 and lives of 15 gives 5, and lives above the limit give 0. It then plays the
    /// lives animation.
    /// </summary>
    public override void SetLives(int lives) {
        if (DisposableSingleton<MissionController>.instance.missionFinished) return;

        livesTaken = Mathf.Max(0, escapeLimit - lives);
        DisposableSingleton<UIManager>.instance.PlayLivesAnimation();
    }
}
