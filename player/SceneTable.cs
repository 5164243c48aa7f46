using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The player's table of scenes: each scene name of SceneRegistry and the controller class on the
/// root of that scene (screens are SceneControllers; popups, loaded additively, are mostly
/// PopupControllers).
/// Loading a scene builds its root as the scene would hold it: an NGUI UIRoot (the UI hangs under
/// it, and UIRoot.Broadcast reaches it), for a popup its camera, and the controller, whose
/// serialized references get blank placeholders; the menu scenes get what else their files hold
/// from MenuScenes; the mission scenes get the objects listed here (the map's containers, the
/// camera, the battle's managers and UI) with the settings their file gives them. No scene file is
/// read.
/// </summary>
public static class SceneTable
{
	private static readonly Dictionary<SceneRegistry, Type> screens = new Dictionary<SceneRegistry, Type>
	{
		{ SceneRegistry.SplashScene, typeof(SplashSceneController) },
		{ SceneRegistry.DebugScene, typeof(DebugController) },
		{ SceneRegistry.SideSelectionScene, typeof(SideSelectonController) },
		{ SceneRegistry.PlanetSelectionScene, typeof(PlanetSelectionController) },
		{ SceneRegistry.StageSelectionScene, typeof(StageSelectionController) },
		{ SceneRegistry.PreBattleFirstScene, typeof(PreBattleFirstController) },
		// Also pushed by the arena board (with arenaDM); PreBattleArenaSecondController has no scene name of its own.
		{ SceneRegistry.PreBattleSecondScene, typeof(PreBattleSecondController) },
		{ SceneRegistry.PreBattleThirdScene, typeof(PreBattleThirdController) },
		{ SceneRegistry.PreBattleArenaBoardScene, typeof(PrebattleArenaBoardController) },
		{ SceneRegistry.PreBattleEventBoardScene, typeof(PreBattleEventBoardController) },
		// The event board pushes it with a PreBattleSecondController.Model holding the challenge.
		{ SceneRegistry.PreBattleEventCardScene, typeof(PreBattleSecondController) },
		{ SceneRegistry.BattleScene, typeof(MiniGameSceneController) },
		{ SceneRegistry.MiniGameScene, typeof(MiniGameSceneController) },
		{ SceneRegistry.SwtdGame, typeof(MiniGameSceneController) },
		{ SceneRegistry.PostBattleResultsScene, typeof(PostBattleResultsController) },
		// Pushed with a PostBattleController.Model: the experience bars of PostBattleController.
		{ SceneRegistry.PostBattleExperienceScene, typeof(PostBattleController) },
		{ SceneRegistry.PostBattleRewardsRouletteScene, typeof(RouletteController) },
		{ SceneRegistry.PostBattleLeaderboardScene, typeof(PostBattleLeaderboardController) },
		{ SceneRegistry.ArenaPostBattleHelpScene, typeof(ArenaPostBattleHelpController) },
		{ SceneRegistry.ArenaDailyLeaderboardScene, typeof(ArenaDailyLeaderboardController) },
		{ SceneRegistry.TowerUpgradeScene, typeof(TowerUpgradeController) },
		{ SceneRegistry.TowerDetailScene, typeof(TowerDetailController) },
		{ SceneRegistry.ChampionDetailsScene, typeof(ChampionDetailsController) },
		{ SceneRegistry.RelicInventoryScene, typeof(RelicInventoryController) },
		{ SceneRegistry.EnemyCollectionScene, typeof(EnemyCollectionController) },
		{ SceneRegistry.TrophyScene, typeof(TrophyController) },
		{ SceneRegistry.GachaScene, typeof(GachaController) },
		{ SceneRegistry.GachaAnimationScene, typeof(GachaAnimationController) },
		{ SceneRegistry.GachaResultsScene, typeof(GachaResultsController) },
		{ SceneRegistry.PromotionScene, typeof(PromotionSceneController) },
		{ SceneRegistry.TutorialBeginScene, typeof(TutorialBeginController) },
		{ SceneRegistry.TutorialEmptyTransitionScene, typeof(TutorialEmptyTransitionController) },
		{ SceneRegistry.EventCenterScene, typeof(EventCenterController) },
		{ SceneRegistry.EventHowToPlay, typeof(EventHowToPlayController) },
		{ SceneRegistry.EventChampionPromotion, typeof(EventChampionPromotionController) },
		{ SceneRegistry.EventDailyLeaderboardScene, typeof(EventDailyLeaderboardController) },
		{ SceneRegistry.EventPreviousResult, typeof(EventPreviousResultController) },
		{ SceneRegistry.EventPreviousResultScene, typeof(EventPreviousResultController) },
		{ SceneRegistry.PreviousResultScene, typeof(EventPreviousResultController) },
		{ SceneRegistry.EventResultsScene, typeof(EventResultsController) },
		{ SceneRegistry.EventRewardScene, typeof(EventRewardSceneController) },
	};

	/// <summary>
	/// The test scenes, which have no SceneRegistry name: a developer opens them by loading the scene
	/// by its name (the player's `load NAME`), once the game is online.
	/// </summary>
	private static readonly Dictionary<string, Type> testScenes = new Dictionary<string, Type>
	{
		{ ToolScenes.ConeTestScene, typeof(ConeTestSceneController) },
		{ ToolScenes.ListTestScene, typeof(ListTestController) },
		{ ToolScenes.ParticleTesterScene, typeof(ParticleTesterController) },
	};

	/// <summary>Popup scenes: their root also holds the popup's own camera (its depth places the popup).</summary>
	private static readonly Dictionary<SceneRegistry, Type> popups = new Dictionary<SceneRegistry, Type>
	{
		{ SceneRegistry.PopUpScene, typeof(PopUpSceneController) },
		{ SceneRegistry.PausePopUpScene, typeof(PopUpSceneController) },
		{ SceneRegistry.ThreeOptionsPopUpScene, typeof(ThreeOptionsPopUpController) },
		{ SceneRegistry.LoadingPopUpScene, typeof(LoadingPopupController) },
		{ SceneRegistry.LoginPopUpScene, typeof(LoginPopUpController) },
		// A Cancel/Ok popup holding the second-login panel (SecondLoginPopUpController, see SocialScenes).
		{ SceneRegistry.SecondLoginPopUpScene, typeof(PopUpSceneController) },
		{ SceneRegistry.SettingsPopUpScene, typeof(SettingsPopUpController) },
		{ SceneRegistry.ChangeNamePopUpScene, typeof(ChangeNamePopUpController) },
		{ SceneRegistry.UserProfilePopUpScene, typeof(UserProfilePopUpController) },
		{ SceneRegistry.InboxPopUpScene, typeof(InboxPopUpController) },
		{ SceneRegistry.ConnectWithFacebookPopUpScene, typeof(ConnectWithFacebookPopUpController) },
		{ SceneRegistry.AskAndSendLivesPopUpScene, typeof(AskAndSendLivesPopUpController) },
		{ SceneRegistry.EnergyPurchasePopUpScene, typeof(EnergyPurchaseController) },
		{ SceneRegistry.HardCurrencyPurchasePopUpScene, typeof(HardCurrencyPurchaseController) },
		{ SceneRegistry.SoftCurrencyPurchasePopUpScene, typeof(SoftCurrencyPurchaseController) },
		{ SceneRegistry.EventCurrencyPurchasePopUpScene, typeof(EventCurrencyPurchaseController) },
		{ SceneRegistry.FirstTimePurchasePopup, typeof(FirstTimePurchasePopupController) },
		{ SceneRegistry.GachaPopUpScene, typeof(GachaPopUpController) },
		{ SceneRegistry.GachaInfoPopUpScene, typeof(GachaInfoPopUpController) },
		{ SceneRegistry.GachaCurrencyOptionsPopUpScene, typeof(GachaCurrencyOptionsPopUpController) },
		{ SceneRegistry.FastLevelUpPopUpScene, typeof(FastLevelUpPopUpSceneController) },
		{ SceneRegistry.EpBoostPopUpScene, typeof(EpBoostPopUpController) },
		{ SceneRegistry.RelicSelectionPopUpScene, typeof(RelicSelectionPopUpController) },
		{ SceneRegistry.PreBattleShopPopUpScene, typeof(PreBattleShopPopUpController) },
		{ SceneRegistry.PreBattleSupportCardsPopupScene, typeof(PreBattleSupportCardsPopupController) },
		// A plain Ok popup (its picture and text are the scene's own): the plain popup controller.
		{ SceneRegistry.PlayWithBoostHelpPopUp, typeof(PopUpSceneController) },
		{ SceneRegistry.NewEnemyPopUpScene, typeof(NewEnemyPopupController) },
		{ SceneRegistry.WaveDialogPopUpScene, typeof(WaveDialogPopUpController) },
		{ SceneRegistry.MiniGameEndingPopUpScene, typeof(MiniGameEndingPopUpController) },
		{ SceneRegistry.MiniGameDifficultyUnlockedPopUpScene, typeof(MiniGameDifficultyUnlockedPopUpController) },
		// Its model is the same message-only model as the difficulty one (RankUnlockedModel).
		{ SceneRegistry.MiniGameRankUnlockedPopUpScene, typeof(MiniGameDifficultyUnlockedPopUpController) },
		{ SceneRegistry.PlanetAchievementPopUpScene, typeof(PlanetAchievementPopUpController) },
		{ SceneRegistry.AchievementPopUpScene, typeof(AchievementPopUpController) },
		{ SceneRegistry.TutorialDialogPopUpScene, typeof(TutorialDialogPopupController) },
		{ SceneRegistry.DynamicTutorialPopup, typeof(DynamicTutorialPopupController) },
		{ SceneRegistry.EventRewardPopupScene, typeof(EventRewardPopupController) },
		{ SceneRegistry.EventHowToPlayFirstTimeHelpPopUpScene, typeof(HowToPlayFirstTimeHelpPopUpController) },
	};

	/// <summary>
	/// An object a scene holds besides its root: its path (under the scene's root, or from the top of the
	/// scene when it starts with '/') and the scripts on it.
	/// </summary>
	private class SceneObject
	{
		public readonly string path;
		public readonly Type[] scripts;
		/// <summary>The object's layer, when not the default one.</summary>
		public string layer;
		/// <summary>The text of the object's label (its localized text, with the {0}… the code fills in).</summary>
		public string text;
		/// <summary>The prefab (resource path) the object is a copy of, when it is one.</summary>
		public string prefab;

		public SceneObject(string path, params Type[] scripts)
		{
			this.path = path;
			this.scripts = scripts;
		}
	}

	private const string MissionCamera = "/Game/CameraTripod/CameraBox/Camera";

	/// <summary>
	/// The mission scene's objects, in the order they wake: the map's containers (MissionController
	/// finds them when it wakes), the camera rig, the managers the battle finds as DisposableSingletons,
	/// the arena's parts (EventArenaMissionController starts those on its object) and the battle's UI.
	/// </summary>
	private static readonly SceneObject[] missionObjects =
	{
		new SceneObject("/Game/Entities/Heroes"),
		new SceneObject("/Game/Entities/Enemies"),
		new SceneObject("/Game/Entities/Towers"),
		new SceneObject("/Game/Entities/Spawns"),
		new SceneObject("/Game/Particles"),
		new SceneObject(MissionCamera, typeof(Camera)),
		new SceneObject("/Game/Managers", typeof(MiniGameManager), typeof(MissionController), typeof(Director),
			typeof(InputManager), typeof(EntityFactory), typeof(Wallet), typeof(Arsenal), typeof(StatusFactory),
			typeof(StatusAreaFactory), typeof(SkillFactory), typeof(InteractActionFactory), typeof(ConsumableFactory),
			typeof(SafeZoneManager), typeof(ExitIndicatorFactory), typeof(BuildableSpotDisplayFactory),
			typeof(CharacterDisplayFactory), typeof(HpChangeNotifierService), typeof(AttackEventNotifierService)),
		new SceneObject("/Game/Arena", typeof(EventArenaMissionController), typeof(EventArenaTimerController),
			typeof(EventArenaMortarController), typeof(EventArenaPowerUpsController), typeof(EventArenaDeathMarkController),
			typeof(EventArenaCrowdAudioController)),
		new SceneObject("UI", typeof(UIManager), typeof(WaveMarkerUI), typeof(ConsumablesUIManager)),
		new SceneObject("UI/Camera", typeof(Camera)) { layer = "UI" },
		new SceneObject("UI/SelectAllHeroesButton", typeof(SelectAllHeroesButtonBehaviour), typeof(UIButton)),
		new SceneObject("UI/ConsumablesFolder", typeof(UIEventTrigger), typeof(BoxCollider)),
		new SceneObject("UI/HeroIcons", typeof(HeroIconSelectorUIManager)),
		new SceneObject("UI/Coins", typeof(UILabel)) { text = "Credits {0}" },
		new SceneObject("UI/LivesContainer/Lives", typeof(UILabel)) { text = "Lives {0}/{1}" },
		new SceneObject("UI/Waves", typeof(UILabel)) { text = "Wave {0}/{1}" },
	};

	/// <summary>
	/// What the mission scene sets on its scripts (see Set): references between its objects, to the
	/// prefabs it uses, values, and the references it leaves empty ("= null").
	/// </summary>
	private static readonly string[] missionSettings =
	{
		"Director.miniGameCamera = " + MissionCamera,
		"Director.miniGameCameraTripod = /Game/CameraTripod",
		"Director.miniGameCameraBox = /Game/CameraTripod/CameraBox",
		"InputManager.minigameCamera = " + MissionCamera,
		"InputManager.uiCamera = ./UI/Camera",
		"InputManager.selectedSpot = null",
		"UIManager.mainCamera = ./UI/Camera",
		"EntityFactory.entityPrefab = @Battle/Entity",
		"MiniGameManager.rangeDetectorPrefab = @Battle/RangeIndicator",
		"ExitIndicatorFactory.RebelExitIndicatorPrefab = @Battle/ExitIndicator",
		"ExitIndicatorFactory.EmpireExitIndicatorPrefab = @Battle/ExitIndicator",
		"BuildableSpotDisplayFactory.rangeIndicatorPrefab = @Battle/RangeIndicator",
		"BuildableSpotDisplayFactory.buildableSpotDisplayPrefab = @Battle/BuildableSpotDisplay",
		"BuildableSpotDisplayFactory.buttonTowerBuildPrefab = @Battle/BuildButton",
		"BuildableSpotDisplayFactory.buttonTowerUpgradePrefab = @Battle/UpgradeButton",
		"BuildableSpotDisplayFactory.buttonConfirmPrefab = @Battle/ConfirmButton",
		"BuildableSpotDisplayFactory.buildableSpotButtonSellPrefab = @Battle/SellButton",
		"BuildableSpotDisplayFactory.buttonUnitPlacementPrefab = @Battle/UnitPlacementButton",
		"BuildableSpotDisplayFactory.descriptionPrefab = @Battle/Description",
		"BuildableSpotDisplayFactory.buttonDebrisBombPrefab = @Battle/BombButton",
		"BuildableSpotDisplayFactory.buttonTowerActivationPrefab = @Battle/ActivationButton",
		"BuildableSpotDisplayFactory.BuildableMark = @Battle/BuildableMark",
		"WaveMarkerUI.waveMarkerDisplayPrefab = @Battle/WaveMarker",
		"ConsumablesUIManager.consumablesButtonPrefab = @Battle/ConsumableButton",
		"ConsumablesUIManager.folderButton = ./UI/ConsumablesFolder",
		"UIManager.normalUISpecificStuff.selectAllHeroesButton = ./UI/SelectAllHeroesButton",
		"UIManager.normalUISpecificStuff.heroIconSelectorUIManager = ./UI/HeroIcons",
		"UIManager.coinsLabel = ./UI/Coins",
		"UIManager.normalUISpecificStuff.livesContainer = ./UI/LivesContainer",
		"UIManager.normalUISpecificStuff.livesLabel = ./UI/LivesContainer/Lives",
		"UIManager.normalUISpecificStuff.wavesLabel = ./UI/Waves",
		"HeroIconSelectorUIManager.heroIconSelectorPrefab = @Battle/HeroIcon",
		"UIManager.fastForwardStuff.fastForwardUpgrades = 1, 2",
		"UIManager.tutorialArrowDisplayPrefab = @Battle/TutorialArrow",
		"UIManager.groundCrossPrefab = @Battle/GroundCross",
	};

	/// <summary>
	/// The battle's ending popup: the animation of the stars won, one trigger per star count.
	/// </summary>
	private static readonly SceneObject[] missionEndingObjects =
	{
		new SceneObject("Stars") { prefab = "Battle/EndingStars" },
	};

	private static readonly string[] missionEndingSettings =
	{
		"MiniGameEndingPopUpController.animator = ./Stars",
		"MiniGameEndingPopUpController.animatorIdleState = idle",
		"MiniGameEndingPopUpController.animatorTriggers = Stars0, Stars1, Stars2, Stars3",
	};

	/// <summary>The mission scene's containers of entities and particles (MissionController finds them when it wakes).</summary>
	private static readonly SceneObject[] entityContainers =
	{
		new SceneObject("/Game/Entities/Heroes"),
		new SceneObject("/Game/Entities/Enemies"),
		new SceneObject("/Game/Entities/Towers"),
		new SceneObject("/Game/Entities/Spawns"),
		new SceneObject("/Game/Particles"),
	};

	/// <summary>
	/// The particle tester: the mission scene's containers, camera and the managers its entities use
	/// (no map, no waves, no battle UI), and the parameters object naming the character to test.
	/// </summary>
	private static readonly SceneObject[] particleTesterObjects = entityContainers.Concat(new[]
	{
		new SceneObject(MissionCamera, typeof(Camera)),
		new SceneObject("/Game/Managers", typeof(MiniGameManager), typeof(MissionController), typeof(InputManager),
			typeof(EntityFactory), typeof(StatusFactory), typeof(StatusAreaFactory), typeof(SkillFactory), typeof(InteractActionFactory),
			typeof(CharacterDisplayFactory), typeof(HpChangeNotifierService), typeof(AttackEventNotifierService)),
		new SceneObject("/ParticleTesterParams", typeof(ParticleTesterParams)),
	}).ToArray();

	private static readonly string[] particleTesterSettings =
	{
		"EntityFactory.entityPrefab = @Battle/Entity",
		"MiniGameManager.rangeDetectorPrefab = @Battle/RangeIndicator",
		"InputManager.minigameCamera = " + MissionCamera,
		"InputManager.selectedSpot = null",
		"ParticleTesterParams.characterId = HD0001",
		"ParticleTesterParams.entityType = Hero",
		"ParticleTesterParams.level = 1",
		"ParticleTesterController.minigameCamera = " + MissionCamera,
		"ParticleTesterController.entityPrefab = @Battle/Entity",
	};

	/// <summary>
	/// A hero's theater (the event champion's promotion, the event's rewards): the mission scene's containers
	/// and the managers its entities use, with no mini-game (whose heroes wait for its start to pick targets).
	/// </summary>
	private static readonly SceneObject[] theaterObjects = entityContainers.Concat(new[]
	{
		new SceneObject("/Game/Managers", typeof(MissionController), typeof(EntityFactory), typeof(StatusFactory),
			typeof(StatusAreaFactory), typeof(SkillFactory), typeof(InteractActionFactory), typeof(CharacterDisplayFactory),
			typeof(HpChangeNotifierService), typeof(AttackEventNotifierService)),
	}).ToArray();

	private static readonly string[] theaterSettings = { "EntityFactory.entityPrefab = @Battle/Entity" };

	private static readonly Dictionary<string, KeyValuePair<SceneObject[], string[]>> testSceneObjects = new Dictionary<string, KeyValuePair<SceneObject[], string[]>>
	{
		{ ToolScenes.ParticleTesterScene, new KeyValuePair<SceneObject[], string[]>(particleTesterObjects, particleTesterSettings) },
	};

	private static readonly Dictionary<SceneRegistry, KeyValuePair<SceneObject[], string[]>> sceneObjects = new Dictionary<SceneRegistry, KeyValuePair<SceneObject[], string[]>>
	{
		{ SceneRegistry.MiniGameEndingPopUpScene, new KeyValuePair<SceneObject[], string[]>(missionEndingObjects, missionEndingSettings) },
		{ SceneRegistry.BattleScene, new KeyValuePair<SceneObject[], string[]>(missionObjects, missionSettings) },
		{ SceneRegistry.MiniGameScene, new KeyValuePair<SceneObject[], string[]>(missionObjects, missionSettings) },
		{ SceneRegistry.SwtdGame, new KeyValuePair<SceneObject[], string[]>(missionObjects, missionSettings) },
		{ SceneRegistry.EventChampionPromotion, new KeyValuePair<SceneObject[], string[]>(theaterObjects, theaterSettings) },
		{ SceneRegistry.EventRewardScene, new KeyValuePair<SceneObject[], string[]>(theaterObjects, theaterSettings) },
	};

	/// <summary>
	/// The controller class on the root of the named scene, or null for a name with none
	/// (_NULL, Default, or a name that is not a scene).
	/// </summary>
	public static Type ControllerFor(string sceneName)
	{
		SceneRegistry scene;
		Type type;
		if (Enum.TryParse(sceneName, false, out scene) && (screens.TryGetValue(scene, out type) || popups.TryGetValue(scene, out type)))
		{
			return type;
		}
		return testScenes.TryGetValue(sceneName, out type) ? type : null;
	}

	/// <summary>
	/// Builds the named scene's root object: a UIRoot (and a popup's camera) with the scene's
	/// controller, its serialized references filled with placeholders. A name with no controller
	/// builds nothing (null).
	/// </summary>
	public static GameObject BuildScene(string sceneName)
	{
		Type type = ControllerFor(sceneName);
		if (type == null)
		{
			Debug.LogWarning("SceneTable: no controller for scene '" + sceneName + "', nothing loaded");
			return null;
		}
		Debug.Log("SceneTable: loading scene " + sceneName + " (" + type.Name + ")");
		GameObject root = new GameObject(sceneName);
		root.AddComponent<UIRoot>();
		// A test scene has no SceneRegistry name (_NULL): only ToolScenes adds to it.
		SceneRegistry scene;
		Enum.TryParse(sceneName, false, out scene);
		if (popups.ContainsKey(scene))
		{
			root.AddComponent<Camera>();
		}
		KeyValuePair<SceneObject[], string[]> objects;
		bool hasObjects = sceneObjects.TryGetValue(scene, out objects) || testSceneObjects.TryGetValue(sceneName, out objects);
		if (hasObjects)
		{
			AddSceneObjects(root, objects.Key, objects.Value);
		}
		MenuScenes.AddFirst(scene, root);
		EventScenes.AddFirst(scene, root);
		MonoBehaviour controller = (MonoBehaviour)EngineHost.AddFilledComponent(root, type);
		if (hasObjects)
		{
			SetOnController(root, controller, objects.Value);
		}
		// A popup's button labels are on their buttons (a hidden button hides its label); a plain popup's say
		// Cancel and OK until its model names them.
		PopupController popup = controller as PopupController;
		if (popup != null)
		{
			popup.leftLabel.transform.parent = popup.leftButton.transform;
			popup.rightLabel.transform.parent = popup.rightButton.transform;
		}
		if (popup is PopUpSceneController)
		{
			popup.leftLabel.text = "Cancel";
			popup.rightLabel.text = "OK";
		}
		MenuScenes.AddContents(scene, root, controller);
		SocialScenes.AddContents(scene, root, controller);
		StoreScenes.AddContents(scene, root, controller);
		BattleScenes.AddContents(scene, root, controller);
		ArenaScenes.AddContents(scene, root, controller);
		AchievementScenes.AddContents(scene, root, controller);
		TutorialScenes.AddContents(scene, root, controller);
		MiniGameScenes.AddContents(scene, root, controller);
		EventScenes.AddContents(scene, root, controller);
		ToolScenes.AddContents(sceneName, root, controller);
		WireButtons(root, controller);
		return root;
	}

	/// <summary>
	/// Builds the scene's objects with their scripts, applies the scene's settings, gives the other
	/// serialized references placeholders, and only then wakes them, in the list's order.
	/// </summary>
	private static void AddSceneObjects(GameObject root, SceneObject[] objects, string[] settings)
	{
		List<GameObject> asleep = new List<GameObject>();
		List<Component> scripts = new List<Component>();
		foreach (SceneObject sceneObject in objects)
		{
			GameObject go;
			if (sceneObject.prefab != null)
			{
				int slash = sceneObject.path.LastIndexOf('/');
				go = (GameObject)UnityEngine.Object.Instantiate(Resources.LoadAsync<GameObject>(sceneObject.prefab).asset);
				go.name = sceneObject.path.Substring(slash + 1);
				go.transform.parent = slash > 0 ? ObjectAt(root, sceneObject.path.Substring(0, slash), asleep).transform : root.transform;
			}
			else
			{
				go = ObjectAt(root, sceneObject.path, asleep);
			}
			if (sceneObject.layer != null)
			{
				go.layer = LayerMask.NameToLayer(sceneObject.layer);
			}
			foreach (Type script in sceneObject.scripts)
			{
				scripts.Add(go.AddComponent(script));
			}
			if (sceneObject.text != null)
			{
				go.GetComponent<UILabel>().text = sceneObject.text;
			}
		}
		List<string> empty = new List<string>();
		foreach (string setting in settings)
		{
			int equals = setting.IndexOf('=');
			string[] member = setting.Substring(0, equals).Trim().Split('.');
			string value = setting.Substring(equals + 1).Trim();
			if (value == "null")
			{
				empty.Add(member[0] + "." + member[1]);
				continue;
			}
			Component script = scripts.Find(c => c.GetType().Name == member[0]);
			if (script != null)
			{
				Set(script, member, 1, value, root, asleep);
			}
		}
		foreach (Component script in scripts)
		{
			EngineHost.FillSerializedFields(script);
		}
		// A reference the scene leaves empty loses the placeholder the filling gave it.
		foreach (string member in empty)
		{
			string[] names = member.Split('.');
			Component script = scripts.Find(c => c.GetType().Name == names[0]);
			FieldInfo field = script.GetType().GetField(names[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Component placeholder = field.GetValue(script) as Component;
			if (placeholder != null)
			{
				UnityEngine.Object.Destroy(placeholder.gameObject);
			}
			field.SetValue(script, null);
		}
		foreach (GameObject go in asleep)
		{
			go.SetActive(true);
		}
	}

	/// <summary>
	/// Applies the scene's settings on its controller (which the scene's objects are built before).
	/// </summary>
	private static void SetOnController(GameObject root, MonoBehaviour controller, string[] settings)
	{
		foreach (string setting in settings)
		{
			int equals = setting.IndexOf('=');
			string[] member = setting.Substring(0, equals).Trim().Split('.');
			if (member[0] == controller.GetType().Name)
			{
				// A path from the top of the scene names one of the scene's objects, already built.
				Set(controller, member, 1, setting.Substring(equals + 1).Trim(), root, new List<GameObject>(EngineHost.GetRootObjects()));
			}
		}
	}

	/// <summary>
	/// Sets the field path member[index..] of target (into a serializable struct or class it holds)
	/// to the setting's value: "@asset" (the prefab of that resource path), "/path" or "./path" (the
	/// scene object from the top of the scene or under its root, or its component of the field's
	/// type), or a number, word or comma-separated list of numbers.
	/// Gives back target (a struct is changed as a copy).
	/// </summary>
	private static object Set(object target, string[] member, int index, string value, GameObject root, List<GameObject> asleep)
	{
		FieldInfo field = target.GetType().GetField(member[index], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		Type type = field.FieldType;
		object set;
		if (index < member.Length - 1)
		{
			set = Set(field.GetValue(target) ?? Activator.CreateInstance(type), member, index + 1, value, root, asleep);
		}
		else if (value.StartsWith("@"))
		{
			MethodInfo load = typeof(Resources).GetMethod("LoadAsync").MakeGenericMethod(type);
			set = ((ResourceRequest)load.Invoke(null, new object[] { value.Substring(1) })).asset;
		}
		else if (value.StartsWith("/") || value.StartsWith("./"))
		{
			GameObject go = ObjectAt(root, value, asleep);
			set = type == typeof(GameObject) ? (object)go : go.GetComponent(type);
		}
		else if (type.IsArray)
		{
			string[] items = value.Split(',');
			Array array = Array.CreateInstance(type.GetElementType(), items.Length);
			for (int i = 0; i < items.Length; i++)
			{
				array.SetValue(Convert.ChangeType(items[i].Trim(), type.GetElementType(), System.Globalization.CultureInfo.InvariantCulture), i);
			}
			set = array;
		}
		else
		{
			set = type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
		}
		field.SetValue(target, set);
		return target;
	}

	/// <summary>
	/// The object at a scene path, made (with the objects above it) when missing; the first object a
	/// path makes is kept asleep (inactive) and listed.
	/// </summary>
	private static GameObject ObjectAt(GameObject root, string path, List<GameObject> asleep)
	{
		Transform current = null;
		if (path.StartsWith("./"))
		{
			path = path.Substring(2);
		}
		string[] names = path.TrimStart('/').Split('/');
		for (int i = 0; i < names.Length; i++)
		{
			Transform next;
			if (i == 0 && path.StartsWith("/"))
			{
				GameObject top = asleep.Find(go => go.transform.parent == null && go.name == names[0]);
				next = top != null ? top.transform : null;
			}
			else
			{
				next = (current ?? root.transform).Find(names[i]);
			}
			if (next == null)
			{
				GameObject made = new GameObject(names[i]);
				if (i > 0 || !path.StartsWith("/"))
				{
					made.transform.parent = current ?? root.transform;
				}
				if (i == 0)
				{
					made.SetActive(false);
					asleep.Add(made);
				}
				next = made.transform;
			}
			current = next;
		}
		return current.gameObject;
	}

	/// <summary>
	/// Gives the scene the buttons its file would wire to the controller: for each public handler
	/// OnXxxButton / OnXxxClick (no parameters) that no button of the scene calls yet, the child
	/// xxxButton / xxxClick (the placeholder of a serialized field of that name, or a new object)
	/// gets a UIButton whose click calls it.
	/// </summary>
	private static void WireButtons(GameObject root, MonoBehaviour controller)
	{
		foreach (MethodInfo method in controller.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
		{
			string name = method.Name;
			if (method.GetParameters().Length > 0 || !name.StartsWith("On") || name == "OnClick"
				|| !(name.EndsWith("Button") || name.EndsWith("Click") || name.EndsWith("Clicked")) || IsWired(root, controller, name))
			{
				continue;
			}
			string buttonName = char.ToLowerInvariant(name[2]) + name.Substring(3);
			Transform child = root.transform.Find(buttonName);
			GameObject button = child != null ? child.gameObject : new GameObject(buttonName);
			button.transform.parent = root.transform;
			UIButton uiButton = button.GetComponent<UIButton>() ?? button.AddComponent<UIButton>();
			uiButton.onClick.Add(new EventDelegate(controller, name));
		}
	}

	/// <summary>Whether a button of the scene already calls the controller's handler.</summary>
	private static bool IsWired(GameObject root, MonoBehaviour controller, string handler)
	{
		foreach (UIButton button in root.GetComponentsInChildren<UIButton>(true))
		{
			foreach (EventDelegate del in button.onClick)
			{
				if (del != null && ReferenceEquals(del.target, controller) && del.methodName == handler)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Makes this table the engine's scene factory.
	/// </summary>
	public static void Install()
	{
		EngineHost.sceneFactory = BuildScene;
	}
}
