/*
 * Sets up and runs one mini-game session. Start waits for the online check, then takes the scene
 * model handed over by SceneTransitionManager. If there is none, it builds a debug model from the
 * inspector fields and JSON assets. It then resolves the mission definition through
 * MissionDataLoader, on either the arena path or the normal path, caches profile stats and
 * configures MiniGameManager. Only after that does it raise dataLoaded, which OnBeginTransitionIn
 * polls so the loading popup closes after configuration. It then plays the intro and shows hero
 * synergy effects in two timed phases.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;
using System.Collections;

public class MiniGameSceneController : SceneController
{
	/// <summary>
	/// Inspector values used only when no scene model arrives from a transition, for example when
	/// the scene is started directly in the editor.
	/// </summary>
	public string debugLevelId;
	public string debugWaveId;
	public TextAsset debugMissionJson;
	public TextAsset debugDefinitionsJson;

	public int debugMissionLevel = 1;
	public int debugTowerLevel = 1;

	public AudioClip BGMusic;

	public GameObject planet_synergy_prefab;
	public GameObject team_synergy_prefab;
	/// <summary>
	/// Used twice: as the length of each synergy phase in MiniGameRealTime time, and as the
	/// self-destruct time of every spawned effect.
	/// </summary>
	public float synergyEffectTimeOut;

	private Model model;
	/// <summary>
	/// Raised only after MiniGameManager.ConfigMinigame completes; OnBeginTransitionIn waits on it
	/// each frame.
	/// </summary>
	private bool dataLoaded;

	/// <summary>
	/// Scene data passed in through SceneTransitionManager; Start fills missionDefinition when it
	/// arrives empty and a missionId is set.
	/// </summary>
	public class Model : SceneModel
	{
		public string missionId;
		public int difficulty;
		public int towerLevel;
		public List<string> selectedPassiveItems;
		public bool startedFromEditor = false;
		public string missionUid;
		public MissionDefinition missionDefinition;
		public ChallengeDM challengeDm;
		public ArenaDM arenaDm;
		public List<ArenaWave> arenaWaves;
		public int epBoostUsed;
		public int challengeLevel;
		public string specialWaveId;
		public float challengeFrenzyMult;
		public string debugWaveId;
		public string arenaTowerSetId;
	}

	/// <summary>
	/// Lookup tables for one mission, keyed by id; the constructor creates empty collections so
	/// loaders can add entries directly.
	/// </summary>
	public class MissionDefinition
	{
		public MissionDM missionDm;
		public Dictionary<string, WaveDM> wavesDM;
		public Dictionary<string, SubwaveDM> subWavesDM;
		public Dictionary<string, EnemyGroupDM> enemyGroupsDM;
		public List<int> enemyLevels;

		public MissionDefinition()
		{
			missionDm = new MissionDM();
			wavesDM = new Dictionary<string, WaveDM>();
			subWavesDM = new Dictionary<string, SubwaveDM>();
			enemyGroupsDM = new Dictionary<string, EnemyGroupDM>();
			enemyLevels = new List<int>();
		}
	}

	/// <summary>
	/// The loader reads both model.arenaDm and model.arenaWaves.
	/// </summary>
	private MissionDefinition ParseArenaMissionData()
	{
		return MissionDataLoader.LoadArenaMissionData(model);
	}

	private IEnumerator Start()
	{
		dataLoaded = false;
		yield return StartCoroutine(InitializationManager.instance.WaitForOnline());
		// Created before anything reads its time, such as the synergy phase timers started at the
		// end of Start.
		Singleton<MiniGameRealTime>.Instantiate();

		Singleton<AudioManager>.instance.PlayMusic(BGMusic);

		// The as cast yields null when the current scene data is missing or is not a Model, which
		// selects the debug branch.
		model = SceneTransitionManager.CurrentSceneDM as Model;

		if (model == null)
		{
			// Debug
			model = new Model();
			if (debugMissionJson != null)
			{
				// Replaces the empty model with one parsed from JSON, whose mission id then
				// becomes the level id assigned below.
				model = MissionDataLoader.LoadDebugMissionDefinition(debugMissionJson.text);
				debugLevelId = model.missionDefinition.missionDm.id;
				Log.Debug("debugLevelId: " + debugLevelId);
			}

			if (debugDefinitionsJson != null)
			{
				JsonData data = JsonMapper.ToObject(debugDefinitionsJson.text);
				// Overwrites fields of existing ClientDataModel entries in place, before
				// PostProcess runs over the data model.
				AddDebugDefinitions(data);
				Log.Debug("Using debug definitions...");
			}

			ClientDataModel.current.PostProcess();

			model.missionId = debugLevelId;
			model.difficulty = debugMissionLevel;
			model.towerLevel = debugTowerLevel;
			// With startedFromEditor set, the arena branch below is skipped even when the debug
			// JSON supplied an arenaDM.
			model.startedFromEditor = true;
			model.selectedPassiveItems = new List<string>();
			model.debugWaveId = debugWaveId;
		}

		// Arena path: the definition is built from the arena waves, and the current bracket is
		// copied from the first wave's config when that config exists.
		if (model.arenaDm != null && !model.startedFromEditor)
		{
			model.missionDefinition = ParseArenaMissionData();

			if (model.arenaWaves != null && model.arenaWaves.Count > 0)
			{
				ArenaWaveDM firstArenaWave = ClientDataModel.current.arenaWaveConfigsDM.TryGetValue(model.arenaWaves[0].waveId);

				if (firstArenaWave != null)
				{
					model.arenaDm.currentBracket = firstArenaWave.bracket;
				}
			}
		}
		else if (!string.IsNullOrEmpty(model.missionId) && model.missionDefinition == null)
		{
			model.missionDefinition = MissionDataLoader.LoadNormalMissionData(model.missionId, model.specialWaveId);
		}

		UserProfile profile = UserProfileManager.instance.userProfile;

		// Hero stats are cached only for arena sessions; both caching calls come before
		// enableStatsCache is cleared.
		profile.CacheTowerStats(model.towerLevel);

		if (model.arenaDm != null)
		{
			profile.CacheHeroStats(true);
		}

		profile.enableStatsCache = false;

		// dataLoaded is raised here, after configuration and before the intro, which lets the
		// transition-in proceed while the intro runs.
		yield return StartCoroutine(MiniGameManager.instance.ConfigMinigame(model));
		dataLoaded = true;

		yield return StartCoroutine(MiniGameManager.instance.IntroCoroutine());

		if (model.arenaDm != null && !model.startedFromEditor)
		{
			// The arena intro tutorial step is checked only for arena sessions not started from
			// the editor.
			DynamicTutorialsState.instance.CheckStepById(ClientDataModel.current.arenaControlVarsDM.dynamicTutorialIntro, null);
		}

		// Not awaited: Start finishes while the synergy display runs on its own.
		StartCoroutine(ShowSynergies());
	}

	/// <summary>
	/// Polls once per frame until Start has configured the mini-game, then closes the loading popup
	/// with a fade before running the base transition.
	/// </summary>
	public override IEnumerator OnBeginTransitionIn()
	{
		while (!dataLoaded)
		{
			yield return null;
		}
		yield return StartCoroutine(LoadingPopupManager.CloseLoadingPopUpWithFadeInCoroutine(true, true));
		yield return StartCoroutine(base.OnBeginTransitionIn());
	}

	/// <summary>
	/// Waits for the scene transition to end, 0.5 s, then for no popups to be open, then another
	/// 0.5 s. It then gathers every HeroEntity among the factory's entities and runs the planet
	/// phase and the team phase one after the other.
	/// </summary>
	private IEnumerator ShowSynergies()
	{
		while (SceneTransitionManager.isInTransition)
		{
			yield return null;
		}

		yield return new WaitForSeconds(0.5f);
		while (PopupManager.PopupCount > 0)
		{
			yield return null;
		}

		yield return new WaitForSeconds(0.5f);

		List<HeroEntity> lstHeroes = new List<HeroEntity>();

		// The entity count is read once, at loop start.
		for (int index = 0, max = EntityFactory.instance.entities.Count; index < max; index++)
		{
			HeroEntity hero = EntityFactory.instance.entities[index] as HeroEntity;
			if (hero != null)
			{
				lstHeroes.Add(hero);
			}
		}

		yield return StartCoroutine(ShowPlanetSynergyForHeroes(lstHeroes));
		yield return StartCoroutine(ShowTeamSynergyForHeroes(lstHeroes));
	}

	/// <summary>
	/// Spawns a planet effect on each hero whose planet synergy matches the current mission's world
	/// id, then blocks for synergyEffectTimeOut. For example, with time at 10 and a timeout of 2,
	/// the loop yields until time reaches 12.
	/// </summary>
	private IEnumerator ShowPlanetSynergyForHeroes(IList<HeroEntity> lstHeroes)
	{

		Log.Debug("Checking for planet synergy");

		for (int index = 0, max = lstHeroes.Count; index < max; index++)
		{
			if (lstHeroes[index].heroInstance.HasPlanetSynergy(MiniGameManager.instance.missionDM.worldDM.id))
			{
				// Not awaited; SpawnSynergyEffect does all its work before its first yield.
				StartCoroutine(SpawnSynergyEffect(lstHeroes[index], planet_synergy_prefab));
			}
		}

		/* Time to show planet and team effects... */
		float endTime = Singleton<MiniGameRealTime>.instance.time + synergyEffectTimeOut;
		while (Singleton<MiniGameRealTime>.instance.time < endTime)
		{
			yield return null;
		}

	}

	private IEnumerator ShowTeamSynergyForHeroes(IList<HeroEntity> lstHeroes)
	{
		Log.Debug("Checking for team synergy");

		for (int index = 0, max = lstHeroes.Count; index < max; index++)
		{
			// Arena sessions test HasArenaTeamSynergy; all other sessions test HasTeamSynergy.
			if ((model.arenaDm == null && lstHeroes[index].heroInstance.HasTeamSynergy()) || (model.arenaDm != null && lstHeroes[index].heroInstance.HasArenaTeamSynergy()))
			{
				StartCoroutine(SpawnSynergyEffect(lstHeroes[index], team_synergy_prefab));
			}
		}

		/* Time to show planet and team effects... */
		float endTime = Singleton<MiniGameRealTime>.instance.time + synergyEffectTimeOut;
		while (Singleton<MiniGameRealTime>.instance.time < endTime)
		{
			yield return null;
		}
	}

	/// <summary>
	/// Parents the effect to the hero's particles container and lifts it by entityRadius*3 +
	/// distanceFromGround in local space. For example, a radius of 0.5 and a ground distance of 1
	/// give y = 2.5. An AutoDestroy component is reused or added so that the effect removes itself
	/// after synergyEffectTimeOut.
	/// </summary>
	private IEnumerator SpawnSynergyEffect(HeroEntity hero, GameObject synergyPrefab)
	{
		GameObject synergyEffect = Instantiate(synergyPrefab) as GameObject;
		synergyEffect.name = string.Format("SynergyForHero_{0}", hero.heroInstance.heroId);
		synergyEffect.transform.parent = hero.entityPrefabBehaviour.particlesContainer;
		Vector3 effectPosition = Vector3.zero;
		effectPosition.y += (hero.entityRadius*3 + hero.distanceFromGround);
		synergyEffect.transform.localPosition = effectPosition;

		AutoDestroy autoDestroyScript = synergyEffect.GetComponent<AutoDestroy>();

		if (autoDestroyScript == null)
		{
			autoDestroyScript = synergyEffect.AddComponent<AutoDestroy>();
		}

		autoDestroyScript.timeForSelfDestructSeconds = synergyEffectTimeOut;

		yield break;
	}

	/// <summary>
	/// Reads the towers, amounts, statuses and skillScopes arrays without Contains checks, so all
	/// four must be present in the JSON. Each entry overwrites the listed fields of the
	/// ClientDataModel entry with the same id. Unknown ids are logged and skipped, and entries that
	/// are not mentioned stay unchanged.
	/// </summary>
	private void AddDebugDefinitions(JsonData data)
	{
		//Parse towers modifications
		for (int i = 0; i < data["towers"].Count; i++)
		{
			JsonData towerData = data["towers"][i];

			if (!ClientDataModel.current.towersDM.ContainsKey(towerData["id"].GetString()))
			{
				Log.Error("Debug Json; Couldn't Find tower of id " + (string)towerData["id"]);
				continue;
			}

			TowerDM tower = ClientDataModel.current.towersDM[(string)towerData["id"]];
			tower.minDamage = (int)towerData["minDamage"];
			tower.maxDamage = (int)towerData["maxDamage"];
			tower.detectionRange = (float)towerData["detectionRange"];
			tower.attackSpeed = (float)towerData["attackSpeed"];
			tower.spawnAmount = (int)towerData["spawnAmount"];
			tower.spawnDelay = (float)towerData["spawnDelay"];
			tower.buildCost = (int)towerData["buildCost"];
			tower.sellPrice = (int)towerData["sellPrice"];
			tower.useAutoAttack = (bool)towerData["useAutoAttack"];
			tower.targetsAmount = (int)towerData["targetsAmount"];
			tower.bulletSpeed = (float)towerData["bulletSpeed"];
			tower.undodgeable = (bool)towerData["undodgeable"];
			tower.shieldPenetration = (bool)towerData["shieldPenetration"];
			tower.armorPenetration = (bool)towerData["armorPenetration"];
			tower.delayBetweenShots = (float)towerData["delayBetweenShots"];
		}

		//Parse amounts modifications
		for (int i = 0; i < data["amounts"].Count; i++)
		{
			JsonData amountData = data["amounts"][i];

			if (!ClientDataModel.current.ammountsDM.ContainsKey(amountData["id"].GetString()))
			{
				Log.Error("Debug Json; Couldn't find Amount of id " + (string)amountData["id"]);
				continue;
			}

			AmountDM amount = ClientDataModel.current.ammountsDM[(string)amountData["id"]];
			amount.value = (float)amountData["value"];
			amount.amountType = ParseUtility.ParseEnum<AmountType>(amountData["amountType"].GetString(), "AddDebugDefinitions amountDM");
			// The reference value is given as an integer and cast to the enum.
			amount.reference = (AmountReference)amountData["reference"].GetInt();
		}


		// Parse statuses modifications

		for (int i = 0; i < data["statuses"].Count; i++)
		{
			JsonData statusData = data["statuses"][i];

			if (!ClientDataModel.current.statusesDM.ContainsKey(statusData["id"].GetString()))
			{
				Log.Error("Debug Json; Couldn't find Status of id " + (string)statusData["id"]);
				continue;
			}

			StatusDM status = ClientDataModel.current.statusesDM[(string)statusData["id"]];
			status.duration = (float)statusData["duration"];

		}

		// Parse skillScopes modifications

		for (int i = 0; i < data["skillScopes"].Count; i++)
		{
			JsonData skillScopeData = data["skillScopes"][i];

			if (!ClientDataModel.current.skillScopesDM.ContainsKey(skillScopeData["id"].GetString()))
			{
				Log.Error("Debug Json; Couldn't find Status of id " + (string)skillScopeData["id"]);
				continue;
			}

			SkillScopeDM skillScope = ClientDataModel.current.skillScopesDM[(string)skillScopeData["id"]];

			skillScope.skillScopeType = ParseUtility.ParseEnum<SkillScopeType>(skillScopeData["skillScopeType"].GetString(), "AddDebugDefinitions skillScopeDM");
			skillScope.radius = (float)skillScopeData["radius"];
			skillScope.angle = (float)skillScopeData["angle"];
			skillScope.distanceLimit = (float)skillScopeData["distanceLimit"];

		}
	}
}
