/*
 * Same wave-triggered animation behaviour as the Entity-based trigger, but as a plain
 * MonoBehaviour with no asset or bundle members. Start checks the setup, then subscribes to every
 * wave's spawn event once the wave list exists. A matching spawn starts the delayed trigger and
 * removes the handler from all waves.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;


public class MiniGameAnimTriggerByWaveVersion2 : MonoBehaviour 
{
	[Range(0f,100f),Tooltip("Delay from the start of the given wave, to start the animators")]
	public float delaySeconds;

	[Tooltip("Trigger that fires the animation sequence (must exists in all referenced animators)")]
	const string animTrigger = "OnStart";

	public List<Animator> animators;

	[Tooltip("Wave number when this triggered animation sequence starts")] 
	public string waveId = string.Empty;


	IEnumerator Start () 
	{
		// A missing animator list or an empty waveId means nothing could ever fire, so the object
		// removes itself.
		if(animators == null || animators.Count==0 || string.IsNullOrEmpty(waveId))
		{
			Log.Warning(this,"Unable to start {0}.\n there is no referenced animators or waveId is unset\nDestroying",gameObject.PathName());
			Destroy(gameObject);
			yield break;
		}

		// Subscription has to wait until MissionController has built its waves.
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


			// Unsubscribing from every wave means a match is acted on once.
			for(int i = 0, max = DisposableSingleton<MissionController>.instance.waves.Count; i < max; ++i)
				DisposableSingleton<MissionController>.instance.waves[i].onWaveSpawned -= HandleonWaveSpawned;
		}
	}

	IEnumerator TriggerAnimation()
	{

		// The delay goes through MiniGameRealTime's Wait rather than Unity's own timing.
		yield return StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(delaySeconds));

		for(int i = 0, max = animators.Count; i < max; ++i)
		{
			animators[i].SetTrigger(animTrigger);
		}
	}
}
