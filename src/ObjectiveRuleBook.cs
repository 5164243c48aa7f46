/*
 * Runs objective-mode missions, where destroying the enemy HQ wins and losing the player HQ or
 * running out the timer loses. Initialize finds both HQs among the characters and hooks their
 * deaths and every debris entity's bombing. It also listens for the first wave spawn, which starts
 * the timer coroutine. The player HQ's health serves as lives: remainingHp is reported when a
 * mission or challenge ends, and SetLives writes it back.
 */
using System.Collections.Generic;

using System.Collections;

using UnityEngine;


public class ObjectiveRuleBook : BaseRuleBook {
    public EnemyHQEntity enemyHQ;
    public PlayerHQEntity playerHQ;

    /// <summary>
    /// Reports 0 when the HQ is missing or dead and otherwise floors currentHp, so 37.8 gives 37;
    /// the setter requires playerHQ to be assigned.
    /// </summary>
    public int remainingHp {
        get {
            int hp = 0;
            bool deadFlag = (playerHQ == null || playerHQ.deadFlag);
            if(!deadFlag)
                hp = Mathf.FloorToInt(playerHQ.currentHp);
            return hp;
        }
        private set {
            playerHQ.currentHp = value;
        }
    }

    public float remainingHpPercent {
        get {
            // Uses the floored hp, and the zero check returns before playerHQ is dereferenced when
            // the HQ is missing or dead.
            float f = remainingHp;
            if(f == 0) return 0;
            return f / playerHQ.maxHp;
        }
    }

    /// <summary>
    /// Seconds accumulated by TimerCoroutine, reset to 0 whenever it starts.
    /// </summary>
    private float timeSinceStart;


    public override void Initialize() {
        foreach (Wave wave in DisposableSingleton<MissionController>.instance.waves) {
            wave.onWaveSpawned += onWaveSpawnedListener;
        }

        // Keeps the first PlayerHQEntity and first EnemyHQEntity found. If either is missing, it
        // logs and returns before hooking deaths, debris or the UI, although the wave listeners
        // are already attached.
        foreach (CharacterEntity character in DisposableSingleton<EntityFactory>.instance.characters) {
            if (playerHQ == null)
                playerHQ = character as PlayerHQEntity;

            if (enemyHQ == null)
                enemyHQ = character as EnemyHQEntity;

            if (enemyHQ != null && playerHQ != null)
                break;
        }

        if (playerHQ == null) {
            Log.Error("ObjectiveRuleBook: couldn't find PlayerHQ");
            return;
        }

        if (enemyHQ == null) {
            Log.Error("ObjectiveRuleBook: couldn't find enemyHQ");
            return;
        }

        // Enemy HQ death wins and player HQ death loses, each ending the game immediately.
        enemyHQ.onDeath += CheckWin;
        playerHQ.onDeath += CheckLose;

        foreach (Entity entity in DisposableSingleton<EntityFactory>.instance.entities) {
            DebrisEntity debris = entity as DebrisEntity;
            if (debris == null)
                continue;

            debris.onBombed += OnBombedListener;
        }

        // Initialize the UI
        DisposableSingleton<UIManager>.instance.InitializeForObjectiveMap();
    }

    /// <summary>
    /// Mirrors the escape rules but reports remaining HQ health and leaves the next-difficulty flag
    /// untouched.
    /// </summary>
    public override AsyncResult<MissionCompletePayload> EndMission(string missionId, MissionResult mResult, Dictionary<string, HeroKills> hKills, Dictionary<TowerClass, TowerKills> tKills, Dictionary<string, ConsumableKills> cKills, List<string> seenEnemies, List<TowerPlacement> towerPlacements, List<TowerPlacement> towerSales, Dictionary<string, int> spawnedEnemies, List<string> soldTowerSpots, Dictionary<string, UpgradedTowerSpots> upgradedTowerSpots, int coinsForEarlyWaves) {

        AsyncResult<MissionCompletePayload> response = new AsyncResult<MissionCompletePayload>();

        // si ya gané ese nivel entonces no guardo el misionId para no desbloquearlo
        string missionIdToUnlock = missionId;
        if(MissionUtils.IsMissionComplete(missionId) || mResult != MissionResult.WIN)
            missionIdToUnlock = null;

        //Desbloqueo el mundo solo si no estaba desbloqueado previamente
        WorldDM nextWorld = null;
        WorldDM world = ClientDataModel.current.missionsDM[missionId].worldDM;
        nextWorld = MissionUtils.GetNextWorld(world);
        if(MissionUtils.IsWorldUnlocked(nextWorld))
            nextWorld = null;

        Singleton<SessionManager>.instance.EndMission(missionId, mResult, hKills, tKills, cKills, seenEnemies, remainingHp, towerPlacements, towerSales, spawnedEnemies, soldTowerSpots, upgradedTowerSpots, coinsForEarlyWaves, (MissionCompleteResponse resp) => {
            response.value = resp.payload;
            if(missionId.Equals(missionIdToUnlock))
                Singleton<UserProfileManager>.instance.SetNewLevelUnlocked(missionIdToUnlock);
            if(nextWorld != null && MissionUtils.IsWorldUnlocked(nextWorld))
                Singleton<UserProfileManager>.instance.SetNewPlanetUnlockedId(nextWorld.id);
            response.isDone = true;
        });

        return response;
    }

    public override AsyncResult<EventChallengeCompleteResponseObject> EndEventChallenge(string eventId, string challengeId, MissionResult mResult, Dictionary<string, HeroKills> hKills, Dictionary<TowerClass, TowerKills> tKills, Dictionary<string, ConsumableKills> cKills, List<string> seenEnemies, List<TowerPlacement> towerPlacements, List<TowerPlacement> towerSales, Dictionary<string, int> spawnedEnemies, bool didStoppedSpecialWave) {
        AsyncResult<EventChallengeCompleteResponseObject> response = new AsyncResult<EventChallengeCompleteResponseObject>();

        // On error the game ends with the error code and isDone stays false.
        Singleton<SessionManager>.instance.EventChallengeComplete(eventId, challengeId, mResult, hKills, tKills, cKills, seenEnemies.ToArray(), towerPlacements.ToArray(), towerSales.ToArray(), spawnedEnemies, didStoppedSpecialWave, remainingHp, (Error err, EventChallengeCompleteResponse resp) => {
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


    /// <summary>
    /// Unsubscribes first so each debris counts once, then raises the shared destroyed count and
    /// weakens the enemy HQ's shield.
    /// </summary>
    private void OnBombedListener(DebrisEntity debris) {
        debris.onBombed -= OnBombedListener;

        DisposableSingleton<MissionController>.instance.debrisDestroyedQuantity++;
        enemyHQ.OnShieldWeakened();
    }

    /// <summary>
    /// Unhooks from every wave on the first spawn, so the timer starts only once per Initialize.
    /// </summary>
    private void onWaveSpawnedListener(Wave wave) {
        foreach ( Wave unwireWave in DisposableSingleton<MissionController>.instance.waves)
        {
            unwireWave.onWaveSpawned -= onWaveSpawnedListener;
        }

        DisposableSingleton<MiniGameManager>.instance.StartCoroutine(TimerCoroutine());
        TriggerNormalWaveSpawnEvent(wave);
    }

    /// <summary>
    /// Advances by the MiniGameRealTime deltaTime each frame, and once the elapsed time reaches
    /// missionDurationSeconds it finishes the game as a loss.
    /// </summary>
    private IEnumerator TimerCoroutine() {
        timeSinceStart = 0;
        while (timeSinceStart < DisposableSingleton<MiniGameManager>.instance.missionDM.missionDurationSeconds) {
            timeSinceStart += Singleton<MiniGameRealTime>.instance.deltaTime;
            yield return null;
        }

        DisposableSingleton<MiniGameManager>.instance.GameFinished(MissionResult.LOSE);
    }

    public void CheckWin(InteracterEntity entity) {
       DisposableSingleton<MiniGameManager>.instance.GameFinished(MissionResult.WIN);
    }

    public void CheckLose(InteracterEntity entity) {
        DisposableSingleton<MiniGameManager>.instance.GameFinished(MissionResult.LOSE);
    }

    /// <summary>
    /// Only assigns behaviour; enemy deaths and escapes are not hooked in this mode.
    /// </summary>
    public override void ConfigureEnemy(EnemyEntity enemy) {
        enemy.SetBehaviour(new ObjectiveEnemyBehaviour());
    }

    public override void StoreLivesBeforeConsumable() {
    }

    /// <summary>
    /// Always 0, because this mode keeps no pre-consumable snapshot.
    /// </summary>
    public override int GetLivesBeforeConsumable() {
        return 0;
    }

    /// <summary>
    /// Ignored after the mission ends; otherwise writes lives directly into the player HQ's
    /// currentHp.
    /// </summary>
    public override void SetLives(int lives) {
        if (DisposableSingleton<MissionController>.instance.missionFinished) return;

        remainingHp = lives;
    }
}
