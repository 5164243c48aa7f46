/*
 * Loads sound assets into pooled SoundProxy components and plays their clips through AudioManager.
 * A caller passes a SoundAssetDM or an AttackSoundDM to LoadAndPLayAudio, which wraps it in
 * SoundAssetFactoryParams and asks for a proxy from the free list, or creates a new one. The proxy
 * then swaps in the named asset from the given bundle, and the callback plays the clip and hands
 * the proxy back with Recycle. Proxies move between soundProxyFreeList and soundProxyBusyList, and
 * only proxies in the busy list can be recycled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class AudioFactory : Singleton<AudioFactory> 
{
	/// <summary>
	/// Fallback lifetime in seconds that PostInstantiate gives AutoDestroy when the sound's
	/// loopDuration is not positive.
	/// </summary>
	public const float timeForSelfDestructAssets = 3f;
	
	/// <summary>
	/// One load request. When soundAssetDM is set it takes precedence, and attackSoundDM is only
	/// consulted when soundAssetDM is null.
	/// </summary>
	public class SoundAssetFactoryParams
	{
		public SoundAssetDM soundAssetDM;
		
		public AttackSoundDM attackSoundDM;
		
				
		/// <summary>
		/// Gives null when neither DM is set and an empty string when the attack sound has no data
		/// array. Both values fail the IsNullOrEmpty check in LoadAudioAsset, so such requests end
		/// as errors.
		/// </summary>
		public string soundName { 
			get {
				
				if (soundAssetDM != null)
					return soundAssetDM.soundAssetName;
				else
				{
					if ( attackSoundDM == null ) 					
					{
						Log.Warning("ERROR: CAN NOT RETRIEVE SOUND");
						return null;
					}

					
					if ( attackSoundDM.data == null ) 					
					{
						Log.Warning("ERROR: NO ARRAY OF SOUND DEFINED! attackSoundId: {0}", attackSoundDM.id );
						return string.Empty;
					}
					
					return attackSoundData.soundName;
				}
			}
		}
		
		/// <summary>
		/// Follows the same fallbacks as soundName and returns -1 in both failure cases.
		/// </summary>
		public int bundleId {
			get {
				if (soundAssetDM != null)
					return soundAssetDM.soundAssetBundleId;
				else
				{
					if ( attackSoundDM == null ) 					
					{
						Log.Warning("ERROR: CAN NOT RETRIEVE SOUND");
						return -1;
					}

					
					if ( attackSoundDM.data == null ) 					
					{
						Log.Warning("ERROR: NO ARRAY OF SOUND DEFINED!. attackSoundId: {0}", attackSoundDM.id  );
						return -1;
					}
					
					return attackSoundData.soundBundleId;
				}
			}
		}


		/// <summary>
		/// Cached after the first read, so soundName and bundleId take their values from the same
		/// randomly chosen entry. Without the cache, the two getters could each pick a different
		/// element and pair one entry's name with another entry's bundle.
		/// </summary>
		AttackSoundData _attackSoundData;
		AttackSoundData attackSoundData
		{
			get
			{
				if ( _attackSoundData == null ) 
					_attackSoundData = attackSoundDM.data.GetRandomElement();
				return _attackSoundData;
			}
		}
		
		public SoundProxy soundProxyInstance;
		public Transform parent;
		
		public override string ToString()
		{
			return string.Format("[SoundAssetFactoryParams soundAssetDM {0}]", soundAssetDM);
		}
	}
	
	#region Soundname naming and retrieval
	/// <summary>
	/// Counts how often each asset name has been handed out, for GetAssetName.
	/// </summary>
	Dictionary<string, ulong> assetCounter;
	#endregion
	
	private GameObject _gameObjectPool;
	
	List<SoundProxy> soundProxyFreeList = new List<SoundProxy>();
	List<SoundProxy> soundProxyBusyList = new List<SoundProxy>();
	
	/// <summary>
	/// Builds a numbered display name; for example, the first request for "hit" gives "[AUDIO] hit
	/// (0)" and the second gives "[AUDIO] hit (1)".
	/// </summary>
	string GetAssetName(string assetName)
	{
		if ( assetCounter == null )
			assetCounter = new Dictionary<string, ulong>();
	
		if ( assetCounter.ContainsKey(assetName) ) 
		{
			assetCounter[assetName]++;	
		}
		else
		{
			assetCounter.Add(assetName, 0);
		}
		
		return string.Format("[AUDIO] {0} ({1})", assetName, assetCounter[assetName]);
	}
	
	/// <summary>
	/// Fire-and-forget entry point; cb is invoked once with the loaded proxy, or with null on
	/// failure.
	/// </summary>
	public void LoadAudioAsset(SoundAssetFactoryParams p, Action<SoundProxy> cb)
	{
		StartCoroutine(LoadAudioAssetCoroutine(p, cb));
	}
	
	IEnumerator LoadAudioAssetCoroutine(SoundAssetFactoryParams p, Action<SoundProxy> cb)
	{
		AsyncResult<SoundProxy> result = LoadAudioAsset(p);
		// A null result is replaced by a finished, failed result, so cb still runs exactly once.
		if (result != null) {
			yield return StartCoroutine(result.WaitForCompletition());
		} else {
			Log.Error("Unable to load audio ... LoadAudioAsset returned null async result ...");
			result = new AsyncResult<SoundProxy>();
			result.error = true;
			result.value = null;
			result.isDone = true;
		}
        cb(result.value);		
	}

	/// <summary>
	/// Returns at once. isDone is set immediately on the failure paths, or later by the callback of
	/// the asset-swap coroutine.
	/// </summary>
	AsyncResult<SoundProxy> LoadAudioAsset(SoundAssetFactoryParams p)
	{
		AsyncResult<SoundProxy> r = new AsyncResult<SoundProxy>();
		
		SoundProxy soundProxy = p.soundProxyInstance;
		
		if ( soundProxy == null )
			soundProxy = TakeSoundProxy();
		
		if ( soundProxy == null)
		{
			r.value = soundProxy;
			r.error = true;
			r.isDone = true;
			return r;
		}
		
		// Parents the proxy to the requested transform, or to the factory when none is given, and
		// resets its local transform.
		soundProxy.transform.parent = p.parent != null ? p.parent : transform;
		soundProxy.transform.localScale = Vector3.one;
		soundProxy.transform.localRotation = Quaternion.identity;
		soundProxy.transform.localPosition = Vector3.zero; 
		
		if (!string.IsNullOrEmpty(p.soundName) && p.bundleId >= -1 )
		{
			
			// r is completed only inside this callback, after the proxy's asset swap has finished.
			StartCoroutine(CallChangeAudioAssetCoroutine(soundProxy, p.soundName, p.bundleId, 
				()=>{
					r.value = soundProxy;
					r.isDone = true;
				}
			));
			
		}
		else
		{
			// On this path r.value stays null, so the caller's callback receives null.
			Log.Warning("WARNING: assetName or bundleId not set! ({0},{1})", p.soundName, p.bundleId);
			r.error = true;
			r.isDone = true;
		}
		
		return r;	
	}
	
	IEnumerator CallChangeAudioAssetCoroutine(SoundProxy soundProxy, string assetName, int bundleId, Action callback)
	{
		yield return StartCoroutine(soundProxy.ChangeAssetCoroutine(assetName, bundleId, false));
		callback();
	}
	
	/// <summary>
	/// Names the proxy's GameObject with a numbered name and attaches AutoDestroy. It reads
	/// p.soundAssetDM without a null check, so the params must carry a SoundAssetDM.
	/// </summary>
	void PostInstantiate(SoundProxy soundProxy, SoundAssetFactoryParams p)
	{
		soundProxy.gameObject.name = GetAssetName(p.soundName);

		AutoDestroy ad = soundProxy.gameObject.AddComponent<AutoDestroy>();
		ad.timeForSelfDestructSeconds = (p.soundAssetDM.loopDuration > 0 )? p.soundAssetDM.loopDuration : timeForSelfDestructAssets;
	}
	
	
	/// <summary>
	/// Loads the asset, then hands the proxy to PlayAudioCoroutine, which applies the delay and
	/// looping settings.
	/// </summary>
	public void LoadAndPLayAudio(SoundAssetDM a_soundAssetDM)
	{
		if (a_soundAssetDM == null) 
		{
			Log.Warning("WARNING: SoundAssetDM IS NULL");
			return;
		}
		
		
		var s = new SoundAssetFactoryParams();
		s.soundAssetDM = a_soundAssetDM;
		
		LoadAudioAsset(s, (sp)=>{
			
			if (sp!=null)
				StartCoroutine(PlayAudioCoroutine(sp, a_soundAssetDM));
			else
				Log.Warning("Unable to load sound asset: AssetName: {0}, BundleId: {1}",  a_soundAssetDM.soundAssetName, a_soundAssetDM.soundAssetBundleId);
		});
	}
	
	
	
	/// <summary>
	/// A null argument returns silently. On success the clip plays at once as a one-shot and the
	/// proxy is recycled straight away.
	/// </summary>
	public void LoadAndPLayAudio(AttackSoundDM a_attackSoundDM)
	{
		if (a_attackSoundDM == null) return;
		
		var s = new SoundAssetFactoryParams();
		s.attackSoundDM = a_attackSoundDM;
				
		LoadAudioAsset(s, (sp)=>{
			
			if (sp!=null)
			{
				Singleton<AudioManager>.instance.PlaySfx(sp.audioClip, 0, -1, false, 1, false);
				Recycle(sp);
			}
			else
				Log.Warning("Unable to load attack sound asset: AttackSoundId: {0}", a_attackSoundDM.id );
		});
	}
	
	/// <summary>
	/// Waits delaySeconds on MiniGameRealTime, then starts a repeating or one-shot sfx. The proxy
	/// is recycled right after the play call.
	/// </summary>
	IEnumerator PlayAudioCoroutine(SoundProxy sp, SoundAssetDM a_soundAssetDM)
	{
		yield return StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(a_soundAssetDM.delaySeconds));
	
		if(a_soundAssetDM.loopDuration > 0f)
		{
			Singleton<AudioManager>.instance.PlayRepeatingSfx(sp.audioClip, 0f, 0f, a_soundAssetDM.loopDuration);
		}
		else
		{
			Singleton<AudioManager>.instance.PlaySfx(sp.audioClip, 0, -1, false, 1, false);	
		}
		
		Recycle(sp);
	}
	
	
	#region SoundProxy Pool
	
	/// <summary>
	/// Lazily creates the single "SoundProxy Pool" GameObject that hosts every pooled proxy
	/// component.
	/// </summary>
	GameObject gameObjectPool
	{
		get
		{
			if ( _gameObjectPool == null )
				_gameObjectPool = new GameObject("SoundProxy Pool");
			return _gameObjectPool;
		}
	}
	
	/// <summary>
	/// Reuses a free proxy when one exists and creates a new one otherwise.
	/// </summary>
	SoundProxy TakeSoundProxy()
	{
		return (soundProxyFreeList.Count>0) ?
			TakeFromFreePool() :
			CreateNewSoundProxy();
	}
	
	/// <summary>
	/// Each new proxy is one more component on the shared pool GameObject and is marked busy
	/// immediately.
	/// </summary>
	SoundProxy CreateNewSoundProxy()
	{
		SoundProxy sp = gameObjectPool.AddComponent<SoundProxy>();
		
		soundProxyBusyList.Add(sp);
		
		return sp;
	}
	
	/// <summary>
	/// Takes the proxy at index 0. If removal fails, it logs and returns null, which LoadAudioAsset
	/// reports as an error.
	/// </summary>
	SoundProxy TakeFromFreePool()
	{
		SoundProxy sp = soundProxyFreeList[0];
		bool removedSuccessfully = soundProxyFreeList.Remove(sp);
		
		if ( removedSuccessfully )
		{
			soundProxyBusyList.Add(sp);
			return sp;
		}
		else
		{
			Log.Error("ERROR: TakeFromFreePool: could not remove from free list");	
			return null;
		}
	}
	
	/// <summary>
	/// Only proxies currently in the busy list move to the free list. A proxy that is unknown or
	/// already recycled is logged and ignored, so it cannot appear twice in the free list.
	/// </summary>
	void Recycle(SoundProxy sp)
	{
		if ( !soundProxyBusyList.Contains(sp) )
		{
			Log.Error("ERROR: could not recycle item {0}", sp);	
			return;
		}
		
		bool removedSuccessfully = soundProxyBusyList.Remove(sp);
		
		if (removedSuccessfully)
		{
			soundProxyFreeList.Add(sp);
		}
		else
		{
			Log.Error("ERROR: Recycle: could not remove from busy list");	
		}
	}
	#endregion
	
} // class end
