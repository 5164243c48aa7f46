using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Map marker for one mission showing its number, stars, lock state, difficulty indicator and
/// friends' avatars.
/// </summary>
public class StageMarkerController : MonoBehaviour
{
    [Serializable]
    public struct DragCameraHandlers
    {
        public UIDragCamera mainHandler;
        public UIDragCamera friendsHandler;
    }

    /// <summary>
    /// Enum names double as animator trigger names through ToString, so renaming a member breaks
    /// its animation.
    /// </summary>
    public enum StageMarkerAnimationStates
    {
        LockedStage = 0,
        UnlockedStage = 1,
        RecentlyUnlockedStage = 2,
    }

    #region Fields

    public GameObject[] activeStates;
    public GameObject activeStateDecoration;

    [Tooltip("This animator must have this tree triggers: LockedStage, UnlockedStage, RecentlyUnlockedStage")]
    public Animator stageMarkerAnimator;

    public UILabel stageNumberLabel;
    public UILabel starsLabel;

    public GameObject levelContainer;
    public GameObject friendsContainer;
    public GameObject friendsContracted;

    [SerializeField]
    private DragCameraHandlers cameraHandlers = new DragCameraHandlers();

    private WorldDM world;
    private MissionDM mission;

    [Range(0.1f, 99)]
    public float delaySecondsToStartMissionUnlock = 3f;

    #endregion

    #region Public properties

    public string worldId
    {
        get { return (world == null) ? string.Empty : world.id; }
    }

    public string missionId
    {
        get { return (mission == null) ? string.Empty : mission.id; }
    }

    #endregion

    #region Methods

    public void Configure(WorldDM world, MissionDM mission, UIDraggableCamera cameraDrag)
    {
        this.world = world;
        this.mission = mission;
        cameraHandlers.mainHandler.draggableCamera = cameraDrag;
        cameraHandlers.friendsHandler.draggableCamera = cameraDrag;

        stageNumberLabel.text = MissionUtils.GetMissionIndex(mission).ToString();
        int maxMissionDifficulty = ClientDataModel.current.missionsControlVarsDM.maxDifficultyLevel;

        // Friends' avatars appear only for Facebook logins; ConfigureFriends checks this flag.
        friendsContracted.SetActive(Singleton<UserProfileManager>.instance.userProfile.IsLoggedWithFacebook);
        friendsContainer.SetActive(Singleton<UserProfileManager>.instance.userProfile.IsLoggedWithFacebook);

        if (MissionUtils.IsMissionComplete(mission.id))
        {
            collider.enabled = true;

            activeStateDecoration.SetActive(true);
            StartCoroutine(SetStageMarkerState(StageMarkerAnimationStates.UnlockedStage));
            MissionProgress missionProgress = Singleton<UserProfileManager>.instance.userProfile.missions[mission.id];

            // Difficulty is capped at the configured maximum to match the star totals.
            int difficultyUnlocked = Mathf.Min(missionProgress.difficulty, maxMissionDifficulty);

            int lastDifficultyStarsAcquired = MissionUtils.CurrentDifficultyMissionStarsAcquired(missionProgress);

            starsLabel.SetLocalizationParameters(
                MissionUtils.TotalStarsAcquiredInMission(missionProgress),
                3 * maxMissionDifficulty
            );

            int activeStatesLength = activeStates.Length;
            // With more unlocked difficulties than indicators, only the last indicator is shown.
            if (activeStatesLength < difficultyUnlocked)
            {
                for (int i = 0; i < activeStatesLength - 1; i++)
                {
                    activeStates[i].SetActive(false);
                }
                activeStates[activeStatesLength - 1].SetActive(true);
            }
            else
            {
                // Three stars below the maximum point to the next difficulty, so difficulty 2 of 4
                // shows index 2 rather than 1.
                int starIndex = (lastDifficultyStarsAcquired == ClientDataModel.maxStars && difficultyUnlocked < maxMissionDifficulty) ?
                                difficultyUnlocked :
                                difficultyUnlocked - 1;

                for (int i = 0; i < activeStatesLength; i++)
                {
                    activeStates[i].SetActive(i == starIndex);
                }
            }

        }
        else
        {
            bool isMissionUnlocked = MissionUtils.IsMissionUnlocked(mission);
            collider.enabled = isMissionUnlocked;
            // The unlock is checked on the prerequisite mission, and its flag is cleared so the
            // animation plays once.
            if (Singleton<UserProfileManager>.instance.IsMissionRecentlyUnlocked(mission.prerequisite_MissionId))
            {
                Singleton<UserProfileManager>.instance.RemoveNewLevelUnlocked();
                StartCoroutine(SetStageMarkerState(StageMarkerAnimationStates.RecentlyUnlockedStage));
            }
            else if (isMissionUnlocked)
            {
                StartCoroutine(SetStageMarkerState(StageMarkerAnimationStates.UnlockedStage));
            }
            else
            {
                StartCoroutine(SetStageMarkerState(StageMarkerAnimationStates.LockedStage));
            }

            levelContainer.SetActive(isMissionUnlocked);
            stageNumberLabel.gameObject.SetActive(isMissionUnlocked);

            starsLabel.SetLocalizationParameters(
                0,
                3 * maxMissionDifficulty
            );
            activeStates[0].SetActive(isMissionUnlocked);
            activeStateDecoration.SetActive(isMissionUnlocked);
            for (int i = 1; i < activeStates.Length; i++)
            {
                activeStates[i].SetActive(false);
            }
        }
    }

    IEnumerator SetStageMarkerState(StageMarkerAnimationStates state)
    {
        if (state != StageMarkerAnimationStates.RecentlyUnlockedStage)
        {
            stageMarkerAnimator.SetTrigger(state.ToString());
            yield break;
        }

        // The unlock animation waits until loading no longer blocks input, then the configured
        // delay, so the player can see it.
        while (LoadingPopupManager.ShouldBlockInput)
        {
            yield return null;
        }

        float endTime = Time.time + delaySecondsToStartMissionUnlock;

        while (Time.time < endTime)
        {
            yield return null;
        }

        stageMarkerAnimator.SetTrigger(state.ToString());
    }

    public IEnumerator ConfigureFriends(UserScore[] scores, Action cb)
    {
        // Skipped when avatars are hidden (no Facebook) or a parent is inactive.
        if (!friendsContracted.activeInHierarchy)
        {
            yield break;
        }

        if (scores == null || scores.Length == 0)
        {
            Log.Warning("There is no data to configure friends for mission {0}...", mission.id);
            friendsContracted.SetActive(false);
            yield break;
        }


        // The contracted group becomes clickable only with more than one friend.
        if (scores.Length > 1)
        {
            friendsContracted.collider.enabled = true;
        }

        FriendAvatarBehaviour[] friends = friendsContracted.GetComponentsInChildren<FriendAvatarBehaviour>(true);
        int downloadCounter = 0;
        // Only as many scores as avatar slots are used; extra scores are ignored.
        int maxData = Mathf.Min(scores.Length, friends.Length);

        for (int i = 0; i < maxData; ++i)
        {
            friends[i].gameObject.SetActive(true);
            var userData = scores[i];
            StartCoroutine(LoadFriendAvatar(friends[i], userData.userId, userData.name, userData.pictureUrl, () => { downloadCounter++; }));
        }

        // The callback runs once every started avatar load has finished.
        while (downloadCounter < maxData)
        {
            yield return null;
        }

        if (cb != null)
        {
            cb();
        }

    }

    private IEnumerator LoadFriendAvatar(FriendAvatarBehaviour friend, string userId, string name, string pictureUrl, Action callback)
    {
        yield return StartCoroutine(friend.SetFriendAvatar(userId, name, pictureUrl));
        callback();
    }

    #endregion

    #region FSM Methods

    public void OnClick()
    {
        StartCoroutine(PushToPrebattleCoroutine());
    }

    private IEnumerator PushToPrebattleCoroutine()
    {
        // Input stays blocked until the loading popup has fully faded in, so repeated clicks are
        // ignored.
        UICamera.StartBlockingInput();
        yield return StartCoroutine(LoadingPopupManager.ShowLoadingPopUpWithFadeIn(SceneTransition.TransitionType.ScreenShot, null, LoadingParams.Full));
        UICamera.StopBlockingInput();
        SceneTransitionManager.PushToScene(SceneRegistry.PreBattleFirstScene, new PreBattleFirstController.Model { world = this.world, mission = this.mission });
    }

    #endregion
}
