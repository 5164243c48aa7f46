using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameRun;

/// Achievements and trophies: the popups of the achievements a won mission completes, the trophy room
/// with its categories, the rewards collected from the inbox, a profile's achievements; then the
/// server's rules: what counts towards an achievement, and what completing one gives, once.
public class AchievementTests : GameTest
{
	const string MissionId = "C01W01M01";

	public AchievementTests() : base("game-achievement-tests")
	{
	}

	/// Starts the server (its user on the light side, the tutorial ended) and plays the game from the
	/// splash until the menus' first screen.
	void Boot()
	{
		StartServer();
		BootToSideSelection();
	}

	void StartServer()
	{
		if (server == null)
		{
			base.StartServer();
			server.Account.ChangeForceSide(new UserChangeForceSideRequest { forceSide = ForceSide.LIGHT_SIDE });
		}
	}

	/// The achievement's progress in the server's profile (0 when it has none).
	float Progress(string id)
	{
		Achievement achievement;
		return server.Account.Profile.achievements.TryGetValue(id, out achievement) ? achievement.progress : 0f;
	}

	/// A mission begun and ended on the server as the client's requests do; a win with the points taken.
	void PlayOnServer(GameServer.ClientSession session, string missionId, int difficulty, MissionResult result, int pointsTaken)
	{
		server.Account.BeginMission(session, new MissionBeginRequest { missionId = missionId, difficulty = difficulty, deck = new string[0] });
		server.Account.CompleteMission(session, new MissionCompleteRequest { missionId = missionId, missionResult = result, headQuarterHPRemaining = pointsTaken });
	}

	/// The rows a list shows on screen (the list parks the rows it does not use off screen), top first.
	static List<TrophyListItem> Rows(GameObject scene)
	{
		return scene.GetComponentsInChildren<TrophyListItem>().Where(row => row.transform.parent == scene.transform
			&& row.transform.localPosition.x != 800f && row.transform.localPosition.y != 800f)
			.OrderBy(row => row.transform.localPosition.x).ThenByDescending(row => row.transform.localPosition.y).ToList();
	}

	[Fact]
	public void AWonMissionCompletesItsAchievementsWhosePopupsShowAfterTheBattleWithTheirRewards()
	{
		Boot();
		StartMission(MissionId);
		BuildRangeTower("towerPoint0");
		BuildRangeTower("towerPoint2");
		CallFirstWave();

		// Plays on (closing the new enemies' cards) to the results, noting each achievement popup shown.
		List<AchievementPopUpController> popups = new List<AchievementPopUpController>();
		Dictionary<string, string[]> rewardsShown = new Dictionary<string, string[]>();
		Assert.True(RunFramesUntil(() =>
		{
			CloseNewEnemyCard();
			AchievementPopUpController popup = UnityEngine.Object.FindObjectOfType<AchievementPopUpController>();
			if (popup != null && !popups.Contains(popup) && popup.rewardContainers.Any(slot => slot.gameObject.activeInHierarchy && slot.amountLabel.text.Length > 0))
			{
				popups.Add(popup);
				string id = ((AchievementPopUpController.Model)popup.model).achievement.id;
				rewardsShown[id] = popup.rewardContainers.Where(slot => slot.gameObject.activeInHierarchy).Select(slot => slot.amountLabel.text).ToArray();
			}
			return EngineHost.currentScene == SceneRegistry.PostBattleResultsScene.ToString() && !SceneTransitionManager.isInTransition;
		}, 30 * 180), "the battle never ended");

		// The win counts towards its mission's achievements and the planet's first difficulty.
		int stars = (int)server.Account.Profile.missions[MissionId].starsAmount + 1;
		Assert.Equal(1f, Progress("ACH_M01_WIN"));
		Assert.Equal(Math.Min(1f, stars / 3f), Progress("ACH_M01_STARS"));
		Assert.Equal(stars / 9f, Progress("ACH_C01W01_D1"), 4);
		Assert.Equal(0f, Progress("ACH_M03_WIN"));

		// Each completed one showed its popup, in turn, with its rewards; each gave its rank points and
		// left its rewards in the inbox.
		List<string> completed = server.Account.Profile.achievements.Where(a => a.Value.progress >= 1f).Select(a => a.Key).ToList();
		Assert.Contains("ACH_M01_WIN", completed);
		Assert.Equal(completed, rewardsShown.Keys.ToList());
		Assert.Equal(new[] { "200" }, rewardsShown["ACH_M01_WIN"]);
		Assert.True(popups.All(popup => popup == null), "an achievement popup stayed up");
		List<AchievementDM> done = completed.Select(id => ClientDataModel.current.achievementsDM[id]).ToList();
		Assert.Equal(done.Sum(a => ClientDataModel.current.rankPointsByTrophyDM[a.trophyType].rankPoints), server.Account.Profile.basicUserData.rankPoints);
		Assert.Equal(done.Sum(a => a.rewards.rewardItems.Length), server.Account.Inbox.Count(m => m.messageSource == InboxMessageType.ACHIEVEMENT));
		Assert.Equal(server.Account.Profile.basicUserData.rankPoints, Profile.basicUserData.rankPoints);
	}

	[Fact]
	public void TheTrophyRoomCountsTheCompletedAndShowsTheTrophiesOfTheCategoryPicked()
	{
		StartServer();
		// The first mission won with three stars: its two achievements, and with their rank points rank 2.
		PlayOnServer(new GameServer.ClientSession(), MissionId, 1, MissionResult.WIN, 0);
		Boot();
		ClickMainMenu("throphiesButton");
		WaitForScreen(SceneRegistry.TrophyScene);
		GameObject scene = SceneRoot(SceneRegistry.TrophyScene);
		TrophyController trophies = scene.GetComponent<TrophyController>();

		// Three completed of the six shown (the hidden one is not, until completed); the categories in
		// their order with their counts, the first picked, its three trophies by medal on two rows.
		Assert.Equal("3/6", trophies.amountLabel.text);
		List<TrophyFilterButton> filters = scene.GetComponentsInChildren<TrophyFilterButton>().Where(b => b.transform.parent == scene.transform).ToList();
		Assert.Equal(new[] { "Missions 2/3", "Planets 0/2", "Rank 1/1" }, filters.Select(b => b.buttonLabels[0].text));
		Assert.Equal(new[] { true, false, false }, filters.Select(b => b.OnSprite.activeSelf));
		List<TrophyListItem> rows = Rows(scene);
		Assert.Equal(2, rows.Count);
		Assert.Equal(new[] { "First Landing", "Strider Down", "Flawless Landing" }, new[] { rows[0].items[0], rows[0].items[1], rows[1].items[0] }.Select(i => i.nameLabel.text));
		Assert.False(rows[1].items[1].root.activeSelf);
		TrophyListItem.ItemData open = rows[0].items[1];
		Assert.Equal("0%", open.percentageLabel.text);
		Assert.Equal("50 pts", open.pointsLabel.text);
		Assert.True(open.lockedSprite.gameObject.activeSelf);
		Assert.Equal("200", open.achievementRewardList[0].amountLabel.text);
		Assert.True(rows[0].items[0].medalSprite.gameObject.activeSelf);

		// The rank category: its completed trophy with its medal, no progress or rewards left.
		Click(filters[2].gameObject);
		Assert.Equal(new[] { false, false, true }, filters.Select(b => b.OnSprite.activeSelf));
		TrophyListItem.ItemData promoted = Rows(scene)[0].items[0];
		Assert.Equal("Promoted", promoted.nameLabel.text);
		Assert.True(promoted.medalSprite.gameObject.activeSelf);
		Assert.Equal("medal_bronze", promoted.medalSprite.spriteName);
		Assert.False(promoted.percentageLabel.gameObject.activeSelf);
		Assert.False(promoted.achievementRewardList[0].gameObject.activeSelf);

		Click(SceneRegistry.TrophyScene, "sortButton");
		Assert.Equal("By progress", trophies.sortLabel.text);
	}

	[Fact]
	public void TheRewardsOfACompletedAchievementAreCollectedFromTheInbox()
	{
		StartServer();
		// The first mission won with one star: its win's achievement.
		PlayOnServer(new GameServer.ClientSession(), MissionId, 1, MissionResult.WIN, 15);
		int credits = server.Account.Profile.softCurrencyAmount;
		// Completed before this start: its popup does not show again.
		LoadSplash();
		Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.AchievementPopUpScene) != null || EngineHost.currentScene == SceneRegistry.SideSelectionScene.ToString()));
		Assert.Null(SceneRoot(SceneRegistry.AchievementPopUpScene));
		WaitForScreen(SceneRegistry.SideSelectionScene);
		ClickMainMenu("inboxButton");
		GameObject inbox = WaitForPopup(SceneRegistry.InboxPopUpScene);
		Assert.True(RunFramesUntil(() => inbox.GetComponentsInChildren<InboxListItemController>().Length > 0), "the inbox never listed the reward");
		InboxListItemController row = inbox.GetComponentsInChildren<InboxListItemController>().Single();
		Assert.Equal("Achievement", row.messageSourceLabel.text);
		Assert.Equal("200 credits", row.messageLabel.text);

		Click(SceneRegistry.InboxPopUpScene, "acceptAllButton");
		Assert.True(RunFramesUntil(() => Profile.softCurrencyAmount == credits + 200), "the reward never reached the client");
		Assert.Equal(credits + 200, server.Account.Profile.softCurrencyAmount);
		Assert.Empty(server.Account.Inbox);
	}

	[Fact]
	public void TheProfileShowsTheCompletedAchievementsWithTheirMedal()
	{
		StartServer();
		PlayOnServer(new GameServer.ClientSession(), MissionId, 1, MissionResult.WIN, 15);
		Boot();
		ClickMainMenu("userProfileButton");
		GameObject popup = WaitForPopup(SceneRegistry.UserProfilePopUpScene);
		UserProfilePopUpController profile = popup.GetComponent<UserProfilePopUpController>();
		AchievementListItemController slot = profile.achievementSlots[0];
		Assert.Equal("ACH_M01_WIN", slot.achievement.id);
		Assert.True(slot.typeContainers[(int)TrophyType.BRONZE].activeSelf);
		Assert.Null(profile.achievementSlots[1].achievement);
		Assert.False(profile.achievementSlots[1].collider.enabled);
		Assert.Equal("1/6", profile.achievementsCounterLabel.text);

		Click(slot.gameObject);
		Assert.Equal("First Landing: Win The Landing.", profile.achievementDescriptionLabel.text);
		Assert.True(slot.backgroundOn.activeSelf);
	}

	[Fact]
	public void MissionAchievementsCountOnlyWinsOfTheirMissionOnTheirDifficulty()
	{
		StartServer();
		GameServer.ClientSession session = new GameServer.ClientSession();
		// A loss counts for nothing.
		PlayOnServer(session, MissionId, 1, MissionResult.LOSE, 20);
		Assert.Empty(server.Account.Profile.achievements);

		// A one-star win: the mission's win, a third of its three stars, a ninth of the planet's stars.
		PlayOnServer(session, MissionId, 1, MissionResult.WIN, 15);
		Assert.Equal(1f, Progress("ACH_M01_WIN"));
		Assert.Equal(1f / 3f, Progress("ACH_M01_STARS"), 4);
		Assert.Equal(1f / 9f, Progress("ACH_C01W01_D1"), 4);
		Assert.Equal(0f, Progress("ACH_C01W01_D2"));
		Assert.Equal(0f, Progress("ACH_M03_WIN"));

		// Another mission's win counts for the planet only.
		PlayOnServer(session, "C01W01M02", 1, MissionResult.WIN, 0);
		Assert.Equal(1f / 3f, Progress("ACH_M01_STARS"), 4);
		Assert.Equal(4f / 9f, Progress("ACH_C01W01_D1"), 4);

		// Three stars complete the stars' achievement (and open the next difficulty).
		PlayOnServer(session, MissionId, 1, MissionResult.WIN, 0);
		Assert.Equal(1f, Progress("ACH_M01_STARS"));
		Assert.Equal(6f / 9f, Progress("ACH_C01W01_D1"), 4);

		// A win on the next difficulty counts for that difficulty's planet achievement only.
		PlayOnServer(session, MissionId, 2, MissionResult.WIN, 15);
		Assert.Equal(6f / 9f, Progress("ACH_C01W01_D1"), 4);
		Assert.Equal(1f / 9f, Progress("ACH_C01W01_D2"), 4);
	}

	[Fact]
	public void ACompletedAchievementGivesItsRankPointsAndRewardsOnce()
	{
		StartServer();
		GameServer.Account account = server.Account;
		GameServer.ClientSession session = new GameServer.ClientSession();
		UserGetUserRequest user = new UserGetUserRequest { userId = GameServer.Account.UserId };

		// A one-star win: the bronze trophy's 50 points (half of rank 2's) and its reward in the inbox;
		// only completed achievements are the user's.
		PlayOnServer(session, MissionId, 1, MissionResult.WIN, 15);
		Assert.Equal(50, account.Profile.basicUserData.rankPoints);
		Assert.Equal(0.5f, Progress("ACH_RANK_2"));
		InboxRecord reward = Assert.Single(account.Inbox);
		Assert.Equal(InboxMessageType.ACHIEVEMENT, reward.messageSource);
		Assert.Equal(InboxType.REWARD, reward.inboxType);
		Assert.Equal(200, reward.rewardItem.rewardAmount);
		Assert.Equal("ACH_M01_WIN", Assert.Single(account.GetUser(user).payload.achievements).achievementId);

		// Three stars: the silver trophy's 100 points reach rank 2, whose trophy adds 50 more; their
		// rewards (two and one) join the inbox. The hidden rank 5 counts on.
		PlayOnServer(session, MissionId, 1, MissionResult.WIN, 0);
		Assert.Equal(1f, Progress("ACH_RANK_2"));
		Assert.Equal(200, account.Profile.basicUserData.rankPoints);
		Assert.Equal(4, account.Inbox.Count);
		Assert.Equal(0.5f, Progress("ACH_RANK_5"));

		// The same win again gives nothing again.
		PlayOnServer(session, MissionId, 1, MissionResult.WIN, 0);
		Assert.Equal(200, account.Profile.basicUserData.rankPoints);
		Assert.Equal(4, account.Inbox.Count);

		// A reward accepted once: its credits; a second accept of the same message is refused.
		int credits = account.Profile.softCurrencyAmount;
		SocialAcceptMessagesRequest accept = new SocialAcceptMessagesRequest { messageIds = new[] { reward.id } };
		account.AcceptMessages(accept);
		Assert.Equal(credits + 200, account.Profile.softCurrencyAmount);
		Assert.Throws<GameServer.Refusal>(() => account.AcceptMessages(accept));
	}
}
