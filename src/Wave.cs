/*
 * Represents one mission wave built from its data model and subwave definitions. Spawn makes the
 * wave MissionController's current wave, spawns every subwave, computes when spawning ends, raises
 * onWaveSpawned and the mini-game's wave-started event, then runs an optional dialog coroutine.
 * The dialog pauses mini-game time, lowers the music, stops the targeted enemy and zooms the
 * camera onto it before showing a popup. Afterwards it restores each of these.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class Wave {
	public WaveDM waveDM;
	public List<Subwave> subwaves;

	public bool waiting = true;
	public float waveMarkerSpawnedAt;
	public bool showedMarker;
	public bool hasSpawned;

	public const float maxWaveMarkerDuration = 10f;
	private const float dialogCameraTime = 0.75f;

	/// <summary>
	/// Starts at float.MaxValue so isDone stays false until Spawn sets a real end time.
	/// </summary>
	private float endSpawningTime = float.MaxValue;

	public Wave(WaveDM _waveDM, Dictionary<string, SubwaveDM> _subWavesDM) {
		waveDM = _waveDM;

		subwaves = new List<Subwave>();
		foreach (string subwaveId in waveDM.subwaveIds) {
			SubwaveDM subwaveDM = _subWavesDM.TryGetValue(subwaveId);
			if (subwaveDM == null) {
				Log.Error("Missing subwave: " + subwaveId);
				// A missing subwave stops construction, keeping only the subwaves added before it.
				return;
			}

			subwaves.Add(new Subwave(subwaveDM, this));
		}
	}

	public event Action<Wave> onWaveSpawned;

	public bool isDone {
		get { return MiniGameRealTime.instance.time >= endSpawningTime; }
	}

	public int subwavesCount {
		get { return subwaves.Count; }
	}

	public void Spawn() {
		MissionController.instance.currentWave = this;
		// Unity runs a coroutine up to its first yield at once, so the subwaves spawn before the
		// bookkeeping below runs.
		MissionController.instance.StartCoroutine(SpawnCoroutine());

		hasSpawned = true;

		float spawnDuration = 0f;

		// Store wave reached only if it's not the special wave
		if (!waveDM.id.Equals(MiniGameManager.instance.model.specialWaveId)) {
			MiniGameManager.instance.maxWaveReachedId = waveDM.id;
		}

		foreach (Subwave subwave in subwaves) {
			EnemyGroupDM enemyGroupDM = MiniGameManager.instance.model.missionDefinition.enemyGroupsDM[subwave.subwaveDM.enemyGroupId];
			int enemyAmount = 0;
			foreach (EnemyChunkDM enemyChunk in enemyGroupDM.enemyChunks) {
				enemyAmount += enemyChunk.enemyAmount;
			}
			// Each subwave finishes at its delay plus one spawnDelay per enemy, and the wave
			// finishes at the latest of these. Example: delay 2, spawnDelay 0.5 and 10 enemies
			// give 7; another subwave with delay 5, spawnDelay 1 and 1 enemy gives 6, so
			// spawnDuration is 7.
			spawnDuration = Mathf.Max(spawnDuration, subwave.subwaveDM.delay + subwave.subwaveDM.spawnDelay * enemyAmount);
		}

		endSpawningTime = MiniGameRealTime.instance.time + spawnDuration;

		// Fire Spawn of this wave
		if (onWaveSpawned != null) {
			onWaveSpawned(this);
		}

		// Fire minigame event
		MiniGameManager.instance.FireOnWaveStarted(this);

		MissionController.instance.StartCoroutine(ShowDialogCoroutine());
	}

	IEnumerator SpawnCoroutine() {
		if (MissionController.instance.missionFinished) yield break;

		foreach (Subwave subwave in subwaves) {
			subwave.Spawn();
		}

		yield return null;
	}

	IEnumerator ShowDialogCoroutine() {
		WaveDialogDM dialogDM = ClientDataModel.current.waveDialogsDM.TryGetValue(waveDM.id);
		// Waves without a dialog entry skip the whole sequence.
		if (dialogDM == null) yield break;

		yield return MissionController.instance.StartCoroutine(MiniGameRealTime.instance.Wait(dialogDM.delay));

		// Find enemy entity
		EnemyEntity enemy = FindEnemyEntity(dialogDM.enemyId);
		// Nothing has been paused, blocked or muted at this point, so leaving early leaves no
		// state to restore.
		if (enemy == null) {
			Log.Warning("Couldn't find enemy entity {0} for wave dialog {1}", dialogDM.enemyId, dialogDM.id);
			yield break;
		}

		MiniGameManager.instance.showingWaveDialog = true;

		UICamera.StartBlockingInput();

		// This should not be necessary but MiniGame may be in the process of pausing or resuming, which might interfere with our sequence here
		while (MiniGameRealTime.instance.isInPause) {
			yield return null;
		}

		MiniGameRealTime.instance.PauseTime();

		float origVolume = AudioManager.instance.MusicVolume;
		// Mathf.Min only ever lowers the music; origVolume puts it back at the end.
		AudioManager.instance.MusicVolume = Mathf.Min(origVolume, dialogDM.musicVolume);

		// If monster is moving, stop him
		Character3DAssetController char3d = enemy.assetController as Character3DAssetController;
		if (char3d != null && char3d.currentAnimationId == BaseAssetController.AnimationId.run) {
			// Facing a point just below the enemy turns it downward before it switches to idle.
			char3d.FaceTowards(enemy.position2D - Vector2.up, enemy.position2D);
			char3d.PlayAnimation(BaseAssetController.AnimationId.idle, null, null, float.MaxValue, true);
		}

		// Move camera to enemy
		float origZoom = Director.instance.currentZoom;
		// The original zoom and tripod position are saved so the camera can return after the
		// popup.
		Vector3 origPos = Director.instance.miniGameCameraTripod.position;
		yield return Director.instance.StartCoroutine(Director.instance.ChangePositionAndZoomInCoroutine(enemy.position2D, dialogCameraTime));
		yield return new WaitForSeconds(dialogDM.zoomInDelay);

		// Input is unblocked only while the popup is up, so the player can dismiss it; the popup's
		// callback sets ready.
		UICamera.StopBlockingInput();

		bool ready = false;
		PopupManager.ShowPopup(PopupDataModel.WaveDialogPopUp(dialogDM, () => ready = true, SceneRegistry.WaveDialogPopUpScene));

		while (!ready) {
			yield return null;
		}

		UICamera.StartBlockingInput();

		// Back to normal
		yield return Director.instance.StartCoroutine(Director.instance.ChangePositionAndZoomCoroutine(origPos, origZoom, false, dialogCameraTime));
		yield return new WaitForSeconds(dialogDM.zoomOutDelay);

		MiniGameManager.instance.showingWaveDialog = false;

		AudioManager.instance.MusicVolume = origVolume;

		UICamera.StopBlockingInput();

		// Time resumes last, after the camera, music and input have been restored.
		MiniGameRealTime.instance.ResumeTime();
	}

	/// <summary>
	/// Returns the first enemy under the container whose data id matches, or null if none matches.
	/// </summary>
	EnemyEntity FindEnemyEntity(string enemyId) {
		foreach (EnemyEntity enemy in MissionController.instance.enemiesContainer.GetComponentsInChildren<EnemyEntity>()) {
			if (enemy.enemyDM.id == enemyId) {
				return enemy;
			}
		}

		return null;
	}
}
