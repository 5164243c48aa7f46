using System.Collections.Generic;
using UnityEngine;
using static SceneParts;

/// <summary>
/// What the social scenes' files hold besides the controller's own references, added to a scene's
/// root as it loads: the rows of their lists (prefabs under the scene's inactive "prefabs" object,
/// so their scripts do not run until Instantiate copies them), the second-login panel inside its
/// popup, and the buttons wired to handlers of other names than OnXxxButton / OnXxxClick. The
/// leaderboards of the pre-battle and stage maps get their rows and friends' avatars, and the main
/// menu's friends button its Facebook looks.
/// </summary>
public static class SocialScenes
{
	/// <summary>Adds what the scene's file holds; scenes of other areas get nothing.</summary>
	public static void AddContents(SceneRegistry scene, GameObject root, MonoBehaviour controller)
	{
		switch (scene)
		{
			case SceneRegistry.InboxPopUpScene:
				Inbox(root, (InboxPopUpController)controller);
				break;
			case SceneRegistry.AskAndSendLivesPopUpScene:
				AskAndSendLives(root, (AskAndSendLivesPopUpController)controller);
				break;
			case SceneRegistry.LoginPopUpScene:
				LoginPopUpController login = (LoginPopUpController)controller;
				Wire(Child(root, "facebookButton"), login, "LoginWithFB");
				Wire(login.mobageButton, login, "LoginWithMobge");
				Wire(Child(root, "guestButton"), login, "LoginAsGuest");
				break;
			case SceneRegistry.SecondLoginPopUpScene:
				// The popup (its model's Cancel/Ok) holds the panel whose buttons sign in with
				// Facebook or go on playing as a guest.
				SecondLoginPopUpController panel = Add<SecondLoginPopUpController>(Child(root, "secondLogin"));
				Wire(Child(panel.gameObject, "facebookButton"), panel, "LoginWithFB");
				Wire(Child(panel.gameObject, "playButton"), panel, "ClosePopUpButton");
				Wire(Child(panel.gameObject, "moreInfoButton"), panel, "ShowFacebookConnectMoreInfoPopUp");
				Wire(Child(panel.gameObject, "termsOfUseButton"), panel, "OnTermsOfUseButton");
				Wire(Child(panel.gameObject, "privacyPolicyButton"), panel, "OnPrivacyPolicyButton");
				break;
			case SceneRegistry.PlanetSelectionScene:
				// The main menu's friends button looks as the user's Facebook link is: connected (with
				// or without access to the friends) or not.
				Transform friendsButton = root.transform.Find("mainMenu/friensButton");
				if (friendsButton != null)
				{
					Add<FacebookUIController>(Child(friendsButton.gameObject, "facebook"));
				}
				break;
			case SceneRegistry.PreBattleFirstScene:
				// The friends' and the top scores, each list in the container the code switches: a row per
				// player, its name label showing the name given.
				PreBattleFirstController preBattle = (PreBattleFirstController)controller;
				preBattle.leaderboardProperties.friendsLeaderboardTable.transform.parent = preBattle.leaderboardProperties.friendsLeaderboardContainer.transform;
				preBattle.leaderboardProperties.topLeaderboardTable.transform.parent = preBattle.leaderboardProperties.topLeaderboardContainer.transform;
				Rows<UserListItemController>(root, preBattle.leaderboardProperties.friendsLeaderboardTable, "FriendScoreRow").userRankData.userNameLabel.text = "{0}";
				Rows<UserListItemController>(root, preBattle.leaderboardProperties.topLeaderboardTable, "TopScoreRow").userRankData.userNameLabel.text = "{0}";
				// The notice for a player without friends' scores is hidden until the code shows it.
				preBattle.leaderboardProperties.noFriendsDataContainer.SetActive(false);
				// The two tabs that switch the lists, each showing its enabled or disabled look.
				GameObject friendsTab = Child(root, "friendsLeaderboardButton");
				GameObject topTab = Child(root, "topLeaderboardButton");
				preBattle.leaderboardProperties.friendsLeaderboardButtonEnabledState.transform.parent = friendsTab.transform;
				preBattle.leaderboardProperties.friendsLeaderboardButtonDisabledState.transform.parent = friendsTab.transform;
				preBattle.leaderboardProperties.topLeaderboardButtonEnabledState.transform.parent = topTab.transform;
				preBattle.leaderboardProperties.topLeaderboardButtonDisabledState.transform.parent = topTab.transform;
				Wire(friendsTab, preBattle, "ShowFriendLeaderboard");
				Wire(topTab, preBattle, "ShowTopLeaderboard");
				break;
			case SceneRegistry.StageSelectionScene:
				StageMarkerController marker = ((StageSelectionController)controller).markerPrefab.GetComponent<StageMarkerController>();
				if (marker != null)
				{
					// The friends whose next mission it is: a group of three avatars, clickable when it holds more than one.
					marker.friendsContracted.AddComponent<BoxCollider>().enabled = false;
					for (int i = 0; i < 3; i++)
					{
						Add<FriendAvatarBehaviour>(Child(marker.friendsContracted, "friend" + (i + 1))).gameObject.SetActive(false);
					}
				}
				break;
		}
	}

	/// <summary>The inbox: a row per message (clicked to select it) and the accept buttons.</summary>
	private static void Inbox(GameObject root, InboxPopUpController inbox)
	{
		InboxListItemController row = Rows<InboxListItemController>(root, inbox.table, "InboxRow");
		// The reward icon is a prefab of its own, which each row copies into its icon container.
		GameObject icon = row.rewardIconHandlerPrefab.gameObject;
		icon.name = "RewardIcon";
		icon.transform.parent = row.transform.parent;
		Wire(inbox.acceptButton.gameObject, inbox, "OnAcceptSingle");
		Wire(inbox.acceptAllButton.gameObject, inbox, "OnAcceptAll");
	}

	/// <summary>
	/// The friends list: a row per friend, with the friend's name, picture, resend timer and the
	/// check box that picks them (clicking it again unpicks them); the buttons that send the
	/// request, pick every friend and invite more friends.
	/// </summary>
	private static void AskAndSendLives(GameObject root, AskAndSendLivesPopUpController popup)
	{
		SelectableUserItemController row = Rows<SelectableUserItemController>(root, popup.table, "FriendRow");
		GameObject slot = Child(row.gameObject, "friend");
		GameObject option = Child(slot, "sendOption");
		// The check box is part of the enabled look: a friend inside the wait can't be picked.
		UIToggle toggle = Add<UIToggle>(Child(Child(option, "enabled"), "checkBox"));
		toggle.optionCanBeNone = true;
		toggle.onChange.Add(new EventDelegate(row, "OnChange"));
		GameObject timer = Child(slot, "timer");
		row.items = new List<SelectableUserItemController.ItemData>
		{
			new SelectableUserItemController.ItemData
			{
				root = slot,
				userNameLabel = Add<UILabel>(Child(slot, "name")),
				timerRoot = timer,
				timerLabel = Add<TimerController>(Child(timer, "timerLabel")),
				userPicture = Add<UITexture>(Child(slot, "picture")),
				sendOption = new SelectableUserItemController.CheckBoxOption
				{
					name = AskAndSendLivesPopUpController.ItemType.Energy,
					optionContainer = option,
					optionTogle = toggle,
					optionEnabledState = Child(option, "enabled"),
					optionDisabledState = Child(option, "disabled"),
				},
			},
		};
		Wire(popup.sendRequestButton.gameObject, popup, "OnSendAppRequest");
		Wire(popup.selectAllButton.gameObject, popup, "SelectAllUsers");
		Wire(popup.addMoreFriends.gameObject, popup, "OnClickInvite");
	}

	// ---- Building blocks ----

	/// <summary>
	/// Makes the list's row placeholder its row prefab: named, under the scene's inactive prefab
	/// holder, with the row's script.
	/// </summary>
	private static T Rows<T>(GameObject root, ScrollableList list, string name) where T : Component
	{
		GameObject holder = Child(root, "prefabs");
		holder.SetActive(false);
		GameObject prefab = list.listItemPrefab.gameObject;
		prefab.name = name;
		prefab.transform.parent = holder.transform;
		return Add<T>(prefab);
	}

	/// <summary>A button on the object whose click calls the script's handler (once, however often the scene is wired).</summary>
	private static void Wire(GameObject go, MonoBehaviour target, string handler)
	{
		UIButton button = go.GetComponent<UIButton>() ?? go.AddComponent<UIButton>();
		foreach (EventDelegate del in button.onClick)
		{
			if (ReferenceEquals(del.target, target) && del.methodName == handler)
			{
				return;
			}
		}
		button.onClick.Add(new EventDelegate(target, handler));
	}
}
