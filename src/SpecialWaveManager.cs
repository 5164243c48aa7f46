/*
 * The base of the special wave flow. It holds public flags and counters, and an event that carries
 * the spawned wave's id. The check and the coroutine do nothing here, so subclasses override them.
 * TriggerOnSpecialWaveSpawned raises the event only when it has subscribers.
 */
using UnityEngine;
using System.Collections;

public class SpecialWaveManager {
	public bool wasSpecialWaveCreated; 
    public bool didSpecialWaveEscaped;
	public int specialWaveEnemiesKilled;
	public int specialWaveEnemiesCreatedFromSkill;


	public event System.Action<string> onSpecialWaveSpawned;

	public virtual void CheckSpecialWaveFinished() {
	}

	protected void TriggerOnSpecialWaveSpawned(string waveId) {
		if (onSpecialWaveSpawned != null) {
			onSpecialWaveSpawned(waveId);
		}
	}

	public virtual IEnumerator CreateSpecialWaveCoroutine() {
		yield break;
	}
}
