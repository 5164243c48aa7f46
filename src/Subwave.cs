/*
 * One timed group of enemies inside a wave. Spawn runs a coroutine on the mission controller that,
 * outside arena events, looks up the path by name. The coroutine waits the reduced delay on the
 * mini-game clock, then creates each chunk's enemies one at a time with spawnDelay between them.
 * In arena events no path is used; each enemy gets a random spawn point. The coroutine exits early
 * when the mission is finished or CancelSpawn was called, checked at fixed points.
 * onSubwaveFinished is raised only after every enemy was created.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class Subwave
{
	public SubwaveDM subwaveDM;
	public float startTime;
	public float initReducedBy;
	public Wave wave;

	public Subwave(SubwaveDM _subwaveDM, Wave _wave)
	{
		subwaveDM = _subwaveDM;
		wave = _wave;
	}

	public delegate void SubwaveFinishedHandler(Subwave subwave);
	private bool mustBeCanceled = false;
	public event SubwaveFinishedHandler onSubwaveFinished;

	public void Spawn()
	{
		// Subwave has no MonoBehaviour base, so its coroutine runs on the mission controller.
		DisposableSingleton<MissionController>.instance.StartCoroutine(SpawnCoroutine());
	}

	public void CancelSpawn()
	{
		this.mustBeCanceled = true;
	}

	private IEnumerator SpawnCoroutine()
	{
		UniSplineComponent path = null;
		if(!DisposableSingleton<MiniGameManager>.instance.IsPlayingEventOfType(SWTDEventType.ARENA))
		{
			// An unknown path name logs an error and exits without raising onSubwaveFinished.
			if(!DisposableSingleton<MissionController>.instance.map.paths.ContainsKey(subwaveDM.pathName))
			{
				Log.Error("Subwave: missing path id: " + subwaveDM.pathName + " found on subwave id: " + subwaveDM.id);
				yield break;
			}
			path = DisposableSingleton<MissionController>.instance.map.paths[subwaveDM.pathName];
		}
		
		// The start delay shrinks by initReducedBy: a delay of 5 with initReducedBy 2 waits 3
		// seconds.
		yield return DisposableSingleton<MissionController>.instance.StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(subwaveDM.delay - initReducedBy));

		// A cancel during the delay ends the coroutine before any enemy and without the finished
		// event.
		if(this.mustBeCanceled)
		{
			yield break;
		}

		var enemyGroupDM = DisposableSingleton<MiniGameManager>.instance.model.missionDefinition.enemyGroupsDM[subwaveDM.enemyGroupId];
		var baseEnemyLevel = DisposableSingleton<MiniGameManager>.instance.MissionLevel;
		foreach(EnemyChunkDM enemyChunk in enemyGroupDM.enemyChunks)
		{
			if(DisposableSingleton<MissionController>.instance.missionFinished)
				yield break;
			
			// Cancellation is checked once per chunk, so a chunk already under way keeps spawning
			// unless the mission finishes.
			if(this.mustBeCanceled)
			{
				yield break;
			}

			for (int i = 0; i < enemyChunk.enemyAmount; i++)
			{
				if(DisposableSingleton<MissionController>.instance.missionFinished)
					yield break;
				
				EnemyDM enemyDM = ClientDataModel.current.enemiesDM[enemyChunk.enemyId];
				var enemyParams = new EntityFactory.CreateEnemyParams
				{
					enemyDM = enemyDM,
					level = baseEnemyLevel + enemyChunk.deltaEnemyLevel,
					path = path,
					isFirstOfSubwave = (i == 0),
					retreatTimer = enemyChunk.retreatTimer,
					missionWaveId = this.wave.waveDM.id,
					missionSubWaveId = this.subwaveDM.id,
				};

				if(DisposableSingleton<MiniGameManager>.instance.IsPlayingEventOfType(SWTDEventType.ARENA))
				{
					SpawnEnemyObject randomPosition = DisposableSingleton<MissionController>.instance.map.enemySpawnPoints.GetRandomElement<SpawnEnemyObject>();
					enemyParams.position2D = VectorUtils.GetPosition2D(randomPosition.gameObject.transform.position);
				}

				DisposableSingleton<EntityFactory>.instance.CreateEnemy(
					enemyParams,
					(newEnemy) => {});

				// The spawn delay follows every enemy, including the last one of the subwave.
				yield return DisposableSingleton<MissionController>.instance.StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(subwaveDM.spawnDelay));

			}
		}
		
		// Reached only when every chunk finished without a cancel or mission end.
		if (onSubwaveFinished != null)
			onSubwaveFinished(this);
	}
}
