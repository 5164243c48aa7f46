/*
 * Singleton that drives app startup as coroutines. Awake sets global settings and runs the boot
 * sequence, which starts services and singletons in a fixed order, connects the data model through
 * the WorkQueue, and ends in BootReady. GoOnline later connects the session and ends in
 * OnlineReady. Each state change is broadcast through StateChanged, and ExecuteOnState defers work
 * until a state is reached. The class also caches scene transitions by type and plays their fades.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

using UnityEngine;

using Facebook;
using LocalDataModel;
using Debug = UnityEngine.Debug;

public class InitializationManager : Singleton<InitializationManager>
{
    /// <summary>
    /// The declared order matters: ExecuteOnState compares states with &lt;=, treating later
    /// members as further along.
    /// </summary>
    public enum State
    {
        None,		// Initialization has not started.
        Booting,	// Entry on Booting state. Loads and Unbundles DataModel file.
        BootReady,	// Boot protocol is complete. (Device offline)
		OnlineReady,    //User is logged in. (Done during Online protocol)
    }
    public enum StartupStep
    {
		UnbundleDataModel,
		ConnectDataModel,
		UncacheUserProfile,
		RequestToken, 
		UpdateDataModel,
		AuthorizeToken,
		Login,
		OfflineTutorial,
		Done,
    }
    

    // Events
    public delegate void StateChangedHandler(State currentState);
    public delegate void DataModelUpdatedHandler();
    public event DataModelUpdatedHandler DataModelUpdated;
    private event StateChangedHandler stateChanged;
    /// <summary>
    /// A new subscriber is invoked at once with the current state, so it sees None, BootReady or
    /// OnlineReady even if it subscribes after that transition.
    /// </summary>
    public event StateChangedHandler StateChanged
    {
        add
        {
            stateChanged += value;
            value.Invoke(currentState);         // Immediately notify the listener of the current state
        }
        remove
        {
            stateChanged -= value;
        }
    }

    // Transition management
    public void DisableAllTransitions(SceneTransition.TransitionType exceptThisOne = SceneTransition.TransitionType.NULL)
    {
        // Fades out each transition already cached by GetTransition, except the given type; the
        // default NULL excepts none.
        foreach (KeyValuePair<SceneTransition.TransitionType, SceneTransition.Transition> entry in transitions)
        {
            if (!entry.Key.Equals(exceptThisOne))
            {
                (entry.Value as SceneTransition.ColorTransition).InitFadeOut();
                Log.Debug("Disabled transition type: {0}", entry.Key.ToString());
            }
        }
    }

    /// <summary>
    /// Transitions are created through the factory on first request and cached by type; any type
    /// other than ColorFade or ScreenShot returns null and is not cached.
    /// </summary>
    public SceneTransition.Transition GetTransition(SceneTransition.TransitionType type)
    {
        // return transition if already created
        if (transitions.ContainsKey(type))
        {
            return transitions[type];
        }

        // Otherwise create the transition
        SceneTransition.Transition transition;

        switch(type)
        {
            case SceneTransition.TransitionType.ColorFade:
                transition = Singleton<SceneTransition.TransitionFactory>.instance.CreateColorTransition();
                transitions.Add(type, transition);
                break;
            case SceneTransition.TransitionType.ScreenShot:
                transition = Singleton<SceneTransition.TransitionFactory>.instance.CreateScreenShotTransition();
                transitions.Add(type, transition);
                break;
            default:
                return null;
        }

        return transition;
    }

    /// <summary>
    /// Must be run through StartCoroutine; it waits for the screenshot to be captured before the
    /// optional fade-in.
    /// </summary>
    public IEnumerator TakeScreenShot(bool initFadeIn = false ) // Default value indicates no transition desired
    {
        SceneTransition.ScreenShotTransition transition = GetTransition(SceneTransition.TransitionType.ScreenShot) as SceneTransition.ScreenShotTransition;
        yield return StartCoroutine(transition.TakeScreenShot());

        if (initFadeIn)
        {
            transition.InitFadeIn();
            yield return null;  // Need at least one frame for the tweening component to be added to the object if we call IsTransitionInComplete immediately after this function returns
        }

        yield break;
    }

    public IEnumerator PlayTransitionInOfGivenType(SceneTransition.TransitionType transitionType, bool takeScreenShot = false, Texture2D gradientImage = null, bool waitForCompletition = false)
    {
        SceneTransition.Transition transition = GetTransition(transitionType);

        // The screenshot is captured only when it is requested and the type is ScreenShot.
        if (takeScreenShot && transitionType == SceneTransition.TransitionType.ScreenShot)
        {
            SceneTransition.ScreenShotTransition screenShotTransition = transition as SceneTransition.ScreenShotTransition;
            yield return StartCoroutine(screenShotTransition.TakeScreenShot());
            screenShotTransition.InitFadeIn();
            yield return null;
        }
        
        transition.PlayFadeIn(gradientImage);
        yield return null;

        // With waitForCompletition false, the coroutine ends one frame after PlayFadeIn; otherwise
        // it polls every frame until the fade-in reports complete.
        while(waitForCompletition && !transition.IsTransitionInComplete)
        {
            yield return null;
        }

        yield break;
    }
    
    // Public Properties
    public State CurrentState
    {
        get { return currentState; }
    }

    // Attributes
    private State currentState;
    private Dictionary<SceneTransition.TransitionType, SceneTransition.Transition> transitions = new Dictionary<SceneTransition.TransitionType, SceneTransition.Transition>();
	private const int TARGET_FRAME_RATE = 60;

    public static string persistentDataPath;
    public static string streamingAssetsPath;

    public int dataModelVersion;
    public string dataModelHash;
    public string dataModelAssetUrl;

	private bool goingOnline = false;
    public bool fbInitialized = false;

    void Awake()
    {
    	Log.Info("SWTD startup. Enjoy your stay!");
    	Log.Info("Version: {0} Date: {1} Hash: {2} Spec: {3}", AppConfig.clientVersion, AppConfig.buildDate, AppConfig.buildHash, AppConfig.specName);

		Application.targetFrameRate = TARGET_FRAME_RATE;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

        AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
        {
            Reporting.Error(String.Format("Unhandled exception thrown from: {0}, Error: {1}", sender.GetType().Name , e.ExceptionObject.ToString()),false);
        };

        // Copied into statics so other code can read the paths without calling the Application
        // API.
        persistentDataPath = Application.persistentDataPath;
        streamingAssetsPath = Application.streamingAssetsPath;

        StartCoroutine(Orchestrator());
    }

    /// <summary>
    /// Updates currentState before calling subscribers, so they see the new state through
    /// CurrentState as well, and logs how long they took.
    /// </summary>
    void OnStateChanged(State newState)
    {
        Log.Info("InitializationManager: State changed to: {0}", newState.ToString());
        Log.Info("SessionManager: State : {0}", Singleton<SessionManager>.instance.connectedState.ToString());
        currentState = newState;
        if (stateChanged != null)
        {
            Stopwatch stopWatch = Stopwatch.StartNew();
            Log.Info("InitializationManager.OnStateChanged: Calling {0} callbacks", newState.ToString());
            stateChanged(currentState);
            Log.Info("InitializationManager.OnStateChanged: {0} callbacks done, took: {1}", newState.ToString(), stopWatch.ElapsedMilliseconds);
        }
    }

    IEnumerator Orchestrator()
    {
		Log.Info("InitializationManager.Orchestrator: Starting BootSequence");
		Stopwatch stopWatch = Stopwatch.StartNew();
		yield return StartCoroutine(BootSequence());
		Log.Info("InitializationManager.Orchestrator: BootSequence took: " + stopWatch.ElapsedMilliseconds);
    }

	public void GoOnline()
	{
		StartCoroutine(GoOnlineCoroutine());
	}
	
	IEnumerator GoOnlineCoroutine() {
		
		//If GoOnline is called multiple times let us ignore it
		if(goingOnline)
			yield break;
		
		Log.Info("InitializationManager.Orchestrator: Starting OnlineSequence");
		goingOnline = true;
		Stopwatch stopWatch = Stopwatch.StartNew();
		yield return StartCoroutine(OnlineSequence());
		Log.Info("InitializationManager.Orchestrator: OnlineSequence took: " + stopWatch.ElapsedMilliseconds);
		// Tutorial state and first-time purchase status are set up only after the session is
		// connected and before OnlineReady is broadcast.
		TutorialState.Init();
        Singleton<FirstTimePurchaseManager>.instance.UpdateStatus();
		currentState = InitializationManager.State.OnlineReady;

		OnStateChanged(InitializationManager.State.OnlineReady);
		goingOnline = false;
	}

    /// <summary>
    /// Turns the callback-based unbundle into a coroutine by polling a done flag each frame; an
    /// error is logged, not passed back to the caller.
    /// </summary>
    IEnumerator UnbundleDataModelFile()
    {
        string error = null;
        if (Singleton<DataModelFile>.instance.UnbundleNeeded())
        {
            bool done = false;
            Singleton<DataModelFile>.instance.UnbundleDynamic((outError) =>
            {
                done = true;
                error = outError;
            });
            while (!done)
            {
                yield return null;
            }
            if (!String.IsNullOrEmpty(error))
            {
                Log.Error("Error unbundling dataModel file: " + error);
            }
        }
    }

    IEnumerator BootSequence()
    {
		// A few initialization assumptions require this to be done first
		KeyValueStorage.Init();

		// Init Crittercism
        yield return StartCoroutine(CrittercismInit.Init());
		
		// Start mobage helper
		MobageHelper.Instance.Start();

        // Facebook initializes asynchronously; boot does not wait for it, and fbInitialized
        // becomes true in the callback.
        FB.Init(delegate()
        {
            Log.Debug("Facebook Initialization Complete !!!");
            fbInitialized = true;
        });

        // Manager/queue stuff
        Singleton<MemoryUtilityManager>.Instantiate();
        Singleton<WorkQueue>.Instantiate();
        Singleton<NetworkQueue>.Instantiate();
        Singleton<AssetBundleQueue>.Instantiate();
        Singleton<AchievementUtils>.Instantiate();

        // First DataModel stuff, which uses WorkQueue
        yield return StartCoroutine(DataModelConnect());

        // This needs to be now. During unbundling we used the user cache and achievements which all use KeyValueStorage.
        Singleton<LocalDataModelManager>.Instantiate();
        yield return StartCoroutine(Singleton<LocalDataModelManager>.instance.LoadLocalData());

        // SessionManager.Connect happens in the OnlineSequence

        Singleton<AppLocalization>.Instantiate();
        Singleton<VibrationManager>.Instantiate();
        Singleton<VfxManager>.Instantiate();
        Singleton<AudioFactory>.Instantiate();
		
		//Intitialize AssetBundleManager. The manager expects that DataModelDependentConfiguration would already have intialized by now.
		Singleton<AssetBundleManager>.instance.Init();
		Singleton<SWTDEventManager>.Instantiate();

        // BootReady is reached only when every step above has finished, including a
        // DataModelConnect that can wait forever.
        currentState = InitializationManager.State.BootReady;
        OnStateChanged(InitializationManager.State.BootReady);
    }

    IEnumerator OnlineSequence()
    {
        Singleton<UserProfileManager>.instance.Init();
        Singleton<SessionManager>.instance.Connect();

        // Polls each frame with no timeout, so the online sequence waits as long as the session
        // stays unconnected.
        while(Singleton<SessionManager>.instance.connectedState != SessionManager.ConnectedState.Connected)
        {
            yield return null;
        }

        PostTutorialState.Init();
        Singleton<AchievementUtils>.Instantiate();
        HardcodedData.fillDataModel();

        Singleton<AssetBundleManager>.instance.StartDownloads();

		bool isGenuine = true;
		// The result is only logged; nothing else in the sequence depends on it.
		if (Application.genuineCheckAvailable && !Application.genuine)
		{
			// The check for validating the App Signature failed. This indicates that the application has been tampered with. As a result, all functionality of the Application should be disabled. 
			// See: http://docs.unity3d.com/ScriptReference/Application-genuine.html
			isGenuine = false;
		}
        Log.Info("InitializationManager.OnlineSequence... Application isGenuine: " + isGenuine);
    }

    /// <summary>
    /// Runs cb at once when the requested state is already reached; otherwise it subscribes a
    /// handler that removes itself and runs cb on the first state change that reaches it. Asking
    /// for OnlineReady at BootReady: the subscription's immediate call with BootReady does nothing,
    /// and the later OnlineReady runs cb once.
    /// </summary>
    public void ExecuteOnState(State state, Action cb)
    {
        if(state <= currentState)
        {
            cb();
        }
        else
        {
            StateChangedHandler onceHandle = null;
            onceHandle = (State newState) => 
            {
                if(state <= newState)
                {
                    this.StateChanged -= onceHandle;
                    cb();
                }
            };
            this.StateChanged += onceHandle;
        }
    }

    public IEnumerator DataModelConnect()
    {
        bool done = false;
        bool unbundleRequired = false;
        AccessBase.Error error = null;
        DataModelFile dataModelFile = Singleton<DataModelFile>.instance;
        // The config read runs through WorkQueue; the closure writes error, the flags and the
        // version fields, and the coroutine reads them only after done is set.
        WorkQueue.Do(() =>
        {
            ConnectDataModel configTDM;
            error = dataModelFile.ReadThriftDMConfig(out configTDM);
            if (error != null)
            {
                dataModelFile.DiscardDynamic();
                if (error.code == AccessBase.Error.Code.OldVersion)
                {
                    unbundleRequired = true;
                }
            }
            else
            {
                dataModelVersion = configTDM.version;
                dataModelHash = configTDM.hash;
                dataModelAssetUrl = configTDM.assetUrl;
            }
            done = true;
        });
        while (!done)
        {
            yield return null;
        }

        // An outdated data model is discarded, unbundled and then connected again by calling this
        // coroutine recursively.
        if (unbundleRequired)
        {
            Log.Warning("DataModel too old, going to unbundle and try again.");
            yield return StartCoroutine(UnbundleDataModelFile());  // unbundle in thread. This part cant be done at startscene... the disk isn't even ready yet
            yield return StartCoroutine(DataModelConnect());
            yield break;
        }

        if (error != null)
        {
            Log.Error("Error connecting to DataModel. Error: " + error.description);
            Log.Warning("Blocking the main thread forever because of the previous error!");
	    // Any other error leaves this coroutine yielding forever, so BootSequence never reaches
	    // BootReady.
	    while(true) { yield return null; }
        }
    }

    public IEnumerator WaitForOnline()
    {
        while(currentState != State.OnlineReady)
        {
            yield return null;
        }
    }

    public IEnumerator DataModelCacheData()
    {
        bool done = false;
        DataModelFile dataModelFile = Singleton<DataModelFile>.instance;
        AccessBase.Error error = null;
        WorkQueue.Do(() =>
        {
            // On error done stays false, so the wait below never ends and DataModelUpdated is
            // raised only after a successful read.
            error = dataModelFile.SetLastReadThriftDM();
            if (error != null)
            {
                dataModelFile.DiscardDynamic();
                Log.Error("Error deserializing Thrift data model file. Blocking main thread forever. Error: " + error.description);
            }
            else
            {
                done = true;
            }
        });
        while (!done)
        {
            yield return null;
        }
        if (DataModelUpdated != null)
        {
            DataModelUpdated();
        }
    }
    
    private void OnApplicationPause(bool pause) {
        // On pause, pending notifications are pushed and the UI pause handler runs when a
        // UIManager exists; on resume, notifications are cleared and a Facebook activation event
        // is logged once FB is initialized.
        if (pause)
        {
            NotificationManager.PushRemainingNotifications();
            if (DisposableSingleton<UIManager>.instance != null)
            {
                DisposableSingleton<UIManager>.instance.OnPauseButton();
            }
        }
        else
        {
            NotificationManager.ClearAllNotifications();

            if (FB.IsInitialized)
            {
                FB.AppEvents.LogEvent("fb_mobile_activate_app");
            }
        }
    }
}
