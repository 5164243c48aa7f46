/*
 * Drives the in-mission HUD: it chooses which widget group (normal, challenge or arena) is
 * visible, forwards label updates, shows short-lived ground markers and warnings, and opens the
 * pause and retreat popups. SetGameType, called through one of the InitializeFor...Map methods,
 * sets the isNormalGame and eventType fields that every mode-dependent property reads. Until then,
 * those properties return the normal widgets. Start creates the marker instances under inMapUI and
 * registers for time-scale changes with MiniGameRealTime, and OnDestroy removes that registration
 * under the same instance id. Most markers and warnings are coroutines that show an object, wait,
 * then hide it again.
 */
using System;

using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using UnityEngine;

/// <summary>
/// Singleton component that other systems reach through
/// DisposableSingleton&lt;UIManager&gt;.instance, as Wallet does whenever the coin balance changes.
/// </summary>
public class UIManager : DisposableSingleton<UIManager> {

	#region Inspector variables

	public Camera mainCamera;
	public Transform inMapUI;

    /// <summary>
    /// Returns null only when the game is an event of a type other than NORMAL or ARENA. A
    /// challenge game sets eventType to NORMAL, so callers in that mode get the normal widgets.
    /// </summary>
    public GameObject wavesContainer {
        get {
            if ( isNormalGame || eventType == SWTDEventType.NORMAL ) {
                return normalUISpecificStuff.wavesContainer;
            } else if ( !isNormalGame && eventType == SWTDEventType.ARENA ) {
                return arenaEventStuff.wavesContainer;
            }
            return null;
        }
    }

    /// <summary>
    /// Uses the same selection as wavesContainer: normal and challenge games get the normal label
    /// and arena games get the arena label. ChangeWaveString writes through this property.
    /// </summary>
    public UILabel waveLabel {
        get {
            if ( isNormalGame || eventType == SWTDEventType.NORMAL ) {
                return normalUISpecificStuff.wavesLabel;
            } else if ( !isNormalGame && eventType == SWTDEventType.ARENA ) {
                return arenaEventStuff.wavesLabel;
            }
            return null;
        }
    }

    /// <summary>
    /// Unlike the other mode properties it has no arena branch, so an arena game gets null here.
    /// ChangeLivesString repeats the same mode test before using it.
    /// </summary>
    public UILabel livesLabel {
        get {
            if ( isNormalGame || eventType == SWTDEventType.NORMAL ) {
                return normalUISpecificStuff.livesLabel;
            }
            return null;
        }
    }

    public UILabel coinsLabel;

	public GameObject skillLabelContainer;

	public UILabel skillLabel;

	public NewEnemyUIManager newEnemyUIManager;

	public UITexture lowerDamageIndicator;
	public UITexture upperDamageIndicator;
	public UITexture rightDamageIndicator;
	public UITexture leftDamageIndicator;

	public GameObject groundCrossPrefab;
	/// <summary>
	/// Created once in Start from the prefab and reused by every ShowGroundCross call. The
	/// reinforcement cross and the ground flag below follow the same pattern.
	/// </summary>
	GameObject groundCrossInstance;

	public GameObject reinforcementCrossPrefab;
	GameObject reinforcementCrossInstance;

	public GameObject groundFlagPrefab;
	GameObject groundFlagInstance;

	/// <summary>
	/// The build preview coroutine runs on this proxy rather than on UIManager, so ShowBuildPreview
	/// can call StopAllCoroutines on it without stopping UIManager's own coroutines.
	/// </summary>
	public PrefabProxy buildPreviewProxy;

	public TutorialArrowDisplay tutorialArrowDisplayPrefab;

	public GameObject tutorialSkipButton;

	public GameObject finalWavePrefab;
    public GameObject finalWaveBossPrefab;
	public ForceFactionUIController finalWaveForceFactionIcon;

	public GameObject specialWaveChallengeAnimation;
	public ForceFactionUIController specialWaveForceFactionIcon;


	public UILabel debugMinigameLevelIdLabel;

    #endregion


    #region InMap private/public variables

    //in herosUI
    public HeroIconSelectorUIManager heroIconSelectorUIManager {
        get {
            if ( isNormalGame || eventType == SWTDEventType.NORMAL ) {
                return normalUISpecificStuff.heroIconSelectorUIManager;
            } else if ( !isNormalGame && eventType == SWTDEventType.ARENA ) {
                return arenaEventStuff.heroIconSelectorUIManager;
            }
            return null;
        }
    }

    int herosConfigured;

    public SelectAllHeroesButtonBehaviour selectAllHeroesButton {
        get {
            if ( isNormalGame || eventType == SWTDEventType.NORMAL ) {
                return normalUISpecificStuff.selectAllHeroesButton;
            } else if ( !isNormalGame && eventType == SWTDEventType.ARENA ) {
                return arenaEventStuff.selectAllHeroesButton;
            }
            return null;
        }
    }
    /// <summary>
    /// Starts true, so before SetGameType runs every mode property returns the normal widgets.
    /// eventType only matters when this is false; for a challenge game SetGameType stores NORMAL
    /// there so the normal widgets are reused.
    /// </summary>
    bool isNormalGame = true;
    SWTDEventType eventType;

	//in missonStatusDisplay
	public GameObject missionStatusContainer;

	public ForceFactionUIController forceFactionUIController {
        get {
            if ( isNormalGame || eventType == SWTDEventType.NORMAL ) {
                return normalUISpecificStuff.wavesIconIndicator;
            } else if ( !isNormalGame && eventType == SWTDEventType.ARENA ) {
                return arenaEventStuff.wavesIconIndicator;
            }
            return null;
        }
    }

	/// <summary>
	/// Sticky flag: once a click leaves fast forward active it stays true, even if later clicks
	/// cycle back to normal speed, until ResetFastFwdClick or Start resets it.
	/// </summary>
	bool _ffwdClicked;
	public bool ffwdClicked
	{
		get{ return _ffwdClicked;}
	}

	#endregion


	#region Normal UI structure

	/// <summary>
	/// Widget references used by normal and challenge games. ShowContent toggles all of them
	/// together, and Initialize configures the select-all button.
	/// </summary>
	[Serializable]
    public struct NormalUISpecificStuff {
        public GameObject wavesContainer;
        public UILabel wavesLabel;

        public GameObject livesContainer;
        public UILabel livesLabel;

        public ForceFactionUIController wavesIconIndicator;
        public HeroIconSelectorUIManager heroIconSelectorUIManager;
        public SelectAllHeroesButtonBehaviour selectAllHeroesButton;

        public void ShowContent ( bool activeState ) {
            wavesContainer.gameObject.SetActive( activeState );
            wavesLabel.gameObject.SetActive( activeState );
            livesContainer.gameObject.SetActive( activeState );
            livesLabel.gameObject.SetActive( activeState );
            wavesIconIndicator.gameObject.SetActive( activeState );
            heroIconSelectorUIManager.gameObject.SetActive( activeState );
            selectAllHeroesButton.gameObject.SetActive( activeState );
        }

        /// <summary>
        /// Configure always runs first. The select-all button is then shown only when the current
        /// deck exists and holds at least two entries; a null deck or a smaller one hides it.
        /// </summary>
        public void Initialize (  ) {
            selectAllHeroesButton.Configure();
            if ( DisposableSingleton<Arsenal>.instance.currentDeck != null && DisposableSingleton<Arsenal>.instance.currentDeck.Count >= 2 ) {
                selectAllHeroesButton.gameObject.SetActive( true );
            } else {
                selectAllHeroesButton.gameObject.SetActive( false );
            }
        }
    }

	[SerializeField]
	public NormalUISpecificStuff normalUISpecificStuff;

	[Serializable]
    public struct ChallengeEventStuff {
        public GameObject mainContainer;
        public GameObject challengeContainer;
        public UILabel challengeTypeLabel;

        /// <summary>
        /// When mainContainer is assigned it toggles the whole group at once; otherwise it falls
        /// back to toggling the container and the type label one by one.
        /// </summary>
        public void ShowContent ( bool activeState ) {
            if ( mainContainer != null ) {
                mainContainer.SetActive( activeState );
            } else {
                challengeContainer.SetActive( activeState );
                challengeTypeLabel.gameObject.SetActive( activeState );
            }
        }
    }

    [SerializeField]
    public ChallengeEventStuff challengeEventStuff;


    [SerializeField]
    public UIArenaEventStuff arenaEventStuff;

    #endregion


    #region FastForward structure

    [Serializable]
    public struct FastForwardStuff {
		/// <summary>
		/// Time scales cycled by FastForward. Index 0 is the normal speed, which IsFast treats as
		/// not fast and ChangeFastForwardState compares against. Example: with {1, 2, 3},
		/// successive clicks give 2, then 3, then wrap back to 1.
		/// </summary>
		public float[] fastForwardUpgrades;

		//visual
		public string fastForwardAnimatorVar;
		public Animator fastForwardAnimator;

		/// <summary>
		/// FastForwardStuff is a struct, so this index only advances because callers invoke its
		/// methods directly on the fastForwardStuff field; a copied struct would advance its own
		/// index instead.
		/// </summary>
		int fastForwardCurrentIndex;

		public bool IsFast	{
			get{ return fastForwardCurrentIndex > 0;}	
		}

		/// <summary>
		/// Advances and wraps the index, then pushes the new scale into MiniGameRealTime. The
		/// animator icon is not set here; ChangeFastForwardState updates it, and UIManager
		/// registers that as a time-scale change receiver.
		/// </summary>
		public void FastForward()	{
			++fastForwardCurrentIndex;
			if ( fastForwardCurrentIndex >= fastForwardUpgrades.Length )
				fastForwardCurrentIndex = 0;

			Singleton<MiniGameRealTime>.instance.timeScale = fastForwardUpgrades[fastForwardCurrentIndex];
		}

		// called from action from the mini game realtime singleton - allows external actors to call this
		public void ChangeFastForwardState( float currentTimeScale ) {
			if ( fastForwardAnimator == null ) {
				Log.Warning( "Fast forward not active right now ..." );
				return;
			}

			// Any scale at or below the first entry shows the normal icon and anything above it
			// shows the fast icon. The second test is the complement of the first, so exactly one
			// branch runs.
			if ( currentTimeScale <= fastForwardUpgrades[0] ) {
				fastForwardAnimator.SetBool( fastForwardAnimatorVar, false );
			} else if ( currentTimeScale > fastForwardUpgrades[0] ) {
				fastForwardAnimator.SetBool( fastForwardAnimatorVar, true );
			}
		}

	}

	[SerializeField]
	public FastForwardStuff fastForwardStuff;

	#endregion


	#region FastForward 

	/// <summary>
	/// The report gatherer marks fast forward as used on every click, even a click that wraps back
	/// to normal speed, while _ffwdClicked only turns on when the new speed is fast.
	/// </summary>
	public void FastForwardButton()	{

		fastForwardStuff.FastForward();
		_ffwdClicked = _ffwdClicked || fastForwardStuff.IsFast;
		DisposableSingleton<MiniGameManager>.instance.reportGatherer.fastForward = true;
	}

	/// <summary>
	/// Restarts the sticky flag from the current state: true if the game is still fast, false
	/// otherwise.
	/// </summary>
	public void ResetFastFwdClick() {
		_ffwdClicked = fastForwardStuff.IsFast;
	}

	void HandleonTimeScaleChanged ( float currentTimeScale ) {
		fastForwardStuff.ChangeFastForwardState( currentTimeScale );
	}

	#endregion


	#region Unity

	/// <summary>
	/// Hides mission status and the challenge banner until an InitializeFor... method or
	/// ShowEventChallengeAnim shows them.
	/// </summary>
	void Start()
	{
        missionStatusContainer.SetActive( false );

        // CREATE GROUND CROSS //

        groundCrossInstance = Instantiate( groundCrossPrefab, Vector3.zero, Quaternion.identity ) as GameObject;
		// Setting the parent keeps the world position, so the marker sits under inMapUI in the
		// hierarchy. It starts hidden and only ShowGroundCross shows it.
		groundCrossInstance.transform.parent = inMapUI;
		groundCrossInstance.SetActive(false);

		reinforcementCrossInstance = Instantiate( reinforcementCrossPrefab, Vector3.zero, Quaternion.identity ) as GameObject;
		reinforcementCrossInstance.transform.parent = inMapUI;
		reinforcementCrossInstance.SetActive(false);

		groundFlagInstance = Instantiate( groundFlagPrefab, Vector3.zero, Quaternion.identity ) as GameObject;
		groundFlagInstance.transform.parent = inMapUI;
		groundFlagInstance.SetActive(false);

		// Passing null hides the skill label container.
		ChangeSkillString(null);
		tutorialSkipButton.SetActive(false);
		finalWavePrefab.SetActive(false);
        challengeEventStuff.challengeContainer.SetActive( false );

        _ffwdClicked = false;

		// subscribe to mini game singleton fastforward eventsto change icon
		Singleton<MiniGameRealTime>.instance.AddTimeScaleChangeReceiver( GetInstanceID(),  HandleonTimeScaleChanged );

	}

	#endregion

	/// <summary>
	/// SetGameType must come first, because forceFactionUIController resolves to the normal or
	/// arena icon according to the mode it sets. The skip button is shown only while the tutorial
	/// is not done.
	/// </summary>
	public void InitializeForEscapeMap(  ){

        SetGameType();

        if ( !TutorialState.IsDone ) {
			tutorialSkipButton.SetActive(true);
		}
		
		missionStatusContainer.SetActive( true );
        forceFactionUIController.OnUpdateFaction( DisposableSingleton<MiniGameManager>.instance.missionDM.worldDM.enemyFaction );
    }

	/// <summary>
	/// Follows the same sequence as the escape map, but never shows the tutorial skip button.
	/// </summary>
	public void InitializeForObjectiveMap (  ) {

        SetGameType();
        // Objective missions count no lives (only the escape rules fill the label).
        normalUISpecificStuff.livesContainer.SetActive(false);

        missionStatusContainer.SetActive(true);
        forceFactionUIController.OnUpdateFaction( DisposableSingleton<MiniGameManager>.instance.missionDM.worldDM.enemyFaction );
    }

    /// <summary>
    /// Arena maps only switch the widget groups; no mission status or faction icon is set up here.
    /// </summary>
    public void InitializeForArenaMap() {
        SetGameType();
    }

    /// <summary>
    /// Challenge is tested before arena. A challenge game shows the challenge banner over the
    /// normal widgets and stores NORMAL as eventType, so every mode property resolves to the normal
    /// group. Arena shows only the arena group and initializes it; anything else is a normal game.
    /// Each branch sets the visibility of all three groups.
    /// </summary>
    public void SetGameType () {
        if ( DisposableSingleton<MiniGameManager>.instance.IsPlayingEventOfType( SWTDEventType.CHALLENGE ) ) {
            isNormalGame = false;
            eventType = SWTDEventType.NORMAL;

            arenaEventStuff.ShowContent( false );
            challengeEventStuff.ShowContent( true );
            normalUISpecificStuff.ShowContent( true );
            normalUISpecificStuff.Initialize();

        } else if ( DisposableSingleton<MiniGameManager>.instance.IsPlayingEventOfType( SWTDEventType.ARENA ) ) {
            isNormalGame = false;
            eventType = SWTDEventType.ARENA;

            arenaEventStuff.ShowContent( true );
            challengeEventStuff.ShowContent( false );
            normalUISpecificStuff.ShowContent( false );
            arenaEventStuff.Initialize();
        } else {
            isNormalGame = true;
            normalUISpecificStuff.ShowContent( true );
            challengeEventStuff.ShowContent( false );
            arenaEventStuff.ShowContent( false );
            normalUISpecificStuff.Initialize();
        }
    }

	#region Hero Creation

	void CreateHeroSelector(HeroEntity hero)
	{
		heroIconSelectorUIManager.AddHeroIconSelector( hero );
	}

	public void HeroCreatedHandler(HeroEntity hero){
		CreateHeroSelector(hero);

		hero.onHeroMovedEvent += HandlerHeroMoved;

	}

	///<summary>
	///Shows a groundCross or groundFlag at the destination.
	///</summary>
	///<description>
	///Event HandlerHeroMoved handles requests from hero selectors whenever a hero is moved.
	///If the hero could not move, it shows a groundcross at the destination, otherwise shows a groundFlag.
	///Also unselects hero selectors so that the hero flag is readable.
	///</description>
	void HandlerHeroMoved (HeroEntity heroEntity, Vector2 targetPosition, bool wasSuccessful) {
		if ( heroEntity == null || heroEntity.deadFlag )
			return; // we may receive this message when a hero is moved just before it dies. we don't want it to handle that .

		if (!wasSuccessful)
			ShowGroundCross(targetPosition);
		else {
			
			heroIconSelectorUIManager.UnselectAllHeroIconSelectors();
			
			// Passing true makes ShowGroundFlagCoroutine hide the flag again after its wait.
			ShowGroundFlag(targetPosition, true);
		}
	}

	#endregion Hero creation

	/// <summary>
	/// Finds the hero's selector through heroInstance in the selector manager's dictionary and
	/// forwards the reduction; HeroIconSelector interprets seconds and amountType.
	/// </summary>
	public void ApplyCooldownReduction ( HeroEntity heroEntity, float seconds, AmountType amountType ) {

		HeroIconSelector hero = heroIconSelectorUIManager.heroIconSelectorDictionary[heroEntity.heroInstance];
		if ( hero == null ) {
			Log.Warning( "Unable to fetch IconSelector for hero: {0}", heroEntity.name );	
			return;
		}
		hero.ApplyCoolDownReduction( seconds, amountType );
	}

	#region groundArrows, groundCrosses etc

	/// <summary>
	/// Coroutines from earlier calls are not stopped. Each one started with removeAuto hides the
	/// single shared flag instance when its own wait ends.
	/// </summary>
	public void ShowGroundFlag(Vector2 targetPosition, bool removeAuto)	{
		StartCoroutine( ShowGroundFlagCoroutine( targetPosition, removeAuto ) );
	}

	public void HideGroundFlag() {
		groundFlagInstance.SetActive(false);
	}

	/// <summary>
	/// Places the flag with VectorUtils.GetEntityPosition3D, whereas the crosses put the marker at
	/// z = -1 directly.
	/// </summary>
	IEnumerator ShowGroundFlagCoroutine (Vector2 targetPosition, bool removeAuto) {
		groundFlagInstance.transform.position = VectorUtils.GetEntityPosition3D( targetPosition );
		groundFlagInstance.SetActive(true);
		
		// With removeAuto false the flag stays visible until HideGroundFlag is called.
		if(!removeAuto) yield break;
		
		yield return StartCoroutine( Singleton<MiniGameRealTime>.instance.Wait(1.0f) );
		
		groundFlagInstance.SetActive(false);
	}
	
	
	/// <summary>
	/// Captured from the cross material the first time the cross is shown. It is used to restore
	/// the cross after a fade, because the tween drives the material's alpha to zero.
	/// </summary>
	Color groundCrossOriginalColor;
	bool isGroundCrossOriginalColorSet;

	///<summary>
	///Shows a groundCross at the destination.
	///</summary>
	///<description>
	///Receives an input param targetPosition where the target is located
	///StartStopShowGroundCross will stop showing any previous instances of ShowGroundCross and make a new call to ShowGroundCrossCoroutine
	///ShowGroundCross is also called by HandlerHeroMoved
	///</description>
	public void ShowGroundCross(Vector2 targetPosition)	{
		StartCoroutine( StartStopShowGroundCross( targetPosition ) );
	}

	IEnumerator showGroundCrossCoroutine;
	Tweener showGroundCrossTweener;

	/// <summary>
	/// Only one ground-cross fade runs at a time. An earlier fade coroutine is stopped, and its
	/// tween is killed if it has not completed. After one frame a new fade starts and is stored so
	/// the next call can find it.
	/// </summary>
	public IEnumerator StartStopShowGroundCross( Vector2 targetPosition ) {
		if ( showGroundCrossCoroutine != null ) {
			StopCoroutine( showGroundCrossCoroutine );
			// The tweener is always set by the time showGroundCrossCoroutine is non-null, because
			// StartCoroutine runs ShowGroundCrossCoroutine up to its first yield, which comes
			// after HOTween.To.
			if ( !showGroundCrossTweener.isComplete ) {
				showGroundCrossTweener.Kill(); //get the groundCross back only if the previous coroutine did not finish
			}
		}

		yield return null;

		showGroundCrossCoroutine = ShowGroundCrossCoroutine ( targetPosition );
		StartCoroutine( showGroundCrossCoroutine );
	}

	IEnumerator ShowGroundCrossCoroutine ( Vector2 targetPosition )	{
		groundCrossInstance.SetActive(true);
		groundCrossInstance.transform.position = new Vector3( targetPosition.x, targetPosition.y, -1 );
		
		MeshRenderer meshRenderer = groundCrossInstance.GetComponentInChildren<MeshRenderer>();

		if ( !isGroundCrossOriginalColorSet ) {
			groundCrossOriginalColor = meshRenderer.material.color;
			isGroundCrossOriginalColorSet = true;
		} else {
			//reassign the original color to the object so that it actually show up-->sometimes the previous routine does not finish
			meshRenderer.material.color = groundCrossOriginalColor;
		}

		// The target is the original color with alpha 0, so the tween fades the cross out without
		// changing its hue.
		Color finalColor = groundCrossOriginalColor;
		finalColor.a = 0.0f;

		// The 0.5 fade starts after a 1 delay, so the cross stays visible for about 1.5 seconds.
		// Because the tween ignores the time scale, fast forward and pause do not change that
		// length.
		showGroundCrossTweener = HOTween.To( meshRenderer.material, 0.5f, new TweenParms().Prop( "color", finalColor )
			.Delay( 1f ).UpdateType( UpdateType.TimeScaleIndependentUpdate ) );

		while ( !showGroundCrossTweener.isComplete ) {
			yield return null;
		}

		groundCrossInstance.SetActive( false );

		//reassign the original color to the object so that it actually show up-->sometimes the previous routine does not finish
		meshRenderer.material.color = groundCrossOriginalColor;

		// Cleared only when the fade completes normally. A stopped coroutine never gets here,
		// which is why StartStopShowGroundCross overwrites the field itself.
		showGroundCrossCoroutine = null;
	}

	public void ShowReinforcementCross( Vector2 targetPosition ) {
		StartCoroutine( ShowReinforcementCrossCoroutine( targetPosition ) );
	}

	/// <summary>
	/// Unlike the ground cross, repeated calls are not merged; each coroutine hides the shared
	/// instance when its own Wait(2.5f) ends.
	/// </summary>
	IEnumerator ShowReinforcementCrossCoroutine( Vector2 targetPosition ) {
		reinforcementCrossInstance.SetActive(true);
		reinforcementCrossInstance.transform.position = new Vector3( targetPosition.x, targetPosition.y, -1 );

		yield return StartCoroutine(  Singleton<MiniGameRealTime>.instance.Wait(2.5f) );

		reinforcementCrossInstance.SetActive(false);
	}

	#endregion groundArrows, groundCrosses etc

	#region Update labels

	/// <summary>
	/// Arena games skip this, because livesLabel is null for them.
	/// </summary>
	public void ChangeLivesString( int current, int totalLives ) {
        if ( isNormalGame || eventType == SWTDEventType.NORMAL ) {
            livesLabel.SetLocalizationParameters( new object[] { current, totalLives } );
        }
	}

	public void PlayLivesAnimation() {
		Log.Debug( "PlayLivesAnimation" );
	}

	public void ChangeWaveString( int currentWave, int totalWaves )	{
		waveLabel.SetLocalizationParameters( new object[] { currentWave, totalWaves } );
	}

	/// <summary>
	/// Reads the balance straight from the Wallet singleton rather than taking a parameter; the
	/// Wallet coins setter calls this on every change.
	/// </summary>
	public void ChangeCoinsString()	{
		coinsLabel.SetLocalizationParameters( new object[] { DisposableSingleton<Wallet>.instance.coins } );
	}

	/// <summary>
	/// The label is given the skill's name and description as its two localization parameters; null
	/// hides the whole container.
	/// </summary>
	public void ChangeSkillString(SkillDM skill)	{
		if ( skill != null ) {
			skillLabelContainer.SetActive( true );
			skillLabel.SetLocalizationParameters( new object[] { skill.name, skill.description } );
		}
		else
			skillLabelContainer.SetActive( false );
	}

	#endregion

	#region callbacks

	/// <summary>
	/// Any selected building gets OnUnTap before the selection is cleared.
	/// </summary>
	public void OnEntityUnselected()	{
		if ( DisposableSingleton<InputManager>.instance.selectedBuilding != null ) {
			DisposableSingleton<InputManager>.instance.selectedBuilding.OnUnTap();
		}
		DisposableSingleton<InputManager>.instance.selectedBuilding = null;
	}

	#endregion


	#region DebugHandles

	public void RefreshDebugCounters()	{}

	#endregion DebugHandles

	#region Pause // consumables ( activate )

	/// <summary>
	/// Guard checks come first, so a refused request leaves time running. Time is paused before the
	/// pause popup opens, and every exit path resumes it. Continue resumes directly. Retreat opens
	/// a confirmation whose Cancel resumes time and whose Ok resumes time and then finishes the
	/// game as RETREAT.
	/// </summary>
	public void OnPauseButton() {

		if( Singleton<MiniGameRealTime>.instance.isInPause ) {
			Log.Debug( "Already paused" );
			return;
		}

		if( PopupManager.PopupCount > 0
			|| LoadingPopupManager.ShouldBlockInput
			|| DisposableSingleton<MissionController>.instance.missionFinished
			|| !TutorialState.IsDone
			|| DisposableSingleton<MiniGameManager>.instance.showingWaveDialog )
			return;

		// The shared resume action serves as the pause popup's continue callback, the
		// confirmation's cancel callback, and the first step of retreatCallback.
		Action backTimeScale = delegate() {

			Singleton<MiniGameRealTime>.instance.ResumeTime();
		};
		
		Action retreatCallback = delegate() {
			backTimeScale();
			DisposableSingleton<MiniGameManager>.instance.GameFinished(MissionResult.RETREAT);
		};


		// Second step of retreat: the pause popup's retreat button opens this Cancel/Ok
		// confirmation in PopUpScene, and time stays paused until one of its buttons is pressed.
		Action NastyRetreat = delegate{

			string confirmTitle = Singleton<AppLocalization>.instance.Get( "Minigame_RetreatConfirmationTitle" );
			string confirmMessage = Singleton<AppLocalization>.instance.Get( "Minigame_RetreatConfirmationMsg" );

			PopupManager.ShowPopup( PopupDataModel.CancelOk( confirmTitle, confirmMessage, retreatCallback, backTimeScale, SceneRegistry.PopUpScene ) );
		};

		Singleton<MiniGameRealTime>.instance.PauseTime();

		string retreatMessage = Singleton<AppLocalization>.instance.Get("UI_MiniGame_Retreat");
		string resumeMessage = Singleton<AppLocalization>.instance.Get("UI_MiniGame_Continue");

		string title = Singleton<AppLocalization>.instance.Get( "MiniGamePause_Title" );
		string message = Singleton<AppLocalization>.instance.Get( "MiniGamePause_Msg" );

		PopupManager.ShowPopup( PopupDataModel.Full( title, message, resumeMessage, backTimeScale, retreatMessage, NastyRetreat, false, false, SceneRegistry.PausePopUpScene, false ) );
	}

	/// <summary>
	/// The back button goes through the same guards and popups as the pause button.
	/// </summary>
	public void OnBackButton() {
		OnPauseButton();
	}

	public void ShowFinalWaveWarning() {
		StartCoroutine( ShowFinalWaveWarningCoroutine() );
	}

	/// <summary>
	/// The faction icon is set before the banner is activated, so the banner shows the current
	/// enemy faction for the whole Wait(3.0f).
	/// </summary>
	IEnumerator ShowFinalWaveWarningCoroutine() {
		finalWaveForceFactionIcon.OnUpdateFaction( DisposableSingleton<MiniGameManager>.instance.missionDM.worldDM.enemyFaction );
		finalWavePrefab.SetActive(true);
		yield return StartCoroutine( Singleton<MiniGameRealTime>.instance.Wait(3.0f) );
		finalWavePrefab.SetActive(false);
	}


    public void ShowFinalWaveBossWarning() {
		StartCoroutine( ShowFinalWaveBossWarningCoroutine() );
	}

	/// <summary>
	/// Works like the final-wave warning, but without updating a faction icon.
	/// </summary>
	IEnumerator ShowFinalWaveBossWarningCoroutine() {
		finalWaveBossPrefab.SetActive(true);
		yield return StartCoroutine( Singleton<MiniGameRealTime>.instance.Wait(3.0f) );
		finalWaveBossPrefab.SetActive(false);
	}

	#endregion Pause // consumables ( activate )

	public void OnActivateHeroSkill ( HeroIconSelector his ) {
        Log.Debug("OnActivateSkill START for hero: {0}-> {1}", his.heroEntity.heroDM.id, his.heroEntity.heroDM.name);
        if (his!=null && his.heroEntity!=null) {
            DisposableSingleton<InputManager>.instance.BeginFiringSkill(his.heroEntity);
        }
    }

	//called from consumablebutton onclick
	public void OnActivateConsumable( ConsumableButtonBehaviour button) {
        Log.Debug("OnActivateConsumable START: ConsumableId: {0}", button.datamodel.id);

		// create skill from config
        Skill skill = DisposableSingleton<ConsumableFactory>.instance.CreateConsumable(button.datamodel);
        
		//flag the input manager to begin planning the skill ( like a selected hero would do )
        DisposableSingleton<InputManager>.instance.isFiringSkill = true;


		// store skill in button; will be used by the methodcolliderhandler for maxTries info etc
        button.skill = skill;
        skill.applyMethod.OnStart();
    }

    public void UnselectUI() {
        DisposableSingleton<ConsumablesUIManager>.instance.consumablesFolderUIManager.UnselectAllButtons();
        selectAllHeroesButton.isDimmed = false;
    }

    /// <summary>
    /// Hands the enemy to NewEnemyUIManager's queue, whereas ShowNewEnemyPopup below opens a popup
    /// directly.
    /// </summary>
    public void ShowNewEnemy( EnemyDM e ) {
        newEnemyUIManager.EnqueueItem( e );
    }

    public void ShowNewEnemyPopup( EnemyDM enemyDM ) {
        PopupManager.ShowPopup( PopupDataModel.NewEnemyPopup( enemyDM ) );
    }

	/// <summary>
	/// For world targets: the arrow is parented under the WaveMarkerUI singleton. Setting a parent
	/// keeps world values, so local scale and position are reset to identity afterwards. Configure
	/// then receives the target and offset.
	/// </summary>
	public TutorialArrowDisplay CreateTutorialArrowDisplay(Transform target, TutorialState.Step step, Vector3 offset)
	{
		var tutorialArrow = Instantiate(tutorialArrowDisplayPrefab) as TutorialArrowDisplay;
		tutorialArrow.transform.parent = DisposableSingleton<WaveMarkerUI>.instance.transform;
		tutorialArrow.transform.localScale = Vector3.one;
		tutorialArrow.transform.localPosition = Vector3.zero;
		tutorialArrow.Configure(step, target, offset);
		return tutorialArrow;
	}

	/// <summary>
	/// For UI targets: Configure gets only the step and runs before the arrow is reparented under
	/// the target and rotated by angle degrees around Z.
	/// </summary>
	public TutorialArrowDisplay CreateTutorialArrowDisplayForUI(TutorialState.Step step, Transform target, float angle)
	{
		var tutorialArrow = Instantiate(tutorialArrowDisplayPrefab) as TutorialArrowDisplay;
		tutorialArrow.Configure(step);
		tutorialArrow.transform.parent = target;
		tutorialArrow.transform.localScale = Vector3.one;
		tutorialArrow.transform.localPosition = Vector3.zero;
		tutorialArrow.transform.localRotation = Quaternion.Euler (new Vector3(0,0,angle));
		return tutorialArrow;
	}

	/// <summary>
	/// Holds one reusable sequence per indicator texture. It is created on the first hit and
	/// restarted on later hits, so tweens do not stack; autoKillOnComplete false keeps it alive for
	/// that.
	/// </summary>
	private Dictionary<UITexture, Sequence> damageSeqs = new Dictionary<UITexture, Sequence>();
	
	/// <summary>
	/// A diagonal hit lights two edges. For example, direction (1, -1) adds the right and lower
	/// indicators, while (0, 0) adds none but still vibrates.
	/// </summary>
	public void ShowDamageIndicator(Vector2 direction)
	{
		List<UITexture> indicators = new List<UITexture>();
		
		if(direction.x > 0)
		{
			indicators.Add(rightDamageIndicator);
		}
		if(direction.y > 0)
		{
			indicators.Add(upperDamageIndicator);
		}
		if(direction.x < 0)
		{
			indicators.Add(leftDamageIndicator);
		}
		if(direction.y < 0)
		{
			indicators.Add(lowerDamageIndicator);
		}

		//Call for vibration
		Singleton<VibrationManager>.instance.Vibrate();
		foreach ( var t in indicators ) {
			
			if (
				damageSeqs.ContainsKey(t) &&
				damageSeqs[t] != null
				)
			{
				damageSeqs[t].Restart();
				continue;
			}
			
			// Activated only on first use. The fade back to alpha 0 leaves the object active, so
			// later hits only need Restart.
			t.gameObject.SetActive(true);
			Sequence seq = new Sequence();
			
			// The texture fades in to alpha 1 over 0.2, then the second tween fades it back to 0
			// over 0.8.
			seq.Append(
				HOTween.To(
					t,
					0.2f,
					new TweenParms()
						.Prop("alpha", 1f)
					)
				);
			
			seq.Append(
				HOTween.To(
					t,
					0.8f,
					new TweenParms()
						.Prop("alpha", 0f)
					)
				);
			
			seq.autoKillOnComplete = false;
			seq.Play();
			
			damageSeqs[t] = seq;


			
		}
	}


	/// <summary>
	/// Tint applied to the fully opaque renderers of the build preview; white by default.
	/// </summary>
	public Color buildPreviewColor = Color.white;

	/// <summary>
	/// Stops any earlier preview load on the proxy, moves the proxy to t, shows it and starts
	/// loading the tower asset for the current world faction.
	/// </summary>
	public void ShowBuildPreview(TowerDM towerDM, Transform t)
	{
		buildPreviewProxy.StopAllCoroutines();
		buildPreviewProxy.transform.position = t.position;
		buildPreviewProxy.gameObject.SetActive(true);
		buildPreviewProxy.StartCoroutine(ShowBuildPreviewCoroutine(towerDM, t));
	}

	IEnumerator ShowBuildPreviewCoroutine(TowerDM towerDM, Transform t)
	{
		var assetInfo = towerDM.GetAssetInfo(DisposableSingleton<MiniGameManager>.instance.worldDM.faction);

		yield return StartCoroutine(buildPreviewProxy.ChangeAssetCoroutine(
				assetInfo.assetName, assetInfo.bundleId, -1, true
			));

		if(buildPreviewProxy.Prefab != null)
		{
			var childs = buildPreviewProxy.Prefab.GetComponentsInChildren<Transform>();

			foreach(Transform child in childs)
			{
				if(child.renderer != null)
				{
					// Only renderers with alpha exactly 1 are tinted; partly transparent parts
					// keep their own color.
					if(child.renderer.material.color.a == 1.0f)
					{
						child.renderer.material.color = buildPreviewColor;
					}
				}
			}

			var assetController = buildPreviewProxy.Prefab.GetComponent<BaseAssetController>();

			if(assetController != null)
			{
				// FaceTowards receives a point one unit along t's local up, converted to 2D,
				// together with t's own position.
				Vector3 dir = t.TransformDirection(Vector3.up);
				assetController.FaceTowards(
					VectorUtils.GetPosition2D(t.position + dir),
					(Vector2)t.position
				);
			}
		}
	}

	/// <summary>
	/// The enemy faction is set on the icon before the special-wave animation object is activated.
	/// </summary>
	public void ShowSpecialWaveAnim () {
        specialWaveForceFactionIcon.OnUpdateFaction( DisposableSingleton<MiniGameManager>.instance.missionDM.worldDM.enemyFaction );
        specialWaveChallengeAnimation.SetActive( true );
    }

    /// <summary>
    /// Shows the challenge banner hidden in Start and sets its label to the challenge's name.
    /// </summary>
    public void ShowEventChallengeAnim( ChallengeDM challengeDM ) {
        challengeEventStuff.challengeContainer.SetActive( true );
        challengeEventStuff.challengeTypeLabel.text = challengeDM.name;
    }

    public void ShowEPRecievedAnim() {
        if ( arenaEventStuff!=null && arenaEventStuff.frenzyBarController != null ) {
            arenaEventStuff.frenzyBarController.ShowEPRecievedAnim();
        }
    }

    /// <summary>
    /// The label is hidden when there is no challenge. Otherwise its visibility follows
    /// DebugController.showMinigameLevelId and it shows the challenge id.
    /// </summary>
    public void ShowDebugLabel() {
        MiniGameSceneController.Model model = DisposableSingleton<MiniGameManager>.instance.model;
        if ( model.challengeDm == null ) {
            debugMinigameLevelIdLabel.gameObject.SetActive( false );
            return;
        }
        debugMinigameLevelIdLabel.gameObject.SetActive(DebugController.showMinigameLevelId);
        debugMinigameLevelIdLabel.text = model.challengeDm.id;
    }

    /// <summary>
    /// Unregisters under the same GetInstanceID key used in Start, before the base singleton
    /// cleanup runs.
    /// </summary>
    protected override void OnDestroy () {
        Singleton<MiniGameRealTime>.instance.RemoveTimeScaleChangeReceiver( GetInstanceID() );
        base.OnDestroy();
    }
}
