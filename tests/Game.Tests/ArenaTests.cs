using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameRun;
using Builder = GameServer.DataModelBuilder;

/// <summary>
/// The arena event, its board's boost popup and its battle's rule book:
/// played from the splash with the server running the arena, and its server rules.
/// </summary>
public class ArenaTests : GameTest
{
	bool booted;

	/// Starts each test from an empty engine, a guest, with the arena as the event the server runs.
	public ArenaTests() : base("game-arena-tests")
	{
		FB.Logout();
		Builder.runningEventType = SWTDEventType.ARENA;
	}

	public override void Dispose()
	{
		base.Dispose();
		FB.Logout();
		Builder.runningEventType = SWTDEventType.CHALLENGE;
		// The stores of a device the game ran on (the event's first-time help seen…) are left empty.
		if (booted)
		{
			ClearStorages();
		}
	}

	/// <summary>
	/// From the splash to the event center: the light side (with its first mission won, the arena's
	/// gate), the server's wallet given before the side is chosen, (with facebook the account linked,
	/// its friends known to the server,) the arena's entry on the planet map.
	/// </summary>
	void ToEventCenter(int tickets, int boosters, bool facebook = false)
	{
		StartServer();
		booted = true;
		// A player who has seen the arena's hints (their own test shows them).
		ArenaControlVarsDM vars = server.DataModel.arenaControlVarsDM;
		server.Account.Profile.tutorialsViewed = new[] { vars.dynamicTutorialIntro, vars.dynamicTutorialMortar, vars.dynamicTutorialDeathMark, vars.dynamicTutorialFrenzy };
		BootToSideSelection();
		server.Account.DebugUnlockAllMissions();
		server.Account.DebugAddCurrency(Builder.FreeTicketsId, tickets);
		server.Account.DebugAddCurrency("EPBoost", boosters);
		PickLightSideAndGoToPlanets();
		if (facebook)
		{
			bool? failed = null;
			Singleton<FacebookManager>.instance.SyncSocialAccount(false, error => failed = error);
			Assert.True(RunFramesUntil(() => failed != null), "the sync never ended");
			Assert.True(RunFramesUntil(() => server.Account.FacebookId != null), "the server never linked the account");
		}
		EventSelectionListItemController entry = null;
		Assert.True(RunFramesUntil(() => (entry = SceneRoot(SceneRegistry.PlanetSelectionScene).GetComponentInChildren<EventSelectionListItemController>()) != null), "no event on the map");
		RunFrames(5);
		Click(entry.gameObject);
		WaitForScreen(SceneRegistry.EventCenterScene);
		if (SceneRoot(SceneRegistry.EventHowToPlayFirstTimeHelpPopUpScene) != null)
		{
			Click(SceneRegistry.EventHowToPlayFirstTimeHelpPopUpScene, "rightButton");
			RunFrames(10);
		}
	}

	/// From the event center to the arena's board.
	static PrebattleArenaBoardController ToBoard()
	{
		Click(SceneRegistry.EventCenterScene, "continueButton");
		WaitForScreen(SceneRegistry.PreBattleArenaBoardScene);
		RunFrames(10);
		return SceneRoot(SceneRegistry.PreBattleArenaBoardScene).GetComponent<PrebattleArenaBoardController>();
	}

	/// From the board (its boost chosen) through the deck and the boosters to the start of the battle.
	static void StartBattle()
	{
		Click(SceneRegistry.PreBattleArenaBoardScene, "playButton");
		WaitForScreen(SceneRegistry.PreBattleSecondScene);
		Click(SceneRegistry.PreBattleSecondScene, "nextButton");
		WaitForScreen(SceneRegistry.PreBattleThirdScene);
		Click(SceneRegistry.PreBattleThirdScene, "startButton");
		Assert.True(RunFramesUntil(() => EventArenaMissionController.instance != null && EventArenaMissionController.instance.missionStarted, 900), "the arena never started");
	}

	static bool BattleOver()
	{
		return EngineHost.currentScene == SceneRegistry.PostBattleResultsScene.ToString();
	}

	[Fact]
	public void ArenaEventRunsTodayAndLandingGivesTheUserTheDay()
	{
		ToEventCenter(0, 0);

		SWTDEventDM arena = SWTDEventManager.instance.currentEvent;
		Assert.Equal(Builder.ArenaEventId, arena.id);
		Assert.Equal(SWTDEventState.ACTIVE, arena.state);
		Assert.Equal(2, SWTDEventManager.instance.currentEventDay.dayIndex);
		ArenaEventBasicData day = server.Account.Profile.arenaEventUserData;
		Assert.Equal(Builder.ArenaDayId(2), day.dayId);
		Assert.Equal(day.dayId, Profile.arenaEventUserData.dayId);
		Assert.Equal((int)Bracket.BRONZE, Profile.arenaEventUserData.currentBracket);
		Assert.Equal(0, Profile.arenaEventUserData.maxDailyEventPoints);
		Assert.Equal(server.Account.Profile.decks.lightSide, day.decks.lightSide);
		Assert.Equal(GameServer.Account.DailyFreeTickets, Profile.freeTicketsAmount);
	}

	[Fact]
	public void BoardBoostPopupOffersBoxesWithoutBoostersAndSetsTheBoostWithThem()
	{
		ToEventCenter(2, 0);
		PrebattleArenaBoardController board = ToBoard();
		Assert.Equal("Rebel Arena", board.missionLabel.text);
		Assert.Equal("Boosters 0", board.epBoosterButtonLabel.text);

		// None: a yes/no popup offers the hero boxes, whose store opens on yes.
		Click(board.epBoosterButton);
		GameObject offer = WaitForPopup(SceneRegistry.PopUpScene);
		Assert.Equal("No boosters", offer.GetComponent<PopUpSceneController>().title.text);
		Click(SceneRegistry.PopUpScene, "rightButton");
		WaitForPopup(SceneRegistry.GachaPopUpScene);
		Assert.Null(SceneRoot(SceneRegistry.EpBoostPopUpScene));
		PopupManager.ClearAllPopUps();
		RunFrames(5);

		// Ten (the debug menu's gift): the board counts them; the popup's scale shows the boost amounts,
		// a drag past the end of the slider's 100-pixel bar chooses the top, three (+100%).
		Singleton<SessionManager>.instance.DebugGiveEPBoostCurrency((error, response) => { });
		Assert.True(RunFramesUntil(() => board.epBoosterButtonLabel.text == "Boosters 10"), "the board never counted the boosters");
		Click(board.epBoosterButton);
		EpBoostPopUpController popup = WaitForPopup(SceneRegistry.EpBoostPopUpScene).GetComponent<EpBoostPopUpController>();
		Assert.Equal(new[] { "0", "1", "2", "3" }, popup.sliderNumbersContainer.GetComponentsInChildren<UILabel>().Select(l => l.text));
		Assert.Equal("10", popup.myEpBoostNumberLabel.text);
		Assert.True(Program.Drag(popup.slider.gameObject, new Vector2(150f, 0f)));
		Assert.Equal("+100%", popup.epBonusAmountLabel.text);
		Click(SceneRegistry.EpBoostPopUpScene, "rightButton");
		RunFrames(10);
		Assert.False(board.epBoosterButton.activeSelf);
		Assert.True(board.epBoosterReadyButton.activeSelf);
		Assert.Equal("+100%", board.epBoosterReadyButtonLabel.text);
	}

	[Fact]
	public void ArenaBattleWithItsTimerMortarDeathMarkPowerUpsAndCrowdToItsResults()
	{
		ToEventCenter(3, 2);
		PrebattleArenaBoardController board = ToBoard();
		Click(board.epBoosterButton);
		EpBoostPopUpController popup = WaitForPopup(SceneRegistry.EpBoostPopUpScene).GetComponent<EpBoostPopUpController>();
		popup.slider.value = 2f / 3f;
		Click(SceneRegistry.EpBoostPopUpScene, "rightButton");
		RunFrames(10);
		int credits = server.Account.Profile.currencies["softCurrency"];
		StartBattle();

		// The battle cost two tickets and the two boosters; it starts with the arena's scraps, its clock
		// running, and the crowd of the player's bracket in the stands.
		Assert.Equal(1, server.Account.Profile.currencies[Builder.FreeTicketsId]);
		Assert.Equal(0, server.Account.Profile.currencies["EPBoost"]);
		Assert.Equal(300, Wallet.instance.coins);
		Transform arena = GameObject.Find("Game").transform.Find("Arena");
		EventArenaTimerController timer = EventArenaTimerController.instance;
		Assert.True(timer.timerContainer.activeSelf);
		Transform crowd = arena.Find("Crowd");
		Assert.False(crowd.Find("IntroBRONZE").gameObject.activeSelf);
		Assert.True(crowd.Find("InGameBRONZE").gameObject.activeSelf);
		Assert.False(crowd.Find("InGameSILVER").gameObject.activeSelf);
		// The towers out of action wear the repair mark; with no wave markers no wave preview shows.
		Assert.Contains(GameObject.Find("Game").GetComponentsInChildren<Transform>(), t => t.name == "TowerRepair");
		Assert.False(WaveMarkerUI.instance.wavePreview.gameObject.activeInHierarchy);

		// The mortar marks a hero's spot, the death mark falls on a hero, power-ups drop on the booster
		// points, enemies killed give event points.
		HeroEntity hero = EntityFactory.instance.heroes.First();
		bool marked = false, deathMarked = false, powerUp = false;
		RunFramesUntil(() =>
		{
			marked |= arena.GetComponentInChildren<EventArenaMortarMarkController>(true) != null;
			deathMarked |= hero.statusList.Any(s => s.datamodel.id == "ST_ARENA_MARK");
			powerUp |= MissionController.instance.map.GetComponentsInChildren<BoosterSpawnPoint>(true).Any(b => b.isActive);
			return marked && deathMarked && powerUp;
		}, 900);
		Assert.True(marked, "no mortar mark");
		Assert.True(deathMarked, "no death mark");
		Assert.True(powerUp, "no power-up");
		Assert.InRange(timer.arenaTimeLeft, 1, ClientDataModel.current.arenaControlVarsDM.arenaInitialTimeLimit - 1);
		Assert.Matches(@"^00:[0-5]\d$", timer.timeLeftIndicator.text);
		Assert.NotEqual("0", UIManager.instance.arenaEventStuff.eventPointsLabels[0].text);

		// The hero falls: the arena's rule book ends the battle lost; the server counts the event points
		// as the client did (the boost's +50% on them) and gives the roulette's first reward.
		Assert.True(RunFramesUntil(BattleOver, 2400), "the battle never ended");
		PostBattleResultsController.Model shown = (PostBattleResultsController.Model)SceneTransitionManager.CurrentSceneDM;
		Assert.Equal(MissionResult.LOSE, shown.missionResult);
		Assert.Equal(1.5f, shown.epBoostMult);
		int points = server.Account.Profile.arenaEventUserData.maxDailyEventPoints;
		Assert.True(points > 0, "no event points");
		Assert.Equal(points, Mathf.CeilToInt(shown.eventPoints * 1.5f));
		Assert.Equal(credits + 50, server.Account.Profile.currencies["softCurrency"]);
		RunFrames(200);
		PostBattleResultsController results = SceneRoot(SceneRegistry.PostBattleResultsScene).GetComponent<PostBattleResultsController>();
		Assert.Equal(points + " event points", results.eventPointsLabel.text);
		Assert.Equal("+50%", results.eventPointsBoostLabel.text);

		// Through the roulette and the lost battle's help back to the board: the day's best is the battle's points.
		// One free ticket left, short of the two: the store opens; with three bought the board keeps its boosters'
		// count, and the free ticket goes first, with the warning that bought ones make up the rest.
		Click(SceneRegistry.PostBattleResultsScene, "eventNextButtonAnimator");
		WaitForScreen(SceneRegistry.PostBattleRewardsRouletteScene);
		RouletteController roulette = Scene<RouletteController>(SceneRegistry.PostBattleRewardsRouletteScene);
		Assert.True(RunFramesUntil(() => roulette.continueButton.gameObject.activeInHierarchy));
		Click(roulette.continueButton.gameObject);
		WaitForScreen(SceneRegistry.ArenaPostBattleHelpScene);
		Click(SceneRegistry.ArenaPostBattleHelpScene, "backButton");
		WaitForScreen(SceneRegistry.PreBattleArenaBoardScene);
		board = Scene<PrebattleArenaBoardController>(SceneRegistry.PreBattleArenaBoardScene);
		Assert.Equal(points.ToString(), board.scoreLabel.text);
		Click(SceneRegistry.PreBattleArenaBoardScene, "playButton");
		Click(WaitForPopup(SceneRegistry.EventCurrencyPurchasePopUpScene).GetComponentsInChildren<EventCurrencyListItemController>()[1].purchaseOfferButton.gameObject);
		ConfirmPopup(SceneRegistry.PopUpScene);
		Assert.True(RunFramesUntil(() => Profile.premiumTicketsAmount == 3));
		Assert.Equal("Boosters 0", board.epBoosterButtonLabel.text);
		Click(SceneRegistry.PreBattleArenaBoardScene, "playButton");
		Assert.True(RunFramesUntil(() => PopupManager.CurrentPopupDM.title == "Use bought tickets?"));
	}

	[Fact]
	public void ArenaHintsShowOnceEachAsTheBattleStartsAndTheMortarAndTheDeathMarkFirstAct()
	{
		ToEventCenter(2, 0);
		server.Account.Profile.tutorialsViewed = new string[0];
		ToBoard();
		StartBattle();
		foreach (string page in new[] { "ArenaIntro", "ArenaMortar", "ArenaDeathMark" })
		{
			DynamicTutorialPopupController hint = null;
			Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.DynamicTutorialPopup) != null
				&& (hint = Scene<DynamicTutorialPopupController>(SceneRegistry.DynamicTutorialPopup)).prefabProxy.AssetReady, 900), "no hint " + page);
			Assert.Equal(page, hint.prefabProxy.Prefab.name);
			Click(hint.rightButton);
		}
		// Viewed: the next mortars and death marks show none.
		RunFrames(330);
		Assert.Null(SceneRoot(SceneRegistry.DynamicTutorialPopup));
	}

	[Fact]
	public void ArenaClockRunningOutWithNoSpecialWaveEndsTheBattleAsTimeUp()
	{
		ToEventCenter(2, 0);
		ToBoard();
		StartBattle();
		// Five seconds left on the clock (as a power-up of time changes it).
		EventArenaTimerController.instance.SetTimeLeft((int)EventArenaTimerController.instance.elapsedTime + 5);
		Assert.True(RunFramesUntil(BattleOver, 600), "the battle never ended");
		Assert.Equal(MissionResult.TIMES_UP, ((PostBattleResultsController.Model)SceneTransitionManager.CurrentSceneDM).missionResult);
	}

	[Fact]
	public void ArenaFrenzyFilledByKillsStartsOnItsTapCountsItsKillsAndEnds()
	{
		ToEventCenter(2, 0);
		ToBoard();
		StartBattle();
		MiniGameManager manager = DisposableSingleton<MiniGameManager>.instance;
		UIArenaEventStuff stuff = UIManager.instance.arenaEventStuff;
		FrenzyBarController bar = stuff.frenzyBarController;

		// The kills fill the bar; its tap starts the frenzy, with its indicators.
		Assert.True(RunFramesUntil(() => bar.isFrenzyAvailable, 1500), "the bar never filled");
		Assert.False(manager.isFrenzyModeActive);
		Click(bar.frenzyButton.gameObject);
		float start = Singleton<MiniGameRealTime>.instance.time;
		Assert.True(manager.isFrenzyModeActive, "no frenzy on the tap");
		Assert.True(stuff.eventPointsFrenzyOn.activeSelf);

		// A kill in the frenzy counts as a frenzy kill: the points shown (regular and frenzy kills)
		// are what the kills gave one by one, those of the frenzy at its multiplier.
		int points = manager.GetTotalEventPointsArena();
		RunFramesUntil(() => manager.GetTotalEventPointsArena() > points || !manager.isFrenzyModeActive);
		Assert.True(manager.isFrenzyModeActive, "no kill in the frenzy");
		Assert.Equal(manager.reportGatherer.eventPointsTotal, manager.GetTotalEventPointsArena());
		Assert.Equal(manager.GetTotalEventPointsArena().ToString(), stuff.eventPointsLabels[0].text);

		// It ends after its duration: the bar empty, the indicators off.
		Assert.True(RunFramesUntil(() => !manager.isFrenzyModeActive), "the frenzy never ended");
		Assert.InRange(Singleton<MiniGameRealTime>.instance.time - start, ClientDataModel.current.arenaControlVarsDM.frenzyDuration - 0.1f, ClientDataModel.current.arenaControlVarsDM.frenzyDuration + 0.1f);
		Assert.Equal(0f, bar.fillAmount);
		Assert.False(stuff.eventPointsFrenzyOn.activeSelf);
	}

	[Fact]
	public void ArenaStartWithItsTicketsSpentMeanwhileLeavesThePreBattleScreenToTheTouch()
	{
		ToEventCenter(0, 0);
		ToBoard();
		Click(SceneRegistry.PreBattleArenaBoardScene, "playButton");
		WaitForScreen(SceneRegistry.PreBattleSecondScene);
		// The day's free tickets spent on another device: the start finds none to use.
		Profile.currencies[Builder.FreeTicketsId] = 0;
		Click(SceneRegistry.PreBattleSecondScene, "nextButton");
		WaitForScreen(SceneRegistry.PreBattleThirdScene);
		Click(SceneRegistry.PreBattleThirdScene, "startButton");
		RunFrames(30);
		Assert.False(UICamera.IsBlockingInput(), "the screen stays blocked");
		Assert.Equal(SceneRegistry.PreBattleThirdScene.ToString(), EngineHost.currentScene);
	}

	[Fact]
	public void ArenaRankingsHoldTheUserAndTheFriendsTheServerKnows()
	{
		ToEventCenter(0, 0, true);
		Click(SceneRegistry.EventCenterScene, "currentResults");
		WaitForScreen(SceneRegistry.ArenaDailyLeaderboardScene);
		ArenaLeaderboardManager boards = SceneRoot(SceneRegistry.ArenaDailyLeaderboardScene).GetComponentInChildren<ArenaLeaderboardManager>();
		Assert.True(RunFramesUntil(() => boards.friendsLeaderboardTable.GetListItemInstances().Count > 0), "no friends' ranking");
		RunFrames(10);

		// Each ranking's rows (the top one also has the row of the bracket's promotion line).
		string[] players = new[] { Profile.basicUserData.name }.Concat(server.Account.Friends.Select(f => f.name)).ToArray();
		foreach (ScrollableList table in new[] { boards.friendsLeaderboardTable, boards.topLeaderboardTable, boards.top100RankingTable })
		{
			List<string> names = table.GetListItemInstances().Select(t => t.GetComponent<EventFriendLeaderboardItem>())
				.Where(row => !row.promotionItem.activeSelf).Select(row => row.userRankData.userNameLabel.text).ToList();
			Assert.Equal(players.OrderBy(n => n), names.OrderBy(n => n));
		}
		// Best first: the friends' scores, then the user (no battle yet).
		EventManagerArenaController manager = (EventManagerArenaController)SWTDEventManager.instance.managerController;
		Assert.Equal(Profile.basicUserData._id.ToString(), manager.topScores.Last().userId);
		Assert.Equal(0, manager.userDailyScore.score);
		Assert.Equal(new[] { 1, 2, 3, 4 }, manager.topScores.Select(s => s.rankPosition));
		Assert.Equal(SceneRegistry.ArenaDailyLeaderboardScene.ToString(), EngineHost.currentScene);
		Assert.True(boards.friendsLeaderboardContainer.activeSelf);
		Click(boards.topLeaderboardButton.gameObject);
		Assert.True(boards.topLeaderboardContainer.activeSelf);
		Assert.False(boards.friendsLeaderboardContainer.activeSelf);
	}

	[Fact]
	public void ArenaBeginTakesTicketsFreeFirstAndIsRefusedWhenOffOrShort()
	{
		StartServer();
		GameServer.Account account = server.Account;
		account.ChangeForceSide(new UserChangeForceSideRequest { forceSide = ForceSide.LIGHT_SIDE });
		string[] deck = account.Profile.heroes.Keys.ToArray();
		Func<int, string, ArenaBeginRequest> begin = (boost, ticket) => new ArenaBeginRequest { eventId = Builder.ArenaEventId, deck = deck, epBoost = boost, ticketId = ticket };

		// No arena of that id; a deck of heroes the user lacks (the day begins, with its free tickets, landed or not); a
		// boost of no boost amount; short of tickets or boosters.
		Assert.Throws<GameServer.Refusal>(() => account.ArenaBegin(new ArenaBeginRequest { eventId = "NO_EVENT", deck = deck, ticketId = Builder.FreeTicketsId }));
		Assert.Throws<GameServer.Refusal>(() => account.ArenaBegin(new ArenaBeginRequest { eventId = Builder.ArenaEventId, deck = new[] { "H_NONE" }, ticketId = Builder.FreeTicketsId }));
		Assert.Equal(GameServer.Account.DailyFreeTickets, account.Profile.currencies[Builder.FreeTicketsId]);
		account.Profile.currencies[Builder.FreeTicketsId] = 1;
		Assert.Throws<GameServer.Refusal>(() => account.ArenaBegin(begin(0, Builder.FreeTicketsId)));
		account.DebugAddCurrency(Builder.EventTicketsId, 1);
		Assert.Throws<GameServer.Refusal>(() => account.ArenaBegin(begin(5, Builder.FreeTicketsId)));
		Assert.Throws<GameServer.Refusal>(() => account.ArenaBegin(begin(1, Builder.FreeTicketsId)));
		Assert.Equal(1, account.Profile.currencies[Builder.FreeTicketsId]);
		Assert.Equal(1, account.Profile.currencies[Builder.EventTicketsId]);

		// One free and one bought ticket pay the two; the waves are the bronze bracket's, with their groups.
		account.DebugAddCurrency("EPBoost", 1);
		ArenaBeginResponse begun = account.ArenaBegin(begin(1, Builder.FreeTicketsId));
		Assert.Equal(0, account.Profile.currencies[Builder.FreeTicketsId]);
		Assert.Equal(0, account.Profile.currencies[Builder.EventTicketsId]);
		Assert.Equal(0, account.Profile.currencies["EPBoost"]);
		Assert.Equal(Enumerable.Range(1, Builder.ArenaWavesPerBracket).Select(i => Builder.ArenaWaveId(Bracket.BRONZE, i)), begun.payload.waves.Select(w => w.waveId));
		Assert.All(begun.payload.waves, w => Assert.Equal(new[] { w.waveId + "_G1", w.waveId + "_G2" }, w.enemyGroupList.Select(g => g.enemyGroupId)));
		Assert.Equal(deck, account.Profile.arenaEventUserData.decks.lightSide);
	}

	[Fact]
	public void ArenaCompleteCountsPointsAsTheClientKeepsTheDaysBestAndIsRefusedWithoutABattle()
	{
		StartServer();
		GameServer.Account account = server.Account;
		account.ChangeForceSide(new UserChangeForceSideRequest { forceSide = ForceSide.LIGHT_SIDE });
		string[] deck = account.Profile.heroes.Keys.ToArray();
		string wave = Builder.ArenaWaveId(Bracket.BRONZE, 1);
		Func<int, Dictionary<string, Dictionary<string, Dictionary<ArenaEnemyTimerType, int>>>> kills = count => new Dictionary<string, Dictionary<string, Dictionary<ArenaEnemyTimerType, int>>>
		{
			{ wave, new Dictionary<string, Dictionary<ArenaEnemyTimerType, int>> { { "EN_TROOPER", new Dictionary<ArenaEnemyTimerType, int> { { ArenaEnemyTimerType.WITHOUT_TIMER, count }, { ArenaEnemyTimerType.WITH_TIMER, 1 } } } } },
		};
		Func<ArenaCompleteRequest> complete = () => new ArenaCompleteRequest { eventId = Builder.ArenaEventId, missionResult = MissionResult.TIMES_UP, regularKills = kills(3), frenzyKills = kills(0) };

		Assert.Throws<GameServer.Refusal>(() => account.ArenaComplete(complete()));

		// A trooper of the first wave (level 2) is worth 10 points, 15 with a retreat timer, twice as
		// much in frenzy; the boost multiplies the sum: (3 x 10 + 15 + 15 x 2) x 1.5 = 112.5, 113.
		account.DebugAddCurrency(Builder.FreeTicketsId, 4);
		account.DebugAddCurrency("EPBoost", 2);
		account.ArenaBegin(new ArenaBeginRequest { eventId = Builder.ArenaEventId, deck = deck, epBoost = 2, ticketId = Builder.FreeTicketsId });
		int credits = account.Profile.currencies["softCurrency"];
		ArenaCompleteResponse first = account.ArenaComplete(complete());
		Assert.Equal(113, first.payload.totalEventPoints);
		Assert.Equal(113, account.Profile.arenaEventUserData.maxDailyEventPoints);
		Assert.Equal(GameServer.Account.ArenaRouletteSetId, first.payload.rewardSetId);
		Assert.Equal(credits + 50, account.Profile.currencies["softCurrency"]);
		Assert.Throws<GameServer.Refusal>(() => account.ArenaComplete(complete()));

		// A weaker second battle keeps the day's best; the roulette gives its next reward; kills in a
		// wave the battle did not have are refused.
		account.ArenaBegin(new ArenaBeginRequest { eventId = Builder.ArenaEventId, deck = deck, epBoost = 0, ticketId = Builder.FreeTicketsId });
		ArenaCompleteRequest weaker = complete();
		weaker.frenzyKills = null;
		ArenaCompleteResponse second = account.ArenaComplete(weaker);
		Assert.Equal(45, second.payload.totalEventPoints);
		Assert.Equal(113, account.Profile.arenaEventUserData.maxDailyEventPoints);
		Assert.Equal("CONS_BOMB", second.payload.rewardItem.rewardId);
		account.DebugAddCurrency(Builder.FreeTicketsId, 2);
		account.ArenaBegin(new ArenaBeginRequest { eventId = Builder.ArenaEventId, deck = deck, epBoost = 0, ticketId = Builder.FreeTicketsId });
		ArenaCompleteRequest foreign = complete();
		foreign.regularKills = new Dictionary<string, Dictionary<string, Dictionary<ArenaEnemyTimerType, int>>> { { Builder.ArenaWaveId(Bracket.GOLD, 1), kills(1)[wave] } };
		Assert.Throws<GameServer.Refusal>(() => account.ArenaComplete(foreign));
	}
}
