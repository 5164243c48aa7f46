using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameRun;

public class MenuTests : GameTest
{
	/// Screen points of the planet map's first and second planets (the planet camera looks at the running
	/// event's planet, which comes before them).
	static readonly Vector3 firstPlanet = new Vector3(754f, 320f, 0f);
	static readonly Vector3 secondPlanet = new Vector3(940f, 320f, 0f);
	readonly List<string> scenesLoaded = new List<string>();

	/// Starts each test from an empty engine with no persistent data, and the game's streaming assets with
	/// serverUrl naming this test's port.
	public MenuTests() : base("game-menu-tests")
	{
	}

	/// Touches a screen point as the player's tap does: pressed one frame, released the next.
	static void Tap(Vector3 point)
	{
		Input.mousePosition = point;
		Input.SetMouseButton(0, true);
		EngineHost.RunFrame();
		Input.SetMouseButton(0, false);
		EngineHost.RunFrame();
	}

	/// Plays the game from the splash scene until side selection (the server's user has ended the
	/// tutorial); the mission scene is asked for but not built (the battle is not part of the menus).
	void Boot()
	{
		StartServer();
		SceneTable.Install();
		Func<string, GameObject> table = EngineHost.sceneFactory;
		EngineHost.sceneFactory = name =>
		{
			scenesLoaded.Add(name);
			return name == SceneRegistry.SwtdGame.ToString() ? null : table(name);
		};
		EngineHost.LoadScene(SceneRegistry.SplashScene.ToString());
		WaitForScreen(SceneRegistry.SideSelectionScene);
	}

	/// From the planet map: the first planet, landed on, and its first mission's pre-battle screen.
	void ToPreBattle()
	{
		Tap(firstPlanet);
		Click(Scene<PlanetSelectionController>(SceneRegistry.PlanetSelectionScene).planetLandButton.gameObject);
		WaitForScreen(SceneRegistry.StageSelectionScene);
		Click(Markers()[0].gameObject);
		WaitForScreen(SceneRegistry.PreBattleFirstScene);
	}

	/// A button of the main menu, which the planet map holds.
	void MainMenu(string button)
	{
		Click(SceneRegistry.PlanetSelectionScene, "mainMenu/" + button);
	}

	static StageMarkerController[] Markers()
	{
		return SceneRoot(SceneRegistry.StageSelectionScene).GetComponentsInChildren<StageMarkerController>();
	}

	static HeroInstance ServerHero(GameServer.Server server)
	{
		return server.Account.Profile.heroes.Values.Single();
	}

	[Fact]
	public void PlanetMapAndStageMapShowTheDataModelsPlanetsAndMissionsWithTheLockedOnesLocked()
	{
		Boot();
		PickLightSideAndGoToPlanets();

		PlanetSelectionController map = Scene<PlanetSelectionController>(SceneRegistry.PlanetSelectionScene);
		PlanetSelectionListItemController[] planets = map.planetsUIContainer.GetComponentsInChildren<PlanetSelectionListItemController>();
		Assert.Equal(new[] { "Outpost Verdan", "Frost Reach" }, planets.Select(p => p.nameLabel.text));
		Assert.True(planets[0].unlockedContainer.activeSelf);
		Assert.True(planets[1].lockedContainer.activeSelf);
		Assert.False(planets[1].unlockedContainer.activeSelf);
		Assert.Equal("0 / 6", planets[1].lockedByStarsLabel.text);

		// The locked planet can be looked at but not landed on.
		Tap(secondPlanet);
		Assert.Equal("Frost Reach", map.planetName.text);
		Assert.False(map.planetLandButton.isEnabled);
		// The camera's move to the planet ends before another planet takes a tap.
		RunFrames(40);
		Tap(firstPlanet);
		Assert.Equal("Outpost Verdan", map.planetName.text);
		Assert.True(map.planetLandButton.isEnabled);

		Click(map.planetLandButton.gameObject);
		WaitForScreen(SceneRegistry.StageSelectionScene);
		StageMarkerController[] markers = Markers();
		Assert.Equal(new[] { "C01W01M01", "C01W01M02", "C01W01M03" }, markers.Select(m => m.missionId));
		Assert.Equal(new[] { true, false, false }, markers.Select(m => m.collider.enabled));
		Assert.Equal(new[] { true, false, false }, markers.Select(m => m.levelContainer.activeSelf));
		Assert.False(UICamera.Click(markers[1].gameObject));
	}

	[Fact]
	public void PreBattlePicksDifficultyHeroesAndConsumablesAndBoostersAndStartsTheMission()
	{
		Boot();
		PickLightSideAndGoToPlanets();
		ToPreBattle();

		// Only the first difficulty is open on a mission never won.
		PreBattleFirstController first = Scene<PreBattleFirstController>(SceneRegistry.PreBattleFirstScene);
		Assert.Equal("The Landing", first.missionName.text);
		Assert.True(first.difficultySlots[0].selected);
		Assert.False(UICamera.Click(first.difficultySlots[1].gameObject));
		Click(SceneRegistry.PreBattleFirstScene, "continueClick");

		// The deck: the side's first hero, the slots the user has not bought locked.
		WaitForScreen(SceneRegistry.PreBattleSecondScene);
		PreBattleSecondController second = Scene<PreBattleSecondController>(SceneRegistry.PreBattleSecondScene);
		Assert.Equal("Commander Vale", second.characters[0].selectedHeroView.nameLabel.text);
		Assert.True(second.characters[1].lockedViewGameObject.activeSelf);

		// The hero's slot opens the collection to change the hero or equip its relics.
		Click(second.characters[0].gameObject);
		WaitForScreen(SceneRegistry.GachaScene);
		GachaController equip = Scene<GachaController>(SceneRegistry.GachaScene);
		Assert.Equal("Remove", equip.selectHeroLabel.text);
		Click(equip.relicSlots[0].gameObject);
		WaitForPopup(SceneRegistry.RelicSelectionPopUpScene);
		Click(SceneRegistry.RelicSelectionPopUpScene, "selectButton");
		Click(SceneRegistry.GachaScene, "backButton");
		WaitForScreen(SceneRegistry.PreBattleSecondScene);
		Assert.Single(ServerHero(server).relics);
		Click(Scene<PreBattleSecondController>(SceneRegistry.PreBattleSecondScene).nextButton.gameObject);

		// The boosters: the consumables owned, one more bought in the shop, a passive item picked
		// for its credits.
		WaitForScreen(SceneRegistry.PreBattleThirdScene);
		PreBattleThirdController third = Scene<PreBattleThirdController>(SceneRegistry.PreBattleThirdScene);
		Assert.Equal(new[] { "2", "1" }, third.activeBoosters.Select(b => b.quantityLabel.text));
		Click(SceneRegistry.PreBattleThirdScene, "consumable1/shopButton");
		WaitForPopup(SceneRegistry.PreBattleShopPopUpScene);
		Click(SceneRoot(SceneRegistry.PreBattleShopPopUpScene).GetComponentInChildren<ConsumableShopListItem>().purchaseOfferButton.gameObject);
		ConfirmPopup(SceneRegistry.PopUpScene);
		Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.PreBattleShopPopUpScene) == null), "the shop never closed");
		ConfirmPopup(SceneRegistry.PopUpScene);
		Assert.True(RunFramesUntil(() => third.activeBoosters[0].quantityLabel.text == "3"), "the bought consumable never showed");
		Click(third.passiveBoosters[0].gameObject);
		Assert.True(third.passiveBoosters[0].isSelected);
		Click(SceneRegistry.PreBattleThirdScene, "startButton");

		Assert.True(RunFramesUntil(() => scenesLoaded.Contains(SceneRegistry.SwtdGame.ToString())), "the mission scene was never asked for");
		MiniGameSceneController.Model mission = (MiniGameSceneController.Model)SceneTransitionManager.CurrentSceneDM;
		Assert.Equal("C01W01M01", mission.missionId);
		Assert.Equal(1, mission.difficulty);
		Assert.Equal(new[] { "PI_CREDITS" }, mission.selectedPassiveItems);
		// The server sold the consumable and began the mission: its energy and the passive item's
		// credits are taken.
		Assert.Equal(3, server.Account.Profile.currencies["CONS_BOMB"]);
		Assert.Equal(4, server.Account.Profile.currencies["playingEnergy"]);
		Assert.Equal(500 - 100 - 50, server.Account.Profile.currencies["softCurrency"]);
		Assert.Equal(new[] { ServerHero(server).id }, server.Account.Profile.decks.lightSide);
	}

	[Fact]
	public void ChampionShowsItsDetailsEquipsAndUnequipsARelicAndTheDeckShowsIt()
	{
		Boot();
		PickLightSideAndGoToPlanets();

		MainMenu("heroesButton");
		WaitForScreen(SceneRegistry.GachaScene);
		Click(Scene<GachaController>(SceneRegistry.GachaScene).editHeroButton.gameObject);
		WaitForScreen(SceneRegistry.ChampionDetailsScene);
		ChampionDetailsController details = Scene<ChampionDetailsController>(SceneRegistry.ChampionDetailsScene);
		Assert.Equal("20", details.atkLabel.text);
		Assert.Equal("200", details.hpLabel.text);
		Assert.Equal("Blast", details.skillNameLabel.text);

		// Equip: the relic shows in its slot and its bonus in the stats; leaving saves it.
		Click(details.relicSlots[0].gameObject);
		WaitForPopup(SceneRegistry.RelicSelectionPopUpScene);
		Click(SceneRegistry.RelicSelectionPopUpScene, "selectButton");
		Assert.Equal("Sharp Lens", details.relicSlots[0].nameLabel.text);
		Assert.Equal("21", details.atkLabel.text);
		Click(SceneRegistry.ChampionDetailsScene, "backButton");
		WaitForScreen(SceneRegistry.GachaScene);
		RelicEquipSlot equipped = ServerHero(server).relics.Single();
		Assert.Equal("RL_H_DMG_1", server.Account.Profile.relics[equipped.relicId].relicId);
		Assert.Equal(0, equipped.position);

		// Unequip: the same slot offers to take it off.
		Click(Scene<GachaController>(SceneRegistry.GachaScene).editHeroButton.gameObject);
		WaitForScreen(SceneRegistry.ChampionDetailsScene);
		details = Scene<ChampionDetailsController>(SceneRegistry.ChampionDetailsScene);
		Assert.Equal("Sharp Lens", details.relicSlots[0].nameLabel.text);
		Click(details.relicSlots[0].gameObject);
		WaitForPopup(SceneRegistry.RelicSelectionPopUpScene);
		Assert.Equal("Unequip", Scene<RelicSelectionPopUpController>(SceneRegistry.RelicSelectionPopUpScene).selectButtonLabel.text);
		Click(SceneRegistry.RelicSelectionPopUpScene, "selectButton");
		Assert.Equal("Empty slot", details.relicSlots[0].nameLabel.text);
		Click(SceneRegistry.ChampionDetailsScene, "homeButton");
		WaitForScreen(SceneRegistry.PlanetSelectionScene);
		Assert.Empty(ServerHero(server).relics);

		// The deck, as the user's profile shows it: the hero, then the locked slots.
		MainMenu("userProfileButton");
		Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.UserProfilePopUpScene) != null), "no profile");
		RunFrames(2);
		HeroDeckContainerController[] deck = Scene<UserProfilePopUpController>(SceneRegistry.UserProfilePopUpScene).heroDeckControllers;
		Assert.Equal(new[] { true, false, false }, deck.Select(slot => slot.heroProxy.gameObject.activeSelf));
		Assert.Equal(new[] { false, true, true }, deck.Select(slot => slot.lockSprite.activeSelf));
	}

	[Fact]
	public void FastLevelUpTakesItsCrystalsAndIsRefusedWhenTheyAreShort()
	{
		Boot();
		PickLightSideAndGoToPlanets();
		MainMenu("heroesButton");
		WaitForScreen(SceneRegistry.GachaScene);

		// No crystals yet: to the level cap (23 crystals) is refused, the crystal store is offered and
		// nothing is asked of the server.
		FastLevelUpPopUpSceneController popup = OpenFastLevelUp();
		Assert.Equal(new[] { "4", "17", "23" }, new[] { popup.levelUpButton1, popup.levelUpButton2, popup.levelUpButton3 }.Select(b => b.GetComponent<FastLevelUpButtonController>().normalCostLabel.text));
		Click(popup.levelUpButton3);
		Click(SceneRegistry.FastLevelUpPopUpScene, "rightButton");
		Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.HardCurrencyPurchasePopUpScene) != null), "no crystal store");
		Assert.Equal(1, ServerHero(server).level);

		// The first mission won with three stars (on the server, as a battle would): its achievements'
		// rewards wait in the inbox, 50 crystals among them, which the client counts once accepted.
		GameServer.ClientSession session = new GameServer.ClientSession();
		server.Account.BeginMission(session, new MissionBeginRequest { missionId = "C01W01M01", difficulty = 1, deck = new string[0] });
		server.Account.CompleteMission(session, new MissionCompleteRequest { missionId = "C01W01M01", missionResult = MissionResult.WIN });
		ClickMainMenu("inboxButton");
		GameObject inbox = WaitForPopup(SceneRegistry.InboxPopUpScene);
		Assert.True(RunFramesUntil(() => inbox.GetComponentsInChildren<InboxListItemController>().Length == 4), "the inbox never listed the rewards");
		Click(SceneRegistry.InboxPopUpScene, "acceptAllButton");
		Assert.True(RunFramesUntil(() => Profile.hardCurrentyAmount == 50), "the crystals never reached the client");

		// To the level cap, confirmed: the server takes its crystals, and the client reads what is left.
		MainMenu("heroesButton");
		WaitForScreen(SceneRegistry.GachaScene);
		Click(OpenFastLevelUp().levelUpButton3);
		Click(SceneRegistry.FastLevelUpPopUpScene, "rightButton");
		ConfirmPopup(SceneRegistry.PopUpScene);
		Assert.True(RunFramesUntil(() => ServerHero(server).level == 5 && Profile.hardCurrentyAmount == 27), "the hero never levelled up");
		Assert.Equal(27, server.Account.Profile.currencies["virtualCoin"]);
		Assert.True(RunFramesUntil(() => Scene<GachaController>(SceneRegistry.GachaScene).levelLabel.text == "5/5"), "the collection never showed the new level");
	}

	/// Opens the shown hero's fast level-up from the hero collection, until its prices show.
	static FastLevelUpPopUpSceneController OpenFastLevelUp()
	{
		Click(Scene<GachaController>(SceneRegistry.GachaScene).fastLevelUpButton.gameObject);
		WaitForPopup(SceneRegistry.FastLevelUpPopUpScene);
		FastLevelUpPopUpSceneController popup = Scene<FastLevelUpPopUpSceneController>(SceneRegistry.FastLevelUpPopUpScene);
		Assert.True(RunFramesUntil(() => popup.levelUpButton1.GetComponent<FastLevelUpButtonController>().datamodel != null));
		return popup;
	}

	[Fact]
	public void TowersShowTheirLevelAndDetailsAndARelicUpgradesATowerClass()
	{
		Boot();
		PickLightSideAndGoToPlanets();

		MainMenu("towersButton");
		WaitForScreen(SceneRegistry.TowerUpgradeScene);
		TowerUpgradeController towers = Scene<TowerUpgradeController>(SceneRegistry.TowerUpgradeScene);
		Assert.Equal("1/5", towers.levelProgressLabel.text);
		Assert.Equal(new[] { "Laser Tower", "Barracks", "Mortar" }, towers.icons.Select(i => i.nameLabel.text));
		Click(towers.icons[0].gameObject);

		WaitForScreen(SceneRegistry.TowerDetailScene);
		TowerDetailController detail = Scene<TowerDetailController>(SceneRegistry.TowerDetailScene);
		Assert.Equal(new[] { "Laser Tower", "Heavy Laser Tower" }, detail.towerIcons.Select(i => i.nameLabel.text));
		Assert.Equal(new[] { "10", "18" }, detail.damageLabels.Select(l => l.text));
		Assert.Equal(new[] { "1.00", "1.20" }, detail.atkSpeedLabels.Select(l => l.text));
		Assert.Equal(Color.white, detail.damageLabels[1].color);

		Click(detail.relicSlots[0].gameObject);
		WaitForPopup(SceneRegistry.RelicSelectionPopUpScene);
		Click(SceneRegistry.RelicSelectionPopUpScene, "selectButton");
		Assert.Equal("Power Cell", detail.relicSlots[0].nameLabel.text);
		Assert.Equal("1/3", detail.relicsCounter.text);
		Assert.Equal("18", detail.damageLabels[1].text);
		Assert.Equal(Color.yellow, detail.damageLabels[1].color);

		// Leaving the towers saves the class's relics.
		Click(SceneRegistry.TowerDetailScene, "backButton");
		WaitForScreen(SceneRegistry.TowerUpgradeScene);
		Click(SceneRegistry.TowerUpgradeScene, "backButton");
		WaitForScreen(SceneRegistry.PlanetSelectionScene);
		TowerClassInfo range = server.Account.Profile.towers[ForceSide.LIGHT_SIDE].towers.Single(t => t.id == TowerClass.RANGE);
		Assert.Equal("RL_T_DMG_1", server.Account.Profile.relics[range.relics.Single().relicId].relicId);
	}

	[Fact]
	public void BarracksDetailsShowTheirTroopersStats()
	{
		Boot();
		PickLightSideAndGoToPlanets();
		MainMenu("towersButton");
		WaitForScreen(SceneRegistry.TowerUpgradeScene);
		Click(Scene<TowerUpgradeController>(SceneRegistry.TowerUpgradeScene).icons[1].gameObject);

		// A trooper's damage, and its health where a turret shows its range.
		WaitForScreen(SceneRegistry.TowerDetailScene);
		TowerDetailController detail = Scene<TowerDetailController>(SceneRegistry.TowerDetailScene);
		Assert.Equal(new[] { "Barracks", "Fortified Barracks" }, detail.towerIcons.Select(i => i.nameLabel.text));
		Assert.Equal(new[] { "4", "6" }, detail.damageLabels.Select(l => l.text));
		Assert.Equal(new[] { "60", "90" }, detail.rangeLabels.Select(l => l.text));
	}

	[Fact]
	public void ProfileShowsTheSettingsAndTheUsersProfile()
	{
		Boot();
		PickLightSideAndGoToPlanets();

		MainMenu("settingsButton");
		WaitForPopup(SceneRegistry.SettingsPopUpScene);
		SettingsPopUpController settings = Scene<SettingsPopUpController>(SceneRegistry.SettingsPopUpScene);
		Assert.Equal("ID 10000001", settings.userIdLabel.text);
		Assert.Equal("Guest10000001", settings.userNameLabel.text);
		Assert.True(settings.guestAccountButtonContainer.activeSelf);
		Assert.False(settings.debugButton.activeSelf);
		Click(SceneRegistry.SettingsPopUpScene, "dismissButton");
		Assert.Equal(0, PopupManager.PopupCount);

		MainMenu("userProfileButton");
		WaitForPopup(SceneRegistry.UserProfilePopUpScene);
		UserProfilePopUpController profile = Scene<UserProfilePopUpController>(SceneRegistry.UserProfilePopUpScene);
		Assert.Equal("Guest10000001", profile.userNameLabel.text);
		Assert.Equal("1", profile.userRankLabel.text);
	}

	[Fact]
	public void SideSelectionMovesTheUserToTheSideWithItsFirstHeroAndPlanets()
	{
		Boot();

		Click(SceneRegistry.SideSelectionScene, "continueDarkButton");
		SeeFirstHero();
		Assert.Equal(ForceSide.DARK_SIDE, server.Account.Profile.basicUserData.currentForceSide);
		Assert.Equal("HD0004", ServerHero(server).heroId);
		Assert.Equal(new[] { ServerHero(server).id }, server.Account.Profile.decks.darkSide);
		Assert.Equal("Warden Kor", Scene<GachaResultsController>(SceneRegistry.GachaResultsScene).heroNameLabel.text);
		Assert.Equal(ForceSide.DARK_SIDE, Profile.currentSide);

		Click(Scene<GachaResultsController>(SceneRegistry.GachaResultsScene).continueButton.gameObject);
		WaitForScreen(SceneRegistry.PlanetSelectionScene);
		PlanetSelectionController map = Scene<PlanetSelectionController>(SceneRegistry.PlanetSelectionScene);
		Assert.Equal(new[] { "Fort Kessar" }, map.planetsUIContainer.GetComponentsInChildren<PlanetSelectionListItemController>().Select(p => p.nameLabel.text));
	}

	[Fact]
	public void ChangeNameRejectsAnEmptyPromptShortOrRefusedNameAndKeepsAGoodOne()
	{
		Boot();
		PickLightSideAndGoToPlanets();
		// The popup the tutorial's name step opens.
		PopupManager.ShowPopup(SceneRegistry.ChangeNamePopUpScene.EmptyModel());
		WaitForPopup(SceneRegistry.ChangeNamePopUpScene);
		ChangeNamePopUpController popup = Scene<ChangeNamePopUpController>(SceneRegistry.ChangeNamePopUpScene);
		RunFrames(1);
		Assert.Equal("Choose your name", popup.nameLabel.text);

		var cases = new[]
		{
			(name: "", message: "The name must be 3 to 12 characters long."),
			(name: "Choose your name", message: "Use only letters and numbers."),
			(name: "Al", message: "The name must be 3 to 12 characters long."),
			// Refused by the server: its characters.
			(name: "Nova!", message: "Use only letters and numbers."),
		};
		foreach (var refused in cases)
		{
			popup.textInput.value = refused.name;
			Click(popup.okButton);
			Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.PopUpScene) != null), "no error for '" + refused.name + "'");
			Assert.Equal("Invalid name", PopupManager.CurrentPopupDM.title);
			Assert.Equal(refused.message, PopupManager.CurrentPopupDM.message);
			Assert.False(popup.okButton.activeSelf);
			Click(SceneRegistry.PopUpScene, "rightButton");
			Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.PopUpScene) == null));
			Assert.True(popup.okButton.activeSelf);
			Assert.Equal("Guest10000001", server.Account.Profile.basicUserData.name);
		}

		popup.textInput.value = "Nova";
		Click(popup.okButton);
		Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.PopUpScene) != null), "no welcome");
		Assert.Equal("Welcome aboard, Nova!", PopupManager.CurrentPopupDM.message);
		Assert.Equal("Nova", server.Account.Profile.basicUserData.name);
	}

	[Fact]
	public void EnemyCollectionListsTheEnemiesMet()
	{
		Boot();
		// Met in battles: three of the four enemies of the other side.
		server.Account.Profile.enemiesCollection = new[] { "EN_TROOPER", "EN_ROBOT", "EN_SCOUT" };
		PickLightSideAndGoToPlanets();

		MainMenu("enemiesButton");
		WaitForScreen(SceneRegistry.EnemyCollectionScene);
		EnemyCollectionController collection = Scene<EnemyCollectionController>(SceneRegistry.EnemyCollectionScene);
		Assert.Equal("3/4", collection.enemyCounter.text);
		Assert.False(collection.emptyLabel.activeSelf);
		List<EnemyCollectionItemController> rows = collection.table.GetListItemInstances().Select(t => t.GetComponent<EnemyCollectionItemController>()).ToList();
		Assert.Equal(2, rows.Count);
		Assert.Equal(new[] { "Trooper", "Battle Robot" }, rows[0].items.Select(i => i.nameLabel.text));
		Assert.Equal("Scout Flyer", rows[1].items[0].nameLabel.text);
		Assert.False(rows[1].items[1].root.activeSelf);
		Assert.Equal("Trooper", collection.enemyNameLabel.text);

		Click(rows[0].items[1].root);
		Assert.Equal("Battle Robot", collection.enemyNameLabel.text);
		Assert.True(rows[0].items[1].selectedSprite.activeSelf);
		Assert.False(rows[0].items[0].selectedSprite.activeSelf);
		// The flyer comes first in the planet's second mission.
		Click(rows[1].items[0].root);
		Assert.Equal("First seen: 1-2", collection.enemyFirstAppearance.text);
	}
}
