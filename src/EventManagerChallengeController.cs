/*
 * Keeps the client's challenge event state in step with the server, using the general event tables
 * of ClientDataModel. A refresh returns an AsyncResult immediately and finishes it from a
 * coroutine. That coroutine re-lands the user through SessionManager.EventLand when the stored day
 * is stale, then reloads the daily and friends leaderboards. Unlike the arena controller, it sorts
 * scores with MissionLeaderboard only after both requests return, and it keeps no per-side hero
 * map.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Event manager challenge controller.
/// </summary>
public class EventManagerChallengeController: EventManagerController {

	#region variables

	// leaderboards
	private UserScore[] _topScores;
	
	public UserScore[] topScores {
		get {
			return _topScores;
		}
		set {
			_topScores = value;
		}
	}
	
	private UserScore[] _friendsScores;
	
	public UserScore[] friendsScores {
		get {
			return _friendsScores;
		}
		set {
			_friendsScores = value;
		}
	}
	
	/// <summary>
	/// User's own row from topScores after the last leaderboard refresh; kept as it was when the
	/// user is not listed.
	/// </summary>
	private UserScore _userDailyScore;
	
	public UserScore userDailyScore {
		get {
			return _userDailyScore;
		}
		set {
			_userDailyScore = value;
		}
	}
	
	#endregion

	#region class methods
	/// <summary>
	/// Starts both arrays empty so the leaderboard code can sort and scan them before any response
	/// arrives.
	/// </summary>
	private void Start () {
		_topScores = new UserScore[]{};		
		_friendsScores = new UserScore[]{};
	}

	/// <summary>
	/// A null event gives a result that is already done with error set. Otherwise, the returned
	/// object is completed later by RefreshChallengeEventUserDataCoroutine.
	/// </summary>
	public override AsyncResult<bool> RefreshCurrentEventUserData(SWTDEventDM currentEvent) {
		AsyncResult<bool> asyncResult = new AsyncResult<bool>();
		if (null == currentEvent) {
			asyncResult.error = true;
			asyncResult.isDone = true;
			return asyncResult;
		}
		return RefreshChallengeEventUserData(currentEvent, asyncResult:asyncResult);
	}

	/// <summary>
	/// Waits for completion only; the outcome stays on the AsyncResult.
	/// </summary>
	public override IEnumerator RefreshCurrentEventUserDataCoroutine(SWTDEventDM currentEvent) {
		AsyncResult<bool> result = RefreshCurrentEventUserData(currentEvent);
		yield return StartCoroutine(result.WaitForCompletition());
	}

	private AsyncResult<bool> RefreshChallengeEventUserData(SWTDEventDM currentEvent, AsyncResult<bool> asyncResult) {
		StartCoroutine(RefreshChallengeEventUserDataCoroutine(currentEvent, asyncResult));
		return asyncResult;
	}

	/// <summary>
	/// Refreshs the user event info if needed.
	/// </summary>	
	private IEnumerator RefreshChallengeEventUserDataCoroutine(SWTDEventDM currentEvent, AsyncResult<bool> asyncResult = null) {
		if (null == currentEvent) {
			asyncResult.error = true;
			asyncResult.isDone = true;
			yield break;
		}
		UserProfile profile = Singleton<UserProfileManager>.instance.userProfile;
		SWTDEventManager eventManager = Singleton<SWTDEventManager>.instance;
		
		bool shouldRefresh = false;
		// Each exit sets isDone, and error marks a missing current day, an unknown state or a
		// failed call.
		switch (currentEvent.state) {
		case SWTDEventState.NONE:
			asyncResult.isDone = true;
			yield break;
		// Local data is cleared, and the final leaderboards are fetched only until one refresh
		// completes after the end.
		case SWTDEventState.ENDED:			
			// Erase user local event
			profile.challengeEventUserData = null;
			if(!hasLastLeaderboardsOnEventEnd){
				yield return StartCoroutine(RefreshLeaderboards(currentEvent));
			}
			asyncResult.isDone = true;
			yield break;
		case SWTDEventState.ACTIVE:
			if (eventManager.currentEventDay == null) {
				asyncResult.error = true;
				asyncResult.isDone = true;
				yield break;
			}
			EventDayDM serverDay = null;
			
			if (profile.challengeEventUserData != null) {
				serverDay = GetEventDays().TryGetValue(profile.challengeEventUserData.dayId);
			}
			
			// Refresh when there is no stored data, when its dayId is not among the event days, or
			// when it differs from the manager's current day.
			if ((profile.challengeEventUserData == null) || (serverDay == null) || (serverDay.id != eventManager.currentEventDay.id)) {
				shouldRefresh = true;
			}
			break;
		default:
			asyncResult.error = true;
			asyncResult.isDone = true;
			Log.Error("unknown state: should implement!");
			yield break;
		}
		
		if (!shouldRefresh) {
			asyncResult.isDone = true;
			yield break;
		}
		
		// Get user event data
		bool ready = false;
		bool failed = false;
		
		// The loop below polls once per frame until this callback has set ready.
		Singleton<SessionManager>.instance.EventLand(currentEvent.id, (err, resp) => {
			if (err == null) {
				// A failed call keeps the previous data, and the check below reports it as an
				// error.
				Singleton<UserProfileManager>.instance.userProfile.challengeEventUserData = resp.payload;
			} else {
				failed = true;
			}
			ready = true;
		});
		
		while (!ready) {
			yield return null;
		}
		// A success response with a null payload is also treated as a failure.
		if (failed || Singleton<UserProfileManager>.instance.userProfile.challengeEventUserData == null) {
			Log.Error("EventManagerChallenge: Couldn't retrieve event data from server.");
			asyncResult.error = true;
			asyncResult.isDone = true;
			yield break;
		}
		yield return StartCoroutine(RefreshLeaderboards(currentEvent));
		asyncResult.isDone = true;
	}

	public override IEnumerator RefreshLeaderboards(SWTDEventDM currentEvent, bool fromTryRefresh = false) {

		// A throttled call is dropped when less than 300 * TimeUtility.MSEC_IN_SEC has passed
		// since the last completed refresh.
		if(fromTryRefresh && TimeUtility.ServerTs < lastTimeLeaderBoardsUpdated + 300 * TimeUtility.MSEC_IN_SEC){
			yield break;
		}
		
		Log.Debug("SWTDEventChallenge.RefreshLeaderboards()");
		
		// Unlike the arena version, any non-null event is accepted whatever its state.
		if (currentEvent == null) {
			yield break;
		}
		
		UserProfile profile = Singleton<UserProfileManager>.instance.userProfile;
		EventManagerChallengeController manager = ((SWTDEventManager)Singleton<SWTDEventManager>.instance).managerController as EventManagerChallengeController;
	
		// Friends are requested for Facebook users even after the event has ended.
		bool friendsReady = !profile.IsLoggedWithFacebook;
		
		if (!friendsReady) {
			Singleton<SessionManager>.instance.EventGetFriendsLeaderboard(currentEvent.id, profile.socialData.facebookAccessToken, (err, resp) => {
				if (err == null) {
					manager.friendsScores = resp.payload != null ? resp.payload : new UserScore[]{};
				}
				friendsReady = true;
			});
		}
		
		bool topReady = false;

		// Both callbacks set their flag on error too, so a failed request keeps the previous array
		// instead of blocking the wait.
		Singleton<SessionManager>.instance.EventGetDailyLeaderboard(currentEvent.id, (err, resp) => {
			if (err == null) {
				manager.topScores = resp.payload != null ? resp.payload : new UserScore[]{};
			}
			topReady = true;
		});
		
		while (!topReady || !friendsReady) {
			yield return null;
		}
		
		// Sorting happens after both responses, in place through MissionLeaderboard; the sorted
		// array is stored back.
		MissionLeaderboard friendsBoard = new MissionLeaderboard();
		friendsBoard.scores = manager.friendsScores;
		friendsBoard.SortAscending();
		manager.friendsScores = friendsBoard.scores;
		
		MissionLeaderboard topBoard = new MissionLeaderboard();
		topBoard.scores = manager.topScores;
		topBoard.SortAscending();
		manager.topScores = topBoard.scores;
		
		// Set user daily score
		foreach (UserScore score in manager.topScores) {
			if (score.userId == profile.basicUserData._id.ToString()) {
				manager.userDailyScore = score;
				break;
			}
		}
		
		// Stops later ENDED refreshes from fetching again.
		if(currentEvent.state == SWTDEventState.ENDED){
			hasLastLeaderboardsOnEventEnd = true;
		}

		// Updated only after a completed refresh, which is what the throttle above measures from.
		lastTimeLeaderBoardsUpdated = TimeUtility.ServerTs;
	}

	/// <summary>
	/// -1 from GetUserAccumulatedEventPointsValue means no score and yields null.
	/// </summary>
	public override string GetUserAccumulatedEventPoints() {
		int points = GetUserAccumulatedEventPointsValue();
		
		return	points != -1 ? points.ToString() : null;
	}
	
	public override int GetUserAccumulatedEventPointsValue() {
		if (userDailyScore == null) {
			return -1;
		}
		return userDailyScore.score;
	}
	
	public override string GetUserRankPosition() {
		if (userDailyScore == null) {
			return null;
		}
		return userDailyScore.rankPosition.ToString(); 
	}
	
	/// <summary>
	/// Takes the first challenge elite hero in the dictionary, or null if there is none.
	/// </summary>
	public override string heroOfferId(){
		ChallengeEliteHeroDM eliteHero = ClientDataModel.current.challengeEliteHeroesDM.Values.FirstOrDefault();
		return eliteHero != null ? eliteHero.heroId : null;
	}

	public override string currentDayId(){
		// Requires challengeEventUserData, which a successful refresh during an ACTIVE event sets.
		return Singleton<UserProfileManager>.instance.userProfile.challengeEventUserData.dayId;
	}

	public override string heroRewardId(){
		return ClientDataModel.current.eventControlVarsDM.heroReward;
	}

	public override string missionGateDS(){
		return ClientDataModel.current.eventControlVarsDM.missionGateDS;
	}

	public override string missionGateLS(){
		return ClientDataModel.current.eventControlVarsDM.missionGateLS;
	}

	public override string eventMainRewardHowToGetHelpPageId(){
		return ClientDataModel.current.eventControlVarsDM.eventMainRewardHowToGetHelpPageId;
	}

	public override long heroOfferEndTs(){
		return ClientDataModel.current.eventControlVarsDM.heroOfferEndTs;
	}

	public override int currentBracket(){
		UserProfile profile = Singleton<UserProfileManager>.instance.userProfile;
		// -1 means no challenge data is stored.
		return (profile.challengeEventUserData != null) ? profile.challengeEventUserData.currentBracket : -1;
	}

	public override Dictionary<string,HowToPlayEventPageDM> howToPlayEventPages(){
		return ClientDataModel.current.howToPlayEventPagesDM;
	}

	public override Dictionary<string,HowToPlayFirstTimeHelpPageDM> howToPlayFirstTimePages(){
		return ClientDataModel.current.howToPlayFirstTimeHelpPagesDM;
	}

	public override AssetScreenDM eventScreenDM(string assetId){
		return ClientDataModel.current.eventScreensDM.TryGetValue(assetId);
	}

	public override RewardSetDM GetRewardSet(string rewardSetId) {
		return ClientDataModel.current.eventRewardSetDM.TryGetValue(rewardSetId);
	}
	
	public override RewardSetDM GetRouletteRewardSet(string rewardSetId){
		return ClientDataModel.current.eventRouletteRewardSetsDM.TryGetValue(rewardSetId);
	}

	public override EventPointsRewardDM GetPointsReward(string dayId){
		return ClientDataModel.current.eventPointsRewardDM.TryGetValue(dayId);
	}

	public override Dictionary<string, EventDayDM> GetEventDays() {
		return ClientDataModel.current.eventDaysDM;
	}
	#endregion
}
