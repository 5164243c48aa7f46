/*
 * Drives the second tutorial mission. Its handlers count tower builds, spawn heroes from escape
 * pods at the map's initial hero spots, point the camera and arrows at them, and spawn waves in
 * order. Heroes come from the first three entries of the current deck, and the first hero is kept
 * for later camera moves. Spawning goes through a coroutine that loads the pod prefab, waits for
 * its animation event or a fixed delay, and then runs a callback that creates the hero. Time is
 * paused at the skill step and resumed when the second wave finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

using ICSharpCode.SharpZipLib.Tar;

public class TutorialMissionBController : UnityEngine.MonoBehaviour {
	/// <summary>
	/// Keys into heroesDM. The valid indices for GetTutorialHeroInstance are 0 to 2.
	/// </summary>
	public static string[] heroIds = { "HD0001", "HD0002", "HD0003" };
	/// <summary>
	/// Move target for the hero, used as a local position under the map and as the camera focus.
	/// </summary>
	public static Vector2 targetPos = new Vector2(127f, 625f);
	public static float skillCooldownTime = 10f;
	
	public GameObject escapePodReference;
	
	/// <summary>
	/// Incremented by OnTowerBuiltHandler. The fourth build ends the prepare-defenses step.
	/// </summary>
	private int towersBuiltCount = 0;
	/// <summary>
	/// Set from the CreateHero callback for the first spawned hero. The zoom-in and skill steps
	/// read its position.
	/// </summary>
	private HeroEntity firstHero;
	
	IEnumerator Start() {
			yield return StartCoroutine( Singleton<InitializationManager>.instance.WaitForOnline());
			if ( TutorialState.IsDone ) {
				Destroy( this.gameObject);
				yield break;
			}
	}

	/// <summary>
	/// Builds a HeroInstance from the hero data at heroIds[index], with max base HP and max damage,
	/// 10 XP, no relics and upgrade level 1. For example, index 1 reads "HD0002" and gets id
	/// "fake_1". An index outside 0 to 2 throws.
	/// </summary>
	public static HeroInstance GetTutorialHeroInstance(int index) {
		HeroDM heroDM = ClientDataModel.current.heroesDM[heroIds[index]];
		return new HeroInstance {
			id = "fake_" + index,
			heroId = heroDM.id,
			heroDM = heroDM,
			hp = heroDM.maxBaseHP,
			attack =  heroDM.maxDamage,
			xp = 10,
			relics =  new RelicEquipSlot[0],
			upgradeLevel = 1
		};
	}

	void OnBegin() {
		TutorialState.Advance();
	}

	void OnPrepareDefenses() {
		// Starts counting built towers. The handler removes itself after the fourth.
		DisposableSingleton<EntityFactory>.instance.OnTowerBuilt += new System.Action<TowerEntity>(this.OnTowerBuiltHandler);
	}

	void OnTowerBuiltHandler(TowerEntity tower) {
		towersBuiltCount++;
		// Reports each build with its count. For example, the third tower reports
		// "Mission2_towerBuilt_3" with 33.
		Reporting.TutorialStep ("Mission2_towerBuilt_"+towersBuiltCount, 30+towersBuiltCount);
		if(towersBuiltCount == 4) {
			// A new delegate for the same instance and method compares equal, so this removes the
			// one added in OnPrepareDefenses.
			DisposableSingleton<EntityFactory>.instance.OnTowerBuilt -= new System.Action<TowerEntity>(this.OnTowerBuiltHandler);
			TutorialState.Advance();
		}
	}

	void OnTapFirstWave() {
		DisposableSingleton<Director>.instance.LookAtPosition(new Vector2(0, 768), false, true);
	}

	/// <summary>
	/// Loads the pod prefab, places it, waits for it to finish and then runs cb. Callers put hero
	/// creation in cb, so the hero appears only after the pod sequence.
	/// </summary>
	IEnumerator CreateEscapePod(Vector3 position, System.Action cb = null) {
		GameObject escapePodInstance = null;
		bool assetLoaded = false;
		Singleton<AssetFactory>.instance.LoadAsset(new AssetFactory.AssetFactoryParams { prefabGameObject = escapePodReference,
			timeForSelfDestruct = 3f
		},
		(PrefabProxy prefabProxy) => {
			escapePodInstance = prefabProxy.Prefab;
			assetLoaded = true;
		});
		while(!assetLoaded) yield return null;


		escapePodInstance.transform.position = position;
		var listener = escapePodInstance.GetComponentInChildren<AnimationEventListener>();
		// With an animation event listener, the wait lasts until the animation fires its callback.
		// Without one, a fixed 1.5-second game-time wait stands in.
		if(listener != null) {
			var waitDone = false;
			listener.cb = delegate() {
				waitDone = true;
			};
			while(!waitDone)
				yield return null;
		}
		else
			yield return StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(1.5f));
		
		if(cb != null)
			cb();
	

	}

	void OnSpawnHero() {


		StartCoroutine(OnSpawnHeroCoroutine());
	}

	IEnumerator OnSpawnHeroCoroutine() {
		yield return StartCoroutine(OnSpawnFirstHeroCoroutine());

		System.Action continueTutorialCb = delegate() {
			TutorialState.Advance();
			Reporting.TutorialStep ("Mission2_VaderDialogClick", 36);
		};
		PopupManager.ShowPopup(PopupDataModel.One(Singleton<AppLocalization>.instance.Get("UI_TutorialBegin_Welcome_Message_Title"), Singleton<AppLocalization>.instance.Get("UI_MissionB_SpawnHero_Message"), Singleton<AppLocalization>.instance.Get("UI_MissionB_SpawnHero_ContinueButton"), continueTutorialCb, SceneRegistry.TutorialDialogPopUpScene));
	}

	IEnumerator OnSpawnFirstHeroCoroutine() {
		var spots = DisposableSingleton<MissionController>.instance.map.heroInitialSpots;

		// When zoomed in, the camera pans to the first spot and zooms out, then waits half a
		// second so the pod lands in view.
		if(DisposableSingleton<Director>.instance.currentZoom > 1f) {
			DisposableSingleton<Director>.instance.LookAtPosition(VectorUtils.GetPosition2D(spots[0].transform.position), false, true, 0.5f);
			DisposableSingleton<Director>.instance.ZoomOut(true);
			yield return StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(0.5f));
		}

		yield return StartCoroutine(CreateEscapePod(spots[0].transform.position, delegate() {
			DisposableSingleton<EntityFactory>.instance.CreateHero(
				DisposableSingleton<Arsenal>.instance.currentDeck[0],
				spots[0].transform.position,
				delegate(HeroEntity h) {
					firstHero = h;
				}
			);
		}));
		
		// Relies on the CreateHero callback having already set firstHero when the pod coroutine
		// returns.
		DisposableSingleton<Director>.instance.ZoomIn(true, 0.25f);
		yield return StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(0.25f));
		DisposableSingleton<Director>.instance.LookAtPosition(firstHero.position2D, false, true, 0.25f);
	}
	
	void OnSelectHero() {
		var l = DisposableSingleton<EntityFactory>.instance.characters;
		// Takes the first HeroEntity in the character list and points an arrow 15 units above it.
		HeroEntity h = l.Find(c => c is HeroEntity) as HeroEntity;
		var tutorialArrow = DisposableSingleton<UIManager>.instance.CreateTutorialArrowDisplay(h.transform, TutorialState.Step.MissionB_SelectHero, 15f * Vector3.up);
	}
	
	void OnMoveHero() {
		// An empty helper object gives the arrow a transform at targetPos in map space.
		var moveTowardsTarget = new GameObject();
		moveTowardsTarget.name = "tutorialSpot";
		moveTowardsTarget.transform.parent = DisposableSingleton<MissionController>.instance.map.transform;
		moveTowardsTarget.transform.localPosition = VectorUtils.GetPosition3D(targetPos);
		
		DisposableSingleton<Director>.instance.ZoomOut(false);
		DisposableSingleton<Director>.instance.LookAtPosition(targetPos, false, true);
		var tutorialArrow = DisposableSingleton<UIManager>.instance.CreateTutorialArrowDisplay(moveTowardsTarget.transform, TutorialState.Step.MissionB_MoveHero, Vector3.zero);
	}
	
	void OnSecondWave() {
		SpawnNextWave();
	}

	void SpawnNextWave() {
		for(int i=0; i<DisposableSingleton<MissionController>.instance.waves.Count; i++) {
			Wave wave = DisposableSingleton<MissionController>.instance.waves[i];
			if( wave.hasSpawned) continue;
			wave.Spawn();
			break;
		}
	}
	
	void OnActivateSkill() {

		// Pauses game time for the skill step. OnSecondWaveFinish resumes it.
		Singleton<MiniGameRealTime>.instance.PauseTime();

		if(DisposableSingleton<Director>.instance.currentZoom > 1f) {
			DisposableSingleton<Director>.instance.LookAtPosition(firstHero.position2D, false, true);
		}
	}

	void OnSecondWaveFinish() {
		Singleton<MiniGameRealTime>.instance.ResumeTime();
	}
	
	void OnSpawnMoreHeroes() {
		// Clears any hero selection before spawning. The next wave is spawned right after the
		// coroutine reaches its first yield, without waiting for the heroes.
		DisposableSingleton<InputManager>.instance.UntapAllHeroes();
		StartCoroutine(OnSpawnMoreHeroesCoroutine());
		
		SpawnNextWave();
	}

	IEnumerator OnSpawnMoreHeroesCoroutine() {
		var spots = DisposableSingleton<MissionController>.instance.map.heroInitialSpots;

		if(DisposableSingleton<Director>.instance.currentZoom > 1f) {
			// Both branches focus the camera on the third spot. Only the zoomed-in branch also
			// waits and zooms out, spacing each move by 0.55 seconds.
			DisposableSingleton<Director>.instance.LookAtPosition(VectorUtils.GetPosition2D(spots[2].transform.position), false, true, 0.5f);
			yield return StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(0.55f));
			DisposableSingleton<Director>.instance.ZoomOut(true, 0.5f);
			yield return StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(0.55f));
		} else  {
			DisposableSingleton<Director>.instance.LookAtPosition(VectorUtils.GetPosition2D(spots[2].transform.position), false, true, 0.5f);
		}


		// This pod is started without waiting on it, so it overlaps with the third spot's pod that
		// starts half a second later. The coroutine ends when the last pod finishes.
		StartCoroutine(CreateEscapePod(spots[1].transform.position, delegate() {
			DisposableSingleton<EntityFactory>.instance.CreateHero(
				DisposableSingleton<Arsenal>.instance.currentDeck[1],
				spots[1].transform.position,
				delegate(HeroEntity h) {
				}
			);
		}));

		yield return StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(0.5f));

		yield return StartCoroutine(CreateEscapePod(spots[2].transform.position, delegate() {
			DisposableSingleton<EntityFactory>.instance.CreateHero(
				DisposableSingleton<Arsenal>.instance.currentDeck[2],
				spots[2].transform.position,
				delegate(HeroEntity h) {
				}
			);
		}));
	}
}
