/*
 * Two switchable challenge leaderboard tabs, friends and top, each a ScrollableList filled row by
 * row from the challenge manager controller's scores. Start shows the friends tab right away and
 * waits to be online. When an event exists it refreshes the user data and the leaderboards, and it
 * configures the lists only for a present, not-ended event. An empty friends list switches to the
 * top tab. The top list can gain a promotion-marker row, whose position promotionIndex is shared
 * by ConfigureTopLeaderboard and the row callback.
 */
using UnityEngine;
using System.Collections;

public class EventLeaderboardManager : MonoBehaviour 
{
    public GameObject friendsLeaderboardContainer;

    public GameObject noFriendsDataContainer;

    public GameObject topLeaderboardContainer;

    public EventLeaderboardSwitch friendsLeaderboardButton;
    
    public EventLeaderboardSwitch topLeaderboardButton;

    public ScrollableList friendsLeaderboardTable;

    public ScrollableList topLeaderboardTable;

    /// <summary>
    /// Rows shown before the promotion marker; 0 means the top list has no marker.
    /// </summary>
    private int promotionIndex = 0;

	private IEnumerator Start() 
    {
        ShowFriendLeaderboard();

        yield return StartCoroutine(Singleton<InitializationManager>.instance.WaitForOnline());

        if (Singleton<SWTDEventManager>.instance.currentEvent != null)
        {
            yield return StartCoroutine(Singleton<SWTDEventManager>.instance.RefreshCurrentEventUserDataCoroutine());
            yield return StartCoroutine(Singleton<SWTDEventManager>.instance.TryRefreshLeaderboardsCoroutine());
        }
        
        // A missing or ended event leaves both lists unconfigured.
        if (Singleton<SWTDEventManager>.instance.currentEvent == null ||
            (Singleton<SWTDEventManager>.instance.currentEvent != null &&
             Singleton<SWTDEventManager>.instance.currentEvent.state == SWTDEventState.ENDED))
        {
            yield break;
        }

        ConfigureFriendsLeaderboard();
        ConfigureTopLeaderboard();
	}

    private void ConfigureFriendsLeaderboard()
    {
        // The controller is cast with as on each access, so it is null if the current manager
        // controller is not the challenge one.
        UserScore[] usersScores = (Singleton<SWTDEventManager>.instance.managerController as EventManagerChallengeController).friendsScores;

        // No friends' scores: the top tab and the no-friends notice are shown, and the friends
        // table is set to zero rows.
        if (usersScores.Length == 0)
        {
            ShowTopLeaderboard();
            noFriendsDataContainer.SetActive(true);
        }

        friendsLeaderboardTable.SetConfigureInstanceDelegate(ConfigureFriendLeaderboardInstance);

        friendsLeaderboardTable.ReloadData(usersScores.Length);

        friendsLeaderboardTable.GotoTop();
    }

    private void ConfigureTopLeaderboard()
    {
        UserScore[] usersScores = (Singleton<SWTDEventManager>.instance.managerController as EventManagerChallengeController).topScores;

        if (usersScores.Length == 0)
        {
            return;
        }

        float promPercentile = 0f;
        EventDayDM currentEventDay = Singleton<SWTDEventManager>.instance.currentEventDay;
        ChallengeEventBasicData data = Singleton<UserProfileManager>.instance.userProfile.challengeEventUserData;

        BracketPromotionDM bracketDM;
        // The promotion share comes from the player's challenge bracket and the current day: day 1
        // reads days[0], and a day past the array leaves it at 0.
        if (currentEventDay != null && data != null && ClientDataModel.current.bracketPromotionsDM.TryGetValue((Bracket)data.currentBracket, out bracketDM) &&
            currentEventDay.dayIndex - 1 < bracketDM.days.Length)
        {
            promPercentile = bracketDM.days[currentEventDay.dayIndex - 1];
        }

        if (promPercentile > 0)
        {
            // A share of 0.2 with 50 scores puts the marker after 10 rows.
            promotionIndex = (promPercentile * usersScores.Length).CeilToInt();
        }

        topLeaderboardTable.SetConfigureInstanceDelegate(ConfigureTopLeaderboardInstance);

        // The list gets one more row than there are scores when a marker is present.
        topLeaderboardTable.ReloadData(promotionIndex <= 0 ? usersScores.Length : usersScores.Length + 1);

        topLeaderboardTable.GotoTop();
    }

    private void ConfigureFriendLeaderboardInstance(Transform t, int pos)
    {
        UserListItemController ui = t.GetComponent<UserListItemController>();
        if (ui != null)
        {
            UserScore item = (Singleton<SWTDEventManager>.instance.managerController as EventManagerChallengeController)
                .friendsScores[pos];
            // Friends rows use the base row type and pass null for the heroes.
            StartCoroutine(ui.SetData(item.userId, item.name, item.rankPosition, item.rankPoints, item.score, item.pictureUrl, true, null));
        }
    }

    private void ConfigureTopLeaderboardInstance(Transform t, int pos)
    {
        EventUserListItemController ui = t.GetComponent<EventUserListItemController>();
        if (ui != null)
        {
            // With promotionIndex 10, rows 0–9 map to topScores[0..9], row 10 is the marker, and
            // later rows read one index back.
            if (pos < promotionIndex || promotionIndex == 0)
            {
                UserScore item = (Singleton<SWTDEventManager>.instance.managerController as EventManagerChallengeController)
                    .topScores[pos];
                StartCoroutine(ui.SetData(item.userId, item.name, item.rankPosition, item.rankPoints, item.score, item.pictureUrl, false));
            }
            else if(pos == promotionIndex)
            {
                ui.SetPromotionItem();
            }
            else
            {
                UserScore item = (Singleton<SWTDEventManager>.instance.managerController as EventManagerChallengeController)
                    .topScores[pos - 1];
                StartCoroutine(ui.SetData(item.userId, item.name, item.rankPosition, item.rankPoints, item.score, item.pictureUrl, false));
            }
        }
    }

    public void ShowFriendLeaderboard()
    {
        TurnOffLeaderboards();
        friendsLeaderboardContainer.SetActive(true);
        friendsLeaderboardButton.SetActive(true);
    }

    public void ShowTopLeaderboard()
    {
        TurnOffLeaderboards();
        topLeaderboardContainer.SetActive(true);
        topLeaderboardButton.SetActive(true);
    }

    private void TurnOffLeaderboards()
    {
        friendsLeaderboardContainer.SetActive(false);
        friendsLeaderboardButton.SetActive(false);
        topLeaderboardContainer.SetActive(false);
        topLeaderboardButton.SetActive(false);
    }
}
