/*
 * Drops power ups on random free booster spawn points during an arena mission. Initialize reads
 * the drop time range and each power up's drop cap, configures every BoosterSpawnPoint in the map,
 * and hooks mission start, arena timer completion and special wave spawn. The drop loop waits a
 * random time, then picks a free point and a weighted power up that still has drops left, and it
 * stops once the pick has none. Timer completion stops all coroutines, and a special wave zeroes
 * the arena-timer power ups and starts the loop again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EventArenaPowerUpsController : DisposableSingleton<EventArenaPowerUpsController>, IEventArenaBaseController
{
    private const int MAX_ACTIVE_BOOSTERS = 3;

    private Dictionary<String, ArenaPowerUpDM> arenaPowerUps;
    public BoosterSpawnPoint[] activeBoosters;
    private float minTimeToSpawn;
    private float maxTimeToSpawn;

    /// <summary>
    /// Remaining drops per power up; -1 means unlimited and is not decremented.
    /// </summary>
    private Dictionary<ArenaPowerUpDM, int> powerUpDrops;

    public void Initialize()
    {
        minTimeToSpawn = ClientDataModel.current.arenaControlVarsDM.minPowerUpDropTime;
        maxTimeToSpawn = ClientDataModel.current.arenaControlVarsDM.maxPowerUpDropTime;

        arenaPowerUps = ClientDataModel.current.arenaPowerUpsDM;

        powerUpDrops = new Dictionary<ArenaPowerUpDM, int>();
        foreach(var p in arenaPowerUps.Values)
            powerUpDrops[p] = p.dropCap;

        activeBoosters = MissionController.instance.map.GetComponentsInChildren<BoosterSpawnPoint>(true);
        if(activeBoosters != null && activeBoosters.Length > 0) {
            for(int i = 0; i < activeBoosters.Length; i++) {
                activeBoosters[i].Configure();
            }
        }

        EventArenaMissionController.instance.onMissionStarted += HandleonMissionStarted;
        EventArenaTimerController.instance.onArenaTimerCompleted += HandleonArenaTimerCompleted;
        MiniGameManager.instance.specialWaveManager.onSpecialWaveSpawned += HandleonSpecialWaveSpawned;
    }

    private void HandleonArenaTimerCompleted(EventArenaTimerController.TimerType timerType)
    {
        End();
    }

    private void HandleonSpecialWaveSpawned(string waveId)
    {
        // Block any power ups that should not be available after a special wave spawned
        var powerUpConfigIds = powerUpDrops.Keys.ToList();
        foreach(var powerUpConfigId in powerUpConfigIds) {
            var powerUp = powerUpConfigId;
            var skillDM = ClientDataModel.current.skillsDM.TryGetValue(powerUp.skillId);
            if(skillDM == null)
                continue;

            // Power ups whose skill scope changes the arena timer are set to zero drops left.
            if(skillDM.scope.skillScopeType == SkillScopeType.MINIGAME_VALUE_ARENA_TIMER)
                powerUpDrops[powerUp] = 0;
        }

        // Starts another drop loop, which also resets the shared active booster count to zero.
        StartCoroutine(PowerUpsDropCoroutine());
    }

    public void End()
    {
        StopAllCoroutines();
    }

    private void HandleonMissionStarted()
    {
        StartCoroutine(PowerUpsDropCoroutine());
    }

    private IEnumerator PowerUpsDropCoroutine()
    {
        // The active count is a static on BoosterSpawnPoint and is reset each time a loop starts.
        BoosterSpawnPoint.activeBoostersQuantity = 0;
        while(true) {
            // Don't allow more than 3 active power ups at once
            while(BoosterSpawnPoint.activeBoostersQuantity >= MAX_ACTIVE_BOOSTERS) {
                yield return null;
            }

            // Once the count is below the cap, each drop waits a random time between the
            // configured minimum and maximum.
            float nextTimeToSpawn = UnityEngine.Random.Range(minTimeToSpawn, maxTimeToSpawn);

            yield return StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(nextTimeToSpawn));

            // Find a booster point without power up instanced
            BoosterSpawnPoint availableBooster = activeBoosters.Random(booster => booster.isActive ? 0 : 1);

            // Occupied points weigh 0 in the pick above, and a null or occupied result skips this
            // pass and waits again.
            if(availableBooster == null || availableBooster.isActive)
                continue;

            // Get a random power up that can drop, the probability is based in the power up weight
            var nextPowerUp = powerUpDrops.Random(powerUpDef => {
                // Entries with zero or fewer drops left weigh 0, while unlimited ones (-1) keep
                // their configured weight.
                bool powerUpCantDrop = (powerUpDef.Value != -1 && powerUpDef.Value <= 0);
                return (powerUpCantDrop ? 0 : powerUpDef.Key.weight);
            });

            // No power up can drop anymore so remaining boosters don't need to be created
            if(nextPowerUp.Value != -1 && nextPowerUp.Value <= 0)
                break;

            availableBooster.SetPowerUp(nextPowerUp.Key);

            if(nextPowerUp.Value > 0)
                powerUpDrops[nextPowerUp.Key]--;
        }
    }
}
