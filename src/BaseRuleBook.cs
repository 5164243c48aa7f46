/*
 * Defines the mode-specific rules of a mission. Subclasses hook listeners in Initialize, attach
 * behaviour to each enemy in ConfigureEnemy, and report the outcome through the three End methods.
 * Each End method returns an AsyncResult that a coroutine can wait on. The lives methods default
 * to doing nothing or returning zero, so modes without lives need not override them. The two
 * delegates let other code react to the mission intro and to normal wave spawns.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;


public abstract class BaseRuleBook {


    public virtual void SetLives(int lives) {}

    public virtual void StoreLivesBeforeConsumable() {}

    public virtual int GetLivesBeforeConsumable() {
        return 0;
    }

    public System.Action<Wave> onNormalWaveSpawn;
    public System.Action onPlayMissionIntro;


    public virtual IEnumerator PlayMissionIntro()
    {
        // Raises the intro event before the half-second wait, so listeners run at the start of the
        // pause.
        TriggerOnPlayMissionIntroEvent();
        yield return new WaitForSeconds(0.5f);
    }


    public virtual void OnMissionStart()
    {
    }

    public void TriggerNormalWaveSpawnEvent(Wave wave)
    {
        if(onNormalWaveSpawn != null)
            onNormalWaveSpawn(wave);
    }

    public void TriggerOnPlayMissionIntroEvent()
    {
        if(onPlayMissionIntro != null)
            onPlayMissionIntro();
    }

    public abstract void Initialize();
    public abstract void ConfigureEnemy(EnemyEntity enemy);

    public abstract AsyncResult<MissionCompletePayload> EndMission(string missionId, MissionResult mResult, Dictionary<string, HeroKills> hKills, Dictionary<TowerClass, TowerKills> tKills, Dictionary<string, ConsumableKills> cKills, List<string> seenEnemies, List<TowerPlacement> towerPlacements, List<TowerPlacement> towerSales, Dictionary<string, int> spawnedEnemies, List<string> soldTowerSpots, Dictionary<string, UpgradedTowerSpots> upgradedTowerSpots, int coinsForEarlyWaves);
    public abstract AsyncResult<EventChallengeCompleteResponseObject> EndEventChallenge(string eventId, string challengeId, MissionResult mResult, Dictionary<string, HeroKills> hKills, Dictionary<TowerClass, TowerKills> tKills, Dictionary<string, ConsumableKills> cKills, List<string> seenEnemies, List<TowerPlacement> towerPlacements, List<TowerPlacement> towerSales, Dictionary<string, int> spawnedEnemies, bool didStoppedSpecialWave);
    public abstract AsyncResult<ArenaCompleteResponseObject> EndEventArena(ArenaCompleteRequest request);

}
