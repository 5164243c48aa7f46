using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameRun;

/// The tutorial a new player's first run goes through (its two missions, the name, on to side
/// selection), the dynamic tutorials that pop up on their wave and the event's first-time help
/// pages; then the rules the tutorial's steps rest on.
public class TutorialTests : GameTest
{
	public TutorialTests() : base("game-tutorial-tests")
	{
	}

	public override void Dispose()
	{
		base.Dispose();
		ClearStorages();
	}

	static bool At(TutorialState.Step step, int frames = 900)
	{
		return RunFramesUntil(() => TutorialState.currentStep == step, frames);
	}

	/// Clicks the object at a scene path once it shows (within 30 frames); it must take the click.
	static void ClickOnceShown(string path)
	{
		RunFramesUntil(() => GameObject.Find(path) != null, 30);
		Assert.True(Click(path), path + " refused the click");
	}

	/// The tutorial dialog's message, once it shows.
	static string Dialog()
	{
		Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.TutorialDialogPopUpScene) != null), "no dialog");
		RunFrames(1);
		return SceneRoot(SceneRegistry.TutorialDialogPopUpScene).GetComponent<TutorialDialogPopupController>().message.text;
	}

	/// A touch on the map where the battle's camera shows the point, once the camera has settled.
	static void TapMapOnceSettled(Vector3 world)
	{
		// Where the camera settles.
		RunFrames(30);
		TapMap(world);
	}

	/// Taps the spot, then its menu's button and the button's confirmation.
	static void Build(string spot, string button)
	{
		TapMapOnceSettled(Spot(spot).transform.position);
		RunFrames(1);
		ClickOnceShown(SpotMenu + button);
		ClickOnceShown(SpotMenu + button + "/ConfirmButton(Clone)");
	}

	/// Boots a new player (the server's user has not played the tutorial) to the first dialog of mission A.
	void BootToMissionA()
	{
		StartServer(false);
		LoadSplash();
		Assert.True(At(TutorialState.Step.WelcomeDialog), "the tutorial never began");
		Assert.Equal("The enemy is coming. Build towers to hold the road.", Dialog());
	}

	[Fact]
	public void NewPlayerPlaysBothTutorialMissionsNamesHimselfAndGoesOnToSideSelection()
	{
		BootToMissionA();
		Assert.Equal("TUTORIA01", MiniGameManager.instance.missionDM.id);
		GameObject folder = SceneRoot(SceneRegistry.BattleScene).transform.Find("UI/ConsumablesFolder").gameObject;
		ClickOnceShown("TutorialDialogPopUpScene/rightButton");

		// Mission A: each step's dialog and arrow; a confirmation moves it on.
		Assert.True(At(TutorialState.Step.MissionA_TapTowerSlot1));
		Assert.Equal("Tap the marked spot to build there.", Dialog());
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<TutorialArrowDisplay>());
		Assert.False(folder.activeSelf);
		Build("towerPoint1", "TL/BuildButton(Clone)");
		Assert.True(At(TutorialState.Step.MissionA_TapTowerSlot2));
		Assert.Equal("Now tap the second spot.", Dialog());
		Assert.True(Spot("towerPoint1").isOccupied);
		Build("towerPoint2", "TL/BuildButton(Clone)");
		Assert.True(At(TutorialState.Step.MissionA_TapFirstWave));
		GameObject marker = WaveMarkerUI.instance.waveMarkers[0].gameObject;
		Assert.True(UICamera.Click(marker));
		RunFrames(1);
		Assert.True(UICamera.Click(marker));
		Assert.True(At(TutorialState.Step.MissionA_SelectRangeTower1, 1800), "the first wave never ended");
		TapMapOnceSettled(Spot("towerPoint1").transform.position);
		Assert.True(At(TutorialState.Step.MissionA_SellRangeTower));
		ClickOnceShown(SpotMenu + "BL/SellButton(Clone)");
		ClickOnceShown(SpotMenu + "BL/SellButton(Clone)/ConfirmButton(Clone)");
		Assert.True(At(TutorialState.Step.MissionA_TapTowerSlot3));
		Assert.True(RunFramesUntil(() => !Spot("towerPoint1").isOccupied));
		Build("towerPoint1", "BR/BuildButton(Clone)");
		Assert.True(At(TutorialState.Step.MissionA_SecondWaveFinishedSpawning, 2400), "the second wave never ended");
		Assert.IsType<SpawnerTowerEntity>(Spot("towerPoint1").occupant);
		Assert.Equal("Well done. A bigger wave is coming.", Dialog());
		ClickOnceShown("TutorialDialogPopUpScene/rightButton");

		// The third wave: the time stops for the support card, whose folder shows now.
		Assert.True(At(TutorialState.Step.MissionA_UseSupportCard, 1800));
		Assert.True(RunFramesUntil(() => MiniGameRealTime.instance.isInPause && folder.activeSelf));
		ClickOnceShown("BattleScene/UI/ConsumablesFolder");
		Assert.True(At(TutorialState.Step.MissionA_ConfirmUseSupportCard));
		ClickOnceShown("BattleScene/UI/buttonsContainer/ConsumableButton(Clone)[AB001]");
		ClickOnceShown("BattleScene/UI/buttonsContainer/ConsumableButton(Clone)[AB001]");
		Assert.True(At(TutorialState.Step.MissionA_WaitForEnemiesToDie));
		Assert.True(RunFramesUntil(() => !MiniGameRealTime.instance.isInPause));
		TapMapOnceSettled(EntityFactory.instance.characters.First(c => c.team == Entity.TEAM.ENEMY).transform.position);
		Assert.True(At(TutorialState.Step.MissionA_MissionComplete, 2400), "the third wave never ended");
		Assert.Equal("The road is safe. Mission complete!", Dialog());
		ClickOnceShown("TutorialDialogPopUpScene/rightButton");
		WaitForScreen(SceneRegistry.PostBattleResultsScene);
		Click(SceneRegistry.PostBattleResultsScene, "nextButtonAnimator");

		// Mission B, with the lent heroes: four towers, the first wave, a hero sent, its skill, the others.
		Assert.True(At(TutorialState.Step.MissionB_PrepareDefenses, 900), "mission B never began");
		Assert.Equal("TUTORIA02", MiniGameManager.instance.missionDM.id);
		Assert.Equal(TutorialMissionBController.heroIds, Arsenal.instance.currentDeck.Select(h => h.heroId).ToArray());
		Assert.False(SceneRoot(SceneRegistry.MiniGameScene).transform.Find("UI/SelectAllHeroesButton").gameObject.activeSelf);
		foreach (string spot in new[] { "towerPoint0", "towerPoint1", "towerPoint2", "towerPoint3" })
		{
			Build(spot, "TL/BuildButton(Clone)");
			RunFrames(30);
		}
		Assert.True(At(TutorialState.Step.MissionB_TapFirstWave));
		marker = WaveMarkerUI.instance.waveMarkers[0].gameObject;
		Assert.True(UICamera.Click(marker));
		RunFrames(1);
		Assert.True(UICamera.Click(marker));
		Assert.True(At(TutorialState.Step.MissionB_SpawnHero, 1800), "the first wave never ended");
		Assert.Equal("A hero has landed to help you.", Dialog());
		ClickOnceShown("TutorialDialogPopUpScene/rightButton");
		Assert.True(At(TutorialState.Step.MissionB_SelectHero));
		HeroEntity hero = EntityFactory.instance.heroes.Single();
		TapMapOnceSettled(hero.transform.position);
		Assert.True(At(TutorialState.Step.MissionB_MoveHero));
		RunFrames(90);
		TapMapOnceSettled(MissionController.instance.map.transform.TransformPoint(TutorialMissionBController.targetPos.GetPosition3D()));
		Assert.True(At(TutorialState.Step.MissionB_ActivateSkill, 1800), "the skill was never ready");
		GameObject icon = GameObject.Find("MiniGameScene/UI/HeroIcons/heroIconContainer/HeroIcon(Clone)");
		Assert.True(UICamera.Click(icon));
		RunFrames(1);
		Assert.True(UICamera.Click(icon));
		Assert.True(At(TutorialState.Step.MissionB_SpawnMoreHeroes, 1800), "the second wave never ended");
		Assert.True(RunFramesUntil(() => EntityFactory.instance.heroes.Count == 3, 300));

		// The mission won, the name: typed and sent; the welcome's OK ends the tutorial.
		Assert.True(RunFramesUntil(() => Shown(SceneRegistry.PostBattleResultsScene), 2400), "the last wave never ended");
		Assert.Equal(TutorialState.Step.NameCreation, TutorialState.currentStep);
		Click(SceneRegistry.PostBattleResultsScene, "nextButtonAnimator");
		GameObject name = WaitForPopup(SceneRegistry.ChangeNamePopUpScene);
		Assert.Equal(SceneRegistry.TutorialBeginScene.ToString(), EngineHost.currentScene);
		ChangeNamePopUpController popup = name.GetComponent<ChangeNamePopUpController>();
		popup.textInput.value = "Nova";
		Click(popup.okButton);
		WaitForPopup(SceneRegistry.PopUpScene);
		ClickOnceShown("PopUpScene/rightButton");
		WaitForScreen(SceneRegistry.SideSelectionScene);
		Assert.True(TutorialState.IsDone);
		Assert.True(server.Account.Profile.basicUserData.tutorialEnded);
		Assert.Equal("Nova", server.Account.Profile.basicUserData.name);
	}

	/// Boots a player who has ended the tutorial, on the light side, with the first planet won, and begins the mission's battle as
	/// the pre-battle screen's start does.
	void StartBattle(string missionId)
	{
		if (server == null)
		{
			StartServer();
			server.Account.ChangeForceSide(new UserChangeForceSideRequest { forceSide = ForceSide.LIGHT_SIDE });
			// The first planet won with three stars: the second one, the scouts' mission, is open.
			foreach (string won in GameServer.DataModelBuilder.CampaignMissionIds)
			{
				server.Account.Profile.missions[won] = new MissionProgress { id = won, difficulty = 1, starsAmount = StarsAmount.THREE, forceSide = ForceSide.LIGHT_SIDE };
			}
			BootToSideSelection();
		}
		StartMission(missionId);
	}

	/// The page the popup shows: the asset in its proxy.
	static string Page(DynamicTutorialPopupController popup)
	{
		return popup.prefabProxy.AssetReady ? popup.prefabProxy.Prefab.name : null;
	}

	[Fact]
	public void DynamicTutorialPopsUpOnItsWaveStepsThroughItsPagesAndIsNotShownAgain()
	{
		StartBattle("C01W02M01");
		GameObject popup = WaitForPopup(SceneRegistry.DynamicTutorialPopup);
		DynamicTutorialPopupController pages = popup.GetComponent<DynamicTutorialPopupController>();
		Assert.Equal(GameServer.DataModelBuilder.ScoutsTutorialId, ((DynamicTutorialPopupController.Model)pages.model).dynamicTutorialsDM.id);
		// The battle waits while it is up.
		Assert.True(MiniGameRealTime.instance.isInPause);
		Assert.True(RunFramesUntil(() => Page(pages) == "Scouts1"));
		Click(pages.rightButton);
		Assert.True(RunFramesUntil(() => Page(pages) == "Scouts2"));
		Assert.NotNull(SceneRoot(SceneRegistry.DynamicTutorialPopup));
		Click(pages.rightButton);
		Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.DynamicTutorialPopup) == null));
		Assert.False(MiniGameRealTime.instance.isInPause);
		Assert.True(RunFramesUntil(() => server.Account.Profile.tutorialsViewed.Contains(GameServer.DataModelBuilder.ScoutsTutorialId)));
		// Marked viewed mid-battle: the client knows it, and the build menu still shows the tower's damage.
		Assert.True(RunFramesUntil(() => Profile.tutorialsViewed.Contains(GameServer.DataModelBuilder.ScoutsTutorialId)));
		Spot("towerPoint2").OnTap();
		RunFrames(1);
		Assert.True(Click(SpotMenu + "TL/BuildButton(Clone)"));
		Assert.NotEmpty(UnityEngine.Object.FindObjectOfType<BuildableSpotDescription>().towerDamageLabel.text);

		// Viewed: the next battle of the mission (and other missions' waves) show none.
		StartBattle("C01W02M01");
		RunFrames(60);
		Assert.Null(SceneRoot(SceneRegistry.DynamicTutorialPopup));
		StartBattle("C01W01M01");
		RunFrames(60);
		Assert.Null(SceneRoot(SceneRegistry.DynamicTutorialPopup));
	}

	[Fact]
	public void FirstTimeHelpStepsThroughItsPagesInOrderAndBackAndClosesOnTheLast()
	{
		StartServerToSideSelection();
		// Opened as the event center opens it for a player who has not seen it.
		bool ok = false;
		PopupManager.ShowPopup(PopupDataModel.Ok("", "", () => ok = true, SceneRegistry.EventHowToPlayFirstTimeHelpPopUpScene));
		HowToPlayFirstTimeHelpPopUpController help = WaitForPopup(SceneRegistry.EventHowToPlayFirstTimeHelpPopUpScene).GetComponent<HowToPlayFirstTimeHelpPopUpController>();
		Assert.True(RunFramesUntil(() => help.pageCountLabel.text == "1/2"));
		// Each page shows its event screen, in the pages' order.
		HowToPlayFirstTimeHelpStepItemController[] shown = help.GetComponentsInChildren<HowToPlayFirstTimeHelpStepItemController>();
		Assert.NotEmpty(shown);
		Assert.True(RunFramesUntil(() => shown.All(page => page.prefabLoader.AssetReady)));
		Assert.True(help.nextButton.activeSelf);
		Assert.False(help.continueButton.activeSelf);

		// Back on the first page stays there; next, back and next again step in order.
		Click(SceneRegistry.EventHowToPlayFirstTimeHelpPopUpScene, "backButton");
		Assert.Equal("1/2", help.pageCountLabel.text);
		Click(help.nextButton);
		Assert.Equal("2/2", help.pageCountLabel.text);
		Assert.True(help.continueButton.activeSelf);
		Assert.False(help.nextButton.activeSelf);
		Click(SceneRegistry.EventHowToPlayFirstTimeHelpPopUpScene, "backButton");
		Assert.Equal("1/2", help.pageCountLabel.text);
		Assert.True(help.nextButton.activeSelf);
		Click(help.nextButton);
		Assert.NotNull(SceneRoot(SceneRegistry.EventHowToPlayFirstTimeHelpPopUpScene));

		// Continue on the last page is the popup's OK.
		Click(help.continueButton);
		Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.EventHowToPlayFirstTimeHelpPopUpScene) == null));
		Assert.True(ok);
	}

	void StartServerToSideSelection()
	{
		StartServer();
		BootToSideSelection();
	}

	[Fact]
	public void TutorialStepsRefuseOtherStepsActionsAndTheirDialogStaysUntilTheStepMovesOn()
	{
		BootToMissionA();
		ClickOnceShown("TutorialDialogPopUpScene/rightButton");
		Assert.True(At(TutorialState.Step.MissionA_TapTowerSlot1));
		Assert.Equal("Tap the marked spot to build there.", Dialog());
		TutorialDialogPopupController dialog = SceneRoot(SceneRegistry.TutorialDialogPopUpScene).GetComponent<TutorialDialogPopupController>();

		// The step's dialog has no continue: back does not close it.
		Click(SceneRegistry.TutorialDialogPopUpScene, "backButton");
		RunFrames(5);
		Assert.True(dialog != null);
		// Another spot than the step's takes no tap.
		TapMapOnceSettled(Spot("towerPoint2").transform.position);
		RunFrames(5);
		Assert.Equal(TutorialState.Step.MissionA_TapTowerSlot1, TutorialState.currentStep);
		Assert.Null(GameObject.Find("Game/Managers/BuildableSpotDisplay(Clone)"));

		// The step's spot: the arrow marks the ranged tower's button only.
		TapMapOnceSettled(Spot("towerPoint1").transform.position);
		Assert.True(At(TutorialState.Step.MissionA_BuildRangedTower1));
		Assert.True(RunFramesUntil(() => GameObject.Find(SpotMenu + "TL/BuildButton(Clone)/TutorialArrow(Clone)") != null, 30));
		Assert.Null(GameObject.Find(SpotMenu + "BR/BuildButton(Clone)/TutorialArrow(Clone)"));
		// The other tower's button stays disabled: it takes no click.
		Assert.False(UICamera.Click(GameObject.Find(SpotMenu + "BR/BuildButton(Clone)")));
		Assert.Equal("Choose the ranged tower.", Dialog());
		ClickOnceShown(SpotMenu + "TL/BuildButton(Clone)");
		// The dialog of the step before goes as the step moves on.
		Assert.True(RunFramesUntil(() => dialog == null));
		Assert.Equal("Tap again to build it.", Dialog());
		// The confirmation moves on by one step only (its other confirm steps are not this one).
		ClickOnceShown(SpotMenu + "TL/BuildButton(Clone)/ConfirmButton(Clone)");
		RunFrames(10);
		Assert.Equal(TutorialState.Step.MissionA_TapTowerSlot2, TutorialState.currentStep);
	}

	[Fact]
	public void SkipAsksFirstResumeKeepsTheStepSkipGoesToTheNameAndAWonMissionTakesNoSkip()
	{
		BootToMissionA();
		ClickOnceShown("TutorialDialogPopUpScene/rightButton");
		Assert.True(At(TutorialState.Step.MissionA_TapTowerSlot1));
		RunFrames(5);
		string skip = "BattleScene/UI/tutorialSkipButton";

		// Asked: the battle waits and takes no touch; resumed, it goes on from the same step.
		ClickOnceShown(skip);
		GameObject popup = WaitForPopup(SceneRegistry.PopUpScene);
		Assert.Equal("Skip the training?", PopupManager.CurrentPopupDM.title);
		Assert.True(MiniGameRealTime.instance.isInPause);
		Assert.True(InputManager.instance.shouldBlockTouchInput);
		Click(SceneRegistry.PopUpScene, "leftButton");
		Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.PopUpScene) == null));
		Assert.False(MiniGameRealTime.instance.isInPause);
		Assert.False(InputManager.instance.shouldBlockTouchInput);
		Assert.Equal(TutorialState.Step.MissionA_TapTowerSlot1, TutorialState.currentStep);

		// The mission won (the step its end sets), the skip button asks nothing.
		TutorialState.SetTutorialState(TutorialState.Step.MissionA_TransitionOut);
		ClickOnceShown(skip);
		RunFrames(10);
		Assert.Null(SceneRoot(SceneRegistry.PopUpScene));
		TutorialState.SetTutorialState(TutorialState.Step.MissionA_TapTowerSlot1);

		// Skipped: on to the tutorial's begin scene and the name; the server's tutorial is not ended yet.
		ClickOnceShown(skip);
		ConfirmPopup(SceneRegistry.PopUpScene);
		Assert.Equal(TutorialState.Step.NameCreation, TutorialState.currentStep);
		WaitForPopup(SceneRegistry.ChangeNamePopUpScene);
		Assert.Equal(SceneRegistry.TutorialBeginScene.ToString(), EngineHost.currentScene);
		Assert.False(server.Account.Profile.basicUserData.tutorialEnded);
	}
}
