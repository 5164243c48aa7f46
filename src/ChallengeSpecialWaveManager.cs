/*
 * Runs the special wave at the end of a challenge. The coroutine subscribes to enemy spawns, looks
 * up the special wave in the mission definition, plays the announcement and spawns the wave. Each
 * spawned enemy gets death and escape handlers and the rule book's configuration, and kills pay
 * coins and are counted. The game ends as a win once no waves are pending, no enemy characters
 * remain and the current wave is done. A missing or unknown special wave id ends the game at once
 * as a win, with the wave marked as escaped.
 */
using UnityEngine;
using System.Collections;

public class ChallengeSpecialWaveManager : SpecialWaveManager {
	/** SpecialWaveManager Implementation */
	public override void CheckSpecialWaveFinished() {
		Log.Debug("ChallengeSpecialWaveManager.CheckSpecialWaveFinished()");
		// All three checks must pass, and any check that still has work left returns without
		// ending the game.
		if (DisposableSingleton<MissionController>.instance.HasPendingWaves()) {
			return;
		}
		if (DisposableSingleton<EntityFactory>.instance.characters.Find(c => c.team == Entity.TEAM.ENEMY) != null) {
			return;
		}
		if (!DisposableSingleton<MissionController>.instance.currentWave.isDone) {
			return;
		}
		DisposableSingleton<MiniGameManager>.instance.GameFinished(MissionResult.WIN);
	}

    private void SpecialWaveEnemyDeathHandler(InteracterEntity interacter) { 
        var enemy = interacter as EnemyEntity;
        specialWaveEnemiesKilled++;
        DisposableSingleton<Wallet>.instance.Deposit(enemy.coinDrop);
        // An enemy that spawns others on death skips the check, because its spawned enemies have
        // yet to appear.
        if (!enemy.SpawnsEnemyOnDeath()) {
            CheckSpecialWaveFinished();
        } 
    }

	private void SpecialWaveEnemyEscapedHandler(InteracterEntity interacter) {
		// An escape is only recorded. The game still ends through the same check, with the result
		// WIN.
		didSpecialWaveEscaped = true;
		CheckSpecialWaveFinished();
	}

	private void ConfigureSpecialWaveEnemy(EnemyEntity enemy) {
		enemy.onDeath += SpecialWaveEnemyDeathHandler;
		enemy.onEscape += SpecialWaveEnemyEscapedHandler;
		DisposableSingleton<MiniGameManager>.instance.ruleBook.ConfigureEnemy(enemy);
		if (enemy.createdFromSkill) {
			// Enemies created from skills are counted separately from the ones killed.
			specialWaveEnemiesCreatedFromSkill++;
		}
	}

	public override IEnumerator CreateSpecialWaveCoroutine() {
		Log.Debug("ChallengeSpecialWaveManager.CreateSpecialWaveCoroutine()");
		// From here on, every enemy that the factory reports as spawned goes through
		// ConfigureSpecialWaveEnemy.
		DisposableSingleton<EntityFactory>.instance.OnEnemySpawned += ConfigureSpecialWaveEnemy;
		var model = DisposableSingleton<MiniGameManager>.instance.model;
		if (string.IsNullOrEmpty(model.specialWaveId) || !model.missionDefinition.wavesDM.ContainsKey(model.specialWaveId)) {
			didSpecialWaveEscaped = true;
			DisposableSingleton<MiniGameManager>.instance.GameFinished(MissionResult.WIN);
			yield break;
		}
		// One second passes before the wave is created, and four more between the announcement and
		// the spawn.
		yield return new WaitForSeconds(1.0f);
		var specialWave = DisposableSingleton<MissionController>.instance.CreateSpecialChallengeWave(model.missionDefinition.wavesDM[model.specialWaveId],
		                                model.missionDefinition.subWavesDM);
		DisposableSingleton<UIManager>.instance.ShowSpecialWaveAnim();
		yield return new WaitForSeconds(4.0f);
		specialWave.Spawn();
		// The flag and the event come only after Spawn has run.
		wasSpecialWaveCreated = true;
		TriggerOnSpecialWaveSpawned(specialWave.waveDM.id);
	}
}
