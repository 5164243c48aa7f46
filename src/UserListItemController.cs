/*
 * Fills one leaderboard row from a user score: name, rank, level, score, background style and
 * avatar picture. Either public SetData overload unpacks its score type and starts the shared
 * coroutine, stopping any fill still running so only the newest data lands on the row. The
 * coroutine sets the text at once, then waits for the row to be active, downloads the avatar and
 * shows it, falling back to the picture captured in Awake. The stored userId is later used by the
 * profile button to open that user's profile popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ExtensionsUtils;

using LeaderBoards;

public class UserListItemController : MonoBehaviour
{
    
    [SerializeField]public RankData userRankData;

    /// <summary>
    /// Rows at this position or better use the top-positions visual instead of a normal or player
    /// background.
    /// </summary>
    public int topFirstPositions = 5;
    
    private string userId;
    private Texture defaultPicture;
    /// <summary>
    /// Holds the running fill so a later SetData can stop it before a slower avatar download
    /// overwrites newer data.
    /// </summary>
    private Coroutine setDataRoutine;

    [System.Serializable]
    public struct RankData
    {
        public GameObject root;
        public GameObject normalBackground, userBackground, userCounterAnimator;
        public UILabel userNameLabel, userRankPosition, userRankLevel, userScore;
        public UITexture userPicture;
        public GameObject firstPositionsGo;
    }
    
    private void Awake()
    {
        // The texture assigned in the prefab serves as the placeholder while a download runs and
        // when none is found.
        defaultPicture = userRankData.userPicture.mainTexture;
    }

    public void SetData(UserScore score, bool showSendEnergyButton = true)
    {
		if (score == null) 
			return;
        // An inactive object cannot start coroutines, so a hidden row is skipped and keeps its old
        // data.
        if (!gameObject.activeInHierarchy)
            return;
        
        if (setDataRoutine != null)
            StopCoroutine(setDataRoutine);
        setDataRoutine = StartCoroutine(SetData(score.userId, score.name, score.rankPosition, score.rankPoints, score.score, score.pictureUrl, showSendEnergyButton));
    }
    
    public void SetData(ArenaUserScore score, bool showSendEnergyButton = true)
    {
		if (score == null)
			return;
        if (!gameObject.activeInHierarchy)
            return;
        if (setDataRoutine != null)
            StopCoroutine(setDataRoutine);
        // Arena scores carry no rank points, so 0 is passed for the level, and their hero ids go
        // to SetHeroes at the end.
        setDataRoutine = StartCoroutine(SetData(score.userId, score.name, score.rankPosition, 0, score.score, score.pictureUrl, showSendEnergyButton, score.heroesId));
    }

    protected virtual void SetHeroes(string[] heroesIds)
    {

    }

    public IEnumerator SetData(string userId, string userName, int rankPosition,
                               long rankPoints, int score, string pictureUrl, bool showSendEnergyButton = true, string[] heroesIds = null)
    {
        this.userId = userId;

        SetBackground(userId, rankPosition);

		if (string.IsNullOrEmpty (userName)) {
			userRankData.userNameLabel.text = string.Empty;
		} else {
			// A name such as "Name#1234" becomes the parameters "Name" and "1234"; without '#' the
			// second parameter is empty.
			string[] names = userName.Split ('#');
			userRankData.userNameLabel.SetLocalizationParameters( new object[]{ (names.Length > 0) ? names[0] : string.Empty, (names.Length > 1) ? names[1] : string.Empty});
		}
		userRankData.userRankPosition.text = rankPosition.ToString("N0");
		userRankData.userRankLevel.text = AchievementUtils.UserRank(rankPoints).ToString();
        userRankData.userScore.text = score.ToString("N0");

        // Waits here if the row was hidden after the coroutine started, since the avatar download
        // runs as a child coroutine.
        while (!this.gameObject.activeInHierarchy)
            yield return null;

		// Reset first so a reused row does not show the previous user's avatar during the
		// download.
		userRankData.userPicture.mainTexture = defaultPicture;
		yield return StartCoroutine( UserAvatarsManager.DownloadUserAvatar( userId, null, pictureUrl) );
		Texture picture = UserAvatarsManager.GetUserPicture ( userId, null);
		if (picture != null) {
			userRankData.userPicture.mainTexture = picture;
		} else {
			userRankData.userPicture.mainTexture = defaultPicture;
		}

        if (heroesIds != null)
            SetHeroes(heroesIds);
    }

    protected virtual void SetBackground(string userId, int rankPosition)
    {
        string userPlayer = Singleton<UserProfileManager>.instance.userProfile.basicUserData._id.ToString();
        // With topFirstPositions 5, the player's own row at rank 3 shows the counter animator and
        // the top-positions visual, and neither background.
        userRankData.normalBackground.SetActive(userId != userPlayer && rankPosition > topFirstPositions);
        userRankData.userBackground.SetActive(userId == userPlayer && rankPosition > topFirstPositions);
        userRankData.userCounterAnimator.SetActive(userId == userPlayer);
        userRankData.firstPositionsGo.SetActive(rankPosition <= topFirstPositions);
    }

    #region Input
    
    public void OnUserProfileButton()
    {
        // Uses the userId from the last SetData call and the avatar already cached for it.
        Singleton<SessionManager>.instance.GetUser(userId, (UserGetUserResponse response) =>
                                        {
            var userTexture = UserAvatarsManager.GetUserPicture(userId, null);
            
            PopupManager.ShowPopup(
                PopupDataModel.UserProfilePopUp(
                    userId, 
                    response.payload,
                    userTexture,
                    SceneRegistry.UserProfilePopUpScene));
        });
    }
    #endregion
}
