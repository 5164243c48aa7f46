using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static GameRun;

/// A campaign mission from the start of its battle to the screens after it: the results screen with
/// what the server gave for the mission, the defeat, the pause, and the popups the battle shows.
public class CampaignTests : GameTest
{
	const string MissionId = "C01W01M01";

	public CampaignTests() : base("game-campaign-tests")
	{
	}

	public override void Dispose()
	{
		base.Dispose();
		// The leaderboard's test connects with Facebook: the next test's device starts as a guest's.
		FB.Logout();
		ClearStorages();
	}

	/// Boots a player who has finished the tutorial on the light side (with the side's first hero in
	/// the deck, or none).
	void Boot(bool withHero)
	{
		StartServer();
		server.Account.ChangeForceSide(new UserChangeForceSideRequest { forceSide = ForceSide.LIGHT_SIDE });
		if (!withHero)
		{
			server.Account.Profile.decks.lightSide = new string[0];
		}
		BootToSideSelection();
	}

	/// Boots the player if not yet booted, then begins the mission as the pre-battle screen's start
	/// does, up to the first wave's call.
	void StartBattle(bool withHero)
	{
		if (server == null)
		{
			Boot(withHero);
		}
		StartMission(MissionId);
	}

	/// The new enemies whose card showed in the battle, and the cards seen.
	readonly List<string> cards = new List<string>();
	readonly List<NewEnemyPopupController> shown = new List<NewEnemyPopupController>();

	/// Plays on, closing each new enemy's card as it shows, until the condition holds.
	bool PlayUntil(Func<bool> condition, int maxFrames)
	{
		return GameRun.RunFramesUntil(() =>
		{
			NewEnemyPopupController card = UnityEngine.Object.FindObjectOfType<NewEnemyPopupController>();
			if (card != null && GameObject.Find("NewEnemyPopUpScene/leftButton") != null)
			{
				if (!shown.Contains(card))
				{
					shown.Add(card);
					cards.Add(((NewEnemyPopupController.Model)card.model).enemyDM.id);
				}
				Click("NewEnemyPopUpScene/leftButton");
			}
			return condition();
		}, maxFrames);
	}

	/// Plays on until the results screen shows.
	void PlayToEnd()
	{
		Assert.True(PlayUntil(() => EngineHost.currentScene == SceneRegistry.PostBattleResultsScene.ToString() && !SceneTransitionManager.isInTransition, 30 * 180), "the battle never ended");
	}

	/// Calls the first wave from its marker (a tap shows it, a second calls it) and plays on until the
	/// results screen shows. Gives back the names of the enemies whose card showed.
	List<string> PlayToResults()
	{
		cards.Clear();
		GameObject marker = WaveMarkerUI.instance.waveMarkers[0].gameObject;
		Assert.True(UICamera.Click(marker));
		GameRun.RunFrames(1);
		Assert.True(UICamera.Click(marker));
		PlayToEnd();
		return new List<string>(cards);
	}

	static string WavesLabel
	{
		get { return GameObject.Find("SwtdGame/UI/Waves").GetComponent<UILabel>().text; }
	}

	static PostBattleResultsController Results
	{
		get { return UnityEngine.Object.FindObjectOfType<PostBattleResultsController>(); }
	}

	[Fact]
	public void AWonMissionShowsTheStarsAndCreditsTheServerGaveThenGoesBackToTheStageMap()
	{
		StartBattle(true);
		BuildRangeTower("towerPoint0");
		BuildRangeTower("towerPoint2");
		// The first wave's marker: a tap shows the wave's preview, a second calls the wave.
		WaveMarkerUI markers = WaveMarkerUI.instance;
		GameObject first = markers.waveMarkers[0].gameObject;
		GameRun.Click(first);
		Assert.True(markers.wavePreview.gameObject.activeSelf);
		Assert.Equal("Trooper x5", markers.wavePreview.enemiesLabel.text);
		GameRun.Click(first);
		Assert.False(markers.wavePreview.gameObject.activeSelf);
		Assert.True(GameRun.RunFramesUntil(() => WavesLabel == "Wave 1/3", 5));

		// The second wave's markers show, their bars counting down; one shows the wave, then calls it
		// early for the credits its bar has left.
		Assert.True(PlayUntil(() => markers.waveMarkers.Count > 0 && markers.waveMarkers[0].barSprite.fillAmount < 1f, 30 * 15), "the second wave's markers never counted down");
		WaveMarkerDisplay second = markers.waveMarkers[0];
		GameRun.Click(second.gameObject);
		Assert.Equal("Trooper x6\nRobot x2", markers.wavePreview.enemiesLabel.text);
		int extraCredits = Mathf.RoundToInt(second.barSprite.fillAmount * ClientDataModel.current.missionsControlVarsDM.maxCoinsPerEarlyWave);
		GameRun.Click(second.gameObject);
		Assert.Empty(markers.waveMarkers);
		Assert.True(extraCredits > 0);
		Assert.Equal(extraCredits, DisposableSingleton<MiniGameManager>.instance.coinsAddedCallEarlyWave);
		Assert.True(markers.extraCreditsLabel.gameObject.activeInHierarchy);
		Assert.Equal("+" + extraCredits, markers.extraCreditsLabel.text);
		Assert.True(GameRun.RunFramesUntil(() => WavesLabel == "Wave 2/3", 5));

		// The hero's skill from its icon: a tap selects the hero, a second with the skill bar full fires it.
		GameObject icon = GameObject.Find("SwtdGame/UI/HeroIcons/heroIconContainer/HeroIcon(Clone)");
		HeroIconSelector selector = icon.GetComponent<HeroIconSelector>();
		Assert.True(PlayUntil(() => selector.isSkillBarFull, 30 * 20), "the skill bar never filled");
		int blasts = 0;
		selector.heroEntity.activeSkill.effectList[0].onExecuted += effect => blasts++;
		GameRun.Click(icon);
		GameRun.Click(icon);
		Assert.False(selector.isSkillBarFull);
		Assert.True(PlayUntil(() => blasts == 1, 60), "the skill never fired");

		// The freeze held from the start (the boosters screen shows it) is ready 30 s after the first
		// call: the consumables' folder opens, a tap on the freeze shows its skill, a second uses it on
		// every enemy, and the server counts it used.
		const string Freeze = "SwtdGame/UI/buttonsContainer/ConsumableButton(Clone)[CONS_FREEZE]";
		ConsumableButtonBehaviour freeze = GameObject.Find(Freeze).GetComponent<ConsumableButtonBehaviour>();
		Assert.Equal("1", freeze.quantityLabel.text);
		int held = server.Account.Profile.currencies["CONS_FREEZE"];
		Assert.True(PlayUntil(() => !freeze.isOnCooldown, 30 * 30), "the freeze was never ready");
		Assert.True(Click("SwtdGame/UI/ConsumablesFolder"));
		GameRun.RunFrames(20);
		Assert.True(Click(Freeze));
		Assert.Equal("Freeze: Slows every enemy for a while.", DisposableSingleton<UIManager>.instance.skillLabel.text);
		Assert.True(Click(Freeze));
		List<EnemyEntity> enemies = DisposableSingleton<EntityFactory>.instance.characters.OfType<EnemyEntity>().ToList();
		Assert.NotEmpty(enemies);
		Assert.All(enemies, enemy => Assert.Contains(enemy.statusList, status => status.datamodel.id == "ST_SLOW"));
		Assert.Equal("0", freeze.quantityLabel.text);
		Assert.True(PlayUntil(() => server.Account.Profile.currencies["CONS_FREEZE"] == held - 1, 60), "the server never counted the freeze used");

		// The battle's report counts the freeze once.
		ReportingUtils.MinigameReport report = DisposableSingleton<MiniGameManager>.instance.reportGatherer;
		PlayToEnd();
		Assert.Equal(1, report.boostersUsed["CONS_FREEZE"]);
		PostBattleResultsController results = Results;
		// The panels show one after another; the credits count up with the points panel.
		Assert.True(GameRun.RunFramesUntil(() => results.nextButtonAnimator.gameObject.activeInHierarchy, 30 * 10));

		MissionProgress progress = server.Account.Profile.missions[MissionId];
		int stars = (int)progress.starsAmount + 1;
		Assert.Equal("Victory!", results.titleLabel.text);
		Assert.Equal(stars, results.starsController.OnSprites.Count(star => star.activeSelf));
		// The day's first win: the first-win icon shows and the credits count up to the bonus.
		int credits = ClientDataModel.current.softCurrencyBaseRewardsDM[MissionId].difficultyLevels[0];
		Assert.True(results.firstWinProxy.gameObject.activeSelf);
		Assert.Equal(((int)(credits * GameServer.Account.FirstWinMultiplier)).ToString(), results.softCurrencyLabel.text);
		Assert.Equal("Total " + progress.score, results.totalPointsLabel.text);

		Assert.True(Click("PostBattleResultsScene/nextButtonAnimator"));
		Assert.True(GameRun.RunFramesUntil(() => EngineHost.currentScene == SceneRegistry.PostBattleExperienceScene.ToString() && !SceneTransitionManager.isInTransition));
		Assert.True(Click("PostBattleExperienceScene/nextButton"));
		Assert.True(GameRun.RunFramesUntil(() => EngineHost.currentScene == SceneRegistry.StageSelectionScene.ToString() && !SceneTransitionManager.isInTransition));
		// The planet's open missions are won, the next planet still locked: the stage map's hint counts the stars it needs.
		GameObject hint = GameRun.WaitForPopup(SceneRegistry.DynamicTutorialPopup);
		Assert.True(GameRun.RunFramesUntil(() => hint.GetComponentInChildren<PlanetFinishedDTController>() != null), "the hint's page never loaded");
		Assert.Equal("Win " + (ClientDataModel.current.worldsDM["C01W02"].starsRequired - stars) + " more stars", hint.GetComponentInChildren<PlanetFinishedDTController>().remainingAmount.text);
	}

	[Fact]
	public void ASecondWinTheSameDayEarnsNoFirstWinBonus()
	{
		StartBattle(true);
		BuildRangeTower("towerPoint0");
		BuildRangeTower("towerPoint2");
		PlayToResults();
		long nextFirstWin = server.Account.Profile.basicUserData.firstWinTs;
		Assert.InRange(nextFirstWin - TimeUtility.ServerTs, GameServer.Account.FirstWinInterval - 60000, GameServer.Account.FirstWinInterval);
		Assert.True(GameRun.Profile.FirstWinDeltaTime > 0);

		StartBattle(true);
		BuildRangeTower("towerPoint0");
		BuildRangeTower("towerPoint2");
		int creditsBefore = server.Account.Profile.softCurrencyAmount;
		PlayToResults();
		PostBattleResultsController results = Results;
		Assert.True(GameRun.RunFramesUntil(() => results.nextButtonAnimator.gameObject.activeInHierarchy, 30 * 10));

		int credits = ClientDataModel.current.softCurrencyBaseRewardsDM[MissionId].difficultyLevels[0];
		Assert.False(results.firstWinProxy.gameObject.activeSelf);
		Assert.Equal(credits.ToString(), results.softCurrencyLabel.text);
		Assert.Equal(creditsBefore + credits, server.Account.Profile.softCurrencyAmount);
		Assert.Equal(nextFirstWin, server.Account.Profile.basicUserData.firstWinTs);
	}

	[Fact]
	public void AWinThatPassesAFacebookFriendShowsTheMissionLeaderboard()
	{
		Boot(true);
		// Connected with Facebook (before the battle, as from the menus), with a friend's score on the
		// mission below what the win scores.
		bool? failed = null;
		Singleton<FacebookManager>.instance.SyncSocialAccount(false, error => failed = error);
		Assert.True(GameRun.RunFramesUntil(() => failed != null && server.Account.FacebookId != null), "the account never linked");
		server.Account.Friends[0].scores[MissionId] = 10;
		// The friends' scores of the world, as the stage map loads them.
		string worldId = ClientDataModel.current.missionsDM[MissionId].worldDM.id;
		Singleton<WorkQueue>.instance.StartCoroutine(LeaderBoards.FriendsMissions.GetNewFacebookFriendsWorldRanking(worldId, GameRun.Profile.socialData.facebookAccessToken));
		Assert.True(GameRun.RunFramesUntil(() => !LeaderBoards.FriendsMissions.isLoadingFacebookWorldRanking));

		StartBattle(true);
		BuildRangeTower("towerPoint0");
		BuildRangeTower("towerPoint2");
		PlayToResults();
		PostBattleResultsController results = Results;
		Assert.True(GameRun.RunFramesUntil(() => results.nextButtonAnimator.gameObject.activeInHierarchy, 30 * 10));
		Assert.True(Click("PostBattleResultsScene/nextButtonAnimator"));
		Assert.True(GameRun.RunFramesUntil(() => EngineHost.currentScene == SceneRegistry.PostBattleExperienceScene.ToString() && !SceneTransitionManager.isInTransition));
		Assert.True(Click("PostBattleExperienceScene/nextButton"));
		Assert.True(GameRun.RunFramesUntil(() => EngineHost.currentScene == SceneRegistry.PostBattleLeaderboardScene.ToString() && !SceneTransitionManager.isInTransition));

		// The player now ranks above the friend, and the friends' list shows the player's row.
		MissionLeaderboard board = LeaderBoards.FriendsMissions.GetMissionLeaderBoard(worldId, MissionId);
		UserScore player = board.scores.Single(score => score.userId == GameRun.Profile.basicUserData._id.ToString());
		UserScore passed = board.scores.Single(score => score.name == server.Account.Friends[0].name);
		Assert.True(player.rankPosition < passed.rankPosition);
		GameRun.RunFrames(60);
		Assert.Contains(UnityEngine.Object.FindObjectsOfType(typeof(UserListItemController)).Cast<UserListItemController>(), row => row.userRankData.userNameLabel.text == GameRun.Profile.basicUserData.name);
	}

	[Fact]
	public void ALostMissionShowsTheDefeatAndNoRewards()
	{
		StartBattle(false);
		int creditsBefore = GameRun.Profile.softCurrencyAmount;
		PlayToResults();
		PostBattleResultsController results = Results;
		Assert.True(GameRun.RunFramesUntil(() => results.nextButtonAnimator.gameObject.activeInHierarchy, 30 * 10));

		Assert.Equal("Defeat", results.titleLabel.text);
		Assert.Equal("0", results.softCurrencyLabel.text);
		Assert.False(server.Account.Profile.missions.ContainsKey(MissionId));
		// Only the roulette's reward is given: the mission's first reward, its credits.
		Assert.Equal(creditsBefore + ClientDataModel.current.missionRewardsDM[MissionId].rewardItems[0].rewardAmount, GameRun.Profile.softCurrencyAmount);
		// After a defeat the results screen goes to the reward roulette.
		Assert.True(Click("PostBattleResultsScene/nextButtonAnimator"));
		Assert.True(GameRun.RunFramesUntil(() => EngineHost.currentScene == SceneRegistry.PostBattleRewardsRouletteScene.ToString()));
	}

	[Fact]
	public void TheNewEnemyCardShowsOnlyForAnEnemyNotMetBefore()
	{
		StartBattle(true);
		BuildRangeTower("towerPoint0");
		BuildRangeTower("towerPoint2");
		// The cards preview the enemies' models without errors.
		TextWriter original = Console.Error;
		StringWriter errors = new StringWriter();
		Console.SetError(TextWriter.Synchronized(errors));
		try
		{
			Assert.Equal(new[] { "EN_TROOPER", "EN_ROBOT" }, PlayToResults());
		}
		finally
		{
			Console.SetError(original);
		}
		Assert.DoesNotContain("Exception", errors.ToString());

		// The same mission again: both enemies were met, no card shows.
		StartBattle(true);
		BuildRangeTower("towerPoint0");
		BuildRangeTower("towerPoint2");
		Assert.Empty(PlayToResults());
	}

	[Fact]
	public void ThePauseButtonStopsTheBattleUntilContinue()
	{
		StartBattle(false);
		Click("SwtdGame/UI/pauseButton");
		Assert.True(GameRun.RunFramesUntil(() => GameObject.Find("PausePopUpScene/leftButton") != null, 60));
		PopupController popup = GameObject.Find("PausePopUpScene").GetComponent<PopupController>();
		GameRun.RunFrames(1);
		Assert.Equal("Paused", popup.title.text);
		Assert.Equal("The battle waits until you go on.", popup.message.text);
		float paused = Singleton<MiniGameRealTime>.instance.time;
		GameRun.RunFrames(30);
		Assert.Equal(paused, Singleton<MiniGameRealTime>.instance.time);

		Click("PausePopUpScene/leftButton");
		Assert.True(GameRun.RunFramesUntil(() => Singleton<MiniGameRealTime>.instance.time > paused, 60), "the battle did not go on");
		Assert.False(Singleton<MiniGameRealTime>.instance.isInPause);
	}
}
