using UnityEngine;
using static SceneParts;

/// <summary>
/// What the challenge event's scenes hold besides the controller's own references, added to a
/// scene's root as it loads: the event center's panels (current results, rewards, champion) and
/// buttons, the rows of the event's lists (help pages, day results, rankings, rewards; prefabs
/// under the scene's inactive "prefabs" object), the board's challenge slots, and the timers'
/// labels.
/// </summary>
public static class EventScenes
{
	/// <summary>
	/// Before the controller is added: the board's scene waits (inactive) until its challenge
	/// slots are in place, so that its script finds them as it wakes, as in the scene's file.
	/// </summary>
	public static void AddFirst(SceneRegistry scene, GameObject root)
	{
		if (scene == SceneRegistry.PreBattleEventBoardScene)
		{
			root.SetActive(false);
		}
	}

	/// <summary>Adds what the scene's file holds; scenes of other areas get nothing.</summary>
	public static void AddContents(SceneRegistry scene, GameObject root, MonoBehaviour controller)
	{
		switch (scene)
		{
			case SceneRegistry.EventCenterScene:
				EventCenter(root, (EventCenterController)controller);
				break;
			case SceneRegistry.EventHowToPlayFirstTimeHelpPopUpScene:
				HowToPlayFirstTimeHelpPopUpController help = (HowToPlayFirstTimeHelpPopUpController)controller;
				Prefab<HowToPlayFirstTimeHelpStepItemController>(root, help.list.listItemPrefab.gameObject, "HelpPage");
				Wire(help.nextButton, help, "GoToNextPage");
				Wire(help.continueButton, help, "GoToNextPage");
				break;
			case SceneRegistry.EventHowToPlay:
				// A row per page: its click shows the page.
				HowToPlayItem page = Prefab<HowToPlayItem>(root, ((EventHowToPlayController)controller).howToPlayTopicsList.listItemPrefab.gameObject, "PageRow");
				Wire(page.gameObject, page, "OnPageClick");
				break;
			case SceneRegistry.PreBattleEventBoardScene:
				Board((PreBattleEventBoardController)controller);
				root.SetActive(true);
				break;
			case SceneRegistry.EventDailyLeaderboardScene:
				DailyLeaderboard(root, (EventDailyLeaderboardController)controller);
				break;
			case SceneRegistry.EventResultsScene:
				DayResultItemController day = Prefab<DayResultItemController>(root, ((EventResultsController)controller).table.listItemPrefab.gameObject, "DayRow");
				Wire(day.rewardsButton, day, "OnSeeRewardsClick");
				break;
			case SceneRegistry.EventPreviousResult:
			case SceneRegistry.EventPreviousResultScene:
			case SceneRegistry.PreviousResultScene:
				EventPreviousResultController previous = (EventPreviousResultController)controller;
				Prefab<EventRewardItemController>(root, previous.eventRewardItem, "RewardRow");
				Wire(Child(root, "continueButton"), previous, "GotToNextScene");
				break;
			case SceneRegistry.EventRewardScene:
				Rewards(root, (EventRewardSceneController)controller);
				break;
			case SceneRegistry.PreBattleThirdScene:
				// The tickets counter: the free and the bought tickets.
				EventCurrencyAmountController tickets = ((PreBattleThirdController)controller).eventCurrencyAmountController;
				tickets.eventFreeTicketCurrencyLabel.text = "{0} free";
				tickets.eventPremiumTicketCurrencyLabel.text = "{0} bought";
				break;
			case SceneRegistry.PostBattleResultsScene:
				// The event's points shown after a challenge, and its own next button.
				PostBattleResultsController results = (PostBattleResultsController)controller;
				results.eventPointsLabel.text = "{0} event points";
				Wire(results.eventNextButtonAnimator.gameObject, results, "OnNextButton");
				break;
			case SceneRegistry.EventChampionPromotion:
				Label(((EventChampionPromotionController)controller).timer);
				break;
		}
	}

	/// <summary>
	/// The event center: the day's timer, the continue and help buttons, and its panels: the
	/// player's current results (opening the rankings), the rewards button and the event's
	/// champion (opening its promotion), each with its click.
	/// </summary>
	private static void EventCenter(GameObject root, EventCenterController center)
	{
		Label(center.dayTimerController);
		Wire(center.continueButton, center, "GotToEvent");
		Wire(Child(root, "helpButton"), center, "GotToEventHelp");
		EventCenterCurrentResults results = Add<EventCenterCurrentResults>(Child(root, "currentResults"));
		Wire(results.gameObject, results, "GotToResult");
		EventCenterRewardButtonController rewards = Add<EventCenterRewardButtonController>(Child(root, "rewardsButton"));
		Wire(rewards.gameObject, rewards, "GotToRewardScene");
		EventCenterChampionController champion = Add<EventCenterChampionController>(Child(root, "champion"));
		Label(champion.timer);
		Wire(champion.gameObject, champion, "GotToStore");
	}

	/// <summary>The board: a challenge slot per difficulty (slot1 to slot3, clicked to choose it) and the frenzy timer.</summary>
	private static void Board(PreBattleEventBoardController board)
	{
		for (int i = 0; i < 3; i++)
		{
			ChallengeSlotController slot = Add<ChallengeSlotController>(Child(board.boardContainer, "slot" + (i + 1)));
			slot.index = i;
		}
		Label(board.frenzyTimer);
		board.tierLabel.text = "Tier: {0}";
		board.nextButtonLabel.text = "Play ({0} tickets)";
		board.boostButtonLabel.text = "Boost ({0} tickets)";
	}

	/// <summary>
	/// The daily ranking screen: the day's timer, the past days' bullets, and the rankings (the
	/// friends' and the top one, each shown by its switch, with their rows).
	/// </summary>
	private static void DailyLeaderboard(GameObject root, EventDailyLeaderboardController daily)
	{
		Label(daily.dayTimer);
		daily.titleLabel.text = "Day {0} rankings";
		daily.dayLabel.text = "Day {0}";
		daily.tierLabel.text = "Tier: {0}";
		daily.pastDayLabel.transform.parent = daily.pastDaysContainer.transform;
		daily.pastDayLabel.text = "Day {0}";
		Prefab<EventLeaderboardSwitch>(root, daily.bulletPrefab, "Bullet");
		EventLeaderboardManager boards = Add<EventLeaderboardManager>(Child(root, "leaderboards"));
		Prefab<UserListItemController>(root, boards.friendsLeaderboardTable.listItemPrefab.gameObject, "FriendRow").userRankData.userNameLabel.text = "{0}";
		RankRow(Prefab<EventUserListItemController>(root, boards.topLeaderboardTable.listItemPrefab.gameObject, "TopRow"));
		Wire(boards.friendsLeaderboardButton.gameObject, boards, "ShowFriendLeaderboard");
		Wire(boards.topLeaderboardButton.gameObject, boards, "ShowTopLeaderboard");
	}

	/// <summary>
	/// The rewards screen: its tabs' buttons, the rows of the daily (bracket) and points rewards
	/// (four rewards a row, each with its reward displays), and the arrows between their pages.
	/// </summary>
	private static void Rewards(GameObject root, EventRewardSceneController rewards)
	{
		Wire(rewards.challengeUI.dailyTabButton.gameObject, rewards, "ChangeToDailyTab");
		Wire(rewards.challengeUI.pointsTabButton.gameObject, rewards, "ChangeToPointsTab");
		Wire(Child(root, "mainTabButton"), rewards, "ChangeToMainTab");
		Wire(rewards.dailyLeftArrow, rewards, "DailyRewardsMoveLeft");
		Wire(rewards.dailyRightArrow, rewards, "DailyRewardsMoveRight");
		Wire(rewards.pointsLeftArrow, rewards, "PointsRewardsMoveLeft");
		Wire(rewards.pointsRightArrow, rewards, "PointsRewardsMoveRight");

		DailyRewardSetItemController dailyRow = Prefab<DailyRewardSetItemController>(root, rewards.dailyTable.listItemPrefab.gameObject, "DailyRewardsRow");
		dailyRow.items = new System.Collections.Generic.List<DailyRewardItemController>();
		PointsRewardSetItemController pointsRow = Prefab<PointsRewardSetItemController>(root, rewards.pointsTable.listItemPrefab.gameObject, "PointsRewardsRow");
		pointsRow.items = new System.Collections.Generic.List<PointsRewardItemController>();
		for (int i = 1; i <= 4; i++)
		{
			DailyRewardItemController daily = Add<DailyRewardItemController>(Child(dailyRow.gameObject, "tier" + i));
			daily.items = RewardDisplays(daily.gameObject);
			daily.positionLabel.text = "Ranks {0} to {1}";
			dailyRow.items.Add(daily);
			PointsRewardItemController points = Add<PointsRewardItemController>(Child(pointsRow.gameObject, "level" + i));
			points.items = RewardDisplays(points.gameObject);
			points.pointsLabel.text = "{0} points";
			pointsRow.items.Add(points);
		}
	}

	/// <summary>The reward displays of a reward row (reward1, reward2).</summary>
	private static System.Collections.Generic.List<RewardDisplayController> RewardDisplays(GameObject row)
	{
		System.Collections.Generic.List<RewardDisplayController> displays = new System.Collections.Generic.List<RewardDisplayController>();
		for (int i = 1; i <= 2; i++)
		{
			displays.Add(Add<RewardDisplayController>(Child(row, "reward" + i)));
		}
		return displays;
	}
}
