using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameRun;
using Builder = GameServer.DataModelBuilder;

/// The challenge event the data model runs (today is its second day): the event center, a challenge from
/// its board to its results, the rankings, the rewards, the last day's results, the champion, the tickets
/// store; then the server's rules the event rests on.
public class EventTests : GameTest
{
	static readonly string Today = Builder.EventDayId(2);
	static readonly string Yesterday = Builder.EventDayId(1);

	public EventTests() : base("game-event-tests")
	{
	}

	public override void Dispose()
	{
		base.Dispose();
		if (server != null)
		{
			ClearStorages();
		}
		FB.Logout();
	}

	/// A player of the light side who has won the mission that opens the events (and played the event's
	/// days given, with those points) boots to the planet map, whose first planet is the event's.
	void BootToPlanets(Dictionary<string, int> pointsByDay = null)
	{
		StartServer();
		server.Account.ChangeForceSide(new UserChangeForceSideRequest { forceSide = ForceSide.LIGHT_SIDE });
		server.Account.Profile.missions[Builder.CampaignMissionIds[0]] = new MissionProgress { id = Builder.CampaignMissionIds[0], difficulty = 1, starsAmount = StarsAmount.ONE, forceSide = ForceSide.LIGHT_SIDE };
		foreach (KeyValuePair<string, int> day in pointsByDay ?? new Dictionary<string, int>())
		{
			server.Account.EventPoints[day.Key] = day.Value;
		}
		BootToSideSelection();
		Click(SceneRegistry.SideSelectionScene, "continueLightButton");
		Assert.True(RunFramesUntil(() =>
		{
			GameObject results = SceneRoot(SceneRegistry.GachaResultsScene);
			if (results != null && results.GetComponent<GachaResultsController>().continueButton.gameObject.activeInHierarchy && !SceneTransitionManager.isInTransition)
			{
				if (SceneRoot(SceneRegistry.PopUpScene) != null)
				{
					Click(SceneRegistry.PopUpScene, "rightButton");
				}
				UICamera.Click(results.GetComponent<GachaResultsController>().continueButton.gameObject);
			}
			return Shown(SceneRegistry.PlanetSelectionScene);
		}, 900), "the planet map never showed");
		RunFrames(10);
	}

	/// The event's entry over its planet.
	static EventSelectionListItemController EventEntry
	{
		get { return SceneRoot(SceneRegistry.PlanetSelectionScene).GetComponentInChildren<EventSelectionListItemController>(); }
	}

	/// Lands on the event from its entry on the planet map, up to the event center (its first-time help
	/// closed), through yesterday's results when the player played yesterday.
	void LandOnEvent(bool playedYesterday = false)
	{
		Assert.True(RunFramesUntil(() => EventEntry != null && EventEntry.gameObject.activeInHierarchy), "the event's entry never showed");
		Click(EventEntry.gameObject);
		if (playedYesterday)
		{
			WaitForScreen(SceneRegistry.EventPreviousResult);
			Click(SceneRegistry.EventPreviousResult, "continueButton");
		}
		WaitForScreen(SceneRegistry.EventCenterScene);
		CloseFirstTimeHelp();
	}

	static void CloseFirstTimeHelp()
	{
		GameObject help = WaitForPopup(SceneRegistry.EventHowToPlayFirstTimeHelpPopUpScene);
		HowToPlayFirstTimeHelpPopUpController pages = help.GetComponent<HowToPlayFirstTimeHelpPopUpController>();
		Click(pages.nextButton);
		Click(pages.continueButton);
		Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.EventHowToPlayFirstTimeHelpPopUpScene) == null));
	}

	/// The timer's label ("1d 02:03:04", or "02:03:04" under a day) shows the time left until the end.
	static void AssertTimeLeft(long endTs, string label)
	{
		string[] parts = label.Split(' ');
		TimeSpan shown = TimeSpan.Parse(parts[parts.Length - 1]) + (parts.Length > 1 ? TimeSpan.FromDays(int.Parse(parts[0].TrimEnd('d'))) : TimeSpan.Zero);
		Assert.InRange((TimeSpan.FromMilliseconds(endTs - TimeUtility.ServerTs) - shown).TotalSeconds, -5, 5);
	}

	[Fact]
	public void EventCenterShowsTheRunningEventWithItsTimersAndItsHowToPlayPages()
	{
		BootToPlanets();
		EventDayDM today = ClientDataModel.current.eventDaysDM[Today];
		Assert.True(RunFramesUntil(() => EventEntry != null && EventEntry.titleLabel.text.Length > 0));
		Assert.Equal("Day 2 - Challenge Days", EventEntry.titleLabel.text);
		AssertTimeLeft(ClientDataModel.current.eventsDM[Builder.ChallengeEventId].endTimeTs, EventEntry.timer.label.text);

		LandOnEvent();
		EventCenterController center = Scene<EventCenterController>(SceneRegistry.EventCenterScene);
		Assert.Equal("Day 2 ends in", center.dayEndsInLabel.text);
		AssertTimeLeft(today.endTs, center.dayTimerController.label.text);
		Assert.True(center.continueButton.activeSelf);
		EventCenterCurrentResults results = SceneRoot(SceneRegistry.EventCenterScene).GetComponentInChildren<EventCenterCurrentResults>();
		Assert.Equal(new[] { "0", "Bronze", "10" }, new[] { results.points.text, results.tier.text, results.position.text });
		// The first landing of the day gave the day's free tickets.
		Assert.Equal(GameServer.Account.DailyFreeTickets, Profile.freeTicketsAmount);

		// Help: the event's pages, the main reward's first; a page's row shows it.
		Click(SceneRegistry.EventCenterScene, "helpButton");
		WaitForScreen(SceneRegistry.EventHowToPlay);
		EventHowToPlayController help = Scene<EventHowToPlayController>(SceneRegistry.EventHowToPlay);
		Assert.Equal("Win the champion", help.howToPlayContentTitle.text);
		Assert.Equal("Reach 500 points on the last day to win the event's champion.", help.howToPlayContentDetailsMedium.text);
		HowToPlayItem[] rows = SceneRoot(SceneRegistry.EventHowToPlay).GetComponentsInChildren<HowToPlayItem>();
		Assert.Equal(new[] { "Basics", "Tickets", "Main reward" }, rows.Select(r => r.titleLabel.text));
		Click(rows[1].gameObject);
		Assert.Equal("Entering a challenge", help.howToPlayContentTitle.text);
		Assert.StartsWith("A challenge costs tickets.", help.howToPlayContentDetailsFull.text);
		Assert.False(help.howToPlayHeaderContent.gameObject.activeSelf);
	}

	/// Chooses the board's easy challenge, goes through the deck and boosters screens and taps the start.
	static void StartEasyChallenge()
	{
		Click(Scene<EventCenterController>(SceneRegistry.EventCenterScene).continueButton);
		WaitForScreen(SceneRegistry.PreBattleEventBoardScene);
		PreBattleEventBoardController board = Scene<PreBattleEventBoardController>(SceneRegistry.PreBattleEventBoardScene);
		ChallengeSlotController[] slots = board.boardContainer.GetComponentsInChildren<ChallengeSlotController>();
		Assert.Equal(new[] { "Quick Strike", "Crossfire", "Iron Tide" }, slots.Select(s => s.descriptionLabel.text));
		Assert.Equal(new[] { "50", "100", "150" }, slots.Select(s => s.rewardLabel.text));
		Click(slots[0].gameObject);
		Assert.Equal("Play (1 tickets)", board.nextButtonLabel.text);
		Click(board.nextButton.gameObject);
		WaitForScreen(SceneRegistry.PreBattleEventCardScene);
		Click(SceneRegistry.PreBattleEventCardScene, "nextButton");
		WaitForScreen(SceneRegistry.PreBattleThirdScene);
		Click(SceneRegistry.PreBattleThirdScene, "startButton");
	}

	/// Calls the first wave and plays on (closing new enemies' cards) until the results show.
	static void PlayToResults()
	{
		GameObject marker = WaveMarkerUI.instance.waveMarkers[0].gameObject;
		Assert.True(UICamera.Click(marker));
		RunFrames(1);
		Assert.True(UICamera.Click(marker));
		Assert.True(RunFramesUntil(() =>
		{
			CloseNewEnemyCard();
			return EngineHost.currentScene == SceneRegistry.PostBattleResultsScene.ToString() && !SceneTransitionManager.isInTransition;
		}, 30 * 180), "the battle never ended");
	}

	[Fact]
	public void AChallengeTheServerRefusesToBeginShowsTheOutOfSyncPopupWhoseButtonStartsAgainWithNoBattle()
	{
		BootToPlanets();
		LandOnEvent();
		// The day's tickets spent on another device: the server refuses the begin.
		server.Account.Profile.currencies[Builder.FreeTicketsId] = 0;
		StartEasyChallenge();
		Assert.True(RunFramesUntil(() => PopupManager.PopupCount == 1), "no popup");
		Assert.Equal(PopupDataModel.OutOfSync(null).message, PopupManager.CurrentPopupDM.message);
		Click(SceneRegistry.PopUpScene, "rightButton");
		bool battle = false;
		RunFramesUntil(() => (battle |= EngineHost.currentScene == SceneRegistry.SwtdGame.ToString()) || EngineHost.currentScene == SceneRegistry.SideSelectionScene.ToString(), 900);
		Assert.False(battle, "the battle loaded");
		Assert.Equal(SceneRegistry.SideSelectionScene.ToString(), EngineHost.currentScene);
	}

	[Fact]
	public void AChallengeFromTheBoardCostsItsTicketAndItsWinGivesItsPointsAndTheRoulettesReward()
	{
		BootToPlanets();
		LandOnEvent();
		StartEasyChallenge();
		WaitForBattle();
		Assert.Equal(GameServer.Account.DailyFreeTickets - 1, server.Account.Profile.currencies[Builder.FreeTicketsId]);
		int credits = server.Account.Profile.currencies["softCurrency"];

		BuildRangeTower("towerPoint0");
		BuildRangeTower("towerPoint2");
		PlayToResults();
		PostBattleResultsController results = UnityEngine.Object.FindObjectOfType<PostBattleResultsController>();
		Assert.Equal("Challenge won", results.eventTitleLabel.text);
		Assert.Equal("50 event points", results.eventPointsLabel.text);
		Assert.Equal(50, server.Account.EventPoints[Today]);

		Assert.True(RunFramesUntil(() => results.eventNextButtonAnimator.gameObject.activeInHierarchy, 30 * 10));
		Click(results.eventNextButtonAnimator.gameObject);
		WaitForScreen(SceneRegistry.PostBattleRewardsRouletteScene);
		RouletteController roulette = Scene<RouletteController>(SceneRegistry.PostBattleRewardsRouletteScene);
		Assert.True(RunFramesUntil(() => roulette.continueButton.gameObject.activeSelf, 30 * 5), "the roulette never stopped");
		Assert.Equal("100 credits", roulette.rewardLabel.text);
		Assert.Equal(credits + 100, server.Account.Profile.currencies["softCurrency"]);
		Click(roulette.continueButton.gameObject);
		WaitForScreen(SceneRegistry.PreBattleEventBoardScene);

		// The event center counts the day's points and rank.
		Click(SceneRegistry.PreBattleEventBoardScene, "backButton");
		WaitForScreen(SceneRegistry.EventCenterScene);
		EventCenterCurrentResults current = SceneRoot(SceneRegistry.EventCenterScene).GetComponentInChildren<EventCenterCurrentResults>();
		Assert.Equal("50", current.points.text);
	}

	[Fact]
	public void RankingsShowTheFriendsListTheDaysTopListWithItsPromotionLineAndThePastDays()
	{
		BootToPlanets(new Dictionary<string, int> { { Yesterday, 300 } });
		server.Account.EventPoints[Today] = 400;
		// Connected with Facebook: the friends who play rank with the player.
		bool? failed = null;
		Singleton<FacebookManager>.instance.SyncSocialAccount(false, error => failed = error);
		Assert.True(RunFramesUntil(() => failed == false && server.Account.FacebookId != null), "never connected with Facebook");
		LandOnEvent(true);
		Click(SceneRoot(SceneRegistry.EventCenterScene).GetComponentInChildren<EventCenterCurrentResults>().gameObject);
		WaitForScreen(SceneRegistry.EventDailyLeaderboardScene);
		GameObject root = SceneRoot(SceneRegistry.EventDailyLeaderboardScene);
		EventDailyLeaderboardController daily = root.GetComponent<EventDailyLeaderboardController>();
		EventLeaderboardManager boards = root.GetComponentInChildren<EventLeaderboardManager>();
		Assert.True(RunFramesUntil(() => root.GetComponentsInChildren<EventUserListItemController>(true).Length >= 11));
		Assert.Equal("Day 2 rankings", daily.titleLabel.text);

		// The friends' list first: each friend who plays and the player, first with its 400 points.
		Assert.True(boards.friendsLeaderboardContainer.activeSelf);
		UserListItemController[] friends = root.GetComponentsInChildren<UserListItemController>(true).Where(r => !(r is EventUserListItemController) && r.gameObject.name.EndsWith("(Clone)")).ToArray();
		Assert.Equal(server.Account.Friends.Count + 1, friends.Length);
		Assert.Equal(new[] { "1", "400" }, new[] { friends[0].userRankData.userRankPosition.text, friends[0].userRankData.userScore.text });

		// The top list: the bronze group's promotion line after the 3rd, the player 4th.
		Click(boards.topLeaderboardButton.gameObject);
		Assert.True(boards.topLeaderboardContainer.activeSelf);
		EventUserListItemController[] rows = root.GetComponentsInChildren<EventUserListItemController>(true).Where(r => r.gameObject.name.EndsWith("(Clone)")).ToArray();
		Assert.Equal(new[] { "1", "2", "3", "", "4", "5" }, rows.Take(6).Select(r => r.userRankData.userRankPosition.text));
		Assert.True(rows[3].promotionItem.activeSelf);
		Assert.Equal(new[] { Profile.basicUserData.name, "400" }, new[] { rows[4].userRankData.userNameLabel.text, rows[4].userRankData.userScore.text });

		// The past days: yesterday, 6th with 300 points in bronze.
		Assert.True(daily.pastDaysContainer.activeSelf);
		Assert.Equal(new[] { "Day 1", "6", "300", "Bronze" }, new[] { daily.pastDayLabel.text, daily.pastPositionLabel.text, daily.pastPointsLabel.text, daily.pastTierLabel.text });
	}

	[Fact]
	public void TheRewardsShowTheDaysBracketRewardsByRankAndItsPointsRewardsEarnedSoFar()
	{
		BootToPlanets();
		server.Account.EventPoints[Today] = 300;
		LandOnEvent();
		Click(SceneRoot(SceneRegistry.EventCenterScene).GetComponentInChildren<EventCenterRewardButtonController>().gameObject);
		WaitForScreen(SceneRegistry.EventRewardScene);
		EventRewardSceneController rewards = Scene<EventRewardSceneController>(SceneRegistry.EventRewardScene);
		Assert.Equal("Engineer Tamsin", rewards.mainNameLabel.text);

		Click(rewards.challengeUI.dailyTabButton.gameObject);
		Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.EventRewardScene).GetComponentsInChildren<DailyRewardSetItemController>().Length == 5));
		// A row a bracket, from diamond: its tiers by rank with what each gives.
		DailyRewardItemController diamondFirst = SceneRoot(SceneRegistry.EventRewardScene).GetComponentsInChildren<DailyRewardSetItemController>()[0].items[0];
		Assert.Equal("Ranks 1 to 1", diamondFirst.positionLabel.text);
		Assert.Equal(new[] { "1500", "25" }, diamondFirst.items.Select(i => i.GetComponentInChildren<UILabel>().text));

		// The points rewards: with 300 points, the levels of 100 and 250 are earned, the one of 500 not yet.
		Click(rewards.challengeUI.pointsTabButton.gameObject);
		Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.EventRewardScene).GetComponentsInChildren<PointsRewardSetItemController>().Length == 1));
		List<PointsRewardItemController> levels = SceneRoot(SceneRegistry.EventRewardScene).GetComponentInChildren<PointsRewardSetItemController>().items;
		Assert.Equal(new[] { "100 points", "250 points", "500 points" }, levels.Take(3).Select(l => l.pointsLabel.text));
		Assert.Equal(new[] { true, true, false }, levels.Take(3).Select(l => l.earnedContainer.activeSelf));
		Assert.False(levels[3].gameObject.activeSelf);
	}

	[Fact]
	public void LandingAfterAPlayedDayShowsItsResultsWithItsRewardsGivenOnceAndThePastDaysResults()
	{
		// Yesterday's 600 points ranked first of the bronze group: its rewards, and up to silver.
		BootToPlanets(new Dictionary<string, int> { { Yesterday, 600 } });
		int credits = server.Account.Profile.currencies["softCurrency"];
		int crystals = server.Account.Profile.currencies["virtualCoin"];
		Assert.True(RunFramesUntil(() => EventEntry != null && EventEntry.gameObject.activeInHierarchy));
		Click(EventEntry.gameObject);
		WaitForScreen(SceneRegistry.EventPreviousResult);
		EventPreviousResultController previous = Scene<EventPreviousResultController>(SceneRegistry.EventPreviousResult);
		Assert.True(previous.promotionContainer.activeSelf);
		EventRewardItemController[] rows = SceneRoot(SceneRegistry.EventPreviousResult).GetComponentsInChildren<EventRewardItemController>();
		// Bronze's first tier (300 credits, 5 crystals) and the three points levels (200 credits, 2 tickets, 10 crystals).
		Assert.Equal(5, rows.Length);
		Assert.Equal(credits + 500, server.Account.Profile.currencies["softCurrency"]);
		Assert.Equal(crystals + 15, server.Account.Profile.currencies["virtualCoin"]);
		Assert.Equal((int)Bracket.SILVER, server.Account.Profile.challengeEventUserData.currentBracket);

		Click(SceneRegistry.EventPreviousResult, "continueButton");
		WaitForScreen(SceneRegistry.EventCenterScene);
		CloseFirstTimeHelp();
		Assert.Equal("Silver", SceneRoot(SceneRegistry.EventCenterScene).GetComponentInChildren<EventCenterCurrentResults>().tier.text);

		// The results of the event's days: yesterday's with its rewards (seen again, not given again).
		SceneTransitionManager.PushToScene(SceneRegistry.EventResultsScene);
		WaitForScreen(SceneRegistry.EventResultsScene);
		DayResultItemController[] days = SceneRoot(SceneRegistry.EventResultsScene).GetComponentsInChildren<DayResultItemController>();
		Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.EventResultsScene).GetComponentsInChildren<DayResultItemController>().Length == 3));
		days = SceneRoot(SceneRegistry.EventResultsScene).GetComponentsInChildren<DayResultItemController>();
		Assert.Equal(new[] { "1", "600", "Bronze" }, new[] { days[0].positionLabel.text, days[0].pointsLabel.text, days[0].tierLabel.text });
		Assert.Equal(new[] { "10", "0", "Silver" }, new[] { days[1].positionLabel.text, days[1].pointsLabel.text, days[1].tierLabel.text });
		Assert.Equal("_", days[2].positionLabel.text);
		Assert.False(days[2].rewardsButton.activeSelf);
		Click(days[0].rewardsButton);
		WaitForScreen(SceneRegistry.PreviousResultScene);
		Assert.Equal(5, SceneRoot(SceneRegistry.PreviousResultScene).GetComponentsInChildren<EventRewardItemController>().Length);
		Assert.Equal(credits + 500, server.Account.Profile.currencies["softCurrency"]);
	}

	[Fact]
	public void TheChampionPromotionShowsTheEventsHeroOnOfferUntilTheOffersEnd()
	{
		BootToPlanets();
		LandOnEvent();
		Click(SceneRoot(SceneRegistry.EventCenterScene).GetComponentInChildren<EventCenterChampionController>().gameObject);
		WaitForScreen(SceneRegistry.EventChampionPromotion);
		EventChampionPromotionController champion = Scene<EventChampionPromotionController>(SceneRegistry.EventChampionPromotion);
		Assert.True(RunFramesUntil(() => champion.nameLabel.text.Length > 0));
		Assert.Equal(new[] { "Engineer Tamsin", "Special offer" }, new[] { champion.nameLabel.text, champion.offerLabel.text });
		Assert.True(champion.timerContainer.activeSelf);
		AssertTimeLeft(ClientDataModel.current.eventControlVarsDM.heroOfferEndTs, champion.timer.label.text);
		// The hero's theater: once its fight is staged, the loading overlay goes.
		Assert.True(RunFramesUntil(() => !champion.theatherLoadingContainer.activeSelf), "the theater never loaded");
		Assert.NotNull(GameObject.Find("Game/Entities/Spawns/HD0003"));
	}

	[Fact]
	public void ShortOfTicketsTheBoardOpensTheTicketsStoreWhereTicketsAreBoughtForCredits()
	{
		// The player landed on today before and spent its free tickets.
		BootToPlanets();
		server.Account.EventLand(Builder.ChallengeEventId);
		server.Account.Profile.currencies[Builder.FreeTicketsId] = 0;
		LandOnEvent();
		Click(Scene<EventCenterController>(SceneRegistry.EventCenterScene).continueButton);
		WaitForScreen(SceneRegistry.PreBattleEventBoardScene);
		PreBattleEventBoardController board = Scene<PreBattleEventBoardController>(SceneRegistry.PreBattleEventBoardScene);
		Click(board.nextButton.gameObject);
		GameObject store = WaitForPopup(SceneRegistry.EventCurrencyPurchasePopUpScene);
		Assert.Equal(SceneRegistry.PreBattleEventBoardScene.ToString(), EngineHost.currentScene);

		// The rows: the champion's offer, then the tickets' offers; three tickets for 300 credits.
		EventCurrencyListItemController[] offers = store.GetComponentsInChildren<EventCurrencyListItemController>();
		Assert.Equal(new[] { "300", "15" }, offers.Skip(1).Select(o => o.priceLabel.text));
		int credits = server.Account.Profile.currencies["softCurrency"];
		Click(offers[1].purchaseOfferButton.gameObject);
		ConfirmPopup(SceneRegistry.PopUpScene);
		Assert.True(RunFramesUntil(() => server.Account.Profile.currencies[Builder.EventTicketsId] == 3));
		Assert.Equal(credits - 300, server.Account.Profile.currencies["softCurrency"]);
		Assert.True(RunFramesUntil(() => Profile.premiumTicketsAmount == 3));
	}

	// ---- The server's rules ----

	/// A server's account for a light side player who has won the events' gate mission and landed on today.
	static GameServer.Account LandedAccount()
	{
		GameServer.Account account = new GameServer.Account(GameServer.DataModelWriter.RoundTrip(Builder.Build()), true);
		account.ChangeForceSide(new UserChangeForceSideRequest { forceSide = ForceSide.LIGHT_SIDE });
		account.Profile.missions[Builder.CampaignMissionIds[0]] = new MissionProgress { id = Builder.CampaignMissionIds[0], difficulty = 1 };
		account.EventLand(Builder.ChallengeEventId);
		return account;
	}

	static EventChallengeBeginRequest Begin(GameServer.Account account, ChallengeDifficulty difficulty, Dictionary<string, int> tickets, bool boost = false)
	{
		return new EventChallengeBeginRequest
		{
			eventId = Builder.ChallengeEventId,
			challengeId = account.Profile.challengeEventUserData.currentChallenges[difficulty],
			deck = account.Profile.decks.lightSide,
			passiveItems = new string[0],
			tickets = tickets,
			eventBooster = boost,
			challengeDifficulty = difficulty,
		};
	}

	[Fact]
	public void ServerChallengesCostTheirTicketsAreRefusedWhenShortAndCountOnlyOnceBegun()
	{
		GameServer.Account account = LandedAccount();
		Dictionary<string, int> one = new Dictionary<string, int> { { Builder.FreeTicketsId, 1 } };
		// Tickets that do not add up to the cost, or not the event's, and another day's challenge are refused.
		Assert.Throws<GameServer.Refusal>(() => account.EventChallengeBegin(Begin(account, ChallengeDifficulty.EASY, new Dictionary<string, int> { { Builder.FreeTicketsId, 2 } })));
		Assert.Throws<GameServer.Refusal>(() => account.EventChallengeBegin(Begin(account, ChallengeDifficulty.EASY, new Dictionary<string, int> { { "softCurrency", 1 } })));
		Assert.Throws<GameServer.Refusal>(() => account.EventChallengeBegin(Begin(account, ChallengeDifficulty.EASY, one, true)));
		EventChallengeBeginRequest wrong = Begin(account, ChallengeDifficulty.EASY, one);
		wrong.challengeId = Builder.ChallengeIds[1];
		Assert.Throws<GameServer.Refusal>(() => account.EventChallengeBegin(wrong));
		// A completion without a begun challenge is refused.
		Assert.Throws<GameServer.Refusal>(() => account.EventChallengeComplete(new EventChallengeCompleteRequest { eventId = Builder.ChallengeEventId, challengeId = Builder.ChallengeIds[0], missionResult = MissionResult.WIN }));

		// Boosted, the hard challenge costs two tickets: a free and a bought one; a loss gives nothing.
		account.Profile.currencies[Builder.FreeTicketsId] = 1;
		account.Profile.currencies[Builder.EventTicketsId] = 1;
		EventChallengeBeginRequest hard = Begin(account, ChallengeDifficulty.HARD, new Dictionary<string, int> { { Builder.FreeTicketsId, 1 }, { Builder.EventTicketsId, 1 } }, true);
		account.EventChallengeBegin(hard);
		Assert.Equal(new[] { 0, 0 }, new[] { account.Profile.currencies[Builder.FreeTicketsId], account.Profile.currencies[Builder.EventTicketsId] });
		EventChallengeCompleteResponse lost = account.EventChallengeComplete(new EventChallengeCompleteRequest { eventId = Builder.ChallengeEventId, challengeId = hard.challengeId, missionResult = MissionResult.LOSE });
		Assert.Equal(0, lost.payload.eventPoints);
		Assert.Equal(0, account.EventPoints[Today]);
		// Out of tickets, the next is refused; a completion counts once.
		Assert.Throws<GameServer.Refusal>(() => account.EventChallengeBegin(Begin(account, ChallengeDifficulty.EASY, one)));
		Assert.Throws<GameServer.Refusal>(() => account.EventChallengeComplete(new EventChallengeCompleteRequest { eventId = Builder.ChallengeEventId, challengeId = hard.challengeId, missionResult = MissionResult.WIN }));

		// A won hard challenge: 100 points times 1.5.
		account.Profile.currencies[Builder.FreeTicketsId] = 1;
		EventChallengeBeginRequest again = Begin(account, ChallengeDifficulty.HARD, one);
		account.EventChallengeBegin(again);
		EventChallengeCompleteResponse won = account.EventChallengeComplete(new EventChallengeCompleteRequest { eventId = Builder.ChallengeEventId, challengeId = again.challengeId, missionResult = MissionResult.WIN });
		Assert.Equal(150, won.payload.eventPoints);
		Assert.Equal(150, account.EventPoints[Today]);
		Assert.Equal(Builder.ChallengeRouletteId, won.payload.rewardSetId);
	}

	[Fact]
	public void ServerRefusesEventsNotRunningAndDaysNotOverAndGivesADaysRewardsOnce()
	{
		ClientDataModel model = GameServer.DataModelWriter.RoundTrip(Builder.Build());
		model.eventsDM[Builder.ChallengeEventId].state = SWTDEventState.ENDED;
		GameServer.Account ended = new GameServer.Account(model, true);
		ended.ChangeForceSide(new UserChangeForceSideRequest { forceSide = ForceSide.LIGHT_SIDE });
		ended.Profile.missions[Builder.CampaignMissionIds[0]] = new MissionProgress { id = Builder.CampaignMissionIds[0], difficulty = 1 };
		Assert.Throws<GameServer.Refusal>(() => ended.EventLand(Builder.ChallengeEventId));
		Assert.Throws<GameServer.Refusal>(() => ended.EventLand("NO_EVENT"));

		// Before the gate mission is won, no landing.
		GameServer.Account newcomer = new GameServer.Account(GameServer.DataModelWriter.RoundTrip(Builder.Build()), true);
		newcomer.ChangeForceSide(new UserChangeForceSideRequest { forceSide = ForceSide.LIGHT_SIDE });
		Assert.Throws<GameServer.Refusal>(() => newcomer.EventLand(Builder.ChallengeEventId));

		GameServer.Account account = LandedAccount();
		// Today is not over; yesterday was not played: no results.
		Assert.Throws<GameServer.Refusal>(() => account.EventLastDayRewards(new EventGetLastDayRewardsRequest { eventDayId = Today }));
		Assert.Null(account.EventLastDayRewards(new EventGetLastDayRewardsRequest { eventDayId = Yesterday }).payload);

		// Yesterday's 300 points: 6th of the bronze group (no promotion), the third tier's and the first two
		// points levels' rewards, given on the first ask only.
		account.EventPoints[Yesterday] = 300;
		int credits = account.Profile.currencies["softCurrency"];
		int tickets = account.Profile.currencies[Builder.FreeTicketsId];
		EventCollectedData first = account.EventLastDayRewards(new EventGetLastDayRewardsRequest { eventDayId = Yesterday }).payload;
		Assert.False(first.change);
		Assert.Equal(Bracket.BRONZE, first.bracket);
		Assert.Equal(credits + 300, account.Profile.currencies["softCurrency"]);
		Assert.Equal(tickets + 2, account.Profile.currencies[Builder.FreeTicketsId]);
		EventCollectedData second = account.EventLastDayRewards(new EventGetLastDayRewardsRequest { eventDayId = Yesterday }).payload;
		Assert.Equal(first.rewards.Length, second.rewards.Length);
		Assert.Equal(credits + 300, account.Profile.currencies["softCurrency"]);
		ChallengeHistoricalResult[] history = account.EventHistoricalResults(new EventGetHistoricalResultRequest { eventId = Builder.ChallengeEventId }).payload;
		Assert.Equal(new[] { 6, 10 }, history.Select(h => h.ranking));
	}
}
