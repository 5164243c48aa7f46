using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// The minigame: a battle from its start to its ending popup, the banner of the difficulty a win
/// unlocks, the rule of that unlock on the client and the server, the ending popup's stars, and the
/// minigame scene opened by its name as a developer does.
public class MiniGameTests : GameTest
{
	const string MissionId = "C01W01M01";

	public MiniGameTests() : base("game-minigame-tests")
	{
	}

	public override void Dispose()
	{
		base.Dispose();
		// What the booted game kept on the device goes with it.
		if (server != null)
		{
			GameRun.ClearStorages();
		}
	}

	/// Boots a player who has finished the tutorial on the light side, up to side selection.
	void Boot()
	{
		StartServer();
		server.Account.ChangeForceSide(new UserChangeForceSideRequest { forceSide = ForceSide.LIGHT_SIDE });
		BootToSideSelection();
	}

	/// Ends the mission begun with the result and no life lost, through the escape rules as the battle
	/// does; whether the client then holds the next difficulty as unlocked.
	static bool End(MissionResult result)
	{
		AsyncResult<MissionCompletePayload> ended = new EscapeRuleBook().EndMission(MissionId, result, new Dictionary<string, HeroKills>(),
			new Dictionary<TowerClass, TowerKills>(), new Dictionary<string, ConsumableKills>(), new List<string>(), new List<TowerPlacement>(),
			new List<TowerPlacement>(), new Dictionary<string, int>(), new List<string>(), new Dictionary<string, UpgradedTowerSpots>(), 0);
		Assert.True(GameRun.RunFramesUntil(() => ended.isDone), "the server never ended the mission");
		return Singleton<UserProfileManager>.instance.GetUnlockedNextDifficulty();
	}

	int OpenDifficulty
	{
		get { return server.Account.OpenDifficulty(ClientDataModel.current.missionsDM[MissionId]); }
	}

	[Fact]
	public void AWinWithEveryStarShowsTheEndingPopupThenTheBannerOfTheDifficultyItUnlocks()
	{
		Boot();
		GameRun.StartMission(MissionId);
		GameRun.BuildRangeTower("towerPoint0");
		GameRun.BuildRangeTower("towerPoint2");
		GameRun.CallFirstWave();

		// The waves come; each new enemy's card closes; the defence holds and the mission is won.
		Assert.True(GameRun.RunFramesUntil(() =>
		{
			GameObject card = GameObject.Find("NewEnemyPopUpScene/leftButton");
			if (card != null)
			{
				GameRun.Click(card);
			}
			return GameRun.SceneRoot(SceneRegistry.MiniGameEndingPopUpScene) != null;
		}, 30 * 180), "the battle never ended");
		MiniGameEndingPopUpController ending = GameRun.WaitForPopup(SceneRegistry.MiniGameEndingPopUpScene).GetComponent<MiniGameEndingPopUpController>();
		Assert.Equal("Victory!", ending.title.text);
		Assert.True(GameRun.RunFramesUntil(() => MiniGameEndingPopUpController.starsAnimationCompleted));
		Assert.True(ending.animator.GetCurrentAnimatorStateInfo(0).IsName("stars3"));

		// Over it, the banner names the difficulty now open, for its time on screen.
		GameObject banner = GameRun.WaitForPopup(SceneRegistry.MiniGameDifficultyUnlockedPopUpScene);
		Assert.Equal("Hard", banner.GetComponent<MiniGameDifficultyUnlockedPopUpController>().message.text);
		GameRun.RunFrames((int)(MiniGameScenes.BannerTime * 30) - 10);
		Assert.NotNull(GameRun.SceneRoot(SceneRegistry.MiniGameDifficultyUnlockedPopUpScene));
		Assert.True(GameRun.RunFramesUntil(() => GameRun.SceneRoot(SceneRegistry.MiniGameDifficultyUnlockedPopUpScene) == null, 90));

		MissionProgress progress = server.Account.Profile.missions[MissionId];
		Assert.Equal(1, progress.difficulty);
		Assert.Equal(StarsAmount.THREE, progress.starsAmount);
		Assert.Equal(2, OpenDifficulty);
	}

	[Fact]
	public void TheNextDifficultyUnlocksOnceOnAWinWithEveryStarBelowTheLastDifficulty()
	{
		Boot();
		var plays = new[]
		{
			(difficulty: 1, result: MissionResult.WIN, unlocked: true, open: 2),
			// Won again with every star: already open, no banner.
			(difficulty: 1, result: MissionResult.WIN, unlocked: false, open: 2),
			(difficulty: 2, result: MissionResult.LOSE, unlocked: false, open: 2),
			// Won on a difficulty above the record's.
			(difficulty: 2, result: MissionResult.WIN, unlocked: true, open: 3),
			// The last difficulty opens nothing more.
			(difficulty: 3, result: MissionResult.WIN, unlocked: false, open: 3),
		};
		foreach (var play in plays)
		{
			GameRun.BeginMission(MissionId, play.difficulty);
			Assert.Equal(play.unlocked, End(play.result));
			Assert.Equal(play.open, OpenDifficulty);
		}
	}

	[Fact]
	public void AWinWithoutEveryStarKeepsTheNextDifficultyClosedUntilItsStarsAreAllWon()
	{
		Boot();
		// A win of the first difficulty that lost lives: two stars.
		server.Account.Profile.missions[MissionId] = new MissionProgress { id = MissionId, difficulty = 1, starsAmount = StarsAmount.TWO, forceSide = ForceSide.LIGHT_SIDE };
		GameRun.Profile.missions[MissionId] = new MissionProgress { id = MissionId, difficulty = 1, starsAmount = StarsAmount.TWO, forceSide = ForceSide.LIGHT_SIDE };
		Assert.Equal(1, OpenDifficulty);
		foreach (int difficulty in new[] { 2, 0, 4 })
		{
			Assert.Throws<GameServer.Refusal>(() => server.Account.BeginMission(new GameServer.ClientSession(),
				new MissionBeginRequest { missionId = MissionId, difficulty = difficulty, deck = new string[0] }));
		}

		// The same difficulty won again with every star opens the next.
		GameRun.BeginMission(MissionId, 1);
		Assert.True(End(MissionResult.WIN));
		Assert.Equal(2, OpenDifficulty);
	}

	[Fact]
	public void TheEndingPopupPlaysTheStarsWonAndClosesAtOnceForACountWithNoAnimation()
	{
		SceneTable.Install();
		PopupDataModel lost = PopupDataModel.MiniGameEndPopUp("Defeat", 0, false, SceneRegistry.MiniGameEndingPopUpScene);
		PopupManager.ShowPopup(lost);
		MiniGameEndingPopUpController ending = GameRun.WaitForPopup(SceneRegistry.MiniGameEndingPopUpScene).GetComponent<MiniGameEndingPopUpController>();
		Assert.True(GameRun.RunFramesUntil(() => MiniGameEndingPopUpController.starsAnimationCompleted));
		Assert.True(ending.animator.GetCurrentAnimatorStateInfo(0).IsName("stars0"));
		Assert.Equal("Defeat", ending.title.text);
		Assert.False(ending.challengeContainer.activeSelf);
		// Its left button does nothing; the battle closes it.
		ending.OnLeftButton();
		GameRun.RunFrames(1);
		Assert.Equal(1, PopupManager.PopupCount);
		PopupManager.DestroyPopup(lost);
		Assert.True(GameRun.RunFramesUntil(() => GameRun.SceneRoot(SceneRegistry.MiniGameEndingPopUpScene) == null));

		// More stars than the animation has: the popup closes at once and its stars never complete.
		PopupManager.ShowPopup(PopupDataModel.MiniGameEndPopUp("Victory!", 4, true, SceneRegistry.MiniGameEndingPopUpScene));
		Assert.True(GameRun.RunFramesUntil(() => GameRun.SceneRoot(SceneRegistry.MiniGameEndingPopUpScene) != null));
		Assert.True(GameRun.RunFramesUntil(() => GameRun.SceneRoot(SceneRegistry.MiniGameEndingPopUpScene) == null, 30));
		Assert.Equal(0, PopupManager.PopupCount);
		Assert.False(MiniGameEndingPopUpController.starsAnimationCompleted);
	}

	[Fact]
	public void TheMinigameSceneOpenedByNamePlaysTheMissionItsFileNamesWithoutTheServer()
	{
		Boot();
		int energy = server.Account.Profile.currencies[KnownCurrency.playingEnergy.ToString()];
		EngineHost.LoadScene(SceneRegistry.MiniGameScene.ToString());
		Assert.True(GameRun.RunFramesUntil(() => WaveMarkerUI.instance != null && WaveMarkerUI.instance.waveMarkers.Count > 0, 900), "the battle never started");
		MiniGameSceneController.Model model = MiniGameManager.instance.model;
		Assert.True(model.startedFromEditor);
		Assert.Equal(MiniGameScenes.DebugMissionId, model.missionId);
		Assert.Equal(MiniGameScenes.DebugMissionId, MissionController.instance.missionDM.id);
		Assert.Equal(1, MissionController.instance.difficulty);
		// Nothing was begun on the server: no energy taken.
		Assert.Equal(energy, server.Account.Profile.currencies[KnownCurrency.playingEnergy.ToString()]);
	}
}
