/*
 * Runs the special wave of an arena mini-game and decides when it ends in a win.
 * CreateSpecialWaveCoroutine hooks enemy spawning, makes the existing enemies retreat and waits
 * for them to be gone. It then plays the announcement and spawns the special wave. Each enemy
 * spawned afterwards is configured to report its death, and each death that spawns no further
 * enemies checks whether the game is won.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ArenaSpecialWaveManager : SpecialWaveManager {
    void ConfigureSpecialWaveEnemy(EnemyEntity enemy) {
        enemy.onDeath += SpecialWaveEnemyDeathHandler;
        DisposableSingleton<MiniGameManager>.instance.ruleBook.ConfigureEnemy(enemy);

        if (enemy.createdFromSkill) {
            specialWaveEnemiesCreatedFromSkill++;
        }
    }
    
    void SpecialWaveEnemyDeathHandler(InteracterEntity interacter) {
        EnemyEntity enemy = interacter as EnemyEntity;

        specialWaveEnemiesKilled++;
        DisposableSingleton<Wallet>.instance.Deposit(enemy.coinDrop);
        
        // Enemies that spawn others on death do not check for the end of the wave; that check is
        // left to later deaths.
        if (!enemy.SpawnsEnemyOnDeath()) {
            CheckSpecialWaveFinished();
        }
    }

    /// <summary>
    /// Declares a win only when no waves are pending, no character on the enemy team remains and
    /// the current wave reports itself done; if any of these fails, it returns silently.
    /// </summary>
    public override void CheckSpecialWaveFinished() {
        
        Log.Debug("ArenaSpecialWaveManager.CheckSpecialWaveFinished()");

        if (DisposableSingleton<MissionController>.instance.HasPendingWaves()) {
            return;
        }

        if (DisposableSingleton<EntityFactory>.instance.characters.Find((c) => c.team == Entity.TEAM.ENEMY) != null) {
            return;
        }

        if (!DisposableSingleton<MissionController>.instance.currentWave.isDone) {
            return;
        }

        DisposableSingleton<MiniGameManager>.instance.GameFinished(MissionResult.WIN);
    }

    public override IEnumerator CreateSpecialWaveCoroutine() {
        Log.Debug("ArenaSpecialWaveManager.CreateSpecialWaveCoroutine()");
        // This is subscribed before the early exit, so the handler stays attached even when there
        // is no special wave.
        DisposableSingleton<EntityFactory>.instance.OnEnemySpawned += ConfigureSpecialWaveEnemy;

        MiniGameSceneController.Model model = DisposableSingleton<MiniGameManager>.instance.model;

        // A missing id, or one not present in the mission's waves, ends the coroutine after
        // reporting null.
        if (string.IsNullOrEmpty(model.specialWaveId) || !model.missionDefinition.wavesDM.ContainsKey(model.specialWaveId)) {
            Log.Debug("ArenaSpecialWaveManager.CreateSpecialWaveCoroutine() calling TriggerOnSpecialWaveSpawned with null because there's no special wave");
            TriggerOnSpecialWaveSpawned(null);
            yield break;
        }

        foreach (CharacterEntity character in DisposableSingleton<EntityFactory>.instance.characters) {
            if (character is EnemyEntity) {
                EnemyEntity enemy = character as EnemyEntity;
                enemy.Retreat();
            }
        }

        // Waits frame by frame until the retreating enemies are all gone, then waits one more
        // second.
        while (DisposableSingleton<EntityFactory>.instance.enemiesCounter > 0) {
            yield return null;
        }
        
        yield return new WaitForSeconds(1);

        WaveDM specialWaveDM = model.missionDefinition.wavesDM[model.specialWaveId];

        Wave specialWave = DisposableSingleton<MissionController>.instance.CreateSpecialChallengeWave(specialWaveDM, model.missionDefinition.subWavesDM);
        DisposableSingleton<UIManager>.instance.ShowSpecialWaveAnim();
        yield return new WaitForSeconds(4f);
        specialWave.Spawn();
        this.wasSpecialWaveCreated = true;

        TriggerOnSpecialWaveSpawned(specialWave.waveDM.id);
    }
}
