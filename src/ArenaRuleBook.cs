/*
 * Supplies the arena-mode rules to the mission flow. It prepares the arena UI and mission
 * controller, and listens to each wave's spawn event to keep the wave counter current. It gives
 * every enemy death handlers, a pathfinding walker and arena behaviour, sends the arena result to
 * the session manager asynchronously, and runs the intro camera. Initialize subscribes only to the
 * waves already in the mission controller's list when it runs, so the waves must be built first.
 */
using UnityEngine;

public class ArenaRuleBook : BaseRuleBook {

    public override void Initialize() {
        DisposableSingleton<UIManager>.instance.InitializeForArenaMap();

        DisposableSingleton<EventArenaMissionController>.instance.Initialize();

        foreach (Wave wave in DisposableSingleton<MissionController>.instance.waves)
        {
            wave.onWaveSpawned += onWaveSpawnedListener;
        }
    }

    /// <summary>
    /// Pre-increments the shared wavesSpawned counter before showing it, so on a five-wave map the
    /// first spawn moves it from 0 to 1 and shows 1 of 5; then it raises the base rule book's
    /// normal wave event.
    /// </summary>
    void onWaveSpawnedListener(Wave wave)
    {
        DisposableSingleton<UIManager>.instance.ChangeWaveString(++DisposableSingleton<MissionController>.instance.wavesSpawned, DisposableSingleton<MissionController>.instance.waves.Count);
        TriggerNormalWaveSpawnEvent(wave);
    }

    public override void ConfigureEnemy(EnemyEntity enemy) {
        // The frenzy bar is optional, so its handler is attached only when one exists; the arena
        // event handler below is attached to every enemy.
        if(DisposableSingleton<MiniGameManager>.instance.frenzyBar != null) {
            enemy.onDeath += DisposableSingleton<MiniGameManager>.instance.frenzyBar.EnemyDeathHandler;
        }

        enemy.onDeath += DisposableSingleton<UIManager>.instance.arenaEventStuff.EnemyDeathHandler;
		
		// Each enemy gets its own pathfinding walker, targeted at the enemy itself and stored on
		// it before the arena behaviour is set.
		PathfindingWalkingModule walkModule = enemy.gameObject.AddComponent<PathfindingWalkingModule>();
		walkModule.target = enemy;
		walkModule.Init(false);
		enemy.walkModule = walkModule;

        enemy.SetBehaviour(new ArenaEnemyBehaviour());
    }

    public override AsyncResult<MissionCompletePayload> EndMission(string missionId, MissionResult mResult, System.Collections.Generic.Dictionary<string, HeroKills> hKills, System.Collections.Generic.Dictionary<TowerClass, TowerKills> tKills, System.Collections.Generic.Dictionary<string, ConsumableKills> cKills, System.Collections.Generic.List<string> seenEnemies, System.Collections.Generic.List<TowerPlacement> towerPlacements, System.Collections.Generic.List<TowerPlacement> towerSales, System.Collections.Generic.Dictionary<string, int> spawnedEnemies, System.Collections.Generic.List<string> soldTowerSpots, System.Collections.Generic.Dictionary<string, UpgradedTowerSpots> upgradedTowerSpots, int coinsForEarlyWaves) {
        return null;
    }

    public override AsyncResult<EventChallengeCompleteResponseObject> EndEventChallenge(string eventId, string challengeId, MissionResult mResult, System.Collections.Generic.Dictionary<string, HeroKills> hKills, System.Collections.Generic.Dictionary<TowerClass, TowerKills> tKills, System.Collections.Generic.Dictionary<string, ConsumableKills> cKills, System.Collections.Generic.List<string> seenEnemies, System.Collections.Generic.List<TowerPlacement> towerPlacements, System.Collections.Generic.List<TowerPlacement> towerSales, System.Collections.Generic.Dictionary<string, int> spawnedEnemies, bool didStoppedSpecialWave) {
        return null;
    }

    public override AsyncResult<ArenaCompleteResponseObject> EndEventArena(ArenaCompleteRequest request) {
        // Returns the pending result at once; the session callback fills value, clears the
        // unlocked-next-difficulty flag and sets isDone on success. On error the code goes to
        // GameFinished and the callback returns before reaching the flag reset and isDone.
        AsyncResult<ArenaCompleteResponseObject> asyncResult = new AsyncResult<ArenaCompleteResponseObject>();

        Singleton<SessionManager>.instance.EventArenaComplete(request, delegate (Error err, ArenaCompleteResponse resp) {
            if (err == null) {
                asyncResult.value = resp.payload;
            }
            else {
                DisposableSingleton<MiniGameManager>.instance.GameFinished(err.code);
                return;
            }

            Singleton<UserProfileManager>.instance.SetUnlockedNextDifficulty(false);

            asyncResult.isDone = true;
        });

        return asyncResult;
    }

    public override System.Collections.IEnumerator PlayMissionIntro() {

        TriggerOnPlayMissionIntroEvent();
            
        // Zooms to 1.15 and centres on the map centre raised 41 units, then waits for the panning
        // coroutine, run through the mini-game manager, only when the panning feature is on.
        DisposableSingleton<Director>.instance.ChangeZoom(1.15f);
        DisposableSingleton<Director>.instance.LookAtPosition(VectorUtils.GetPosition3D(DisposableSingleton<MissionController>.instance.map.mapCenter) + Vector3.up * 41);

        if (ClientDataModel.current.IsFeatureEnabled(FeatureType.ARENA_PANNING_ANIMATION)) {
            yield return DisposableSingleton<MiniGameManager>.instance.StartCoroutine(DisposableSingleton<Director>.instance.DoArenaPanningCoroutine());
        }
    }

    public override void OnMissionStart() {
        DisposableSingleton<EventArenaMissionController>.instance.missionStarted = true;
    }



}
