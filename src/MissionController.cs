/*
 * Loads a mission and keeps its wave bookkeeping. InitializeCoroutine records difficulty and the
 * mission definition, starts music without waiting, and waits for the map. It then deposits
 * starting coins, replaced by an initial-scraps challenge value when present, and builds the
 * waves. remaningSubwaves counts subwaves still to finish; each finish decrements it and raises
 * onSubwaveFinished. CreateSpecialChallengeWave cancels pending spawns and builds one special wave
 * whose subwaves report to the mini-game manager.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MissionController : DisposableSingleton<MissionController>
{
	public const float MAP_LAYER_DEPTH = 0f;
	public const float BUILDABLE_LAYER_DEPTH = -0.5f;
	public const float UI_LAYER_DEPTH = -1.0f;
	public const float FAR_ENTITY_LAYER_DEPTH = -500f;

	[HideInInspector] public Transform heroesContainer;
	[HideInInspector] public Transform enemiesContainer;
	[HideInInspector] public Transform towersContainer;
	[HideInInspector] public Transform spawnsContainer;
	[HideInInspector] public Transform particlesContainer;

	public GameObject ExitIndicatorPrefabLightSide;
	public GameObject ExitIndicatorPrefabDarkSide;
    

	private MapObject _map;
	public MapObject map { get { return _map; } }

	public PrefabProxy mapPrefabProxy;
	public List<Wave> waves;
	public IEActivator[] interactiveElements;
	public MiniGameAnimTriggerByWave[] animTriggersbyWave;
	public int wavesSpawned { get; set; }
	public Wave currentWave;
	public int difficulty;
	public MissionDM missionDM;
	public int remaningSubwaves;
	[HideInInspector] public bool missionFinished;

	public int debrisDestroyedQuantity;
	public int initialDebrisQuantity;

    public event Action onSubwaveFinished;

	public virtual void Awake()
	{
		// Containers are found by scene path; if an object is absent, Find returns null and
		// reading transform throws.
		heroesContainer =  GameObject.Find("Game/Entities/Heroes").transform;
		enemiesContainer = GameObject.Find("Game/Entities/Enemies").transform;
		towersContainer = GameObject.Find("Game/Entities/Towers").transform;
		spawnsContainer = GameObject.Find("Game/Entities/Spawns").transform;
		particlesContainer =  GameObject.Find("Game/Particles").transform;
	}

	public IEnumerator InitializeCoroutine(string missionId, int _missionLevel)
	{
		difficulty = _missionLevel;
		missionDM = DisposableSingleton<MiniGameManager>.instance.model.missionDefinition.missionDm;
		
		// Music loads alongside the map; only the map load is awaited before coins and waves are
		// set up.
		StartCoroutine(LoadBGM(missionDM));
		yield return StartCoroutine(LoadMap(missionDM));
		int startingCoins = missionDM.startingCoins;
		if(DisposableSingleton<MiniGameManager>.instance.model.challengeDm != null)
		{
			InitialScrapsChallengeTypeDM initialScrapsChallengeTypeDM = DisposableSingleton<MiniGameManager>.instance.model.challengeDm.GetChallengeTypeDM<InitialScrapsChallengeTypeDM>();
			if(initialScrapsChallengeTypeDM != null)
			{
				// An initial-scraps challenge replaces the mission's starting coins; any other
				// challenge leaves them unchanged.
				startingCoins = initialScrapsChallengeTypeDM.initialScraps;
			}
		}
		
		DisposableSingleton<Wallet>.instance.Deposit(startingCoins);
		LoadWaves(DisposableSingleton<MiniGameManager>.instance.model.missionDefinition);
	}



	private IEnumerator LoadBGM(MissionDM missionDm)
	{
		// Without a music asset name the coroutine logs a warning and plays nothing.
		if(String.IsNullOrEmpty(missionDm.bgmAssetName))
		{
			Log.Warning("There is no BGM assigned to this map \"{0}\" -> [{1}], aborting BGM load", missionDm.mapAssetName, missionDm.bgmAssetName);
			yield break;
		}

		Log.Debug("Loading music for map {0}: {1}", missionDm.id, missionDm.bgmAssetName);

		// Each call adds a new SoundProxy component to this object to load the clip.
		SoundProxy proxy = base.gameObject.AddComponent<SoundProxy>();
		yield return StartCoroutine(proxy.ChangeAssetCoroutine(missionDm.bgmAssetName, missionDm.bgmBundleId, false));

		if(proxy.audioClip == null)
		{
			Log.Warning("MissionController.LoadBGM error ... asset not found: {0}", missionDm.bgmAssetName);
			yield break;
		}

		Log.Debug("Playing BGM: {0}", proxy.audioClip.name);
		Singleton<AudioManager>.instance.PlayMusic(proxy.audioClip);
	}

	private IEnumerator LoadMap(MissionDM missionDM)
	{
		Log.Debug ("MissionController.LoadMap + ");
		GameObject missionObject = null;

		yield return StartCoroutine(mapPrefabProxy.ChangeAssetCoroutine(missionDM.mapAssetName, missionDM.mapBundleId, -1, true));
        
		List<AssetBundleInfo> assetsInfo = new List<AssetBundleInfo>();
		// Both decoration and buildable-spot assets are preloaded from the tower decoration
		// bundle.
		assetsInfo.Add(new AssetBundleInfo { assetName = missionDM.worldDM.towerDecorationAssetName, bundleId = missionDM.worldDM.towerDecorationBundle } );
		assetsInfo.Add(new AssetBundleInfo { assetName =  missionDM.worldDM.buildableSpotAssetName, bundleId = missionDM.worldDM.towerDecorationBundle } );


		yield return StartCoroutine(AssetBundleManager.instance.PreloadAssetBundles(assetsInfo, false));

		missionObject = mapPrefabProxy.Prefab;

		// If the map prefab failed to load, map stays null and interactive elements, anim triggers
		// and real-time handlers are not set up.
		if(missionObject == null)
		{
			Log.Error("MissionController.LoadMap error .. asset not found {0} for mission id {1}", missionDM.mapAssetName, missionDM.id);
			yield break;
		}

		missionObject.transform.localScale = Vector3.one;
		missionObject.transform.position = Vector3.zero;
		missionObject.isStatic = true;

        _map = missionObject.GetComponent<MapObject>();

		if (_map == null)
		{
			Log.Error("MissionController.LoadMap... couldn find Map compoment on map of path:" + missionDM.mapAssetName);
			yield break;
		}

        // The map is configured before its children are gathered for interactive elements and wave
        // anim triggers.
        _map.Configure();

        interactiveElements = _map.GetComponentsInChildren<IEActivator>();
        animTriggersbyWave = map.GetComponentsInChildren<MiniGameAnimTriggerByWave>();

		Singleton<AssetFactory>.instance.AddMiniGameRealTimeHandlers(missionObject);

		Log.Debug("Scene has navMesh: " + NavMesh2D.SceneHasNavmesh());

		yield return null;
	}

	public bool HasPendingWaves()
	{
		return remaningSubwaves > 0;
	}

	void SubWaveFinishedHandler(Subwave subwave)
    {
		// Each subwave unsubscribes as it finishes, so one subwave decrements the count once.
		remaningSubwaves--;
		subwave.onSubwaveFinished -= new Subwave.SubwaveFinishedHandler(SubWaveFinishedHandler);
		if (onSubwaveFinished != null)
            onSubwaveFinished();
    }

	void LoadWaves(MiniGameSceneController.MissionDefinition missionDefinition)
	{
		waves = new List<Wave>();
		// Both are reset first, so an early error return leaves no waves and a count of zero, and
		// HasPendingWaves returns false.
		remaningSubwaves = 0;
		var wsId = DisposableSingleton<MiniGameManager>.instance.model.specialWaveId;
		var hasSpecialWave = !string.IsNullOrEmpty(wsId);
		if(missionDefinition.missionDm.waveIds == null || missionDefinition.missionDm.waveIds.Length == 0)
		{
			Log.Error("Unable to start mission -> there is no info about waves ...");
			return;
		}

		if(missionDefinition.wavesDM == null || missionDefinition.wavesDM.Count == 0)
		{
			Log.Error("Unable to load waves. waves data is null or empty");
			return;
		}

		foreach(var waveId in missionDefinition.missionDm.waveIds)
		{
			WaveDM waveDM = missionDefinition.wavesDM.TryGetValue(waveId);

			if(waveDM == null)
			{
				// Ids absent from wavesDM are skipped and add nothing to the count.
				Log.Warning("WaveId {0} doesn't exists in mission definition waves ...Skipping ...", waveId);
				continue;
			}

			var subWavesDM = missionDefinition.subWavesDM;

			//Special case, when its the final boss, avoid added it in the first iteration
			if(hasSpecialWave && wsId.Equals(waveId))
				continue;

			Wave wave = new Wave(waveDM, subWavesDM);
			remaningSubwaves += wave.subwavesCount;
			foreach(var subwave in wave.subwaves)
			{
				subwave.onSubwaveFinished += new Subwave.SubwaveFinishedHandler(SubWaveFinishedHandler);
			}
			waves.Add(wave);
		}
	}

	public Wave CreateSpecialChallengeWave(WaveDM waveDM, Dictionary<string, SubwaveDM> subWavesDM)
	{
		// CancelSpawn only sets a flag that each spawn coroutine checks after its delay and before
		// each chunk.
		waves.ForEach(w =>
		{
			w.subwaves.ForEach(sw =>
			{
				sw.CancelSpawn();
			});
		});

		// The new special wave is returned to the caller and not added to this list.
		waves = new List<Wave>();
		remaningSubwaves = 0;

		Wave wave = new Wave(waveDM, subWavesDM);
		remaningSubwaves += wave.subwavesCount;
		foreach(var subwave in wave.subwaves)
		{
			// These subwaves report to CheckSpecialWaveFinished rather than
			// SubWaveFinishedHandler.
			subwave.onSubwaveFinished += DisposableSingleton<MiniGameManager>.instance.CheckSpecialWaveFinished;
		}

        return wave;
	}
}
