/*
 * Animates the player's climb in the friends leaderboard after a mission. Start loads the friends
 * ranking for the last mission and builds two sorted copies: one in true order and one with the
 * player moved back to the old rank. The table is filled from the second copy.
 * ShowAnimationCoroutine clones the player's old row and slides it to the new rank while the rows
 * in between shift down. StopAnimation then reloads the table in true order, and isAnimating
 * decides which copy the item delegate reads.
 */
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using UnityEngine;

public class PostBattleLeaderboardController
    : SceneController
{
    [SerializeField] public PreBattleFirstController.LeaderboardData leaderboardProperties;
    public GameObject overlay;
    public GameObject rankUpParticles;
    public float animationTime = 0.4f;

    /// <summary>
    /// When no real ranking exists, builds a five-entry sample with the player second and an old
    /// rank of 4.
    /// </summary>
    public bool useFakeData;

    PostBattleController.Model model;
    MissionLeaderboard friendsLeaderboard;
    MissionLeaderboard fakeLeaderboard;

    AnimatedScrollableList friendsTable;
    UICamera friendsTableCamera;

    private Transform duplicateItem;
    private UserScore newPlayerScore;
    /// <summary>
    /// Starts true so the first table fill reads the reordered copy; only StopAnimation clears it.
    /// </summary>
    private bool isAnimating = true;

    private IEnumerator Start()
    {
        friendsTable = leaderboardProperties.friendsLeaderboardTable as AnimatedScrollableList;
        friendsTableCamera = friendsTable.GetComponent<UICamera>();

        rankUpParticles.SetActive(false);

        yield return StartCoroutine(Singleton<InitializationManager>.instance.WaitForOnline());

        model = SceneTransitionManager.CurrentSceneDM as PostBattleController.Model;

        if (model == null)
        {
            model = new PostBattleResultsController.Model
            {
                worldToReturn = ClientDataModel.current.worldsDM["C01W01"],
                lastMission = ClientDataModel.current.missionsDM["C01W01M01"]
            };
        }

        yield return StartCoroutine(ConfigureFriendsLeaderboard());

        // Started by name so that OnStopAnimation can stop it with StopCoroutine(string).
        StartCoroutine("ShowAnimationCoroutine");
    }

    IEnumerator ConfigureFriendsLeaderboard()
    {
        // The loading panel shows only while the friends world ranking is still being fetched; the
        // loop then waits frame by frame until it is done.
        if (LeaderBoards.FriendsMissions.isLoadingFacebookWorldRanking)
        {
            leaderboardProperties.loadingFbDataContainer.SetActive(true);
        }

        while (LeaderBoards.FriendsMissions.isLoadingFacebookWorldRanking)
        {
            yield return null;
        }

        leaderboardProperties.loadingFbDataContainer.SetActive(false);

        var tmpFriendsLeaderboard = LeaderBoards.FriendsMissions.GetMissionLeaderBoard(model.worldToReturn.id,
            model.lastMission.id);

        var tmpFriendsScores = new List<UserScore>();
        var fakeFriendsScores = new List<UserScore>();

        if (tmpFriendsLeaderboard != null
            && tmpFriendsLeaderboard.scores != null && tmpFriendsLeaderboard.scores.Length > 0)
        {
            tmpFriendsScores = new List<UserScore>(tmpFriendsLeaderboard.scores);
            fakeFriendsScores = new List<UserScore>(tmpFriendsLeaderboard.scores);
        }
        else if (useFakeData)
        {
            // Sample scores run from 5 down to 1 for User 0 to User 4; index 1 is then given the
            // player's id.
            for (int i = 0; i < 5; i++)
            {
                tmpFriendsScores.Add(new UserScore { name = "User " + i, score = 5 - i });
            }
            fakeFriendsScores = new List<UserScore>(tmpFriendsScores);
            fakeFriendsScores[1].userId = Singleton<UserProfileManager>.instance.userProfile.basicUserData._id + "";
            model.oldRankPosition = 4;
        }
        else
        {
            leaderboardProperties.noFriendsDataContainer.SetActive(true);
        }

        fakeLeaderboard = new MissionLeaderboard { missionId = model.lastMission.id };
        fakeLeaderboard.scores = fakeFriendsScores.ToArray();
        fakeLeaderboard.SortAscending();

        friendsLeaderboard = new MissionLeaderboard { missionId = model.lastMission.id };
        friendsLeaderboard.scores = tmpFriendsScores.ToArray();
        friendsLeaderboard.SortAscending();

        // Finds the player in the sorted copy and bubbles that entry toward the end while the next
        // entry's rank is at most the old rank. With ranks 1 to 5 in index order, the player at
        // index 1 and an old rank of 4, it swaps past ranks 3 and 4, stops at rank 5 and ends at
        // index 3, the old fourth place.
        for (int i = 0; i < fakeLeaderboard.scores.Length; i++)
        {
            var playerScore = fakeLeaderboard.scores[i];
            if (playerScore.userId == Singleton<UserProfileManager>.instance.userProfile.basicUserData._id + "")
            {
                this.newPlayerScore = playerScore;
                for (int j = i + 1; j < fakeLeaderboard.scores.Length; j++)
                {
                    if (fakeLeaderboard.scores[j].rankPosition > model.oldRankPosition)
                    {
                        break;
                    }
                    var aux = fakeLeaderboard.scores[j - 1];
                    fakeLeaderboard.scores[j - 1] = fakeLeaderboard.scores[j];
                    fakeLeaderboard.scores[j] = aux;
                }
                break;
            }
        }

        leaderboardProperties.friendsLeaderboardTable.SetConfigureInstanceDelegate(
            ConfigureFriendLeaderboardInstance);
        leaderboardProperties.friendsLeaderboardTable.ReloadData(fakeLeaderboard.scores.Length);
        leaderboardProperties.friendsLeaderboardTable.GotoTop();
    }

    private void ConfigureFriendLeaderboardInstance(Transform t, int pos)
    {
        t.gameObject.SetActive(true);

        var item = t.GetComponent<UserListItemController>();
        if (item != null)
        {
            var score = isAnimating ? fakeLeaderboard.scores[pos] : friendsLeaderboard.scores[pos];
            item.SetData(score, true);

            var isCurrentPlayer = newPlayerScore != null && score.userId == newPlayerScore.userId;

            // After the animation the particles follow the player's row; if a row that held them
            // is reused for someone else, they stay on it but are switched off.
            if (!isAnimating)
            {
                if (isCurrentPlayer || rankUpParticles.transform.parent == t)
                {
                    ShowRankUpParticles(t, isCurrentPlayer);
                }
            }
        }
    }

    private IEnumerator ShowAnimationCoroutine()
    {
        // Goes straight to the final table when the player has no entry or the old rank is not
        // behind the new one, for example old 2 and new 4.
        if (newPlayerScore == null || model.oldRankPosition <= newPlayerScore.rankPosition)
        {
            StopAnimation();
            yield break;
        }
        friendsTableCamera.enabled = false;

        Transform movingItem = null;
        bool ready = false;
        // Ranks are 1-based and list indices are 0-based, hence the minus one; the callback can
        // arrive on a later frame, so the loop waits for it.
        friendsTable.GoGetListItem(model.oldRankPosition - 1, true,
            t =>
            {
                movingItem = t;
                ready = true;
            });

        while (!ready)
        {
            yield return null;
        }

        if (movingItem == null)
        {
            StopAnimation();
            yield break;
        }

        // The clone is animated while the original row is hidden, and the clone shows the new
        // score from the start.
        duplicateItem = Instantiate(movingItem) as Transform;
        duplicateItem.parent = friendsTable.transform;
        duplicateItem.position = movingItem.position;
        duplicateItem.localScale = movingItem.localScale;
        movingItem.gameObject.SetActive(false);

        var item = duplicateItem.GetComponent<UserListItemController>();
        if (item != null)
        {
            item.SetData(newPlayerScore, true);
        }

        // Raising every widget depth by 50 draws the clone above the rows it passes.
        foreach (var w in duplicateItem.GetComponentsInChildren<UIWidget>())
        {
            w.depth += 50;
        }

        ShowRankUpParticles(duplicateItem, true);
        yield return new WaitForSeconds(0.5f);

        yield return StartCoroutine(
            HOTween.To(duplicateItem, animationTime, "localPosition", duplicateItem.localPosition + 50f * Vector3.right)
                   .WaitForCompletion());

        Transform goalItem = null;
        ready = false;
        friendsTable.GoGetListItem(newPlayerScore.rankPosition - 1, true,
            t =>
            {
                goalItem = t;
                ready = true;
            });
        while (!ready)
        {
            yield return null;
        }

        if (goalItem == null)
        {
            StopAnimation();
            yield break;
        }

        // Rows at or below the goal row and at or above the old row move down one row height,
        // which opens the gap the clone drops into. If the item delegate has made the hidden
        // original active again, its position no longer bounds the range, and every row at or
        // below the goal moves.
        foreach (var t in friendsTable.GetListItemInstances())
        {
            var position = t.position;
            if (position.y <= goalItem.position.y &&
                (movingItem.gameObject.activeInHierarchy || t.position.y >= movingItem.position.y))
            {
                HOTween.To(t, animationTime, "localPosition", t.localPosition + friendsTable.listItemSize * Vector3.down);
            }
        }

        var pos = goalItem.position;
        // World-space vertical distance to the goal row; the tween is skipped when the clone is
        // already level.
        var diff = pos.y - duplicateItem.position.y;
        if (diff != 0)
        {
            yield return StartCoroutine(
                HOTween.To(duplicateItem, animationTime, "position", duplicateItem.position + diff * Vector3.up)
                       .WaitForCompletion());
        }

        yield return StartCoroutine(
            HOTween.To(duplicateItem, animationTime, "localPosition", duplicateItem.localPosition + 50f * Vector3.left)
                   .WaitForCompletion());

        StopAnimation();
    }

    /// <summary>
    /// Moves the shared particle object onto a row and centres it there; active false hides it but
    /// leaves it attached.
    /// </summary>
    private void ShowRankUpParticles(Transform parent, bool active)
    {
        rankUpParticles.transform.parent = parent;
        rankUpParticles.transform.localPosition = Vector3.zero;
        rankUpParticles.transform.localScale = Vector3.one;
        rankUpParticles.SetActive(active);
    }

    public override void OnBackButton()
    {
        if (isAnimating)
        {
            OnStopAnimation();
        }
        else
        {
            OnNextButton();
        }
    }

    private void StopAnimation()
    {
        // The guard means a second call, from the coroutine end or from a skip request, does
        // nothing.
        if (!isAnimating)
        {
            return;
        }

        isAnimating = false;

        // Reloading with isAnimating false makes every row read the true order, and the delegate
        // puts the particles on the player's row.
        friendsTable.ReloadData(friendsLeaderboard.scores.Length);

        if (duplicateItem != null)
        {
            Destroy(duplicateItem.gameObject);
        }

        overlay.SetActive(false);

        friendsTableCamera.enabled = true;
    }

    public void OnStopAnimation()
    {
        StopCoroutine("ShowAnimationCoroutine");
        StopAnimation();
    }

    public void OnNextButton()
    {
        if (Singleton<UserProfileManager>.instance.IsPlanetRecentlyUnlocked())
        {
            SceneTransitionManager.PopToScene(SceneRegistry.PlanetSelectionScene, new SceneModel());
        }
        else
        {
            SceneTransitionManager.PopToScene(SceneRegistry.StageSelectionScene,
                                              new StageSelectionController.Model
                                              {
                                                  worldDM = model.worldToReturn,
                                                  fromMinigame = true
                                              });
        }
    }
}
