/*
 * Drives the first tutorial mission as a set of per-step handlers. Each handler points the camera,
 * draws arrows, shows dialogs or spawns waves, and most of them move the tutorial on with
 * TutorialState.Advance. Start waits for the initialization manager to report online before it
 * subscribes to sub-wave completion. The object destroys itself when the tutorial is already done,
 * and OnDestroy removes that subscription. Game time is paused and resumed in pairs around the
 * skip popup and around the support-card and wait-for-enemies steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

using ICSharpCode.SharpZipLib.Tar;

/// <summary>
/// Lives as a scene object. Its step handlers read the shared MissionController, Director and
/// UIManager singletons rather than holding references of their own.
/// </summary>
public class TutorialMissionAController : UnityEngine.MonoBehaviour {
	/// <summary>
	/// Buildable spot names looked up through map.GetBuildableSpot. Spot 1 is reused for the third
	/// tower after the first ranged tower is sold.
	/// </summary>
	[System.NonSerialized]
	public static string buildableSpotName1 = "towerPoint1";

	[System.NonSerialized]
	public static string buildableSpotName2 = "towerPoint2";
	
	IEnumerator Start() {
			yield return StartCoroutine( Singleton<InitializationManager>.instance.WaitForOnline());
		// Subscribes before the IsDone check, so the handler is attached even when the object is
		// about to be destroyed. OnDestroy detaches it in both cases.
		DisposableSingleton<MissionController>.instance.onSubwaveFinished += OnSubWaveFinishedHandler;

		if( TutorialState.IsDone ) {
			Destroy( this.gameObject);
			yield break;
		}
	}

	void OnDestroy() {
		// The mission controller may already be gone during teardown, so the unsubscribe is
		// skipped when it is null.
		if( DisposableSingleton<MissionController>.instance != null ) {
			DisposableSingleton<MissionController>.instance.onSubwaveFinished -= OnSubWaveFinishedHandler;
		}
	}
	
	public void OnSkipTutorialButton() {
		string title = Singleton<AppLocalization>.instance.Get("Tutorial_SkipTutorialTitle");
		string message = Singleton<AppLocalization>.instance.Get("Tutorial_SkipTutorialMessage");

		// Records whether time was already paused. Both popup buttons then resume time only if
		// this method paused it, leaving an outer pause intact.
		bool alreadyInPause = false;
		if(Singleton<MiniGameRealTime>.instance.isInPause == false) {
			Singleton<MiniGameRealTime>.instance.PauseTime();
		} else {
			alreadyInPause = true;
		}

		// Blocks touch input to the game while the popup is up. The resume button unblocks it
		// again.
		DisposableSingleton<InputManager>.instance.shouldBlockTouchInput = true;
	
		PopupManager.ShowPopup( 
	                       PopupDataModel.Full( 
						title, 
						message, 
						Singleton<AppLocalization>.instance.Get("SkipTutorial_Resume"), 
						delegate() {
							DisposableSingleton<InputManager>.instance.shouldBlockTouchInput = false;

			if(!alreadyInPause) {
				Singleton<MiniGameRealTime>.instance.ResumeTime();
			}
						},
						Singleton<AppLocalization>.instance.Get("SkipTutorial_Skip"), 
						delegate() {
							// The skip path jumps straight to NameCreation with SetTutorialState
							// rather than Advance, so every remaining mission step is bypassed.
							// Step handlers are still notified of the new step.
							Singleton<UserProfileManager>.instance.userProfile.enableStatsCache = true;
							Singleton<AchievementUtils>.instance.currentPopup = AchievementUtils.AchievementUtilsPopUp.NORMAL;
							// Reports the step the player skipped from, using its enum name.
							Reporting.TutorialSkip(TutorialState.currentStep.ToString());

				TutorialState.SetTutorialState(TutorialState.Step.NameCreation);

							SceneTransitionManager.PushToScene(SceneRegistry.TutorialBeginScene);
							PopupManager.ClearAllPopUps();
							Singleton<AudioManager>.instance.PlayMusic(null);

			if(!alreadyInPause) {
				Singleton<MiniGameRealTime>.instance.ResumeTime();
			}
						}, 
						false,
						false,
						SceneRegistry.PopUpScene, false));
	}
	
	void OnSubWaveFinishedHandler() {
		// Only the final sub-wave of the third wave counts. Any sub-wave that finishes while
		// others remain, or at another step, is ignored. Advancing from MissionA_ThirdWave moves
		// to MissionA_UseSupportCard.
		if(!TutorialState.IsDone && TutorialState.currentStep == TutorialState.Step.MissionA_ThirdWave && DisposableSingleton<MissionController>.instance.remaningSubwaves==0)
			TutorialState.Advance();
	}

	void OnWelcomeDialog() {
		System.Action OnContinue = delegate() {
			TutorialState.Advance();
		};

		// Moves the camera to a fixed map position before the welcome dialog. The dialog's
		// continue button advances one step.
		DisposableSingleton<Director>.instance.LookAtPosition(new Vector2(0, 1000), false, true, -1f);
		PopupManager.ShowPopup( 
	                       PopupDataModel.One( 
						Singleton<AppLocalization>.instance.Get("UI_TutorialBegin_Welcome_Message_Title"), 
						Singleton<AppLocalization>.instance.Get("UI_TutorialBegin_Welcome_Message"), 
						Singleton<AppLocalization>.instance.Get("UI_TutorialBegin_Welcome_ContinueButton"),
						OnContinue,
						SceneRegistry.TutorialDialogPopUpScene)
						);
		Reporting.TutorialStep("Mission1_WelcomeDialog", 2);

	}

	void OnTapTowerSlot1() {
		// Recentres on the target spot only when zoomed in past 1, so the arrow is on screen. At
		// zoom 1 or less the camera is left where it is.
		if( DisposableSingleton<Director>.instance.currentZoom > 1f) {
			DisposableSingleton<Director>.instance.LookAtPosition(
				DisposableSingleton<MissionController>.instance.map.GetBuildableSpot( buildableSpotName1 ).transform.position, false, true);
		}

		// The arrow is created for this specific step and is anchored to the spot's transform with
		// no offset.
		var tutorialArrow = DisposableSingleton<UIManager>.instance.CreateTutorialArrowDisplay(DisposableSingleton<MissionController>.instance.map.GetBuildableSpot(buildableSpotName1).transform, TutorialState.Step.MissionA_TapTowerSlot1, Vector3.zero);
	}
	
	void OnTapTowerSlot2() {
		if( DisposableSingleton<Director>.instance.currentZoom > 1f) {
			DisposableSingleton<Director>.instance.LookAtPosition(
				DisposableSingleton<MissionController>.instance.map.GetBuildableSpot( buildableSpotName2 ).transform.position, false, true);
		}
		var tutorialArrow = DisposableSingleton<UIManager>.instance.CreateTutorialArrowDisplay(DisposableSingleton<MissionController>.instance.map.GetBuildableSpot(buildableSpotName2).transform, TutorialState.Step.MissionA_TapTowerSlot2, Vector3.zero);
	}

	void OnSelectRangeTower1() {
		if( DisposableSingleton<Director>.instance.currentZoom > 1f) {
			DisposableSingleton<Director>.instance.LookAtPosition(
				DisposableSingleton<MissionController>.instance.map.GetBuildableSpot( buildableSpotName1 ).transform.position, false, true);
		}
		// Selecting the first ranged tower uses spot 1, which is the tower the player then sells.
		var tutorialArrow = DisposableSingleton<UIManager>.instance.CreateTutorialArrowDisplay(DisposableSingleton<MissionController>.instance.map.GetBuildableSpot(buildableSpotName1).transform, TutorialState.Step.MissionA_SelectRangeTower1, Vector3.zero);
	}

	void OnTapTowerSlot3() {
		if( DisposableSingleton<Director>.instance.currentZoom > 1f) {
			DisposableSingleton<Director>.instance.LookAtPosition(
				DisposableSingleton<MissionController>.instance.map.GetBuildableSpot( buildableSpotName1 ).transform.position, false, true);
		}
		// The third tap targets spot 1 again. That spot is free once the tower there has been sold
		// in the earlier sell steps.
		var tutorialArrow = DisposableSingleton<UIManager>.instance.CreateTutorialArrowDisplay(DisposableSingleton<MissionController>.instance.map.GetBuildableSpot(buildableSpotName1).transform, TutorialState.Step.MissionA_TapTowerSlot3, Vector3.zero);
	}

	void OnStartSecondWave() {
		SpawnNextWave();
	}

	/// <summary>
	/// Spawns the first wave in list order that has not spawned yet. For example, with waves
	/// [spawned, spawned, unspawned] it spawns index 2. When every wave has spawned it does
	/// nothing.
	/// </summary>
	void SpawnNextWave() {
		for(int i=0; i<DisposableSingleton<MissionController>.instance.waves.Count; i++) {
			Wave wave = DisposableSingleton<MissionController>.instance.waves[i];
			if( wave.hasSpawned) continue;
			wave.Spawn();
			break;
		}
	}

	void OnSecondWaveFinishedSpawning() {
		// Advances before spawning, so the step is already MissionA_ThirdWave when that wave's
		// sub-waves finish. OnSubWaveFinishedHandler requires that step.
		System.Action OnFinish = delegate() {
			TutorialState.Advance();
			SpawnNextWave();
			if( DisposableSingleton<Director>.instance.currentZoom > 1f) {
				DisposableSingleton<Director>.instance.ZoomOut(true);
			}
		};
		
		PopupManager.ShowPopup( 
	                       PopupDataModel.One( 
						Singleton<AppLocalization>.instance.Get("UI_TutorialBegin_Welcome_Message_Title"), 
						Singleton<AppLocalization>.instance.Get("UI_MissionA_SecondWaveFinishedSpawning_Message"), 
						Singleton<AppLocalization>.instance.Get("UI_MissionA_SecondWaveFinishedSpawning_ContinueButton"),
						OnFinish,
						SceneRegistry.TutorialDialogPopUpScene)
		);
	}
	
	void OnUseSupportCard() {
		// Pauses game time while the support-card step runs. OnWaitForEnemiesToDie resumes it.
		Reporting.TutorialStep("UseSupportCardDialogShown", 24);
		Singleton<MiniGameRealTime>.instance.PauseTime();
	}

	void OnWaitForEnemiesToDie() {
		//unpause
		Singleton<MiniGameRealTime>.instance.ResumeTime();
	}

	void OnMissionComplete() {
		// Advances the tutorial step first and then reports the mission as won.
		System.Action OnContinue = delegate() {
			TutorialState.Advance();
			DisposableSingleton<MiniGameManager>.instance.GameFinished(MissionResult.WIN);
		};
		
		PopupManager.ShowPopup( 
	                       PopupDataModel.One( 
						Singleton<AppLocalization>.instance.Get("UI_TutorialBegin_Welcome_Message_Title"), 
						Singleton<AppLocalization>.instance.Get("UI_MissionA_MissionComplete_Message"), 
						Singleton<AppLocalization>.instance.Get("UI_MissionA_MissionComplete_ContinueButton"),
						OnContinue,
						SceneRegistry.TutorialDialogPopUpScene)
						);
	}
	
}
