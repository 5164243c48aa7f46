using System;
using System.Collections.Generic;
using UnityEngine;
using static SceneParts;

/// <summary>
/// What the menu scenes' files hold besides the controller's own references, added to a scene's
/// root as it loads: the scene's managers, the items of its lists and rows (each with its index and
/// the button its file wires to the controller), its prefabs with their scripts, and the buttons
/// wired to handlers of other names than OnXxxButton / OnXxxClick. A prefab is kept under the
/// scene's inactive "prefabs" object, so it is in no scene and its scripts do not run; Instantiate
/// copies it as the engine copies a prefab.
/// </summary>
public static class MenuScenes
{
	/// <summary>
	/// Adds the objects of the scene whose scripts start before the controller's (before the
	/// controller is added); scenes of other areas get nothing.
	/// </summary>
	public static void AddFirst(SceneRegistry scene, GameObject root)
	{
		if (scene == SceneRegistry.PreBattleSecondScene || scene == SceneRegistry.PreBattleEventCardScene)
		{
			HeroSlotItems(root);
		}
	}

	/// <summary>Adds what the scene's file holds; scenes of other areas get nothing.</summary>
	public static void AddContents(SceneRegistry scene, GameObject root, MonoBehaviour controller)
	{
		switch (scene)
		{
			case SceneRegistry.SideSelectionScene:
				Wire(Child(root, "continueLightButton"), controller, "OnContinueLight");
				Wire(Child(root, "continueDarkButton"), controller, "OnContinueDark");
				break;
			case SceneRegistry.PlanetSelectionScene:
				PlanetSelection(root, (PlanetSelectionController)controller);
				break;
			case SceneRegistry.StageSelectionScene:
				StageSelection(root, (StageSelectionController)controller);
				break;
			case SceneRegistry.PreBattleFirstScene:
				PreBattleFirst(root, (PreBattleFirstController)controller);
				break;
			case SceneRegistry.PreBattleSecondScene:
			case SceneRegistry.PreBattleEventCardScene:
				PreBattleSecond(root, (PreBattleSecondController)controller);
				break;
			case SceneRegistry.PreBattleThirdScene:
				PreBattleThird(root, (PreBattleThirdController)controller);
				break;
			case SceneRegistry.GachaScene:
				Gacha(root, (GachaController)controller);
				break;
			case SceneRegistry.ChampionDetailsScene:
				ChampionDetailsController champion = (ChampionDetailsController)controller;
				champion.relicSlots = RelicSlots(root, controller, "OnRelicClicked");
				break;
			case SceneRegistry.FastLevelUpPopUpScene:
				FastLevelUp((FastLevelUpPopUpSceneController)controller);
				break;
			case SceneRegistry.RelicSelectionPopUpScene:
				RelicSelectionPopUpController relicSelection = (RelicSelectionPopUpController)controller;
				ListPrefab<RelicSelectionItemController>(root, relicSelection.table, "RelicItem").levelRequirementLabel.text = "Level {0}";
				break;
			case SceneRegistry.RelicInventoryScene:
				RelicInventory(root, (RelicInventoryController)controller);
				break;
			case SceneRegistry.TowerUpgradeScene:
				TowerUpgrade(root, (TowerUpgradeController)controller);
				break;
			case SceneRegistry.TowerDetailScene:
				TowerDetail(root, (TowerDetailController)controller);
				break;
			case SceneRegistry.EnemyCollectionScene:
				EnemyCollection(root, (EnemyCollectionController)controller);
				break;
			case SceneRegistry.SettingsPopUpScene:
				Settings((SettingsPopUpController)controller);
				break;
			case SceneRegistry.ChangeNamePopUpScene:
				// The field shows what is typed in the name label; its OK button sends the name.
				ChangeNamePopUpController changeName = (ChangeNamePopUpController)controller;
				changeName.textInput.label = changeName.nameLabel;
				Wire(changeName.okButton, controller, "OnChangeName");
				break;
			case SceneRegistry.UserProfilePopUpScene:
				UserProfilePopup((UserProfilePopUpController)controller);
				break;
			case SceneRegistry.PreBattleShopPopUpScene:
				// The boosters screen's shop: its list's offer item, bought with its purchase button.
				ConsumableShopListItem offer = ListPrefab<ConsumableShopListItem>(root, ((PreBattleShopPopUpController)controller).table, "OfferItem");
				Wire(offer.purchaseOfferButton.gameObject, offer, "OnItemClick");
				break;
			case SceneRegistry.GachaResultsScene:
				// Reached from side selection with the side's first hero: the reveal animation
				// (the animator's first state) and the buttons shown when it ends.
				GachaResultsController results = (GachaResultsController)controller;
				results.sceneAnimator.Play("Reveal");
				results.heroLevelLabel.text = "Level {0}";
				Wire(results.continueButton.gameObject, controller, "OnContinueClick");
				Wire(results.gachaAgainButton, controller, "OnGachaAgainClick");
				break;
		}
	}

	/// <summary>
	/// The planet map: its director (the planet camera and the camera box it moves), the input
	/// manager that turns taps on a planet into the stage selection of that planet, the planet
	/// list, the two sets of UI the director switches between (the planet list; the selected
	/// planet's panel with its land button), the planet and list item prefabs, and the main menu.
	/// </summary>
	private static void PlanetSelection(GameObject root, PlanetSelectionController controller)
	{
		// No camera move and no planet are chosen before a planet is tapped.
		StageSelectionDirector director = Add<StageSelectionDirector>(Child(root, "director"));
		Drop(director.actualCameraMove);
		director.actualCameraMove = null;
		PlanetSelectionManager planets = Add<PlanetSelectionManager>(Child(root, "planets"));
		Drop(planets.selectedPlanet);
		planets.selectedPlanet = null;
		StageSelectionInputManager input = Add<StageSelectionInputManager>(Child(root, "input"));
		Drop(input.planetCamera);
		input.planetCamera = director.planetCamera;
		// The UI camera's collider takes the touches on the UI; it has no shape of its own here, so
		// taps reach the planets.
		input.uiCamera.gameObject.AddComponent<Collider>();

		StageSelectionUIManager ui = Add<StageSelectionUIManager>(Child(root, "ui"));
		ui.planetSelectionUIController.items = new List<GameObject> { controller.planetsUIContainer.gameObject };
		ui.stageSelectionUIController.items = new List<GameObject>
		{
			controller.planetNumberLabel.gameObject, controller.planetName.gameObject, controller.planetInfo.gameObject,
			controller.planetCompletionLabel.gameObject, controller.planetLandButton.gameObject, controller.planetProgressContainer,
		};
		Wire(controller.planetLandButton.gameObject, controller, "OnLand");
		controller.planetCompletionLabel.text = "{0}% complete";

		PlanetPrefabBehaviour planet = Prefab<PlanetPrefabBehaviour>(root, controller.planetPrefab, "Planet");
		// The planet is tapped through its collider: a box around the planet, on the planet camera's layer.
		BoxCollider planetCollider = planet.gameObject.AddComponent<BoxCollider>();
		planetCollider.size = new Vector3(2f, 2f, 2f);
		Drop(planet.mainCollider);
		planet.mainCollider = planetCollider;
		// A locked world's containers are hidden until the item shows them; the labels are in the
		// containers of their state.
		PlanetSelectionListItemController planetItem = Prefab<PlanetSelectionListItemController>(root, controller.planetUIPrefab, "PlanetListItem");
		planetItem.comingSoonContainer.SetActive(false);
		planetItem.unlockAtContainer.SetActive(false);
		planetItem.progressLabel.transform.parent = planetItem.unlockedContainer.transform;
		planetItem.planetIndexLabel.transform.parent = planetItem.unlockedContainer.transform;
		planetItem.lockedByStarsLabel.transform.parent = planetItem.unlockAtContainer.transform;

		MainMenuController menu = Add<MainMenuController>(Child(root, "mainMenu"));
		// The inbox counter sits on the badge that is hidden while the inbox is empty.
		menu.inboxCounterLabel.transform.parent = Child(menu.gameObject, "inboxBadge").transform;
		foreach (string handler in new[] { "OnInboxButton", "OnUserProfileButton", "OnSettingsButton", "OnHeroesButton", "OnTowersButton", "OnRelicButton", "OnEnemiesButton", "OnThrophiesButton", "OnFriensButton" })
		{
			Wire(Child(menu.gameObject, char.ToLowerInvariant(handler[2]) + handler.Substring(3)), menu, handler);
		}
	}

	/// <summary>
	/// The stage map of a planet: the marker prefab (a marker per mission of the map, its collider
	/// taking the click on an unlocked mission, a state for each difficulty).
	/// </summary>
	private static void StageSelection(GameObject root, StageSelectionController controller)
	{
		StageMarkerController marker = Prefab<StageMarkerController>(root, controller.markerPrefab, "StageMarker");
		marker.gameObject.AddComponent<Collider>();
		marker.activeStates = Children(marker.gameObject, "difficulty", MaxDifficulty);
		marker.starsLabel.text = "{0}/{1}";
	}

	/// <summary>
	/// The mission's first pre-battle screen: a slot for each difficulty (its index, its collider
	/// taking the click when unlocked), the stars of the difficulty and the labels' formats.
	/// </summary>
	private static void PreBattleFirst(GameObject root, PreBattleFirstController controller)
	{
		controller.difficultySlots = Items<PreBattleDifficultySlot>(root, "difficultySlot", MaxDifficulty);
		for (int i = 0; i < controller.difficultySlots.Length; i++)
		{
			PreBattleDifficultySlot slot = controller.difficultySlots[i];
			slot.index = i + 1;
			slot.gameObject.AddComponent<Collider>();
			Wire(slot.gameObject, controller, "OnDifficultySlotClick");
		}
		controller.stars.OnSprites = Children(controller.stars.gameObject, "starOn", ClientDataModel.maxStars);
		controller.stars.OffSprites = Children(controller.stars.gameObject, "starOff", ClientDataModel.maxStars);
		controller.totalStarsLabel.text = "{0}/{1}";
		controller.softCurrencyLabel.text = "{0}";
		controller.pointsLabel.text = "x{0}";
	}

	/// <summary>
	/// The deck screen: a slot for each hero slot the user can open, its click changing the hero.
	/// </summary>
	private static void PreBattleSecond(GameObject root, PreBattleSecondController controller)
	{
		CharacterSelectionSlot[] slots = new CharacterSelectionSlot[HeroSlots];
		for (int i = 0; i < slots.Length; i++)
		{
			slots[i] = Child(root, "heroSlot" + (i + 1)).GetComponent<CharacterSelectionSlot>();
		}
		controller.characters = slots;
	}

	/// <summary>
	/// The deck screen's hero slots, made before the screen's script so that they start (empty)
	/// before it fills them; each slot's click is its own.
	/// </summary>
	private static void HeroSlotItems(GameObject root)
	{
		foreach (CharacterSelectionSlot slot in Items<CharacterSelectionSlot>(root, "heroSlot", HeroSlots))
		{
			slot.gameObject.AddComponent<Collider>();
			Wire(slot.gameObject, slot, "OnClickHero");
			slot.selectedHeroView.levelLabel.text = "{0}";
		}
	}

	/// <summary>
	/// The boosters screen: a slot for each consumable the store sells (its click shows the consumable,
	/// its shop button buys more) and for each passive item (its click picks it for the soft currency the
	/// screen's counter shows).
	/// </summary>
	private static void PreBattleThird(GameObject root, PreBattleThirdController controller)
	{
		controller.activeBoosters = Items<ConsumableSelectionSlot>(root, "consumable", ClientDataModel.current.consumablesStoreItems.Count);
		foreach (ConsumableSelectionSlot slot in controller.activeBoosters)
		{
			// Locked and restricted only in an event challenge that allows no consumables.
			slot.lockContainer.SetActive(false);
			slot.restrictedContainer.SetActive(false);
			slot.gameObject.AddComponent<Collider>();
			Wire(slot.gameObject, slot, "OnConsumableClick");
			Wire(Child(slot.gameObject, "shopButton"), slot, "OnConsumableShopClick");
		}
		SoftCurrencyAmountController softCurrency = Add<SoftCurrencyAmountController>(Child(root, "softCurrency"));
		softCurrency.softCurrencyLabel.text = "{0}";
		controller.passiveBoosters = Items<PassiveItemSelectionSlot>(root, "passiveItem", ClientDataModel.current.passiveItemsDM.Count);
		foreach (PassiveItemSelectionSlot slot in controller.passiveBoosters)
		{
			Drop(slot.softCurrencyAmount);
			slot.softCurrencyAmount = softCurrency;
			Wire(slot.gameObject, slot, "OnItemClick");
		}
	}

	/// <summary>
	/// The hero collection: the list's hero item, the relic slots, and the buttons of the hero
	/// shown (details, fast level-up, put in or take out of the deck) and of the hero store.
	/// </summary>
	private static void Gacha(GameObject root, GachaController controller)
	{
		ListPrefab<GachaListItemController>(root, controller.table, "HeroItem");
		controller.relicSlots = RelicSlots(root, controller, "OnRelicClicked");
		Wire(controller.editHeroButton.gameObject, controller, "OnHeroDetail");
		Wire(controller.fastLevelUpButton.gameObject, controller, "OnUpgradeButton");
		Wire(controller.selectHeroButton.gameObject, controller, "OnEquipButton");
		Wire(controller.gachaStoreButton, controller, "OnGachaButton");
		controller.levelLabel.text = "{0}/{1}";
		controller.heroesQuantityLabel.text = "{0} {1}/{2}";
	}

	/// <summary>The fast level-up popup's three steps, each a button that selects it.</summary>
	private static void FastLevelUp(FastLevelUpPopUpSceneController controller)
	{
		foreach (GameObject step in new[] { controller.levelUpButton1, controller.levelUpButton2, controller.levelUpButton3 })
		{
			FastLevelUpButtonController button = Add<FastLevelUpButtonController>(step);
			Drop(button.button);
			button.button = step.AddComponent<UIButton>();
			Wire(step, button, "OnButtonTap");
		}
	}

	/// <summary>
	/// The towers screen: an icon for each tower class of the data model (its click opens the
	/// class's details) and the level labels' formats.
	/// </summary>
	private static void TowerUpgrade(GameObject root, TowerUpgradeController controller)
	{
		List<TowerUpgradeIcon> icons = new List<TowerUpgradeIcon>();
		foreach (TowerClass towerClass in Enum.GetValues(typeof(TowerClass)))
		{
			if (ClientDataModel.current.baseTowers.ContainsKey(towerClass))
			{
				TowerUpgradeIcon icon = Add<TowerUpgradeIcon>(Child(root, towerClass.ToString().ToLowerInvariant() + "Tower"));
				icon.towerClass = towerClass;
				icons.Add(icon);
			}
		}
		controller.icons = icons.ToArray();
		controller.levelLabel.text = "{0}";
		controller.currentLevelLabel.text = "{0}";
		controller.levelProgressLabel.text = "{0}/{1}";
		controller.xpLabel.text = "{0}/{1}";
		controller.changeFactionLabel.text = "{0}";
	}

	/// <summary>
	/// A tower class's details: an icon and the stat labels for each tower of a class (as many as
	/// the largest class has), and its relic slots.
	/// </summary>
	private static void TowerDetail(GameObject root, TowerDetailController controller)
	{
		Dictionary<TowerClass, int> perClass = new Dictionary<TowerClass, int>();
		int towers = 0;
		foreach (TowerDM tower in ClientDataModel.current.towersDM.Values)
		{
			int count;
			perClass.TryGetValue(tower.towerClass, out count);
			perClass[tower.towerClass] = count + 1;
			towers = Math.Max(towers, count + 1);
		}
		controller.towerIcons = Items<TowerUpgradeIcon>(root, "tower", towers);
		controller.damageLabels = new UILabel[towers];
		controller.rangeLabels = new UILabel[towers];
		controller.atkSpeedLabels = new UILabel[towers];
		controller.damageTextLabels = new UILabel[towers];
		controller.rangeTextLabels = new UILabel[towers];
		controller.atkSpeedTextLabels = new UILabel[towers];
		for (int i = 0; i < towers; i++)
		{
			GameObject stats = controller.towerIcons[i].gameObject;
			controller.damageTextLabels[i] = Child(stats, "damageText").AddComponent<UILabel>();
			controller.damageLabels[i] = Child(stats, "damage").AddComponent<UILabel>();
			controller.rangeTextLabels[i] = Child(stats, "rangeText").AddComponent<UILabel>();
			controller.rangeLabels[i] = Child(stats, "range").AddComponent<UILabel>();
			controller.atkSpeedTextLabels[i] = Child(stats, "atkSpeedText").AddComponent<UILabel>();
			controller.atkSpeedLabels[i] = Child(stats, "atkSpeed").AddComponent<UILabel>();
		}
		controller.relicSlots = RelicSlots(root, controller, "OnRelicClicked");
		controller.nameLabel.text = "{0}";
		controller.relicsCounter.text = "{0}/{1}";
		controller.changeFactionLabel.text = "{0}";
	}

	/// <summary>
	/// The enemy collection: the list's row item (two enemies a row, each a button), the shown
	/// enemy's details in their container and the previewer's models.
	/// </summary>
	private static void EnemyCollection(GameObject root, EnemyCollectionController controller)
	{
		EnemyCollectionItemController row = ListPrefab<EnemyCollectionItemController>(root, controller.table, "EnemyRow");
		row.items = new EnemyCollectionItemController.ItemData[2];
		string[] handlers = { "OnFirstEnemyClick", "OnSecondEnemyClick" };
		for (int i = 0; i < row.items.Length; i++)
		{
			GameObject item = Child(row.gameObject, "enemy" + (i + 1));
			row.items[i] = new EnemyCollectionItemController.ItemData
			{
				root = item,
				enemyProxy = Add<PrefabProxy>(Child(item, "enemyProxy")),
				nameLabel = Child(item, "nameLabel").AddComponent<UILabel>(),
				typeLabel = Child(item, "typeLabel").AddComponent<UILabel>(),
				selectedSprite = Child(item, "selectedSprite"),
			};
			Wire(item, row, handlers[i]);
		}
		int models = 0;
		foreach (EnemyDM enemy in ClientDataModel.current.enemiesDM.Values)
		{
			models = Math.Max(models, enemy.enemyCollectionAmount);
		}
		controller.characterPreviewer.prefabProxyList = new List<PrefabProxy>(Items<PrefabProxy>(controller.characterPreviewer.characterTransform.gameObject, "model", models));
		// The enemy's details show in their container.
		foreach (UILabel label in new[] { controller.enemyNameLabel, controller.enemyDescriptionLabel, controller.enemyFactionLabel, controller.enemyDamageLabel, controller.enemyStat2Label, controller.enemyStat3Label, controller.enemyFirstAppearance })
		{
			label.transform.parent = controller.detailContainer.transform;
		}
		controller.enemyCounter.text = "{0}/{1}";
		controller.enemyFirstAppearance.text = "First seen: {0}";
	}

	/// <summary>
	/// The relic inventory: a filter tab for each kind of relic, the list's row item (two relics a
	/// row, each a button), the shown relic's details in their container with its sell button.
	/// </summary>
	private static void RelicInventory(GameObject root, RelicInventoryController controller)
	{
		List<RelicInventoryFilter> filters = new List<RelicInventoryFilter>();
		foreach (RelicInventoryController.RelicFilter kind in Enum.GetValues(typeof(RelicInventoryController.RelicFilter)))
		{
			RelicInventoryFilter filter = Add<RelicInventoryFilter>(Child(root, kind.ToString().ToLowerInvariant() + "Filter"));
			filter.filter = kind;
			filter.OnSprite.SetActive(false);
			filter.buttonLabel.text = "{0}";
			Wire(filter.gameObject, controller, "OnFilterButton");
			filters.Add(filter);
		}
		controller.filterButtons = filters.ToArray();

		RelicInventoryItem row = ListPrefab<RelicInventoryItem>(root, controller.table, "RelicRow");
		row.items = new RelicInventoryItem.ItemData[2];
		string[] handlers = { "OnFirstRelicClick", "OnSecondRelicClick" };
		for (int i = 0; i < row.items.Length; i++)
		{
			GameObject item = Child(row.gameObject, "relic" + (i + 1));
			row.items[i] = new RelicInventoryItem.ItemData
			{
				root = item,
				relicProxy = Add<RelicPrefabSwitch>(Child(item, "relicProxy")),
				nameLabel = Child(item, "nameLabel").AddComponent<UILabel>(),
				descriptionLabel = Child(item, "descriptionLabel").AddComponent<UILabel>(),
				typeLabel = Child(item, "typeLabel").AddComponent<UILabel>(),
				levelReqLabel = Child(item, "levelReqLabel").AddComponent<UILabel>(),
				lockedIconSprite = Child(item, "lockedIconSprite"),
				selectedSprite = Child(item, "selectedSprite"),
				heroProxy = Add<PrefabProxy>(Child(item, "heroProxy")),
				towerProxy = Child(item, "towerProxy"),
				towerIcon = Child(item, "towerIcon").AddComponent<UISprite>(),
			};
			row.items[i].levelReqLabel.text = "{0}";
			Wire(item, row, handlers[i]);
		}

		foreach (UILabel label in new[] { controller.relicTypeLabel, controller.relicNameLabel, controller.relicDescriptionLabel, controller.relicEquippedLabel, controller.relicPriceLabel, controller.relicLevelRequirement })
		{
			label.transform.parent = controller.detailsContainer.transform;
		}
		Wire(Child(controller.detailsContainer, "sellButton"), controller, "OnRelicSell");
		controller.relicEquippedLabel.text = "Equipped by {0}";
		controller.relicCounter.text = "{0}/{1}";
	}

	/// <summary>The settings popup: the account buttons (each in the container of its account state) and the labels' formats.</summary>
	private static void Settings(SettingsPopUpController controller)
	{
		controller.fbLogoutButton.transform.parent = controller.fbAccountButtonContainer.transform;
		controller.guestLogoutButton.transform.parent = controller.guestAccountButtonContainer.transform;
		controller.upgradeAccountButton.transform.parent = controller.guestAccountButtonContainer.transform;
		Wire(controller.fbLogoutButton, controller, "Logout");
		Wire(controller.guestLogoutButton, controller, "Logout");
		Wire(controller.upgradeAccountButton, controller, "UpgradeAccount");
		controller.appVersionLabel.text = "Version {0}";
		controller.dmVersionLabel.text = "Data {0}";
		controller.userIdLabel.text = "ID {0}";
		controller.userNameLabel.text = "{0}";
		controller.environmentLabel.text = "{0}";
	}

	/// <summary>
	/// A user's profile: the deck's hero slots and the buttons that show the other side's deck.
	/// </summary>
	private static void UserProfilePopup(UserProfilePopUpController controller)
	{
		controller.heroDeckControllers = Items<HeroDeckContainerController>(controller.gameObject, "deckSlot", HeroSlots);
		Wire(controller.switchLightContainer, controller, "SwitchForceSide");
		Wire(controller.switchDarkContainer, controller, "SwitchForceSide");
		controller.achievementsCounterLabel.text = "{0}/{1}";
	}

	/// <summary>The difficulties a mission has.</summary>
	private static int MaxDifficulty
	{
		get { return ClientDataModel.current.missionsControlVarsDM.maxDifficultyLevel; }
	}

	/// <summary>The hero slots of a deck (the third is the last one sold).</summary>
	private const int HeroSlots = 3;

	/// <summary>The relic slots of a hero or a tower class.</summary>
	private const int RelicSlotCount = 3;

	/// <summary>Relic slots relicSlot1 … (positions from 0), each a button calling the handler.</summary>
	private static RelicSlotController[] RelicSlots(GameObject root, MonoBehaviour controller, string handler)
	{
		RelicSlotController[] slots = Items<RelicSlotController>(root, "relicSlot", RelicSlotCount);
		for (int i = 0; i < slots.Length; i++)
		{
			slots[i].index = i;
			Wire(slots[i].gameObject, controller, handler);
		}
		return slots;
	}

	/// <summary>Makes a list's item placeholder the item prefab, with its script.</summary>
	private static T ListPrefab<T>(GameObject root, ScrollableList list, string name) where T : Component
	{
		return Prefab<T>(root, list.listItemPrefab.gameObject, name);
	}

	// ---- Building blocks ----

	/// <summary>Children name1 … nameN.</summary>
	private static GameObject[] Children(GameObject parent, string name, int count)
	{
		GameObject[] children = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			children[i] = Child(parent, name + (i + 1));
		}
		return children;
	}

	/// <summary>Scripts on children name1 … nameN, as the scene holds them.</summary>
	private static T[] Items<T>(GameObject parent, string name, int count) where T : Component
	{
		T[] items = new T[count];
		for (int i = 0; i < count; i++)
		{
			items[i] = Add<T>(Child(parent, name + (i + 1)));
		}
		return items;
	}

	/// <summary>Removes the placeholder a reference got where the scene holds another object or none.</summary>
	private static void Drop(Component placeholder)
	{
		UnityEngine.Object.DestroyImmediate(placeholder.gameObject);
	}
}
