/*
 * Three switchable arena leaderboard tabs: friends, top, and an optional top-100 list. Each is a
 * ScrollableList whose rows are filled on demand from the arena manager controller's score arrays.
 * Start shows the friends tab at once and waits to be online. When an event exists it refreshes
 * the user's event data and the leaderboards, and it fills the lists only if the event is present
 * and not ended. The top list can get one extra promotion-marker row, whose position
 * promotionIndex is shared by ConfigureTopLeaderboard and the row callback. The public Show
 * methods switch every tab off before turning one on.
 */
using UnityEngine;
using System.Collections;

public class ArenaLeaderboardManager : MonoBehaviour 
{
    public GameObject friendsLeaderboardContainer;

    public GameObject noFriendsDataContainer;

    public GameObject topLeaderboardContainer;

    public GameObject top100RankingContainer;

    public EventLeaderboardSwitch friendsLeaderboardButton;
    
    public EventLeaderboardSwitch topLeaderboardButton;

    public EventLeaderboardSwitch top100RankingButton;

    public ScrollableList friendsLeaderboardTable;

    public ScrollableList topLeaderboardTable;

    public ScrollableList top100RankingTable;

    /// <summary>
    /// Number of top rows before the promotion marker; 0 means no marker, and then rows map
    /// one-to-one onto topScores.
    /// </summary>
    private int promotionIndex = 0;

    /// <summary>
    /// The cast uses as, so this is null when the current manager controller is not the arena one.
    /// </summary>
    private EventManagerArenaController managerController
    {
        get { return Singleton<SWTDEventManager>.instance.managerController as EventManagerArenaController; }
    }

    private IEnumerator Start()
    {
        // The friends tab is made visible before the network wait, so the tabs are never all
        // hidden while loading.
        ShowFriendLeaderboard();

        yield return StartCoroutine(Singleton<InitializationManager>.instance.WaitForOnline());

        if (Singleton<SWTDEventManager>.instance.currentEvent != null)
        {
            yield return StartCoroutine(Singleton<SWTDEventManager>.instance.RefreshCurrentEventUserDataCoroutine());
            yield return StartCoroutine(Singleton<SWTDEventManager>.instance.TryRefreshLeaderboardsCoroutine());
        }
        
        // With no event or an ended one, the lists are never filled, and the friends tab shown
        // earlier stays up.
        if (Singleton<SWTDEventManager>.instance.currentEvent == null ||
            (Singleton<SWTDEventManager>.instance.currentEvent != null &&
             Singleton<SWTDEventManager>.instance.currentEvent.state == SWTDEventState.ENDED))
        {
            yield break;
        }

        ConfigureFriendsLeaderboard();
        ConfigureTopLeaderboard();
        ConfigureTop100Ranking();
    }

    private void ConfigureFriendsLeaderboard()
    {
        ArenaUserScore[] usersScores = managerController.friendsScores ;

        // With no friends' scores, the top tab is shown along with the no-friends notice. The
        // friends table is still set up, with zero rows.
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
        ArenaUserScore[] usersScores = managerController.topScores;

        // An empty top list is never configured, so promotionIndex stays 0.
        if (usersScores.Length == 0)
        {
            return;
        }

        float promPercentile = 0f;
        EventDayDM currentEventDay = Singleton<SWTDEventManager>.instance.currentEventDay;
        ArenaEventBasicData data = Singleton<UserProfileManager>.instance.userProfile.arenaEventUserData;

        BracketPromotionDM bracketDM;
        // Looks up the promotion share for the player's bracket and the current day. days is
        // counted from day 1, so dayIndex 1 reads days[0]. A day beyond the array leaves the share
        // at 0 and adds no marker.
        if (currentEventDay != null && data != null && ClientDataModel.current.bracketPromotionsDM.TryGetValue((Bracket)data.currentBracket, out bracketDM) &&
            currentEventDay.dayIndex - 1 < bracketDM.days.Length)
        {
            promPercentile = bracketDM.days[currentEventDay.dayIndex - 1];
        }

        if (promPercentile > 0)
        {
            // The marker comes after this many rows: a share of 0.25 with 40 scores gives
            // promotionIndex 10.
            promotionIndex = (promPercentile * usersScores.Length).CeilToInt();
        }

        topLeaderboardTable.SetConfigureInstanceDelegate(ConfigureTopLeaderboardInstance);

        // One extra row holds the promotion marker.
        topLeaderboardTable.ReloadData(promotionIndex <= 0 ? usersScores.Length : usersScores.Length + 1);

        topLeaderboardTable.GotoTop();
    }

    private void ConfigureTop100Ranking()
    {
        // A layout without the top-100 container has no such tab; TurnOffLeaderboards checks for
        // the same null.
        if (top100RankingContainer == null)
        {
            return;
        }

        ArenaUserScore[] usersScores = managerController.top100Scores;

        if (usersScores.Length == 0)
        {
            return;
        }

        top100RankingTable.SetConfigureInstanceDelegate(ConfigureTop100RankingInstance);

        top100RankingTable.ReloadData(usersScores.Length);

        top100RankingTable.GotoTop();
    }

    private void ConfigureFriendLeaderboardInstance(Transform t, int pos)
    {
        EventFriendLeaderboardItem ui = t.GetComponent<EventFriendLeaderboardItem>();
        if (ui != null)
        {
            ArenaUserScore item = managerController.friendsScores[pos];
            StartCoroutine(ui.SetData(item.userId, item.name, item.rankPosition, 0, item.score, item.pictureUrl, true,
                item.heroesId));
        }
    }

    private void ConfigureTopLeaderboardInstance(Transform t, int pos)
    {
        EventFriendLeaderboardItem ui = t.GetComponent<EventFriendLeaderboardItem>();
        if (ui != null)
        {
            // Rows map around the marker. With promotionIndex 10, rows 0–9 show topScores[0..9],
            // row 10 is the marker, and row 11 shows topScores[10], hence the pos - 1 below.
            if (pos < promotionIndex || promotionIndex == 0)
            {
                ArenaUserScore item = managerController.topScores[pos];
                StartCoroutine(ui.SetData(item.userId, item.name, item.rankPosition, 0, item.score, item.pictureUrl, false, item.heroesId));
            }
            else if (pos == promotionIndex)
            {
                ui.SetPromotionItem();
            }
            else
            {
                ArenaUserScore item = managerController.topScores[pos - 1];
                StartCoroutine(ui.SetData(item.userId, item.name, item.rankPosition, 0, item.score, item.pictureUrl, false, item.heroesId));
            }
        }
    }

    private void ConfigureTop100RankingInstance(Transform t, int pos)
    {
        EventFriendLeaderboardItem ui = t.GetComponent<EventFriendLeaderboardItem>();
        if (ui != null)
        {
            ArenaUserScore item = managerController.top100Scores[pos];
            StartCoroutine(ui.SetData(item.userId, item.name, item.rankPosition, 0, item.score, item.pictureUrl, true, item.heroesId));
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

    public void ShowTop100Ranking()
    {
        TurnOffLeaderboards();
        top100RankingContainer.SetActive(true);
        top100RankingButton.SetActive(true);
    }

    private void TurnOffLeaderboards()
    {
        friendsLeaderboardContainer.SetActive(false);
        friendsLeaderboardButton.SetActive(false);
        // The top-100 button is touched only when its container exists, the same rule
        // ConfigureTop100Ranking keeps.
        if (top100RankingContainer != null)
        {
            top100RankingContainer.SetActive(false);
            top100RankingButton.SetActive(false);
        }
        topLeaderboardContainer.SetActive(false);
        topLeaderboardButton.SetActive(false);
    }
}
