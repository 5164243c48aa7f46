using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Popup listing friends' scores for a mission, with a button switching to the global top ranking
/// that is fetched afterwards.
/// </summary>
public class MissionLeaderBoardPopUpController : PopupController
{
    public ScrollableList friendsLeaderboardTable;
    public ScrollableList topLeaderboardTable;
    public Transform leaderboardsContainer;
    public UILabel switchLeaderBoardLabel;

    public class Model : PopupDataModel
    {
        public string currentMissionId;
        public MissionLeaderboard friendsLeaderboard = null;
        public MissionLeaderboard topLeaderboard = null;
        public PopupDataModel oldPopUpData;

        public bool existsFriendsLeaderboard
        {
            get
            {
                return friendsLeaderboard != null &&
                       friendsLeaderboard.scores != null &&
                       friendsLeaderboard.scores.Length > 0;
            }
        }

        public bool existsTopLeaderboard
        {
            get
            {
                return topLeaderboard != null &&
                       topLeaderboard.scores != null &&
                       topLeaderboard.scores.Length > 0;
            }
        }
    }

    protected string currentMissionId;
    protected Model missionPopup = null;

    protected override void Start()
    {

        // Everything here needs the online session, so it waits for OnlineReady.
        Singleton<InitializationManager>.instance.ExecuteOnState(
            InitializationManager.State.OnlineReady,
            () =>
            {
                model = PopupManager.CurrentPopupDM;

                // Without a Model from the manager, sample friends data is used and the first
                // mission in it supplies the mission id.
                if ((missionPopup = PopupManager.CurrentPopupDM as Model) == null)
                {
                    Log.Warning("No Data To Load ...");
                    missionPopup = new Model();
                    var response = Singleton<SessionManager>.instance.GetFakeWorldFacebookFriendsRankingresponse();
                    missionPopup.friendsLeaderboard = response.payload.missions[0];
                    currentMissionId = response.payload.missions[0].missionId;
                }
                else
                {
                    currentMissionId = missionPopup.currentMissionId;
                }

                // The popup that opened this one is destroyed now and reshown on dismiss.
                if (missionPopup.oldPopUpData != null)
                {
                    PopupManager.DestroyPopup(missionPopup.oldPopUpData);
                }

                // Lists render one depth above the popup camera so they draw on top.
                friendsLeaderboardTable.camera.depth = camera.depth + 1;
                int pointsCount;

                if (missionPopup.existsFriendsLeaderboard)
                {
                    var userList = missionPopup.friendsLeaderboard.scores.ToList();
                    // The extra empty row only pads the list; ConfigureFriendLeaderboardInstance
                    // skips the last row.
                    userList.Add(new UserScore()); // Used to get padding only
                    missionPopup.friendsLeaderboard.scores = userList.ToArray();
                }
                else
                {
                    // With no friends data, a single empty row keeps the list, and its padding, in
                    // place.
                    missionPopup.friendsLeaderboard = new MissionLeaderboard { missionId = currentMissionId };
                    missionPopup.friendsLeaderboard.scores = new UserScore[1];
                    missionPopup.friendsLeaderboard.scores[0] = new UserScore();
                }

                pointsCount = (missionPopup.friendsLeaderboard.scores == null) ? 0 : missionPopup.friendsLeaderboard.scores.Length;
                // Sorting runs after the padding row is added, so the empty entry is sorted
                // together with the real ones.
                missionPopup.friendsLeaderboard.SortAscending();

                friendsLeaderboardTable.SetConfigureInstanceDelegate(ConfigureFriendLeaderboardInstance);

                friendsLeaderboardTable.ReloadData(pointsCount);
                friendsLeaderboardTable.GotoTop();
                StartCoroutine(ConfigureTopLeaderboard());
            });
    }

    private IEnumerator ConfigureTopLeaderboard()
    {
        int loadingPoUpId = LoadingPopupManager.ShowLoadingPopup(0, LoadingParams.Small);

        bool requestReady = false;
        Singleton<SessionManager>.instance.GetMissionTopRanking(currentMissionId, (response) =>
        {
            requestReady = true;
            missionPopup.topLeaderboard = response.payload;
        });

        while (!requestReady)
        {
            yield return null;
        }

        LoadingPopupManager.ClearLoadingPopup(loadingPoUpId);

        // Without top scores the switch button's parent is hidden, leaving only the friends view.
        if (missionPopup.topLeaderboard == null ||
            missionPopup.topLeaderboard.scores == null ||
            missionPopup.topLeaderboard.scores.Length == 0)
        {
            switchLeaderBoardLabel.gameObject.transform.parent.gameObject.SetActive(false);
            yield break;
        }

        topLeaderboardTable.camera.depth = camera.depth + 1;

        int powerCount = (missionPopup.topLeaderboard.scores == null) ? 0 : missionPopup.topLeaderboard.scores.Length;
        missionPopup.topLeaderboard.SortAscending();

        topLeaderboardTable.SetConfigureInstanceDelegate(ConfigureTopLeaderboardInstance);

        topLeaderboardTable.ReloadData(powerCount);
        topLeaderboardTable.GotoTop();
    }

    private void ConfigureFriendLeaderboardInstance(Transform t, int pos)
    {
        var controller = t.GetComponent<UserListItemController>();
        // The last row is the padding entry and is left unfilled.
        if (controller != null && pos < missionPopup.friendsLeaderboard.scores.Length - 1)
        {
            var userData = missionPopup.friendsLeaderboard.scores[pos];
            StartCoroutine(controller.SetData(userData.userId,
                                              userData.name,
                                              userData.rankPosition,
                                              userData.rankPoints,
                                              userData.score,
                                              userData.pictureUrl,
                                              true,
                                              null));
        }
    }

    private void ConfigureTopLeaderboardInstance(Transform t, int pos)
    {
        var controller = t.GetComponent<UserListItemController>();
        if (controller != null)
        {
            var userData = missionPopup.topLeaderboard.scores[pos];
            StartCoroutine(controller.SetData(userData.userId,
                                              userData.name,
                                              userData.rankPosition,
                                              userData.rankPoints,
                                              userData.score,
                                              userData.pictureUrl,
                                              false,
                                              null));
        }
    }

    private bool isFriendLeaderboard = true;

    public void SwitchLeaderboard()
    {
        // Switches only toward a view that has data; otherwise the press does nothing.
        if (!isFriendLeaderboard && missionPopup.existsFriendsLeaderboard)
        {
            ShowFriendsLeaderboard();
            isFriendLeaderboard = true;
        }
        else if (isFriendLeaderboard && missionPopup.existsTopLeaderboard)
        {
            ShowTopLeaderboard();
            isFriendLeaderboard = false;
        }
    }

    private void ShowFriendsLeaderboard()
    {
        if (switchLeaderBoardLabel != null)
        {
            switchLeaderBoardLabel.text = Singleton<AppLocalization>.instance.Get("UI_TopRankingButton");
        }

        if (friendsLeaderboardTable != null)
         {
            // The tables sit two levels below the object that is toggled to show or hide each
            // view.
            topLeaderboardTable.gameObject.transform.parent.gameObject.transform.parent.gameObject.SetActive(false);
            Log.Debug("Switching on friendsLeaderboard");
            friendsLeaderboardTable.gameObject.transform.parent.gameObject.transform.parent.gameObject.SetActive(true);
         }
    }

    private void ShowTopLeaderboard()
    {
        if (switchLeaderBoardLabel != null)
        {
            switchLeaderBoardLabel.text = Singleton<AppLocalization>.instance.Get("UI_FriendsRankingButton");
        }
        if (topLeaderboardTable != null)
        {
            friendsLeaderboardTable.gameObject.transform.parent.gameObject.transform.parent.gameObject.SetActive(false);
            Log.Debug("Switching on topLeaderboard");
            topLeaderboardTable.gameObject.transform.parent.gameObject.transform.parent.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Destroys this popup, then restores the one it replaced.
    /// </summary>
    public override void OnDismissButton()
    {
        base.OnDismissButton();
        PopupManager.DestroyPopup(missionPopup);
        // Reopen other popup
        if (missionPopup.oldPopUpData != null)
        {
            PopupManager.ShowPopup(missionPopup.oldPopUpData);
        }
    }

}
