/*
 * Drives the planet-selection scene. After waiting for a network connection, it builds one planet
 * object for each world of the player's force side, with the event planet in the first slot when
 * an event is running, and pairs each with a UI list item that is configured once active. Planet
 * behaviours are registered with PlanetSelectionManager, whose selected planet is read when
 * StageSelectionDirector raises onStageChange, to fill the detail panel. Landing runs a coroutine
 * that shows a loading popup and pushes the stage selection scene or, for events, the event
 * scenes. OnBeginTransitionIn holds the scene transition until Init sets planetsLoaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

public class PlanetSelectionController : SceneController {

	/// <summary>
	/// Key looked up in ClientDataModel.current.generalAssetsDM by LoadFirstWin to find the asset
	/// for firstWinProxy.
	/// </summary>
	public static string FIRST_WIN_PREFAB = "FirstWinSmall";
	// Tuning variables
	private const float PLANET_OFFSET = 2.9f;
	/// <summary>
	/// Key passed to SWTDEventManager.eventScreenDM to find the event planet's UI asset.
	/// </summary>
	private const string EVENT_LOOKUP_NAME = "planetSelection";

	// Planet Prefab
	public GameObject planetPrefab;
	public GameObject planetUIPrefab;
	public Transform planetsContainer;
	public Transform planetsUIContainer;

	// UI
	public UILabel planetNumberLabel;
	public UILabel planetName;
	public UILabel planetInfo;
	public UILabel planetCompletionLabel;
	public UISprite planetCompletitionSprite;
	public UIButton planetLandButton;
	public UILabel planetLandButtonLabel;
	public GameObject planetProgressContainer;
	public PlanetProgressItemController[] planetProgressItems;
	public GameObject friendsContainer;
	public UITexture[] planetPlayingFriendsAvatar;
	/// <summary>
	/// Captured from an avatar slot the first time UpdateAvatar runs, then used to clear each slot
	/// before a new download.
	/// </summary>
	Texture2D defaultTexture;
	/// <summary>
	/// Filled by Init with the worlds of the validated force side, sorted by planetOrder.
	/// </summary>
	protected List<WorldDM> worlds;
	/// <summary>
	/// Set only at the end of Init; OnBeginTransitionIn polls it.
	/// </summary>
	bool planetsLoaded;
	/// <summary>
	/// Guards only the event landing path; every exit from that path resets it.
	/// </summary>
	bool isLanding;

	public PrefabProxy firstWinProxy;
	/// <summary>
	/// Set by the CheckPreviousDayRewards callback; when non-null, event landing opens the
	/// previous-result scene instead of the event center.
	/// </summary>
	EventCollectedData eventData = null;
	/// <summary>
	/// The order matters: Init completes before the input manager is initialized and the
	/// stage-change handler is subscribed, so stage changes raised during loading are not handled
	/// here. The promo code part runs only when the feature is on and the catalog is non-empty.
	/// </summary>
	IEnumerator Start () {
		
		// First we need to wait until we have a network connection
		yield return StartCoroutine(Singleton<InitializationManager>.instance.WaitForOnline());
		
		//We request the first win progress screen
		LoadFirstWin();

		// Reset the scene transition model
		SceneTransitionManager.ReplaceCurrentSceneModel(new SceneModel());

		// Report the event
		Reporting.WorldsListDisplayedEvent();

		// Init yields one frame per world, so this wait spans at least as many frames as there are
		// worlds.
		yield return StartCoroutine (Init ());

		DisposableSingleton<StageSelectionInputManager>.instance.Initialize();

		DisposableSingleton<StageSelectionDirector>.instance.onStageChange += HandleonStageChange;

		ClientDataModel dm = ClientDataModel.current;

		if(!dm.IsFeatureEnabled(FeatureType.PROMO_CODE))
		{
			yield break;
		}
		
		if(dm.promoCodesDM == null || dm.promoCodesDM.Count == 0)
		{
			yield break;
		}
		
		// A null list is treated as no codes redeemed.
		string[] promoCodesArray = Singleton<UserProfileManager>.instance.userProfile.promoCodesRedeemed;
		if (promoCodesArray == null) promoCodesArray = new string[]{};

		string title = Singleton<AppLocalization>.instance.Get("iOS_PromoCode_Title");
		// Both texts are localized once, before the loop, and shared by every redemption callback.
		string msg =  Singleton<AppLocalization>.instance.Get("iOS_PromoCoce_Body");

		List<string> promoCodes = new List<string>(promoCodesArray);
		
		// Codes the profile already lists are skipped. Each remaining SKU check is awaited before
		// the next starts, so checks run one at a time.
		foreach(KeyValuePair<string, PromoCodeDM> kv in dm.promoCodesDM)
		{
			if(promoCodes.Contains(kv.Key))
			{
				continue;
			}
			
			AsyncResult<bool> asyncResult = Singleton<CheckSKUManager>.instance.CheckSKUInPendingQueue(kv.Value.sKU);
			yield return StartCoroutine(asyncResult.WaitForCompletition());
			
			if(asyncResult.value)
			{	
				System.Action<DefaultResponse> callback = (DefaultResponse response) =>
				{
					PopupManager.ShowPopup( PopupDataModel.Ok(title, msg, true, SceneRegistry.PopUpScene));
				};
				
				Singleton<SessionManager>.instance.RedeemPromoCode(kv.Value.sKU, callback);
			}
		}
		
	}
	
	/// <summary>
	/// Copies the world catalog, keeps the worlds of the player's side (NONE counts as LIGHT),
	/// sorts them, then instantiates planets one per frame.
	/// </summary>
	IEnumerator Init () {

		worlds = new List<WorldDM>(ClientDataModel.current.worldsDM.Values);

		string newPlanet = Singleton<UserProfileManager>.instance.GetNewPlanetUnlockedId();

		ForceSide currentSide = Singleton<UserProfileManager>.instance.userProfile.currentSide;
		ForceSide validatedSide = currentSide == ForceSide.NONE ? ForceSide.LIGHT : currentSide;

		worlds = worlds.FindAll(world => world.forceSide == validatedSide);
		// The subtraction comparator sorts ascending. For orders 3 and 1 it returns 2, so the
		// world with order 1 comes first.
		worlds.Sort((WorldDM a, WorldDM b) => {
			return a.planetOrder - b.planetOrder;
		});

		planetsUIContainer.gameObject.SetActive (false);

		float offset = 0;

		SWTDEventDM eventDm = Singleton<SWTDEventManager>.instance.currentEvent;

		if (eventDm != null) {
			InstantiateEventPlanet (eventDm, offset);
			offset +=  PLANET_OFFSET;
		}

		// Insert each world
		for (int i = 0; i < worlds.Count; i++) {
			// True only for the world whose id equals the stored newly unlocked planet id.
			bool isRecentlyUnlocked = !string.IsNullOrEmpty(newPlanet) && newPlanet.Equals(worlds[i].id);
			float planetOffset = offset + i * PLANET_OFFSET;
			InstantiatePlanet(worlds[i], isRecentlyUnlocked, planetOffset);
			// Spreads instantiation over frames, one planet per frame.
			yield return null;
		}

		planetsUIContainer.gameObject.SetActive (true);
		planetsLoaded = true;
	}
	
	/// <summary>
	/// Polls every frame until Init has built all planets, then runs the base transition.
	/// </summary>
	public override IEnumerator OnBeginTransitionIn () {
		while(!planetsLoaded) {
			yield return null;
		}
		yield return StartCoroutine(base.OnBeginTransitionIn());
	}

	/// <summary>
	/// The event planet gets no planetUIPrefab. Instead, an empty object on this controller's layer
	/// carries a PrefabProxy under the UI container, and its asset is loaded by the coroutine.
	/// </summary>
	void InstantiateEventPlanet (SWTDEventDM eventDm, float offset) {
		GameObject item = InstantiatePrefab (planetPrefab, planetsContainer);
		PlanetPrefabBehaviour behaviour = item.GetComponent<PlanetPrefabBehaviour> ();

		if (behaviour != null) {
			behaviour.Configure (eventDm, offset);
			DisposableSingleton<PlanetSelectionManager>.instance.planets.Add(behaviour);

			GameObject proxyObject = new GameObject ();
            proxyObject.layer = this.gameObject.layer;
			PrefabProxy proxy = proxyObject.AddComponent<PrefabProxy> ();

			proxyObject.transform.parent = planetsUIContainer;
			proxyObject.transform.localPosition = Vector3.zero;
			proxyObject.transform.localScale = Vector3.one;
			StartCoroutine (WaitForGoToBeReadyAndConfigure (proxy, eventDm, behaviour));
		}
	}

	/// <summary>
	/// If the prefab lacks PlanetPrefabBehaviour, the instance stays in the scene but is neither
	/// registered nor given a UI item.
	/// </summary>
	void InstantiatePlanet (WorldDM world, bool isRecentlyUnlocked, float offset) {
		GameObject item = InstantiatePrefab (planetPrefab, planetsContainer);
		PlanetPrefabBehaviour behaviour = item.GetComponent<PlanetPrefabBehaviour> ();

		if (behaviour != null) {

			behaviour.Configure (world, offset);
			DisposableSingleton<PlanetSelectionManager>.instance.planets.Add(behaviour);

			GameObject uiItem = InstantiatePrefab(planetUIPrefab, planetsUIContainer);
			PlanetSelectionListItemController controller = uiItem.GetComponent<PlanetSelectionListItemController>();
			if (controller != null) {
				StartCoroutine(WaitForGoToBeReadyAndConfigure(controller, world, behaviour, isRecentlyUnlocked));
			}
		}
	}

	/// <summary>
	/// The item becomes active once Init reactivates planetsUIContainer.
	/// </summary>
	IEnumerator WaitForGoToBeReadyAndConfigure (PlanetSelectionListItemController item, WorldDM world, PlanetPrefabBehaviour behaviour, bool isRecentlyUnlocked) {
		while(!item.gameObject.activeInHierarchy)
			yield return null;
	
		item.Configure(world, behaviour, isRecentlyUnlocked);
	}


	/// <summary>
	/// Loads the asset named by the event screen entry, or a fixed planet prefab when there is
	/// none. It then configures the loaded prefab's EventSelectionListItemController and wires its
	/// click to the event landing path.
	/// </summary>
	IEnumerator WaitForGoToBeReadyAndConfigure (PrefabProxy proxy, SWTDEventDM eventDM, PlanetPrefabBehaviour behaviour) {

		AssetScreenDM eventSreenDM = Singleton<SWTDEventManager>.instance.eventScreenDM(EVENT_LOOKUP_NAME);

		if (eventSreenDM != null) {

			yield return StartCoroutine(proxy.ChangeAssetCoroutine(eventSreenDM.assetName, eventSreenDM.bundleId, -1, true));
		
		} else {
			// Use default prefab
			Log.Warning ("PlanetSelectionController: event doesn't have planet selection prefab definded in EventScreen");
			yield return StartCoroutine(proxy.ChangeAssetCoroutine("Worlds/Planets/planet_geonosis.prefab", -1, -1, true));
		}

		// If no prefab was loaded, the event item stays unconfigured and has no click action.
		if (proxy.Prefab != null) {
		
			EventSelectionListItemController item = proxy.Prefab.GetComponent<EventSelectionListItemController>();

			while(!item.gameObject.activeInHierarchy)
				yield return null;
			
			item.Configure(eventDM, behaviour);
			// Routes through OnLand(true), so the participation check runs before landing.
			item.onActiveClickAction = () => OnLand(true);
		}
	}

	/// <summary>
	/// Resets the local transform after parenting, so the instance sits at the parent's origin with
	/// the parent's scale.
	/// </summary>
	GameObject InstantiatePrefab(GameObject prefab, Transform parent) {
		var item = Instantiate (prefab) as GameObject;
		item.transform.parent = parent;
		item.transform.localPosition = Vector3.zero;
		item.transform.localRotation = Quaternion.identity;
		item.transform.localScale = Vector3.one;
		return item;
	}

	/// <summary>
	/// Runs after ChangeStage has updated actualStage; entering PLANET_SELECTION needs no UI update
	/// here.
	/// </summary>
	void HandleonStageChange () {

		switch (DisposableSingleton<StageSelectionDirector>.instance.actualStage) {
		
		case StageSelectionDirector.STAGES.PLANET_SELECTION:
			break;

		case StageSelectionDirector.STAGES.STAGE_SELECTION:

			// Update UI with selected planet information
			PlanetPrefabBehaviour selectedPlanet = DisposableSingleton<PlanetSelectionManager>.instance.selectedPlanet;
		
			// Reads the planet that PlanetSelectionManager holds as selected; ChangeStage uses the
			// same one for the camera move.
			planetName.text = selectedPlanet.planetName;
			planetInfo.text = selectedPlanet.planetDescription;
            planetNumberLabel.text = selectedPlanet.planetIndex;

			// Event planets can always be landed on; friends and progress panels are hidden.
			if (selectedPlanet.isEvent) {
				planetLandButton.isEnabled = true;
				friendsContainer.SetActive(false);
				planetLandButtonLabel.text = Singleton<AppLocalization>.instance.Get("UI_Event_Land");
				planetProgressContainer.SetActive (false);
			} else {
				planetLandButtonLabel.text = Singleton<AppLocalization>.instance.Get("UI_Planet_Land");
				int completitionPercentage = MissionUtils.GetMissionCompletitionPercentage(selectedPlanet.worldDM);
				planetCompletionLabel.SetLocalizationParameters(new object[]{completitionPercentage});
				// Rounds the fraction to two decimals: 67 percent gives round(67) / 100 = 0.67.
				planetCompletitionSprite.fillAmount = Mathf.Round(completitionPercentage * 0.01f * 100) / 100f;
				planetLandButton.isEnabled = MissionUtils.IsWorldUnlocked(selectedPlanet.worldDM);
				ConfigureFriends(selectedPlanet.worldDM.id);
				// Progress shows only for unlocked worlds when the planetary achievement is
				// enabled.
				planetProgressContainer.SetActive (planetLandButton.isEnabled && ClientDataModel.current.IsAchievementEnabled(AchievementType.PLANETARY_ACHIEVEMENT));

				if (planetLandButton.isEnabled) {
					Dictionary<int, int> progress = MissionUtils.GetWorldProgress(selectedPlanet.worldDM);
					foreach (PlanetProgressItemController progressItem in planetProgressItems) {
						int val = 0;
						// TryGetValue leaves val at 0 for indices missing from the progress map.
						progress.TryGetValue(progressItem.index, out val);
						progressItem.Configure (selectedPlanet.worldDM, val);
					}
				}
			}
			break;
		}
	}

	/// <summary>
	/// Hides the container when no friends play this world. Otherwise it hides every avatar slot,
	/// then shows the first slots that have a friend and starts each avatar download.
	/// </summary>
	void ConfigureFriends(string worldId) {

		FriendPicture[] playingFriends = Singleton<UserProfileManager>.instance.userProfile.GetPlayingFriendsByWorldId (worldId);

		if (playingFriends == null || playingFriends.Length == 0) {
			friendsContainer.SetActive(false);
			return;
		}

		// Force deactivation of all labels
		for (int i = 0; i < planetPlayingFriendsAvatar.Length; i++) {
			planetPlayingFriendsAvatar[i].transform.parent.gameObject.SetActive(false);
		}

		// For example, 5 friends and 3 slots fill 3 slots.
		int playingTotal = Mathf.Min (playingFriends.Length, planetPlayingFriendsAvatar.Length);
		
		for(int i = 0; i < playingTotal; i ++ ) {
			planetPlayingFriendsAvatar[i].transform.parent.gameObject.SetActive(true);
			StartCoroutine(UpdateAvatar(i, playingFriends[i]));
		}
		
		friendsContainer.SetActive(true);
	} 

	/// <summary>
	/// Resets the slot to the default texture so a previous planet's avatar does not linger during
	/// the download; the downloaded picture replaces it only if the manager has one.
	/// </summary>
	IEnumerator UpdateAvatar(int index, FriendPicture pictureData) {

		if (defaultTexture == null) {
			defaultTexture = planetPlayingFriendsAvatar[index].mainTexture as Texture2D;
		}
		
		// To clear the avatar
		planetPlayingFriendsAvatar[index].mainTexture = defaultTexture;
		
		yield return StartCoroutine(LeaderBoards.UserAvatarsManager.DownloadUserAvatar(pictureData.userId, null, pictureData.picture));
		
		// Get texture from manager
		Texture userAvatar = LeaderBoards.UserAvatarsManager.GetUserPicture(pictureData.userId, null);
		
		if (userAvatar != null) {
			planetPlayingFriendsAvatar[index].mainTexture = userAvatar;
		}
		planetPlayingFriendsAvatar[index].gameObject.transform.parent.gameObject.SetActive(true);
	}


	/// <summary>
	/// Parameterless entry that takes the world landing path.
	/// </summary>
	public void OnLand() {
		OnLand(false);
	}

	/// <summary>
	/// Event landing first checks that the profile can participate and shows a popup if not; both
	/// paths then run OnLandCoroutine.
	/// </summary>
	void OnLand(bool isEvent) {

		if(isEvent) {
			if(!Singleton<UserProfileManager>.instance.userProfile.CanParticipateInEvent()) {
				PopupManager.ShowPopup( PopupDataModel.Ok(Singleton<AppLocalization>.instance.Get("UI_CantParticipateInEventPopup_Title"), Singleton<AppLocalization>.instance.Get("UI_CantParticipateInEventPopup_Message"),  SceneRegistry.PopUpScene));
				// Not enough level to participate in Event
				return;
			}
	
			StartCoroutine(OnLandCoroutine(isEvent));
		} else {
	
			StartCoroutine(OnLandCoroutine(isEvent));
		}
	}
	
	IEnumerator OnLandCoroutine (bool isEvent) {
		if (isEvent) {
			// Drops repeated event landings while one is in progress.
			if (isLanding) yield break;
			isLanding = true;
			// May set eventData, which decides the destination scene below.
			yield return StartCoroutine(CheckPreviousDayRewards());

			// Fetch for current userEventData
			AsyncResult<bool> asyncResult = Singleton<SWTDEventManager>.instance.RefreshCurrentEventUserData();
			yield return StartCoroutine (asyncResult.WaitForCompletition ());

			// Without fresh event user data, the landing is abandoned and the flag is cleared.
			if (asyncResult.error) {
				// Unable to retrieve updated userprofile info, we can't get to the event
				isLanding = false;
				yield break;
			}

			UserProfile userProfile = Singleton<UserProfileManager>.instance.userProfile;
			SWTDEventDM eventDM = Singleton<SWTDEventManager>.instance.currentEvent;
			
			// Enter to participate if the event is active, if not the EventCenter will display how much to go per bradket
			if (eventDM.state == SWTDEventState.ACTIVE) {
				bool cantParticipate = false;

				// Event types other than CHALLENGE and ARENA leave cantParticipate false.
				switch (eventDM.sWTDEventType) {
				case SWTDEventType.CHALLENGE:
					if (userProfile.challengeEventUserData == null) {
						cantParticipate = true;
					} else {
						Reporting.GoToEvent();
					}
					break;
				case SWTDEventType.ARENA:
					if (userProfile.arenaEventUserData == null) {
						cantParticipate = true;
					} else {
						Reporting.GoToArena();
					}
					break;
				}

				if (cantParticipate) {
					PopupManager.ShowPopup( PopupDataModel.Ok(Singleton<AppLocalization>.instance.Get("UI_CantParticipateInEventPopup_Title"), Singleton<AppLocalization>.instance.Get("UI_CantParticipateInEventPopup_Message2"),  SceneRegistry.PopUpScene));
					isLanding = false;
					yield break;
				}
			}
			
			// Input is blocked while the loading popup fades in.
			UICamera.StartBlockingInput();
			yield return StartCoroutine( LoadingPopupManager.ShowLoadingPopUpWithFadeIn(SceneTransition.TransitionType.ScreenShot, null, LoadingParams.Full) );
			UICamera.StopBlockingInput();

			if (eventData != null){
				EventPreviousResultController.Model model = new EventPreviousResultController.Model {eventDataCollect = eventData};
				SceneTransitionManager.PushToScene(SceneRegistry.EventPreviousResult, model);
			}else{
				SceneTransitionManager.PushToScene (SceneRegistry.EventCenterScene);
			}
			isLanding = false;
			
		} else {
			
			UICamera.StartBlockingInput();
			yield return StartCoroutine( LoadingPopupManager.ShowLoadingPopUpWithFadeIn(SceneTransition.TransitionType.ScreenShot, null, LoadingParams.Full) );
			UICamera.StopBlockingInput();

			// With no selected planet, the stage selection scene is pushed without a model.
			PlanetPrefabBehaviour planet = DisposableSingleton<PlanetSelectionManager>.instance.selectedPlanet;
			
			if (planet == null) {
				SceneTransitionManager.PushToScene (SceneRegistry.StageSelectionScene);
			} else {
				SceneTransitionManager.PushToScene (SceneRegistry.StageSelectionScene, new StageSelectionController.Model{ worldDM = planet.worldDM });
			}
		}
	}
	
	/// <summary>
	/// In stage selection, back returns to planet selection inside this scene; otherwise the base
	/// handles it.
	/// </summary>
	public override void OnBackButton ()
	{
		if (DisposableSingleton<StageSelectionDirector>.instance.actualStage == StageSelectionDirector.STAGES.STAGE_SELECTION) {
			DisposableSingleton<StageSelectionDirector>.instance.ChangeStage(StageSelectionDirector.STAGES.PLANET_SELECTION);
		} else {
			base.OnBackButton ();
		}
	}

	/// <summary>
	/// Needs an assigned proxy and a general asset entry. An entry with an empty asset name leaves
	/// the proxy unchanged. The load coroutine is started without waiting.
	/// </summary>
	private void LoadFirstWin() {

		if (firstWinProxy != null) {
			
			AssetScreenDM assetScreenDM = ClientDataModel.current.generalAssetsDM.TryGetValue(FIRST_WIN_PREFAB);
			
			if (assetScreenDM == null) {
				Log.Warning("Unable to load full bg: general asset id: {0}",FIRST_WIN_PREFAB);
				return;
			}
			
			if (!string.IsNullOrEmpty(assetScreenDM.assetName)) {
				// change prefab
				StartCoroutine(firstWinProxy.ChangeAssetCoroutine(assetScreenDM.assetName, assetScreenDM.bundleId, -1, true));	
			}
		}

	}

	/// <summary>
	/// Fetches the previous event day's rewards at most once per day id. Storage is cleared before
	/// the day id is written, so after a successful fetch it holds only that id. On error or an
	/// empty payload nothing is stored, so the next event landing asks again.
	/// </summary>
	IEnumerator CheckPreviousDayRewards(){

		//lastEventDay
		EventDayDM previousEventDay = Singleton<SWTDEventManager>.instance.previousEventDay;
		KeyValueStorage storage = KeyValueStorage.Instance(KeyValueStorage.Storage.EVENT_LAST_DAY_REWARDS);
		List<string> keys = storage.GetKeys();

		if(previousEventDay == null){
			//Ending previous event without new event
			yield break;
		}

		// Only the first stored key is compared with the previous day's id.
		if(keys.Count > 0 && keys[0] == previousEventDay.id){
			//Already received
			yield break;
		}

		bool ready = false;
		
		System.Action<Error, EventGetLastDayRewardsResponse> callback = (Error err, EventGetLastDayRewardsResponse resp) =>
		{
			if (err == null && resp.payloadHasData)
			{
				eventData = resp.payload;
				Log.Debug("Current bracket " + eventData.bracket.ToString());
				storage.RemoveAllKeys();
				storage.SetValue<bool>(previousEventDay.id, true);
			}
			ready = true;
		};
		
		Singleton<SessionManager>.instance.EventLastDayRewards(previousEventDay.id, callback);
		
		// Polls each frame until the callback sets ready.
		while (!ready) 
		{
			yield return null;
		}
	}	
}
