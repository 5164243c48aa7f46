using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameRun;

public class SocialTests : GameTest
{
	/// Starts each test from an empty engine, a new device (no data model copy, empty stores), a guest (no Facebook
	/// session), and a copy of the game's streaming assets with serverUrl naming this test's port.
	public SocialTests() : base("game-social-tests")
	{
		FB.Logout();
		Mobage.SocialService.sessionKept = true;
		ClearStorages();
	}

	public override void Dispose()
	{
		base.Dispose();
		FB.Logout();
		Mobage.SocialService.sessionKept = true;
		ClearStorages();
	}

	/// Plays the game from the splash scene (the server, started on the first run, has the tutorial done) until it
	/// routes to the menus' side selection, online.
	void Boot()
	{
		StartFromSplash();
		Assert.True(RunFramesUntil(OnSideSelection), "the splash never routed to the menus");
		Assert.Equal(InitializationManager.State.OnlineReady, Singleton<InitializationManager>.instance.CurrentState);
	}

	/// Whether the splash has routed to the menus' side selection (the scene move over).
	static bool OnSideSelection()
	{
		return EngineHost.currentScene == SceneRegistry.SideSelectionScene.ToString() && !SceneTransitionManager.isInTransition;
	}

	void StartFromSplash()
	{
		if (server == null)
		{
			StartServer();
		}
		LoadSplash();
	}

	/// Connects the signed-in guest with Facebook as the menus do (no upsell popup).
	void ConnectWithFacebook()
	{
		bool? failed = null;
		Singleton<FacebookManager>.instance.SyncSocialAccount(false, error => failed = error);
		Assert.True(RunFramesUntil(() => failed != null), "the sync never ended");
		Assert.False(failed.Value);
		Assert.True(RunFramesUntil(() => server.Account.FacebookId != null), "the server never linked the account");
	}

	/// The rows a list shows, in its order.
	static List<T> Shown<T>(ScrollableList list) where T : Component
	{
		return list.GetListItemInstances().Select(t => t.GetComponent<T>()).ToList();
	}

	static InboxPopUpController Inbox
	{
		get { return SceneRoot(SceneRegistry.InboxPopUpScene).GetComponent<InboxPopUpController>(); }
	}

	static AskAndSendLivesPopUpController FriendsPopup
	{
		get { return SceneRoot(SceneRegistry.AskAndSendLivesPopUpScene).GetComponent<AskAndSendLivesPopUpController>(); }
	}

	/// Waits until the friends popup lists its friends (one per row, as its scene holds them).
	static List<SelectableUserItemController.ItemData> ListedFriends()
	{
		Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.AskAndSendLivesPopUpScene) != null && Shown<SelectableUserItemController>(FriendsPopup.table).Count > 0
			&& Shown<SelectableUserItemController>(FriendsPopup.table).All(row => !string.IsNullOrEmpty(row.items[0].fbId))), "the friends were never listed");
		RunFrames(2);
		return Shown<SelectableUserItemController>(FriendsPopup.table).Select(row => row.items[0]).ToList();
	}

	/// Picks (or unpicks) a friend by clicking their check box, as a touch would.
	static void Pick(SelectableUserItemController.ItemData friend)
	{
		Assert.True(UICamera.Click(friend.sendOption.optionTogle.gameObject));
		RunFrames(2);
	}

	GameServer.Account.Friend ServerFriend(string name)
	{
		return server.Account.Friends.Single(f => f.name == name);
	}

	/// The picture the row or avatar shows: the one downloaded for the player (the server's 64x64 picture).
	static void AssertAvatar(string userId, Texture shown)
	{
		Assert.NotNull(shown);
		Assert.Same(LeaderBoards.UserAvatarsManager.GetUserPicture(userId, null), shown);
		Assert.Equal(64, shown.width);
	}

	/// The list shows the players' rows, best first: name, score, rank and avatar.
	static void AssertScores(ScrollableList table, string[] names, string[] userIds)
	{
		List<UserListItemController> rows = Shown<UserListItemController>(table);
		Assert.All(rows, r => Assert.True(r.gameObject.activeInHierarchy));
		Assert.Equal(names, rows.Select(r => r.userRankData.userNameLabel.text));
		Assert.Equal(new[] { "700", "600", "550", "500" }, rows.Select(r => r.userRankData.userScore.text));
		Assert.Equal(new[] { "1", "2", "3", "4" }, rows.Select(r => r.userRankData.userRankPosition.text));
		for (int i = 0; i < rows.Count; i++)
		{
			AssertAvatar(userIds[i], rows[i].userRankData.userPicture.mainTexture);
		}
	}

	// ---- The jobs ----

	[Fact]
	public void InboxListsTheServersMessagesAndAcceptingOneGivesWhatItHolds()
	{
		Boot();
		ConnectWithFacebook();
		int energy = Profile.missionEnergy;

		// The main menu's inbox button.
		ClickMainMenu("inboxButton");
		Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.InboxPopUpScene) != null && Shown<InboxListItemController>(Inbox.table).Count == 3), "the inbox never listed its messages");
		InboxListItemController[] rows = Shown<InboxListItemController>(Inbox.table).ToArray();
		Assert.Equal(server.Account.Inbox.Select(m => m.id), rows.Select(row => row.currentInboxRecord.id));
		Assert.Equal(new[] { "Ana Test", "Ben Test", "Cleo Test" }, rows.Select(row => row.currentInboxRecord.userName));
		InboxPopUpController popup = Inbox;
		Assert.False(popup.acceptButton.isEnabled);

		// Pick Ana's life and accept it: the life is the user's, and the message leaves the server's inbox.
		Assert.True(UICamera.Click(rows[0].gameObject));
		Assert.True(UICamera.Click(popup.acceptButton.gameObject));
		Assert.True(RunFramesUntil(() => server.Account.Inbox.Count == 2), "the message was never accepted");
		RunFrames(5);
		Assert.Equal(energy + 1, Profile.missionEnergy);
		Assert.Equal(energy + 1, server.Account.Profile.currencies[KnownCurrency.playingEnergy.ToString()]);
		Assert.Equal(new[] { "Ben Test", "Cleo Test" }, Shown<InboxListItemController>(popup.table).Select(row => row.currentInboxRecord.userName));
	}

	[Fact]
	public void AskingFriendsForLivesAndSendingLivesRecordsThePickedFriends()
	{
		Boot();

		// Send: the main menu's friends button; a guest connects with Facebook first (the upsell popup's Connect).
		ClickMainMenu("friensButton");
		Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.ConnectWithFacebookPopUpScene) != null));
		RunFrames(2);
		Assert.True(UICamera.Click(SceneRoot(SceneRegistry.ConnectWithFacebookPopUpScene).GetComponent<ConnectWithFacebookPopUpController>().rightButton));
		List<SelectableUserItemController.ItemData> friends = ListedFriends();
		Assert.Equal(new[] { "Ana Test", "Ben Test", "Cleo Test" }, friends.Select(f => f.userNameLabel.text));
		Assert.All(friends, f => AssertAvatar(f.userId, f.userPicture.mainTexture));
		Assert.False(FriendsPopup.sendRequestButton.isEnabled);
		Pick(friends[0]);
		Pick(friends[2]);
		Assert.True(UICamera.Click(FriendsPopup.sendRequestButton.gameObject));
		Assert.True(RunFramesUntil(() => ServerFriend("Cleo Test").lastSentTs > 0), "the lives were never sent");
		Assert.True(ServerFriend("Ana Test").lastSentTs > 0);
		Assert.Equal(0, ServerFriend("Ben Test").lastSentTs);
		Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.AskAndSendLivesPopUpScene) == null), "the popup stayed open");

		// Ask, as the energy store's "ask friends" does: nobody was asked yet, Ben is asked.
		PopupManager.ShowPopup(PopupDataModel.AskAndSendLivesPopUp(AskAndSendLivesPopUpController.RequestActionType.Ask, AskAndSendLivesPopUpController.ItemType.Energy, null, null));
		friends = ListedFriends();
		Assert.Equal("Ask", FriendsPopup.sendRequestLabel.text);
		Assert.All(friends, f => Assert.False(f.timerRoot.activeSelf));
		Pick(friends[1]);
		Assert.True(UICamera.Click(FriendsPopup.sendRequestButton.gameObject));
		Assert.True(RunFramesUntil(() => ServerFriend("Ben Test").lastAskedTs > 0), "the friend was never asked");
		Assert.Equal(0, ServerFriend("Ana Test").lastAskedTs);
		Assert.Equal(0, ServerFriend("Cleo Test").lastAskedTs);
	}

	[Fact]
	public void SecondLoginPopupConnectsTheGuestWithFacebookAndSettingsLogOut()
	{
		// First run: a guest, who watches the side selection's intro to its end.
		Boot();
		SceneRoot(SceneRegistry.SideSelectionScene).GetComponent<SideSelectonController>().skipAnimationController.SkipAnim();
		Assert.False(Profile.IsLoggedWithFacebook);

		// Second run: side selection offers the Facebook login; its Facebook button links the account.
		ClearEngine();
		StartFromSplash();
		GameObject popup = WaitForPopup(SceneRegistry.SecondLoginPopUpScene);
		Assert.Equal(SceneRegistry.SideSelectionScene.ToString(), EngineHost.currentScene);
		Assert.True(UICamera.Click(popup.transform.Find("secondLogin/facebookButton").gameObject));
		Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.SecondLoginPopUpScene) == null), "the popup stayed");
		Assert.True(Profile.IsLoggedWithFacebook);
		Assert.True(Profile.HasFacebookFriendsAccess);
		Assert.Equal(FB.UserId, server.Account.FacebookId);
		Assert.False(server.Account.Profile.basicUserData.isGuest);

		// The main menu's settings: the Facebook account's logout button; the logout popup's Ok wipes the device's data
		// and quits.
		File.WriteAllText(Path.Combine(Application.persistentDataPath, "kept.txt"), "data");
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "DataModel.bin")));
		ClickMainMenu("settingsButton");
		SettingsPopUpController settings = WaitForPopup(SceneRegistry.SettingsPopUpScene).GetComponent<SettingsPopUpController>();
		Assert.True(settings.fbAccountButtonContainer.activeSelf);
		Assert.False(settings.guestAccountButtonContainer.activeSelf);
		Assert.True(UICamera.Click(settings.fbLogoutButton));
		PopUpSceneController logout = WaitForPopup(SceneRegistry.PopUpScene).GetComponent<PopUpSceneController>();
		Assert.Equal("Logged out", logout.title.text);
		Assert.True(UICamera.Click(logout.rightButton));
		RunFrames(2);
		Assert.Empty(Directory.GetFiles(Application.persistentDataPath, "*", SearchOption.AllDirectories));
		Assert.True(EngineHost.quitRequested);
	}

	[Fact]
	public void MissionAndWorldLeaderboardsListFriendsScoresWithTheirAvatars()
	{
		// The user has won the planet's first mission; the friends have won the first one, two and three missions.
		StartServer();
		server.Account.Profile.missions["C01W01M01"] = new MissionProgress { id = "C01W01M01", difficulty = 1, score = 550, forceSide = ForceSide.LIGHT_SIDE };
		Boot();
		ConnectWithFacebook();
		string me = Profile.basicUserData._id.ToString();
		WorldDM world = ClientDataModel.current.worldsDM["C01W01"];

		// The planet's map: each mission's marker shows the friends whose next mission it is.
		SceneTransitionManager.PushToScene(SceneRegistry.StageSelectionScene, new StageSelectionController.Model { worldDM = world });
		Assert.True(RunFramesUntil(() => EngineHost.currentScene == SceneRegistry.StageSelectionScene.ToString() && !SceneTransitionManager.isInTransition), "no stage map");
		FriendAvatarBehaviour[] avatars = null;
		Assert.True(RunFramesUntil(() => (avatars = SceneRoot(SceneRegistry.StageSelectionScene).GetComponentsInChildren<FriendAvatarBehaviour>()).Length == 2
			&& avatars.All(a => a.friendPict.mainTexture != null && a.friendPict.mainTexture.width == 64)), "the friends' avatars never showed");
		// Ana and the user won the first mission only: both at the second one's marker (Ben's and Cleo's are further on).
		Assert.All(avatars, a => Assert.Equal("C01W01M02", a.GetComponentInParent<StageMarkerController>().missionId));
		Assert.Equal(new[] { Profile.basicUserData.name, "Ana Test" }, avatars.Select(a => a.friendNameLabel.text).OrderByDescending(n => n.StartsWith("Guest")));
		AssertAvatar(me, avatars.Single(a => a.friendName == Profile.basicUserData.name).friendPict.mainTexture);
		AssertAvatar(ServerFriend("Ana Test").userId, avatars.Single(a => a.friendName == "Ana Test").friendPict.mainTexture);

		// The first mission's pre-battle: the friends' scores, best first, with the user's, and the top ranking.
		SceneTransitionManager.PushToScene(SceneRegistry.PreBattleFirstScene, new PreBattleFirstController.Model { world = world, mission = ClientDataModel.current.missionsDM["C01W01M01"] });
		Assert.True(RunFramesUntil(() => EngineHost.currentScene == SceneRegistry.PreBattleFirstScene.ToString() && !SceneTransitionManager.isInTransition), "no pre-battle");
		PreBattleFirstController preBattle = SceneRoot(SceneRegistry.PreBattleFirstScene).GetComponent<PreBattleFirstController>();
		RunFrames(30);
		string[] names = { "Cleo Test", "Ben Test", Profile.basicUserData.name, "Ana Test" };
		string[] userIds = { ServerFriend("Cleo Test").userId, ServerFriend("Ben Test").userId, me, ServerFriend("Ana Test").userId };
		Assert.False(preBattle.leaderboardProperties.noFriendsDataContainer.activeSelf);
		AssertScores(preBattle.leaderboardProperties.friendsLeaderboardTable, names, userIds);

		// The top tab shows the top ranking instead.
		Assert.True(UICamera.Click(preBattle.transform.Find("topLeaderboardButton").gameObject));
		RunFrames(5);
		Assert.False(preBattle.leaderboardProperties.friendsLeaderboardContainer.activeSelf);
		AssertScores(preBattle.leaderboardProperties.topLeaderboardTable, names, userIds);
	}

	// ---- The rules they rest on ----

	[Fact]
	public void InboxAcceptsAllItsMessagesAndARequestSendsTheFriendWhatTheyAsked()
	{
		Boot();
		ConnectWithFacebook();
		int energy = Profile.missionEnergy;
		PopupManager.ShowPopup(new InboxPopUpController.InboxPopUpDM { scene = SceneRegistry.InboxPopUpScene });
		Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.InboxPopUpScene) != null && Shown<InboxListItemController>(Inbox.table).Count == 3), "the inbox never listed its messages");

		// Two lives given (the request gives nothing), Cleo's request answered with a life, the inbox empty and closed.
		Assert.True(UICamera.Click(Inbox.acceptAllButton.gameObject));
		Assert.True(RunFramesUntil(() => server.Account.Inbox.Count == 0 && SceneRoot(SceneRegistry.InboxPopUpScene) == null && ServerFriend("Cleo Test").lastSentTs > 0), "the messages were never accepted");
		Assert.Equal(energy + 2, Profile.missionEnergy);
		Assert.Equal(energy + 2, server.Account.Profile.currencies[KnownCurrency.playingEnergy.ToString()]);

		// An empty inbox shows its "no messages" label, with nothing to accept.
		PopupManager.ShowPopup(new InboxPopUpController.InboxPopUpDM { scene = SceneRegistry.InboxPopUpScene });
		Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.InboxPopUpScene) != null));
		RunFrames(30);
		Assert.True(Inbox.noMessagesLabel.activeSelf);
		Assert.False(Inbox.acceptAllButton.isEnabled);
	}

	[Fact]
	public void FriendPickedTwiceIsLeftOutNonePickedSendsNothingAndRecentOnesWaitTheResendDelay()
	{
		Boot();
		ConnectWithFacebook();
		PopupManager.ShowPopup(PopupDataModel.AskAndSendLivesPopUp(AskAndSendLivesPopUpController.RequestActionType.Send, AskAndSendLivesPopUpController.ItemType.All, null, null));
		List<SelectableUserItemController.ItemData> friends = ListedFriends();

		// None picked: the send button is off, and sending anyway sends nothing.
		Assert.False(FriendsPopup.sendRequestButton.isEnabled);
		FriendsPopup.OnSendAppRequest();
		RunFrames(30);
		Assert.NotNull(SceneRoot(SceneRegistry.AskAndSendLivesPopUpScene));
		Assert.All(server.Account.Friends, f => Assert.Equal(0, f.lastSentTs));

		// Picked twice: unpicked, so only Ben, picked once, gets a life.
		Pick(friends[0]);
		Assert.True(FriendsPopup.sendRequestButton.isEnabled);
		Pick(friends[0]);
		Assert.False(FriendsPopup.sendRequestButton.isEnabled);
		Pick(friends[1]);
		Assert.True(UICamera.Click(FriendsPopup.sendRequestButton.gameObject));
		Assert.True(RunFramesUntil(() => ServerFriend("Ben Test").lastSentTs > 0), "the life was never sent");
		Assert.Equal(0, ServerFriend("Ana Test").lastSentTs);

		// Ben waits the resend delay (his timer shows, "select all" leaves him out); the others are picked.
		PopupManager.ShowPopup(PopupDataModel.AskAndSendLivesPopUp(AskAndSendLivesPopUpController.RequestActionType.Send, AskAndSendLivesPopUpController.ItemType.All, null, null));
		friends = ListedFriends();
		Assert.Equal(new[] { false, true, false }, friends.Select(f => f.timerRoot.activeSelf));
		Assert.True(UICamera.Click(FriendsPopup.selectAllButton.gameObject));
		RunFrames(2);
		Assert.Equal(new[] { true, false, true }, Shown<SelectableUserItemController>(FriendsPopup.table).Select(row => row.items[0].sendOption.isSelected));
	}

	[Fact]
	public void LoginPopupSignsInWithFacebookOrAsGuestAndSecondLoginPlayKeepsTheGuest()
	{
		// The device remembers a Mobage login whose session has ended: the login popup; its Facebook button signs
		// in with the Facebook account.
		KeyValueStorage.Instance(KeyValueStorage.Storage.PREFERENCES).SetValue(SplashSceneController.LOGGED_WITH_MOBAGE, true);
		Mobage.SocialService.sessionKept = false;
		StartFromSplash();
		LoginPopUpController login = WaitForPopup(SceneRegistry.LoginPopUpScene).GetComponent<LoginPopUpController>();
		Assert.False(login.mobageButton.activeSelf);
		Assert.True(UICamera.Click(login.transform.Find("facebookButton").gameObject));
		Assert.True(RunFramesUntil(OnSideSelection), "never online");
		Assert.Null(SceneRoot(SceneRegistry.LoginPopUpScene));
		Assert.True(Profile.IsLoggedWithFacebook);
		Assert.Equal(FB.UserId, server.Account.FacebookId);
		Assert.True(KeyValueStorage.Instance(KeyValueStorage.Storage.PREFERENCES).GetValue<bool>(SplashSceneController.LOGGED_WITH_MOBAGE, false));
		Assert.Equal(3, server.Account.Inbox.Count);

		// Again with no session, as a guest: no Facebook account.
		ClearEngine();
		FB.Logout();
		Mobage.SocialService.sessionKept = false;
		server.Dispose();
		server = null;
		StartFromSplash();
		login = WaitForPopup(SceneRegistry.LoginPopUpScene).GetComponent<LoginPopUpController>();
		Assert.True(UICamera.Click(login.transform.Find("guestButton").gameObject));
		Assert.True(RunFramesUntil(OnSideSelection), "never online");
		Assert.False(Profile.IsLoggedWithFacebook);
		Assert.Null(server.Account.FacebookId);

		// The guest's second run: the second-login popup's Play goes on as a guest, and it is not offered again.
		SceneRoot(SceneRegistry.SideSelectionScene).GetComponent<SideSelectonController>().skipAnimationController.SkipAnim();
		ClearEngine();
		StartFromSplash();
		GameObject popup = WaitForPopup(SceneRegistry.SecondLoginPopUpScene);
		Assert.True(UICamera.Click(popup.transform.Find("secondLogin/playButton").gameObject));
		Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.SecondLoginPopUpScene) == null), "the popup stayed");
		Assert.False(Profile.IsLoggedWithFacebook);
		Assert.True(Singleton<UserProfileManager>.instance.secondLoginShown);
		Assert.True(server.Account.Profile.basicUserData.isGuest);
	}
}
