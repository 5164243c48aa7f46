/*
 * Keeps the client's arena event state in step with the server and answers arena lookups from the
 * arena tables of ClientDataModel. A refresh call returns an AsyncResult at once, while a
 * coroutine checks the event state. When the stored day is stale, it calls
 * SessionManager.ArenaLand and then reloads three leaderboards in parallel. Results are ranked by
 * SortAscending and stored on the controller held by SWTDEventManager.managerController, and the
 * user's own row is then picked out. heroOfferId depends on the per-side map that Start builds.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Event manager arena controller.
/// </summary>
public class EventManagerArenaController: EventManagerController {

	#region variables
	/// <summary>
	/// Force side to the id of the first on-scene arena elite hero of that side; built by Start,
	/// read by heroOfferId.
	/// </summary>
	private Dictionary<ForceSide,string> heroSideOffers;
	// leaderboards
	private ArenaUserScore[] _topScores;

	public ArenaUserScore[] topScores {
		get { return _topScores; }
		set { _topScores = value; }
	}

	private ArenaUserScore[] _friendsScores;

	public ArenaUserScore[] friendsScores {
		get { return _friendsScores; }
		set { _friendsScores = value; }
	}

	/// <summary>
	/// User's own row from the last leaderboard refresh; kept unchanged when the user is absent
	/// from topScores.
	/// </summary>
	private ArenaUserScore _userDailyScore;
	
	public ArenaUserScore userDailyScore {
		get { return _userDailyScore; }
		set { _userDailyScore = value; }
	}

	/// <summary>
	/// Filled from ArenaGetDailyTopRanking, separately from topScores, which comes from the daily
	/// leaderboard.
	/// </summary>
	private ArenaUserScore[] _top100Scores;
	
	public ArenaUserScore[] top100Scores {
		get { return _top100Scores; }
		set { _top100Scores = value; }
	}
	#endregion

	#region class methods
	/// <summary>
	/// Creates the empty arrays and the map before the first yield, so readers never see them null,
	/// then waits until online before reading ClientDataModel. Among heroes with displayOnScene,
	/// the first one of each side wins, heroes missing from heroesDM are skipped, and the scan
	/// stops once both LIGHT_SIDE and DARK_SIDE are filled.
	/// </summary>
	private IEnumerator Start() {
		_topScores = new ArenaUserScore[]{};
		_friendsScores = new ArenaUserScore[]{};
		_top100Scores = new ArenaUserScore[]{};
		heroSideOffers = new Dictionary<ForceSide, string>();
		// Make sure ClientDataModel is loaded before accessing/initializing it
		yield return StartCoroutine(Singleton<InitializationManager>.instance.WaitForOnline());
		
		foreach (ArenaEliteHeroDM heroDM in ClientDataModel.current.arenaEliteHeroesDM.Values) {
			if(heroDM.displayOnScene){
				// Get Side ---------------------------------------------
				HeroDM hero = ClientDataModel.current.heroesDM.TryGetValue(heroDM.heroId);
				if(hero != null && !heroSideOffers.ContainsKey(hero.forceSide)){
					heroSideOffers.Add(hero.forceSide, heroDM.heroId);
					if(heroSideOffers.ContainsKey(ForceSide.LIGHT_SIDE) && heroSideOffers.ContainsKey(ForceSide.DARK_SIDE)){
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// A null event gives a result that is already done with error set, and no coroutine starts.
	/// Otherwise the same object is returned unfinished and is completed later by
	/// RefreshArenaEventUserDataCoroutine.
	/// </summary>
	public override AsyncResult<bool> RefreshCurrentEventUserData(SWTDEventDM currentEvent) {
		AsyncResult<bool> asyncResult = new AsyncResult<bool>();
		if (null == currentEvent) {
			asyncResult.error = true;
			asyncResult.isDone = true;
			return asyncResult;
		}
		return RefreshAreneEventUserData(currentEvent, asyncResult:asyncResult);
	}

	/// <summary>
	/// Lets callers yield until the refresh ends; success or error stays on the AsyncResult, which
	/// is not returned here.
	/// </summary>
	public override IEnumerator RefreshCurrentEventUserDataCoroutine(SWTDEventDM currentEvent) {
		AsyncResult<bool> result = RefreshCurrentEventUserData(currentEvent);
		yield return StartCoroutine(result.WaitForCompletition());
	}

	private AsyncResult<bool> RefreshAreneEventUserData(SWTDEventDM currentEvent, AsyncResult<bool> asyncResult) {
		StartCoroutine(RefreshArenaEventUserDataCoroutine(currentEvent, asyncResult));
		return asyncResult;
	}

	/// <summary>
	/// Refreshs the user event info if needed.
	/// </summary>	
	private IEnumerator RefreshArenaEventUserDataCoroutine(SWTDEventDM currentEvent, AsyncResult<bool> asyncResult = null) {
		if (null == currentEvent) {
			asyncResult.error = true;
			asyncResult.isDone = true;
			yield break;
		}
		UserProfile profile = Singleton<UserProfileManager>.instance.userProfile;
		SWTDEventManager eventManager = Singleton<SWTDEventManager>.instance;
		
		bool shouldRefresh = false;
		// Every exit below sets isDone, adding error for a missing current day, an unknown state
		// or a failed server call.
		switch (currentEvent.state) {
		case SWTDEventState.NONE:
			asyncResult.isDone = true;
			yield break;
		// After the end, the local data is dropped and leaderboards are fetched only until one
		// refresh has completed, as recorded in hasLastLeaderboardsOnEventEnd.
		case SWTDEventState.ENDED:
			// Erase user local event
			profile.arenaEventUserData = null;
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
			
			if (profile.arenaEventUserData != null) {
				serverDay = GetEventDays().TryGetValue(profile.arenaEventUserData.dayId);
			}
			
			// A refresh is needed when there is no stored data, when its dayId is not an arena
			// event day, or when it differs from the current day. For example, stored day d1 with
			// current day d2 refreshes.
			if ((profile.arenaEventUserData == null) || (serverDay == null) || (serverDay.id != eventManager.currentEventDay.id)) {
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
		
		// The callback only sets flags and the profile field, and the loop below yields one frame
		// at a time until it has run.
		Singleton<SessionManager>.instance.ArenaLand(currentEvent.id, (err, resp) => {
			if (err == null) {
				// On error the previous arenaEventUserData is kept, and the check below reports it
				// as an error.
				Singleton<UserProfileManager>.instance.userProfile.arenaEventUserData = resp.payload;
			} else {
				failed = true;
			}
			ready = true;
		});
		
		while (!ready) {
			yield return null;
		}
		// This also catches a successful response whose payload is null.
		if (failed || Singleton<UserProfileManager>.instance.userProfile.arenaEventUserData == null) {
			Log.Error("EventManagerArena: Couldn't retrieve arena event data from server.");
			asyncResult.error = true;
			asyncResult.isDone = true;
			yield break;
		}
		yield return StartCoroutine(RefreshLeaderboards(currentEvent));
		asyncResult.isDone = true;
	}

	/// <summary>
	/// With fromTryRefresh, a call made less than 300 * TimeUtility.MSEC_IN_SEC after
	/// lastTimeLeaderBoardsUpdated does nothing; other callers always fetch.
	/// </summary>
	public override IEnumerator RefreshLeaderboards(SWTDEventDM currentEvent, bool fromTryRefresh = false) {
		if(fromTryRefresh && TimeUtility.ServerTs < lastTimeLeaderBoardsUpdated + 300 * TimeUtility.MSEC_IN_SEC){
			yield break;
		}
		
		Log.Debug("SWTDEventController.ArenaRefreshLeaderboards()");
		
		// Only ACTIVE and ENDED events load leaderboards; other states leave the scores and the
		// timestamp untouched.
		if (currentEvent == null || (currentEvent.state != SWTDEventState.ACTIVE && currentEvent.state != SWTDEventState.ENDED)) {
			bool currentEventIsNull = currentEvent == null;
			string currentEventState = currentEventIsNull ? "current event is null" : currentEvent.state.ToString();
			Log.Debug("SWTDEventController.ArenaRefreshLeaderboards() -> current event is null {0} or current event state is not valid -> {1}", currentEventIsNull, currentEventState);
			yield break;
		}
		
		UserProfile profile = Singleton<UserProfileManager>.instance.userProfile;
		EventManagerArenaController manager = ((SWTDEventManager)Singleton<SWTDEventManager>.instance).managerController as EventManagerArenaController;
		
		// Friends ranking is requested only for Facebook users; all other users count as ready at
		// once. Once the event has ended, friends ranking is not requested for anyone.
		bool friendsReady = !profile.IsLoggedWithFacebook || currentEvent.state == SWTDEventState.ENDED;

		if (!friendsReady) {
			Singleton<SessionManager>.instance.ArenaGetFriendsRanking(currentEvent.id, profile.socialData.facebookAccessToken, (err, resp) => {
				if (err == null) {
					manager.friendsScores = SortAscending(resp.payload != null ? resp.payload : new ArenaUserScore[]{});
				}
				friendsReady = true;
			});
		}
		
		// The three requests run concurrently. Each callback sets its flag even on error, so a
		// failed request keeps the previous array and does not hold up the wait.
		bool topTierReady = false;

		Singleton<SessionManager>.instance.ArenaGetDailyLeaderboard(currentEvent.id, (err, resp) => {
			if (err == null) {
				manager.topScores = SortAscending(resp.payload != null ? resp.payload : new ArenaUserScore[]{});
			}
			topTierReady = true;
		});

		bool top100Ready = false;
		
		Singleton<SessionManager>.instance.ArenaGetDailyTopRanking(currentEvent.id, (err, resp) => {
			if (err == null) {
				manager.top100Scores = SortAscending(resp.payload != null ? resp.payload : new ArenaUserScore[]{});
			}
			top100Ready = true;
		});
		
		while (!topTierReady || !friendsReady || !top100Ready){
			yield return null;
		}

		// Set user daily score
		foreach (ArenaUserScore score in manager.topScores) {
			if (score.userId == profile.basicUserData._id.ToString()) {
				manager.userDailyScore = score;
				break;
			}
		}

		// Makes later ENDED refreshes skip the fetch.
		if(currentEvent.state == SWTDEventState.ENDED){
			hasLastLeaderboardsOnEventEnd = true;
		}

		// Set only after every request has returned, so the throttle counts from the last
		// completed refresh.
		lastTimeLeaderBoardsUpdated = TimeUtility.ServerTs;
	}

	/// <summary>
	/// A value of -1 means no user score and becomes null.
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
	/// Sorts a new list with ArenaUserScore.SortByRankPositionDescending and then numbers the
	/// result 1, 2, 3 in that order with no shared places, so equal scores still get distinct
	/// positions. The returned array is new, and an empty input gives an empty result.
	/// </summary>
	public static ArenaUserScore[] SortAscending(ArenaUserScore[] toSortArray) {
		List<ArenaUserScore> managerList = toSortArray.ToList();
		managerList.Sort(new ArenaUserScore.SortByRankPositionDescending());
		toSortArray = managerList.ToArray();
		SetRankPositions(toSortArray, startingPosition: 1, sharePositions: false);
		
		return toSortArray;
	}
	
	/// <summary>
	/// Numbers the entries in array order from startingPosition. With sharePositions, an entry
	/// whose score equals the previous one copies its rank while the counter still advances: scores
	/// 50, 50, 40 become 1, 1, 3, and without sharing they become 1, 2, 3.
	/// </summary>
	private static void SetRankPositions(ArenaUserScore[] toSortArray, int startingPosition = 1, bool sharePositions = true) {
		int toSortRankPosition = startingPosition;
		for (int i = 0; i < toSortArray.Length; i++) {
			if (i == 0) {
				toSortArray[i].rankPosition = toSortRankPosition;
				toSortRankPosition++;
			} else {
				if(sharePositions && toSortArray[i].score == toSortArray[i - 1].score){
					toSortArray[i].rankPosition = toSortArray[i - 1].rankPosition;
				} else {
					toSortArray[i].rankPosition = toSortRankPosition;  
				}
				toSortRankPosition++;
			}
		}
	}
	/// <summary>
	/// When Start found no hero for the current side, a warning is logged and the first hero in
	/// arenaEliteHeroesDM is used.
	/// </summary>
	public override string heroOfferId(){
		ForceSide side = Singleton<UserProfileManager>.instance.userProfile.currentSide;
		// check if side hero is avaliable (we dont want to show default hero)
		if(!heroSideOffers.ContainsKey(side)){
			Log.Warning("EventManagerArenaController: No hero to display for force side: {0}!!!!! Using default", side);
			return ClientDataModel.current.arenaEliteHeroesDM.Values.FirstOrDefault().heroId; 
		}

		// return corresponding arena hero
		return heroSideOffers[Singleton<UserProfileManager>.instance.userProfile.currentSide];
	}

	/// <summary>
	/// Requires arenaEventUserData, which a successful refresh during an ACTIVE event sets.
	/// </summary>
	public override string currentDayId(){
		return Singleton<UserProfileManager>.instance.userProfile.arenaEventUserData.dayId;
	}

	public override string heroRewardId(){
		return ClientDataModel.current.arenaControlVarsDM.heroReward;
	}

	public override string missionGateDS(){
		return ClientDataModel.current.arenaControlVarsDM.missionGateDS;
	}

	public override string missionGateLS(){
		return ClientDataModel.current.arenaControlVarsDM.missionGateLS;
	}

	public override string eventMainRewardHowToGetHelpPageId(){
		return ClientDataModel.current.arenaControlVarsDM.eventMainRewardHowToGetHelpPageId;
	}

	public override long heroOfferEndTs(){
		return ClientDataModel.current.arenaControlVarsDM.heroOfferEndTs;
	}

	/// <summary>
	/// A value of -1 means no arena user data is stored.
	/// </summary>
	public override int currentBracket(){
		UserProfile profile = Singleton<UserProfileManager>.instance.userProfile;
		return (profile.arenaEventUserData != null) ? profile.arenaEventUserData.currentBracket : -1;
	}

	public override Dictionary<string,HowToPlayEventPageDM> howToPlayEventPages(){
		return ClientDataModel.current.arenaHowToPlayEventPagesDM;
	}

	public override Dictionary<string,HowToPlayFirstTimeHelpPageDM> howToPlayFirstTimePages(){
		return ClientDataModel.current.arenaHowToPlayFirstTimeHelpPagesDM;
	}

	/// <summary>
	/// These lookups read the arena-specific tables, while the challenge controller reads the
	/// general event tables.
	/// </summary>
	public override AssetScreenDM eventScreenDM(string assetId){
		return ClientDataModel.current.arenaEventScreensDM.TryGetValue(assetId);
	}

	public override RewardSetDM GetRewardSet(string rewardSetId) {
		return ClientDataModel.current.arenaRewardSetDM.TryGetValue(rewardSetId);
	}
	
	public override RewardSetDM GetRouletteRewardSet(string rewardSetId){
		return ClientDataModel.current.arenaRouletteRewardSetsDM.TryGetValue(rewardSetId);
	}

	public override EventPointsRewardDM GetPointsReward(string dayId){
		return ClientDataModel.current.arenaPointsRewardDM.TryGetValue(dayId);
	}

	public override Dictionary<string, EventDayDM> GetEventDays() {
		return ClientDataModel.current.arenaEventDaysDM;
	}
	#endregion
}
