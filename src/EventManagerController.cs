/// <summary>
/// Abstract MonoBehaviour that lets callers refresh event data and read event settings without
/// knowing which event type runs. Arena and challenge subclasses implement the refresh coroutines
/// and table lookups against their own server calls and ClientDataModel tables. Both subclasses use
/// the shared throttle timestamp and the end-of-event flag.
/// </summary>
public abstract class EventManagerController : UnityEngine.MonoBehaviour {

	protected const int MIN_TIME_BETWEEN_LEADERBOARDS_UPDATE_SEGS = 300; 

	/// <summary>
	/// Server timestamp of the last completed leaderboard refresh; it starts at -1 until a refresh
	/// has finished.
	/// </summary>
	protected long lastTimeLeaderBoardsUpdated = -1L;

	/// <summary>
	/// Becomes true once leaderboards have loaded for an ENDED event, after which refreshes of that
	/// ended event skip fetching.
	/// </summary>
	protected bool hasLastLeaderboardsOnEventEnd;

	public abstract AsyncResult<bool> RefreshCurrentEventUserData(SWTDEventDM currentEvent);
	public abstract System.Collections.IEnumerator RefreshCurrentEventUserDataCoroutine(SWTDEventDM currentEvent);
	public abstract System.Collections.IEnumerator RefreshLeaderboards(SWTDEventDM currentEvent, bool fromTryRefresh = false);

	public abstract string heroOfferId();
	public abstract string currentDayId();
	public abstract string heroRewardId();
	public abstract string missionGateLS();
	public abstract string missionGateDS();
	public abstract string eventMainRewardHowToGetHelpPageId();

	public abstract long heroOfferEndTs();
	public abstract int currentBracket();

	public abstract System.Collections.Generic.Dictionary<string,HowToPlayEventPageDM> howToPlayEventPages();
	public abstract System.Collections.Generic.Dictionary<string,HowToPlayFirstTimeHelpPageDM> howToPlayFirstTimePages();
	public abstract AssetScreenDM eventScreenDM(string assetId);

	public abstract string GetUserAccumulatedEventPoints();
	public abstract int GetUserAccumulatedEventPointsValue();
	public abstract string GetUserRankPosition();
	public abstract RewardSetDM GetRewardSet(string rewardSetId);
	public abstract RewardSetDM GetRouletteRewardSet(string rewardSetId);
	public abstract EventPointsRewardDM GetPointsReward(string dayId);
	public abstract System.Collections.Generic.Dictionary<string, EventDayDM> GetEventDays();
}
