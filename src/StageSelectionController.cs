/*
 * Builds the map screen for one world and then runs the follow-up prompts that come after a
 * minigame. The coroutine Start waits for the online state, takes or creates the scene model,
 * loads the world's background from an asset bundle, and places one marker per mission on the
 * background's points. It then starts loading friends' rankings and, when arriving from a
 * minigame, chooses among the gacha alert, the rate-app popup and a tutorial step.
 * OnBeginTransitionIn waits on assetsLoaded, so the transition into the scene cannot begin before
 * Start has finished. The two ranking coroutines coordinate through the
 * loadingFacebookFriendsWorldRanking flag.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LeaderBoards;

/// <summary>
/// Main Controller for the stage selection scene. This scene concentrates the components
/// of the background and the markers for missions.
/// </summary>
public class StageSelectionController : SceneController
{
	#region Model

	public class Model : SceneModel
	{	
		/// <summary>
		/// Dm for the world to show. This one should be displayed on the scene as
		/// current one. It will also activate the camera control and set it with
		/// the bounds of the missions. All this actions will be done after the
		/// initial setup.
		/// </summary>
		public WorldDM worldDM;

		/// <summary>
		/// Whether was loaded from the minigame
		/// </summary>
		public bool fromMinigame;
	}

	#endregion
	
	#region Fields

	/// <summary>
	/// A current world data model. This must be set before this
	/// scene is loaded.
	/// </summary>
	private Model model;

	/// <summary>
	/// Proxy to use for the background, this one will load the prefab for
	/// the current background world.
	/// </summary>
	public PrefabProxy backgroundProxy;
	
	/// <summary>
	/// Marker prefab to use for placing stage markers on the background.
	/// </summary>
	public GameObject markerPrefab;

	/// <summary>
	/// Reference for the camera to use on this scene. This will be set
	/// as the controller for the content.
	/// </summary>
	public UIDraggableCamera draggableCamera;

	/// <summary>
	/// Full list of the missions loaded in the map.
	/// </summary>
	private List<StageMarkerController> stageList;

	/// <summary>
	/// Whether the assets for this scene were completely
	/// loaded or not.
	/// </summary>
    private bool assetsLoaded = false;

    /// <summary>
    /// Flag private field to mark if the game is waiting for a world leaderboard response.
    /// </summary>
    private bool loadingFacebookFriendsWorldRanking = false;

	#endregion
	
	#region Default Unity Methods
	
    /// <summary>
    /// Initiates the setup process of the scene, it will ensure the first
    /// scene load.
    /// </summary>
    private IEnumerator Start()
    {
		// Nothing in the scene is built until the online initialization completes.
		yield return StartCoroutine(Singleton<InitializationManager>.instance.WaitForOnline());
		
        // The model is null when the scene is opened without a model of this type. A default world
        // is then chosen and registered with the transition manager, so later code can read
        // model.worldDM without null checks.
        this.model = SceneTransitionManager.CurrentSceneDM as Model;
        if(this.model == null)
        {
            this.model = new Model
                {
                    worldDM = ClientDataModel.current.worldsDM["C01W01"]
                };
            SceneTransitionManager.ReplaceCurrentSceneModel(this.model);
        }

		// The map bundle has to be preloaded before the proxy can instantiate the asset from it.
		List<AssetBundleInfo> assetsToLoad = new List<AssetBundleInfo>();
		assetsToLoad.Add(new AssetBundleInfo() {
				assetName = this.model.worldDM.mapAssetName,
				bundleId = this.model.worldDM.mapBundle
			});
		yield return StartCoroutine(
			Singleton<AssetBundleManager>.instance.PreloadAssetBundles(assetsToLoad)
		);
		
		yield return StartCoroutine(
			this.backgroundProxy.ChangeAssetCoroutine(
				this.model.worldDM.mapAssetName, 
				this.model.worldDM.mapBundle
			)
		);

        // This stays null when the background fails to load, and it is still passed to the
        // minigame prompts further down.
        MissionProgress lastMissionPlayed = null;
		if(backgroundProxy.Prefab != null)
		{
			// The background's drag handler receives this scene's camera, so dragging the map
			// moves that camera.
			UIDragCamera drag = backgroundProxy.Prefab.GetComponent<UIDragCamera>();
			if(drag != null)
			{
				drag.draggableCamera = this.draggableCamera;
			}
			StageSelectionBackgroundController backgroundController =
				backgroundProxy.Prefab.GetComponent<StageSelectionBackgroundController>();

			if(backgroundController != null)
			{
				// Preliminary check.
				string[] missionIds = this.model.worldDM.missionIds;
				Transform[] points = backgroundController.points;
				
				// Process and generate our markers.
				this.stageList = new List<StageMarkerController>();

                lastMissionPlayed = MissionUtils.GetLastMissionPlayed(model.worldDM.forceSide);
				// Markers are paired with points by index, and the shorter array sets the count.
				// For example, 10 mission ids and 8 points produce 8 markers, and the last two
				// missions get no marker.
				for(int i = 0; i < missionIds.Length && i < points.Length; i++)
				{
					GameObject go = Instantiate(markerPrefab,
					                            Vector3.zero,
					                            Quaternion.identity) as GameObject;
					
					// Setting the parent keeps the world scale by changing localScale. Restoring
					// the prefab's own local scale makes the marker scale relative to the
					// background instead.
					Vector3 origScale = go.transform.localScale;
					go.transform.parent = backgroundProxy.Prefab.transform;
					go.transform.localScale = origScale;
                    go.transform.localPosition = points[i].localPosition;
					
					StageMarkerController marker = go.GetComponent<StageMarkerController>();
                    // The mission is looked up before the null check on the marker. An id missing
                    // from missionsDM therefore throws even when the prefab has no marker
                    // component.
                    MissionDM mission = ClientDataModel.current.missionsDM[missionIds[i]];
                    if(marker != null)
                    {
                        marker.Configure(this.model.worldDM, mission, this.draggableCamera);
                        this.stageList.Add(marker);

                        // Only the marker of the last mission played moves the camera, so the map
                        // opens near the player's progress.
                        if (lastMissionPlayed != null && mission.id.Equals(lastMissionPlayed.id))
                        {
                            MoveMapCamera(marker);
                        }
                    }
				}
				
				// Set the bounds for the camera.
				draggableCamera.rootForBounds = backgroundController.gameObject.transform;
			}
		}
		else
		{
			Log.Error("Could not load background for stage selection for asset {0} and bundle {1}"
				, this.model.worldDM.mapAssetName
				, this.model.worldDM.mapBundle);
		}

        // This is started without waiting, so the ranking loads while the scene is already usable.
        StartCoroutine(LoadNewFacebookFriendsWorldRanking());
        if (model.fromMinigame)
        {
            // This callback is handed to the gacha alert, and it pushes the gacha shop scene on
            // top of this one.
            Action gachaCb = () =>
            {
                // Push scene
                const SceneRegistry registry = SceneRegistry.GachaScene;

                var model = new GachaController.Model
                                {
                                    type = GachaController.ModelType.GACHA_SHOP
                                };
                SceneTransitionManager.PushToScene(registry, model);
            };

            // The && chain short-circuits, so at most one prompt appears. If the gacha alert is
            // shown, nothing else runs. MustShowRateAppPopUp both decides and shows its popup, so
            // it is only called when no gacha alert appeared. The tutorial step is considered only
            // if it is not completed yet, the world has no prerequisite world, and the last
            // mission played is the farthest mission of this world.
            if(!PopupManager.ShowGachaBoxAlert(gachaCb) 
               && !MustShowRateAppPopUp(lastMissionPlayed, Singleton<UserProfileManager>.instance.lastPlayedMissionUid)
               && !Singleton<DynamicTutorialsState>.instance.isStepCompleted("DT_PlanetFinished")
               && String.IsNullOrEmpty(model.worldDM.prerequisite_WorldId)
               && lastMissionPlayed != null && lastMissionPlayed.id == MissionUtils.GetFarthestMissionId(model.worldDM))
            {
                var nextWorld = MissionUtils.GetNextWorld(model.worldDM);
                if (!MissionUtils.IsWorldUnlocked(nextWorld))
                {
                    // The step gets two parameters: the stars still missing and the stars required
                    // by the next world. For example, with 30 required and 22 collected in this
                    // world, it receives 8 and 30.
                    Singleton<DynamicTutorialsState>.instance.CheckStepById("DT_PlanetFinished", new List<object[]> { new object[] { nextWorld.starsRequired - MissionUtils.TotalStarsAcquiredInWorld(model.worldDM), nextWorld.starsRequired } });
                }
            }
        }

        // Setting this flag releases OnBeginTransitionIn.
        assetsLoaded = true;
    }

    /// <summary>
    /// This returns true only after it has shown the rate-app popup. It looks for a rate-app
    /// tutorial step tied to the last mission played on the player's current side. It returns false
    /// when no step matches, when the matching step is already completed, or when the number of
    /// completed rate-app steps reaches the configured maximum.
    /// </summary>
    private bool MustShowRateAppPopUp(MissionProgress lastMissionPlayed, string missionUId)
    {
        if (lastMissionPlayed == null)
        {
            return false;
        }

        if (ClientDataModel.current.dynamicTutorialsDM == null)
        {
            return false;
        }

        int maxRateThisAppQty = ClientDataModel.current.generalConfigDM.maxRateThisAppIntents;
        foreach (var current in ClientDataModel.current.dynamicTutorialsDM.Values)
        {
            Log.Debug("Key: {0}, groupKey: {1}, lightSideMission: {2}, darkSideMission: {3}",
                current.id, current.groupKey, current.lightside_missionId, current.darkside_missionId);
        } 
        // Every dynamic tutorial whose groupKey is "rateThisApp" is gathered in dictionary
        // enumeration order. The counter below depends on that order.
        var rateThisAppSteps = ClientDataModel.current.dynamicTutorialsDM.Where(w => !string.IsNullOrEmpty(w.Value.groupKey) && w.Value.groupKey.Equals("rateThisApp")).Select(s => s.Value).ToList();

        var forceSide = Singleton<UserProfileManager>.instance.userProfile.currentSide;
        int counter = 0;
        bool wasCompleted = false;
        DynamicTutorialsDM currentStep = null;

        foreach (var rate in rateThisAppSteps)
        {
            // The mission id is checked only against the id field for the side the player is
            // currently on.
            if ((!String.IsNullOrEmpty(rate.lightside_missionId) && forceSide == ForceSide.LIGHT_SIDE && rate.lightside_missionId.Equals(lastMissionPlayed.id)) ||
                (!String.IsNullOrEmpty(rate.darkside_missionId) && forceSide == ForceSide.DARK_SIDE && rate.darkside_missionId.Equals(lastMissionPlayed.id)))
            {
                wasCompleted = true;
                currentStep = rate;
            }
            // Completed steps are counted as they are met. Once the matched step is itself found
            // completed, the prompt is suppressed.
            if (Singleton<DynamicTutorialsState>.instance.isStepCompleted(rate.id))
            {
                counter++;
                if (currentStep != null && currentStep.id == rate.id)
                {
                    return false;
                }
            }
            // This check runs inside the loop. For example, with a maximum of 3, meeting a third
            // completed step returns false, even if a matching step was already found.
            if (counter == maxRateThisAppQty)
            {
                return false;
            }
        }

        if (!wasCompleted)
        {
            return false;
        }

        // The last allowed showing has no "ask me later" option. For example, with a maximum of 3
        // and 2 completed steps, counter is 2, this is true, and the cancel callback is null.
        bool isLastShowTimeRun = counter == maxRateThisAppQty - 1;

        Action onCancelCb;
        if (!isLastShowTimeRun)
        {
            onCancelCb = () =>
            {
                // "Ask me later" marks only the current step as viewed, so later rate-app steps
                // can still prompt.
                Singleton<SessionManager>.instance.MarkTutorialAsViewed(new[] {currentStep.id},
                    delegate(DefaultResponse response)
                    {
                    });
                Reporting.RateUsEvent(ReportingUtils.RateUsType.ASKLATER, lastMissionPlayed.id, missionUId);
            };
        }
        else
        {
            onCancelCb = null;
        }

        // The store link depends on the client OS string. An OS not listed here leaves the URL
        // empty.
        string urlAction = string.Empty;
        if (AppConfig.clientOS == ClientOS.android.ToString())
        {
            urlAction = ClientDataModel.current.generalConfigDM.androidStoreUrl;
        }
        else if (AppConfig.clientOS == ClientOS.ios.ToString())
        {
            urlAction = ClientDataModel.current.generalConfigDM.iosStoreUrl;
        }
        else if (AppConfig.clientOS == ClientOS.amazon.ToString())
        {
            urlAction = ClientDataModel.current.generalConfigDM.amazonStoreUrl;
        }


        // The three options work as follows. Yes marks every rate-app step as viewed and opens the
        // store. No marks them all as viewed without opening anything. "Ask later" runs
        // onCancelCb. The popup art comes from the first popup entry of the matched step.
        PopupManager.ShowPopup(PopupDataModel.NoOtherYes(Singleton<AppLocalization>.instance.Get("UI_RateAppPopUpTitle"),
            null, delegate
            {
                Singleton<DynamicTutorialsState>.instance.MarkAllStepsAsViewed(rateThisAppSteps);
                Application.OpenURL(urlAction);
                Reporting.RateUsEvent(ReportingUtils.RateUsType.YES, lastMissionPlayed.id, missionUId);
            }, delegate
            {
                Singleton<DynamicTutorialsState>.instance.MarkAllStepsAsViewed(rateThisAppSteps);
                Reporting.RateUsEvent(ReportingUtils.RateUsType.NO, lastMissionPlayed.id, missionUId);
            }, Singleton<AppLocalization>.instance.Get("UI_RateAppAskMeLaterButton"), onCancelCb,
            new AssetDM(currentStep.id, currentStep.popups[0].bundleId,
                currentStep.popups[0].assetName), SceneRegistry.ThreeOptionsPopUpScene));
        return true;
    }

    /// <summary>
    /// The camera only pans to the right, and only when the marker lies past the camera's current
    /// x. Bounds are then enforced, so it can stop short of the marker.
    /// </summary>
    private void MoveMapCamera(StageMarkerController marker)
    {
        if (marker.gameObject.transform.position.x > draggableCamera.transform.position.x)
        {
            Vector3 newCameraPosition = new Vector3(marker.gameObject.transform.position.x, draggableCamera.transform.position.y, draggableCamera.transform.position.z);
            draggableCamera.transform.position = newCameraPosition;
            draggableCamera.ConstrainToBounds(true);
        }   
    }


    #endregion

    #region Callbacks implementation

    /// <summary>
    /// Override this method to ensure that we load the stages before we start
    /// a transition to openning this scene.
    /// </summary>
    /// <returns>Coroutine for this event.</returns>
    public override IEnumerator OnBeginTransitionIn()
    {
        // Wait till all the stuff for this scene has been loaded.
        while(!assetsLoaded)
        {
            // This polls once per frame until Start sets assetsLoaded.
            yield return null;
        }
        
        yield return StartCoroutine(base.OnBeginTransitionIn());
    }

    /// <summary>
    /// The cached ranking is shown right away, then a fresh ranking is fetched with the stored
    /// access token, and the markers are configured again from it. Without a token, only the cached
    /// pass runs.
    /// </summary>
    private IEnumerator LoadNewFacebookFriendsWorldRanking()
    {
        StartCoroutine(LoadCurrentFacebookFriendsWorldRanking());
        string currentAccessToken = String.Empty;

        if (Singleton<UserProfileManager>.instance.userProfile.socialData == null || String.IsNullOrEmpty(Singleton<UserProfileManager>.instance.userProfile.socialData.facebookAccessToken))
        {
            Log.Info("StageSelectionController.There is no facebook data or accessToken is empty");
            yield break;
        }
        else
        {
            currentAccessToken = Singleton<UserProfileManager>.instance.userProfile.socialData.facebookAccessToken;
        }

        // The fetch runs on the WorkQueue singleton rather than on this component.
        yield return Singleton<WorkQueue>.instance.StartCoroutine(FriendsMissions.GetNewFacebookFriendsWorldRanking(model.worldDM.id, currentAccessToken));

        // This waits for the first cached pass, started above, to finish before the second pass
        // begins. Otherwise both passes would configure friends on the same markers at the same
        // time.
        while (loadingFacebookFriendsWorldRanking)
        {
            yield return null;
        }

        yield return StartCoroutine(LoadCurrentFacebookFriendsWorldRanking());
    }

    /// <summary>
    /// Each mission and score of a world leaderboard is written to the warning log, and it stops
    /// early when the leaderboard or its missions are null or empty.
    /// </summary>
    private void PrintLeaderboardData(WorldLeaderboard leaderboard)
    {
        if(leaderboard == null)
        {
            Log.Warning("Leaderboard for print is empty ...");
            return;
        }

        if (leaderboard.missions == null || leaderboard.missions.Length == 0)
        {
            Log.Warning("No mission data found for world: [" + leaderboard.worldId + "]");
            return;
        }

        for (int i = 0; i < leaderboard.missions.Length; i++ )
        {
            Log.Warning("Processing mission: [" + leaderboard.missions[i].missionId + "]");

            if (leaderboard.missions[i].scores == null || leaderboard.missions[i].scores.Length == 0)
            {
                Log.Warning("No scores data found for missionId: [" + leaderboard.missions[i].missionId + "]");
            }
            else
            {
                for (int j = 0; j < leaderboard.missions[i].scores.Length; j++)
                {
                    Log.Warning("UserId: ["     + leaderboard.missions[i].scores[j].userId 
                               + "], Name: ["   + leaderboard.missions[i].scores[j].name 
                               + "], Score["    + leaderboard.missions[i].scores[j].score 
                               + "], url: ["    + leaderboard.missions[i].scores[j].pictureUrl +"]"); 
                }
            }
        }
    }

    /// <summary>
    /// This coroutine configures each marker with the scores from the stored ranking of this world
    /// and clears the loading flag when every marker is done. tasksCompleted counts both the
    /// markers that are skipped and the markers whose ConfigureFriends callback has fired.
    /// </summary>
    private IEnumerator LoadCurrentFacebookFriendsWorldRanking()
    {
        loadingFacebookFriendsWorldRanking = true;
        if (Singleton<UserProfileManager>.instance.userProfile.IsLoggedWithFacebook)
        {
            // A player logged in with the social account is added to the ranking data before it is
            // read.
            FriendsMissions.AddCurrentUserToWorldRanking(model.worldDM.id);
        }

        var newData = FriendsMissions.GetMissionProgressByWorld(model.worldDM.id);
        if (newData == null)
        {
            Log.Info("No Data Found For World: {0}", model.worldDM.id);
            loadingFacebookFriendsWorldRanking = false;
            yield break;
        }
        else
        {
            var missionsData = newData.ToList();
            int tasksCompleted = 0;

            for (int i = 0, max = stageList.Count; i < max; i++)
            {
                var missionLeaderboard = missionsData.Find(w => w.missionId == stageList[i].missionId);

                // A player who is not logged in has their own entry removed. If no other scores
                // remain, scores becomes null, and the marker is skipped below.
                if (!Singleton<UserProfileManager>.instance.userProfile.IsLoggedWithFacebook &&
                    missionLeaderboard != null && missionLeaderboard.scores != null &&
                    missionLeaderboard.scores.Length > 0)
                {
                    var selfUserId = Singleton<UserProfileManager>.instance.userProfile.basicUserData._id.ToString();
                    var scores = missionLeaderboard.scores.Where(w => w.userId != selfUserId).ToList();
                    if (scores.Count > 0)
                    {
                        missionLeaderboard.scores = scores.ToArray();
                    }
                    else
                    {
                        missionLeaderboard.scores = null;
                    }

                }

                if (missionLeaderboard == null || missionLeaderboard.scores == null ||
                    missionLeaderboard.scores.Length == 0)
                {
                    tasksCompleted++;
                    continue;
                }

                // The coroutines run in parallel. Each one increments the counter from its
                // completion callback.
                StartCoroutine(stageList[i].ConfigureFriends(missionLeaderboard.scores, () => 
                {
                    tasksCompleted++;
                }));
            }

            // The count has to reach stageList.Count exactly. A ConfigureFriends call that never
            // calls back keeps the flag set.
            while (tasksCompleted != stageList.Count)
            {
                yield return null;
            }
            loadingFacebookFriendsWorldRanking = false;
        }
        yield break;
    }


    #endregion
}
