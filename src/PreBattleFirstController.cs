/*
 * Controls the first pre-battle screen for a mission. Once online, Start resolves the scene model,
 * works out which difficulty to preselect and how many stars to show, and fills the mission texts.
 * It then waits for the map preview and starts the friends and top leaderboard coroutines side by
 * side. OnBeginTransitionIn holds the scene transition until Start sets assetsLoaded. The friends
 * table is rebuilt whenever the world leaderboard event fires for this world, and OnDestroy
 * removes that subscription.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class PreBattleFirstController : SceneController {

    /// <summary>
    /// Scene model passed through SceneTransitionManager; Start reads the world and mission from
    /// it.
    /// </summary>
    public class Model : SceneModel {
        public WorldDM world;
        public MissionDM mission;
    }

    [System.Serializable]
    public struct LeaderboardData {
        public GameObject friendsLeaderboardContainer;
        public GameObject friendsLeaderboardButtonEnabledState;
        public GameObject friendsLeaderboardButtonDisabledState;
        public GameObject topLeaderboardContainer;
        public GameObject topLeaderboardButtonEnabledState;
        public GameObject topLeaderboardButtonDisabledState;
        public GameObject noFriendsDataContainer;
        public ScrollableList friendsLeaderboardTable;
        public ScrollableList topLeaderboardTable;
        public GameObject loadingDataContainer;
        public GameObject loadingFbDataContainer;
    }

	public UILabel missionName;
	public UILabel worldName;
	public UILabel descriptionLabel;
	public UILabel totalStarsLabel;
	public PrefabProxy mapPreviewProxy;
    [SerializeField]
    public LeaderboardData leaderboardProperties;
	public PreBattleDifficultySlot[] difficultySlots;
	public UILabel difficultyLabel;
	public UILabel pointsLabel;
	public UILabel softCurrencyLabel;
	public PreBattleFirstStarsController stars;
	public PrefabProxy firstWinProxy;
	/// <summary>
	/// Key looked up in generalAssetsDM for the first-win icon asset.
	/// </summary>
	public static string FIRST_WIN_PREFAB = "FirstWinIcon";

	private Model model;

	/// <summary>
	/// currentDifficulty is the difficulty on display, and highestDificulty is the one preselected
	/// from saved progress. highestDifficultyStars is the star count shown at or above the
	/// preselected difficulty.
	/// </summary>
	private int currentDifficulty;
	private int highestDificulty;
	private int highestDifficultyStars;

    private bool existsFriendsLeaderboard
    {
        // True only for a non-null leaderboard holding at least one score.
        get { return friendsLeaderboard != null && friendsLeaderboard.scores != null && friendsLeaderboard.scores.Length > 0; }
    }

    private bool existsTopLeaderboard
    {
        get { return topLeaderboard != null && topLeaderboard.scores != null && topLeaderboard.scores.Length > 0; }
    }

    private MissionLeaderboard friendsLeaderboard;
    private MissionLeaderboard topLeaderboard;
    /// <summary>
    /// Working copy of the friends leaderboard; the friends table reads its rows from this copy by
    /// index.
    /// </summary>
    private MissionLeaderboard tmpFriendsLeaderboard;
    private List<UserScore> tmpFriendsScores;
    /// <summary>
    /// The friends tab is the starting tab, and SwitchLeaderboard flips this flag.
    /// </summary>
    private bool isFriendLeaderboard = true;

	// Use this for initialization
	protected IEnumerator Start () {

        // Nothing else in Start runs until the online wait completes.
        yield return StartCoroutine(InitializationManager.instance.WaitForOnline());

		LoadFirstWin();

		model = SceneTransitionManager.CurrentSceneDM as Model;

		// DBG
		if(model == null) {
			model = new Model() {
				world = ClientDataModel.current.worldsDM["C01W01"],
				mission = ClientDataModel.current.missionsDM["C01W01M01"],
			};
		}

		int maxDifficulty = ClientDataModel.current.missionsControlVarsDM.maxDifficultyLevel;

		// The label starts at 0 out of 3 stars per difficulty; for example, a max difficulty of 3
		// shows 0 of 9. It is overwritten below when the mission has saved progress.
		totalStarsLabel.SetLocalizationParameters(new object[]{ 0, 3 * maxDifficulty});

		currentDifficulty = 1;
		highestDifficultyStars = 0;
        Dictionary<string, MissionProgress> userMission = UserProfileManager.instance.userProfile.missions;

        if (model != null && userMission != null && userMission.ContainsKey(model.mission.id)) {
            MissionProgress currentMissionProgress = userMission[model.mission.id];

            totalStarsLabel.SetLocalizationParameters(new object[] { MissionUtils.TotalStarsAcquiredInMission(currentMissionProgress), 3 * maxDifficulty });

			// Preselection rule: start from the saved difficulty, at least 1. Three stars below
			// the max advance to the next difficulty with 0 stars shown; otherwise the saved
			// difficulty stays and its stars come from starsAmount. For example, with max 3, a
			// saved difficulty 2 with THREE stars preselects 3.
			currentDifficulty = Mathf.Max(1, currentMissionProgress.difficulty);
			if(currentMissionProgress.starsAmount == StarsAmount.THREE && currentDifficulty < maxDifficulty) {
				currentDifficulty++;
			} else {
				if(currentDifficulty <= maxDifficulty) {
					highestDifficultyStars = (int)currentMissionProgress.starsAmount + 1;
				} else {
					// A saved difficulty above the max shows maxStars before the clamp below
					// lowers it to the max.
					highestDifficultyStars = ClientDataModel.maxStars;
				}
			}
		}
		// The clamp keeps the preselection within 1..maxDifficulty. The clamped value becomes
		// highestDificulty, which is then passed to every difficulty slot.
		currentDifficulty = Mathf.Min(currentDifficulty, maxDifficulty);
		highestDificulty = currentDifficulty;
		ChangeDifficulty(highestDificulty);

		foreach(var slot in difficultySlots) {
			slot.Configure(highestDificulty);
		}

		worldName.text = model != null ? model.world.name : string.Empty;
		missionName.text = model != null ? model.mission.name : string.Empty;
		descriptionLabel.text = model != null ? model.mission.description : string.Empty;

		// Start waits for the map preview to load before starting the leaderboards and setting
		// assetsLoaded.
		yield return StartCoroutine(mapPreviewProxy.ChangeAssetCoroutine(model.mission.mapPreviewAssetName, model.mission.mapPreviewBundleId, -1, true));

        // Both leaderboard coroutines run at the same time, and Start does not wait for them.
        StartCoroutine(ConfigureFriendsLeaderboard());
        StartCoroutine(ConfigureTopLeaderboard());

		assetsLoaded = true;

        // ConfigureFriendsLeaderboard also calls the handler directly once loading ends, so the
        // friends table is filled even if this event never fires.
        LeaderBoards.FriendsMissions.worldLeaderboardUpdated += HandleWorldLeaderboardUpdated;
	}

	private bool assetsLoaded;
	/// <summary>
	/// Holds the transition in until Start has set assetsLoaded, then runs the base behaviour.
	/// </summary>
	public override IEnumerator OnBeginTransitionIn() {
		while(!assetsLoaded) {
			yield return null;
		}

		yield return StartCoroutine(base.OnBeginTransitionIn());
	}

    /// <summary>
    /// Ignores updates for other worlds. With no friend scores it switches to the top tab and shows
    /// the no-friends container. In both cases it copies the scores into tmpFriendsLeaderboard,
    /// sorts them ascending and reloads the friends table with one row per score.
    /// </summary>
    private void HandleWorldLeaderboardUpdated(string worldId)
    {
        if (worldId != model.world.id)
        {
            return;
        }

        friendsLeaderboard = LeaderBoards.FriendsMissions.GetMissionLeaderBoard(model.world.id, model.mission.id);

        if (existsFriendsLeaderboard)
        {
            tmpFriendsScores = new List<UserScore>(friendsLeaderboard.scores);            
        }
        else
        {
            tmpFriendsScores = new List<UserScore>();
            ShowTopLeaderboard();
            leaderboardProperties.noFriendsDataContainer.SetActive(true);            
        }

        tmpFriendsLeaderboard = new MissionLeaderboard { missionId = model.mission.id };
        tmpFriendsLeaderboard.scores = tmpFriendsScores.ToArray();
        tmpFriendsLeaderboard.SortAscending();

        leaderboardProperties.friendsLeaderboardTable.SetConfigureInstanceDelegate(ConfigureFriendLeaderboardInstance);
        leaderboardProperties.friendsLeaderboardTable.ReloadData(tmpFriendsLeaderboard.scores.Length);
        leaderboardProperties.friendsLeaderboardTable.GotoTop();
    }

    /// <summary>
    /// Shows the friends container and hides the top one. While the Facebook world ranking is
    /// loading, it shows the optional loading indicator and polls every frame, then builds the
    /// table through HandleWorldLeaderboardUpdated.
    /// </summary>
    private IEnumerator ConfigureFriendsLeaderboard()
    {
        leaderboardProperties.friendsLeaderboardContainer.SetActive(true);
        leaderboardProperties.topLeaderboardContainer.SetActive(false);

        if(LeaderBoards.FriendsMissions.isLoadingFacebookWorldRanking && leaderboardProperties.loadingFbDataContainer != null)
        {
            leaderboardProperties.loadingFbDataContainer.SetActive(true);
        }

        while (LeaderBoards.FriendsMissions.isLoadingFacebookWorldRanking)
        {
            yield return null;
        }

        if(leaderboardProperties.loadingFbDataContainer != null)
        {
            leaderboardProperties.loadingFbDataContainer.SetActive(false);
        }

        HandleWorldLeaderboardUpdated(model.world.id);
    }

    /// <summary>
    /// Requests the mission's top ranking and polls until the callback fires. With no scores it
    /// only logs a warning and hides the loading indicator, leaving the top table unfilled.
    /// </summary>
    private IEnumerator ConfigureTopLeaderboard()
    {
        if(leaderboardProperties.loadingDataContainer != null)
        {
            leaderboardProperties.loadingDataContainer.SetActive(true);
        }            

        bool requestReady = false;
        SessionManager.instance.GetMissionTopRanking(model.mission.id, (response) =>
        {
            requestReady = true;
            this.topLeaderboard = response.payload;
        });

        while (!requestReady)
        {
            yield return null;
        }

        if (topLeaderboard == null || topLeaderboard.scores == null || topLeaderboard.scores.Length == 0)
        {            
            Log.Warning("Unable to configure top leaderboard... there is no data for mission: {0}", model.mission.id);

            if(leaderboardProperties.loadingDataContainer != null)
            {
                leaderboardProperties.loadingDataContainer.SetActive(false);
            }            

            yield break;
        }

        topLeaderboard.SortAscending();
        
        leaderboardProperties.topLeaderboardTable.SetConfigureInstanceDelegate(ConfigureTopLeaderboardInstance);
        leaderboardProperties.topLeaderboardTable.ReloadData(topLeaderboard.scores.Length);
        leaderboardProperties.topLeaderboardTable.GotoTop();

        if(leaderboardProperties.loadingDataContainer != null)
        {
            leaderboardProperties.loadingDataContainer.SetActive(false);
        }
    }

    /// <summary>
    /// Row delegate for the friends table: row pos reads scores[pos], and rows without a
    /// UserListItemController are skipped. Friends rows pass true to SetData, while top rows pass
    /// false.
    /// </summary>
    private void ConfigureFriendLeaderboardInstance(Transform t, int pos)
    {
        UserListItemController ch = t.GetComponent<UserListItemController>();
        if (ch != null)
        {
            UserScore currentScore = tmpFriendsLeaderboard.scores[pos];
            StartCoroutine(ch.SetData(currentScore.userId, currentScore.name, currentScore.rankPosition, currentScore.rankPoints, currentScore.score, currentScore.pictureUrl, true, null));
        }
    }

    private void ConfigureTopLeaderboardInstance(Transform t, int pos)
    {
        UserListItemController ch = t.GetComponent<UserListItemController>();
        if (ch != null)
        {
            UserScore currentScore = topLeaderboard.scores[pos];
            StartCoroutine(ch.SetData(currentScore.userId, currentScore.name, currentScore.rankPosition, currentScore.rankPoints, currentScore.score, currentScore.pictureUrl, false, null));
        }
    }

    public void ShowFriendLeaderboard()
    {
        // Each Show method switches only when its tab isn't already active, so SwitchLeaderboard's
        // toggle always lands on the requested tab.
        if (isFriendLeaderboard)
        {
            return;
        }

        SwitchLeaderboard();
    }

    public void ShowTopLeaderboard()
    {
        if (!isFriendLeaderboard)
        {
            return;
        }

        SwitchLeaderboard();
    }

    /// <summary>
    /// Flips the active tab and mirrors the change across the containers and buttons. The active
    /// tab shows its container and enabled-state button; the other tab shows only its
    /// disabled-state button.
    /// </summary>
    private void SwitchLeaderboard()
    {
        isFriendLeaderboard = !isFriendLeaderboard;
        leaderboardProperties.friendsLeaderboardContainer.SetActive(isFriendLeaderboard);
        leaderboardProperties.friendsLeaderboardButtonEnabledState.SetActive(isFriendLeaderboard);
        leaderboardProperties.friendsLeaderboardButtonDisabledState.SetActive(!isFriendLeaderboard);

        leaderboardProperties.topLeaderboardContainer.SetActive(!isFriendLeaderboard);
        leaderboardProperties.topLeaderboardButtonEnabledState.SetActive(!isFriendLeaderboard);
        leaderboardProperties.topLeaderboardButtonDisabledState.SetActive(isFriendLeaderboard);
    }

	public void OnDifficultySlotClick() {
		// The clicked slot is read from UIButton.current. Clicking the slot that is already
		// selected does nothing.
		var slot = UIButton.current.GetComponent<PreBattleDifficultySlot>();
		if(slot && !slot.selected) {
			foreach (PreBattleDifficultySlot s in difficultySlots)
			{
				s.selected = false;
			}
			slot.selected = true;
			ChangeDifficulty(slot.index);
		}
	}

	/// <summary>
	/// Reward tables are indexed from 0 while difficulty starts at 1, so difficulty 2 reads
	/// difficultyLevels[1]. When a mission has no reward entry, its label is left unchanged.
	/// Difficulties below the preselected one show maxStars.
	/// </summary>
	private void ChangeDifficulty(int index) {
		currentDifficulty = index;
		difficultyLabel.text = MissionUtils.LocalizeDifficulty(currentDifficulty);

		SoftCurrencyBaseRewardDM softCurrencyBaseReward;
		if (ClientDataModel.current.softCurrencyBaseRewardsDM.TryGetValue(this.model.mission.id, out softCurrencyBaseReward)) {
			softCurrencyLabel.SetLocalizationParameters(new object[]{ softCurrencyBaseReward.difficultyLevels[currentDifficulty - 1] });
		}

		PointsMultiplierDM pointsMultiplier;
		if (ClientDataModel.current.pointsMultipliersDM.TryGetValue(this.model.mission.id, out pointsMultiplier)) {
			pointsLabel.SetLocalizationParameters(new object[]{ pointsMultiplier.difficultyLevels[currentDifficulty - 1] });
		}

		if(currentDifficulty < highestDificulty) {
			stars.ShowStars(ClientDataModel.maxStars);
		} else {
			stars.ShowStars(highestDifficultyStars);
		}
	}



	// ************************************************************************
	// ************************************************************************
	// Event Handlers
	// ************************************************************************
	public void OnContinueClick() {
		SceneRegistry scene = SceneRegistry.PreBattleSecondScene;

		// Carries the world, the mission and the difficulty on display into the second pre-battle
		// scene.
		PreBattleSecondController.Model preBattleSecondModel = new PreBattleSecondController.Model()
		{
			world = model.world,
			mission = model.mission,
			difficulty = currentDifficulty,
		};

		SceneTransitionManager.PushToScene(scene, preBattleSecondModel);
	}

    /// <summary>
    /// Logged in with friends access, it invites right away. Logged in without access, it asks for
    /// the permission and pops the scene on a non-empty token, without inviting. Not logged in, it
    /// syncs the social account and invites only when the sync reports no error.
    /// </summary>
    public void OnInviteFBFriends()
    {
        System.Action callback = () =>
        {
            FacebookManager.instance.OnFBInvite();
        };

        if (UserProfileManager.instance.userProfile.IsLoggedWithFacebook)
        {
            if (UserProfileManager.instance.userProfile.HasFacebookFriendsAccess)
            {
                callback();
            }
            else
            {
                FacebookManager.instance.GetPermission((newToken) =>
                {
                    if (!string.IsNullOrEmpty(newToken))
                    {
                        SceneTransitionManager.PopScene();
                    }
                });
            }
        }
        else
        {
            FacebookManager.instance.SyncSocialAccount(true, (error) =>
            {
                if (error)
                {
                    return;
                }
                callback();
            });
        }
    }

    private void OnDestroy()
    {
        // Removes the static event subscription so the handler is not called on a destroyed
        // controller.
        LeaderBoards.FriendsMissions.worldLeaderboardUpdated -= HandleWorldLeaderboardUpdated;
    }


	// Logic Stuff
	private void LoadFirstWin() {
		// The first-win icon is optional. A missing asset entry logs a warning, and an empty asset
		// name loads nothing.
		if(firstWinProxy != null) {
			AssetScreenDM assetScreenDM = ClientDataModel.current.generalAssetsDM.TryGetValue(FIRST_WIN_PREFAB);
			if (assetScreenDM == null) {
				Log.Warning("Unable to load full bg: general asset id: {0}", FIRST_WIN_PREFAB);
			} else {
				if (!string.IsNullOrEmpty(assetScreenDM.assetName)) {
					StartCoroutine(firstWinProxy.ChangeAssetCoroutine(assetScreenDM.assetName, assetScreenDM.bundleId));
				}
			}	
        }
	}
}
