using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Boots the game: waits for initialization, restores or creates the online session, plays the
/// video, preloads bundles and routes to the first scene.
/// </summary>
public class SplashSceneController : SceneController
{
    public PlayVideo videoToPlay;
    public GameObject meldaraSplashContainer;
    public PrefabProxy prefabProxy;
    public LoadingBarController loadingBar;
    private InitialSessionData sessionData;

    public static string LOGGED_WITH_MOBAGE = "loggedWithMobage";

    public override void Awake()
    {
        Singleton<InitializationManager>.Instantiate();
        SceneTransitionManager.RegisterSceneRoot(this);
        // Runs in Awake so the scene is registered before any Start coroutine queries it.
        sceneModel = SceneTransitionManager.CurrentSceneDM;
        animFadeInOut = GetComponent<Animator>();
    }

    private IEnumerator Start()
    {
        // The logo hides after a fixed 2 seconds, in parallel with the loading steps below.
        StartCoroutine(ShowCyteraMeldaraSplash());
        StartCoroutine(WaitAndShowSplashImage());

        Singleton<AssetBundleManager>.instance.loadingBar = loadingBar;
        loadingBar.InitializeCounter();
        loadingBar.title = "Connecting to server";
        // Three steps: boot ready, session restore, online. A first login adds a fourth count
        // after the video, so the bar can pass 100%.
        loadingBar.fullCount = 3;
        // Poll until the state is exactly BootReady; this check skips the wait when the state is
        // already at or past it.
        if ((int)Singleton<InitializationManager>.instance.CurrentState < (int)InitializationManager.State.BootReady)
        {
            while (Singleton<InitializationManager>.instance.CurrentState != InitializationManager.State.BootReady)
            {
                // Waiting for the instance to be ready
                yield return null;
            }
        }

        loadingBar.AddToCount(1);

        KeyValueStorage kvs = KeyValueStorage.Instance(KeyValueStorage.Storage.PREFERENCES);
        bool loggedWithMobage = kvs.GetValue<bool>(SplashSceneController.LOGGED_WITH_MOBAGE, false);
        if (loggedWithMobage)
        {
            bool checkOnlineReady = false;
            // The callback fires whatever the status; only its arrival is awaited.
            MobageHelper.Instance.ReestablishSession(status => { checkOnlineReady = true; });
            while (!checkOnlineReady)
            {
                yield return null;
            }
        }

        loadingBar.AddToCount(1);

        // Known players go online before the video, and new players only after it finishes.
        if (MobageHelper.Instance.LoggedIn)
        {
            Singleton<InitializationManager>.instance.GoOnline();
            yield return StartCoroutine(Singleton<InitializationManager>.instance.WaitForOnline());
            loadingBar.AddToCount(1);
        }

        sessionData.logInDataChecked = true;

        if (videoToPlay != null)
        {
            videoToPlay.Play(true);
            while (!videoToPlay.isMovieFinished)
            {
                // Blocking loading until video ends...
                yield return null;
            }
            Destroy(videoToPlay.gameObject);
        }

        if (!MobageHelper.Instance.LoggedIn)
        {
            Singleton<InitializationManager>.instance.GoOnline();
            yield return StartCoroutine(Singleton<InitializationManager>.instance.WaitForOnline());
            sessionData.firstTimeLogIn = true;
            loadingBar.AddToCount(1);
        }

        // Needs the user profile, which exists only after one of the two online paths above.
        OtherLevelsSDK.SetTrackingID(Singleton<UserProfileManager>.instance.userProfile.basicUserData._id.ToString());

        yield return new WaitForSeconds(0.3f);

        yield return StartCoroutine(Singleton<AssetBundleManager>.instance.InitialPreload());
        Router();
    }

    private IEnumerator WaitAndShowSplashImage()
    {
        while (!sessionData.cyteraMeldaraLogoReady)
        {
            yield return null;
        }
        meldaraSplashContainer.SetActive(false);
    }

    private IEnumerator ShowCyteraMeldaraSplash()
    {
        yield return new WaitForSeconds(2);
        sessionData.cyteraMeldaraLogoReady = true;
    }

    /// <summary>
    /// A struct field, so it must be changed in place and never copied, or the coroutines would not
    /// see each other's flags.
    /// </summary>
    private struct InitialSessionData
    {
        public bool logInDataChecked;
        public bool cyteraMeldaraLogoReady;
        public bool firstTimeLogIn;
    }

    private void Router()
    {
        StartCoroutine(GoToInitialScene());
    }

    private IEnumerator GoToInitialScene() {
                                
        Singleton<GameCenterController>.instance.AuthenticateFirstTime();

        // An unfinished tutorial always goes straight into the first battle and never reaches side
        // selection.
        if (TutorialState.IsDone == false) {
            StartCoroutine(OnFirstMissionStartCoroutine());
            yield break;
        }

        List<SceneTransitionManager.Command> commands = new List<SceneTransitionManager.Command>() { 
                                                                new SceneTransitionManager.Command() { scene = SceneRegistry.SideSelectionScene }
                                                            };
        SceneTransitionManager.PushWithPromotions(commands);
    }

    /// <summary>
    /// Starts the first tutorial mission on the light side at difficulty and tower level 1.
    /// </summary>
    private IEnumerator OnFirstMissionStartCoroutine()
    {
        ForceSideUIController.SetSide(ForceSide.LIGHT_SIDE);
        var missionId = "TUTORIA01";
        var passiveItems = new List<string>();
        // Player id, mission id and a random value are concatenated so each attempt gets its own
        // uid.
        var missionUid = Singleton<UserProfileManager>.instance.userProfile.basicUserData._id + missionId + UnityEngine.Random.value;

        yield return StartCoroutine(LoadingPopupManager.ShowLoadingPopUpWithFadeIn(SceneTransition.TransitionType.ScreenShot, null, LoadingParams.Full | LoadingParams.BgmMusic));
        // Advance before pushing the scene so the tutorial state already reflects the mission
        // being started.
        TutorialState.Advance();
        SceneTransitionManager.PushToScene(SceneRegistry.BattleScene, new MiniGameSceneController.Model
        {
            missionId = missionId,
            difficulty = 1,
            towerLevel = 1,
            selectedPassiveItems = passiveItems,
            missionUid = missionUid
        });
    }
}
