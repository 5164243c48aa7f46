/*
 * Sets one Animator trigger on a list of scene animators after a delay, once a wave with a
 * matching id spawns. Start checks the setup and waits for the mission controller's wave list to
 * exist. It then subscribes to every wave's spawn event. The handler compares each spawned wave's
 * id with waveId, starts the delayed trigger coroutine on a match, and unsubscribes from all
 * waves.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;


public class MiniGameAnimTriggerByWave : Entity 
{
	/// <summary>
	/// Seconds to wait after the matching spawn, limited to 0–100 in the inspector.
	/// </summary>
	[Range(0f,100f),Tooltip("Delay from the start of the given wave, to start the animators")]
	public float delaySeconds;

	[Tooltip("Trigger that fires the animation sequence (must exists in all referenced animators)")]
	const string animTrigger = "OnStart";

	public List<Animator> animators;

	[Tooltip("Wave number when this triggered animation sequence starts")] 
	public string waveId = string.Empty;

	/// <summary>
	/// The trigger drives animators already in the scene and loads no asset of its own.
	/// </summary>
	protected override string assetName
	{
		get { return null; }
	}
	protected override int bundleId
	{
		get { return -1; }
	}



	IEnumerator Start () 
	{
		// An empty waveId could never match a wave, so a misconfigured object is destroyed rather
		// than left waiting.
		if(animators == null || animators.Count==0 || string.IsNullOrEmpty(waveId))
		{
			Log.Warning(this,"Unable to start {0}.\n there is no referenced animators or waveId is unset\nDestroying",gameObject.PathName());
			Destroy(gameObject);
			yield break;
		}

		// Checks once per frame until the wave list exists, because there is nothing to subscribe
		// to before then.
		while(DisposableSingleton<MissionController>.instance.waves == null)
			yield return null;

		for(int i = 0, max = DisposableSingleton<MissionController>.instance.waves.Count; i < max; ++i)
			DisposableSingleton<MissionController>.instance.waves[i].onWaveSpawned += HandleonWaveSpawned;
	}

	void HandleonWaveSpawned (Wave obj)
	{
		if(!string.IsNullOrEmpty(waveId) && waveId.Equals(obj.waveDM.id))
		{
			Log.Warning("Wave spawned ...");

			StartCoroutine(TriggerAnimation());


			// Detaches from every wave in the list, not just the matching one, so later spawns no
			// longer reach this handler.
			for(int i = 0, max = DisposableSingleton<MissionController>.instance.waves.Count; i < max; ++i)
				DisposableSingleton<MissionController>.instance.waves[i].onWaveSpawned -= HandleonWaveSpawned;
		}
	}

	IEnumerator TriggerAnimation()
	{

		// Setting the trigger only after the Wait coroutine finishes; animators are then triggered
		// in list order.
		yield return StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(delaySeconds));

		for(int i = 0, max = animators.Count; i < max; ++i)
		{
			animators[i].SetTrigger(animTrigger);
		}
	}
}
