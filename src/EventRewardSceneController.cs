/*
 * Drives the event reward screen. It reads the current event and its live day, builds paged reward
 * rows for the daily-bracket list, the points list and, for arena events only, the top-100 list,
 * and switches between those list tabs and a main tab that shows the reward hero in a theater.
 * Start fills the data, sets up each CenteredScrollableList through a per-row delegate and opens
 * the main tab, which starts a coroutine that loads the theater and hero assets. Every tab switch
 * goes through ChangeTab and HideTabs, and HideTabs stops that coroutine, so loading advances only
 * while the main tab is shown and continues from where it stopped when the tab is reopened. Update
 * polls the visible table's page to move the arrows, sliders and bracket label, while
 * KeyValueStorage records, per tab, which event day was last seen.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

public class EventRewardSceneController : SceneController
{
    /// <summary>
    /// Lets the base transition finish first, then removes each disposable singleton by key. The
    /// keys are copied into a list so the loop walks a snapshot rather than the dictionary that the
    /// removals act on. A null or empty dictionary skips the loop entirely.
    /// </summary>
    public override IEnumerator OnBeginTransitionOut()
    {
        // Run default code
        yield return StartCoroutine( base.OnBeginTransitionOut() );

        // Dispose of manager sessions
        Dictionary<string, UnityEngine.Object> objectsToDestroy = SingletonManager.disposableSingletons;
        if( objectsToDestroy != null && objectsToDestroy.Count > 0 )
        {
            List<string> keys = objectsToDestroy.Keys.ToList();
            foreach( string key in keys )
            {
                SingletonManager.RemoveDisposableSingleton( key );
            }
        }
    }

    /// <summary>
    /// Only the container that matches the event type is left active. corner1 and corner2 bound the
    /// theater area and are handed to its initialization, and SetTheaterActive also moves corner2.
    /// </summary>
    [Header("Containers")]
    public GameObject challengeContainer;
    public GameObject arenaContainer;
    public GameObject heroCharacterContainer;
    public Camera uiCamera;
    public Transform corner1;
    public Transform corner2;

    public GameObject dailyContainer;
    public GameObject mainContainer;
    public GameObject pointsContainer;
    public GameObject top100Container;

    [Header("Points arrows")]
    public GameObject pointsLeftArrow;
    public GameObject pointsRightArrow;

    [Header("Daily arrows")]
    public GameObject dailyLeftArrow;
    public GameObject dailyRightArrow;

    [Header("Top100 arrows")]
    public GameObject top100LeftArrow;
    public GameObject top100RightArrow;

    [Header("Hero Asset")]
    public PrefabProxy heroProxy;
    public PrefabProxy theaterPrefabProxy;
    public GameObject theaterLoadingContainer;

    [Header("Theater Hero Labels")]
    public UILabel[] theaterLabels;

    [Header("Labels")]
    public UILabel mainNameLabel;
    public UILabel mainDescriptionLabel;
    public UILabel mainTypeLabel;
    public UILabel mainSkillNameLabel;
    public UILabel mainSkillDescriptionLabel;

    [Header("Ranked Lists")]
    public CenteredScrollableList dailyTable;
    public CenteredScrollableList pointsTable;
    public CenteredScrollableList top100Table;

    [Header("Sliders SFX")]
    public SliderController dailySlider;
    public SliderController pointsSlider;
    public SliderController top100Slider;

    [Header("Background SFX")]
    public ForceSideUIController theatherBG;

    [Header("TopContainers")]
    public GameObject tierNameContainer;

    public UILabel tierNameLabel;
    public UILabel disclaimerLabel;
    
    /// <summary>
    /// Stays NONE until Start opens the main tab. ChangeTab compares against it so that a request
    /// for the tab already shown does nothing.
    /// </summary>
    private RewardTab currentTab = RewardTab.NONE;
    private TheaterController theater = null;
    private KeyValueStorage kvs = null;
    /// <summary>
    /// Live event day, or null when the event has no current day. The list builders, the new icons
    /// and the stored day ids all depend on it being non-null.
    /// </summary>
    private EventDayDM day = null;

    private SWTDEventDM currentEvent;

    private enum RewardTab
    {
        NONE,
        MAIN,
        DAILY,
        POINTS,
        TOP100
    }

    /// <summary>
    /// Keys in the event-rewards storage. Each one holds the id of the last day on which its tab
    /// was opened while its new icon was showing.
    /// </summary>
    private string DAILY_NEW_ICON_KEY = "daily_new_icon";
    private string POINTS_NEW_ICON_KEY = "points_new_icon";
    private string TOP100_NEW_ICON_KEY = "top100_new_icon";

    /// <summary>
    /// Created once in Start and then reused. Stopping it in HideTabs and starting it again in
    /// SetMainTab therefore resumes the same enumerator instead of beginning a fresh load.
    /// </summary>
    private IEnumerator assetsLoadingCoroutine;
    /// <summary>
    /// corner2's starting local position, restored each time the main tab shows the theater.
    /// </summary>
    private Vector3 theaterCornerOriginalPosition;
    /// <summary>
    /// Each flag marks a loading step as finished, so a resumed WaitForAssetsToBeLoaded skips it.
    /// theaterAssetLoading is true only while TrackTheaterLoad is running.
    /// </summary>
    private bool heroAssetLoaded;
    private bool theaterAssetLoaded;
    private bool theaterAssetInitiated;
    private bool initialAssetsLoaded;
    private bool theaterAssetLoading;

    /// <summary>
    /// Accumulated event points, read once in Start and passed to every points row.
    /// </summary>
    private int userPoints;

    /// <summary>
    /// Scene references for a challenge event's tab bar; the arena group below adds a top-100 tab.
    /// The getters that follow pick whichever group matches the event type.
    /// </summary>
    [Serializable]
    public struct ChallengeUI 
    {
        public UIButton pointsTabButton;
        public UISprite pointsTabInactiveSpriteButtonBG;
        public UIButton dailyTabButton;
        public UISprite dailyTabInactiveSpriteButtonBG;

        
        public GameObject dailyButtonEnabledState;
        public GameObject dailyButtonDisabledState;
        public GameObject mainButtonEnabledState;
        public GameObject mainButtonDisabledState;
        public GameObject pointsButtonEnabledState;
        public GameObject pointsButtonDisabledState;

        public GameObject mainAtentionIcon;
        public GameObject pointsAtentionIcon;
        public GameObject dailyAtentionIcon;

        public GameObject dailyNewIcon;
        public GameObject pointsNewIcon;
    }

    [Serializable]
    public struct ArenaUI 
    {
        public UIButton pointsTabButton;
        public UISprite pointsTabInactiveSpriteButtonBG;
        public UIButton dailyTabButton;
        public UISprite dailyTabInactiveSpriteButtonBG;
        public UIButton top100TabButton;
        public UISprite top100TabInactiveSpriteButtonBG;

        public GameObject dailyButtonEnabledState;
        public GameObject dailyButtonDisabledState;
        public GameObject mainButtonEnabledState;
        public GameObject mainButtonDisabledState;
        public GameObject pointsButtonEnabledState;
        public GameObject pointsButtonDisabledState;
        public GameObject top100ButtonEnabledState;
        public GameObject top100ButtonDisabledState;

        public GameObject mainAtentionIcon;
        public GameObject pointsAtentionIcon;
        public GameObject dailyAtentionIcon;

        public GameObject dailyNewIcon;
        public GameObject pointsNewIcon;
        public GameObject top100NewIcon;
    }

    public ChallengeUI challengeUI;
    public ArenaUI arenaUI;

    /// <summary>
    /// Each getter below returns the challenge or arena field according to currentEvent's type, and
    /// falls back to the arena group for any other type. They read currentEvent, so they can only
    /// be used after Start has assigned it.
    /// </summary>
    UIButton pointsTabButton {
        get {
            switch(currentEvent.sWTDEventType)
            {
                case SWTDEventType.CHALLENGE: return challengeUI.pointsTabButton;
                case SWTDEventType.ARENA: return arenaUI.pointsTabButton;
            }
            return arenaUI.pointsTabButton;
        }
    }

    UISprite pointsTabInactiveSpriteButtonBG {
        get {
            switch(currentEvent.sWTDEventType)
            {
                case SWTDEventType.CHALLENGE: return challengeUI.pointsTabInactiveSpriteButtonBG;
                case SWTDEventType.ARENA: return arenaUI.pointsTabInactiveSpriteButtonBG;
            }
            return arenaUI.pointsTabInactiveSpriteButtonBG;
        }
    }

    UIButton dailyTabButton {
        get {
            switch(currentEvent.sWTDEventType)
            {
                case SWTDEventType.CHALLENGE: return challengeUI.dailyTabButton;
                case SWTDEventType.ARENA: return arenaUI.dailyTabButton;
            }
            return arenaUI.dailyTabButton;
        }
    }
    UISprite dailyTabInactiveSpriteButtonBG {
        get {
            switch(currentEvent.sWTDEventType)
            {
                case SWTDEventType.CHALLENGE: return challengeUI.dailyTabInactiveSpriteButtonBG;
                case SWTDEventType.ARENA: return arenaUI.dailyTabInactiveSpriteButtonBG;
            }
            return arenaUI.dailyTabInactiveSpriteButtonBG;
        }
    }

    GameObject dailyButtonEnabledState {
        get {
            switch(currentEvent.sWTDEventType)
            {
                case SWTDEventType.CHALLENGE: return challengeUI.dailyButtonEnabledState;
                case SWTDEventType.ARENA: return arenaUI.dailyButtonEnabledState;
            }
            return arenaUI.dailyButtonEnabledState;
        }
    }

    GameObject dailyButtonDisabledState {
        get {
            switch(currentEvent.sWTDEventType)
            {
                case SWTDEventType.CHALLENGE: return challengeUI.dailyButtonDisabledState;
                case SWTDEventType.ARENA: return arenaUI.dailyButtonDisabledState;
            }
            return arenaUI.dailyButtonDisabledState;
        }
    }
    GameObject mainButtonEnabledState {
        get {
            switch(currentEvent.sWTDEventType)
            {
                case SWTDEventType.CHALLENGE: return challengeUI.mainButtonEnabledState;
                case SWTDEventType.ARENA: return arenaUI.mainButtonEnabledState;
            }
            return arenaUI.mainButtonEnabledState;
        }
    }

    GameObject mainButtonDisabledState {
        get {
            switch(currentEvent.sWTDEventType)
            {
                case SWTDEventType.CHALLENGE: return challengeUI.mainButtonDisabledState;
                case SWTDEventType.ARENA: return arenaUI.mainButtonDisabledState;
            }
            return arenaUI.mainButtonDisabledState;
        }
    }
    GameObject pointsButtonEnabledState {
        get {
            switch(currentEvent.sWTDEventType)
            {
                case SWTDEventType.CHALLENGE: return challengeUI.pointsButtonEnabledState;
                case SWTDEventType.ARENA: return arenaUI.pointsButtonEnabledState;
            }
            return arenaUI.pointsButtonEnabledState;
        }
    }
    GameObject pointsButtonDisabledState {
        get {
            switch(currentEvent.sWTDEventType)
            {
                case SWTDEventType.CHALLENGE: return challengeUI.pointsButtonDisabledState;
                case SWTDEventType.ARENA: return arenaUI.pointsButtonDisabledState;
            }
            return arenaUI.pointsButtonDisabledState;
        }
    }
    GameObject mainAtentionIcon {
        get {
            switch(currentEvent.sWTDEventType)
            {
                case SWTDEventType.CHALLENGE: return challengeUI.mainAtentionIcon;
                case SWTDEventType.ARENA: return arenaUI.mainAtentionIcon;
            }
            return arenaUI.mainAtentionIcon;
        }
    }
    GameObject pointsAtentionIcon {
        get {
            switch(currentEvent.sWTDEventType)
            {
                case SWTDEventType.CHALLENGE: return challengeUI.pointsAtentionIcon;
                case SWTDEventType.ARENA: return arenaUI.pointsAtentionIcon;
            }
            return arenaUI.pointsAtentionIcon;
        }
    }
    GameObject dailyAtentionIcon {
        get {
            switch(currentEvent.sWTDEventType)
            {
                case SWTDEventType.CHALLENGE: return challengeUI.dailyAtentionIcon;
                case SWTDEventType.ARENA: return arenaUI.dailyAtentionIcon;
            }
            return arenaUI.dailyAtentionIcon;
        }
    }
    GameObject dailyNewIcon {
        get {
            switch(currentEvent.sWTDEventType)
            {
                case SWTDEventType.CHALLENGE: return challengeUI.dailyNewIcon;
                case SWTDEventType.ARENA: return arenaUI.dailyNewIcon;
            }
            return arenaUI.dailyNewIcon;
        }
    }
    GameObject pointsNewIcon {
        get {
            switch(currentEvent.sWTDEventType)
            {
                case SWTDEventType.CHALLENGE: return challengeUI.pointsNewIcon;
                case SWTDEventType.ARENA: return arenaUI.pointsNewIcon;
            }
            return arenaUI.pointsNewIcon;
        }
    }

    /// <summary>
    /// Sets up the screen once the client is online. The loading popup shown here is cleared on
    /// both exit paths. It is cleared right away when there is no current event, and the player is
    /// then sent back through ReturnFromEvent. Otherwise it is cleared only after the main tab is
    /// open and the event user data has been refreshed.
    /// </summary>
    IEnumerator Start()
    {
        assetsLoadingCoroutine = WaitForAssetsToBeLoaded();
        // Recorded before any tab can collapse corner2, so that SetTheaterActive(true) has a
        // position to restore.
        theaterCornerOriginalPosition = corner2.localPosition;
        
        // The theater loading overlay stays up until WaitForAssetsToBeLoaded finishes the theater
        // steps.
        theaterLoadingContainer.SetActive(true);
        heroAssetLoaded = false;
        theaterAssetLoaded = false;
        theaterAssetInitiated = false;
        initialAssetsLoaded = false;

        int loadingId = LoadingPopupManager.ShowLoadingPopup();

        // this is to ensure that if the client is coming back from offline,
        // it has time to set things up properly (before accessing the SWTDEventManager)
        yield return StartCoroutine(InitializationManager.instance.WaitForOnline());

        // A null event ends setup here, before anything reads the event type.
        currentEvent = SWTDEventManager.instance.currentEvent;

        if( currentEvent == null ) {
            LoadingPopupManager.ClearLoadingPopup( loadingId );
            SWTDEventManager.instance.ReturnFromEvent();
            yield break;
        }
        // Resets every container and tab state before any tab is opened. It relies on
        // currentEvent, so it must come after the null check.
        HideTabs();

        challengeContainer.SetActive( currentEvent.sWTDEventType == SWTDEventType.CHALLENGE );
        arenaContainer.SetActive( currentEvent.sWTDEventType == SWTDEventType.ARENA );


        // set localized texts
        string theaterText = "EventChampionPromotion_ExclusiveSkill";
        // Arena events use a separate localization key for the theater labels.
        if (currentEvent.sWTDEventType == SWTDEventType.ARENA)
        {
            theaterText = "EventChampionPromotion_ExclusiveSkill_Arena";
        }

        foreach (var l in theaterLabels)
            l.text = AppLocalization.instance.Get(theaterText);

        // Holds the last-seen day id per tab. CheckNewIcons reads it, and a tab setter writes to
        // it when opening a tab whose new icon is showing.
        kvs = KeyValueStorage.Instance(KeyValueStorage.Storage.EVENT_REWARDS);

        string heroId = SWTDEventManager.instance.heroRewardId;
        HeroDM heroDM = ClientDataModel.current.heroesDM.TryGetValue(heroId);
        // The reward hero's name, attack type and first skill fill the main tab.
        SetMainLabels(heroDM);

        // The name of the hero's force side enum value is used as a localization key, and the
        // localized text becomes the disclaimer's parameter.
        disclaimerLabel.SetLocalizationParameters( new object[] { AppLocalization.instance.Get(((ForceSide)heroDM.forceSide).ToString()) } );

        day = SWTDEventManager.instance.currentEventDay;
        // Every arrow starts hidden. The Update*Index methods show them once a page is known.
        dailyLeftArrow.SetActive( false );
        dailyRightArrow.SetActive( false );
        pointsLeftArrow.SetActive( false );
        pointsRightArrow.SetActive( false );
        top100LeftArrow.SetActive( false );
        top100RightArrow.SetActive( false );

        // Read once here, so rows built later by the table all compare against this value.
        userPoints = SWTDEventManager.instance.managerController.GetUserAccumulatedEventPointsValue();
        
        // Reward rows are built only for a live day. With no day, the list tabs are disabled and
        // their backgrounds greyed to 70% brightness, and the tables below are still configured,
        // with zero rows.
        if( day != null ) //event is live
        {
            CreatePointsRewardsList( day );
            CreateDailyRewardsList( day );
            if( currentEvent.sWTDEventType == SWTDEventType.ARENA )
            {
                CreateTop100RewardList();
            }
        }
        else
        {
            dailyTabButton.enabled = false;
            dailyTabInactiveSpriteButtonBG.color = new Color(0.7f,0.7f,0.7f);
            pointsTabButton.enabled = false;
            pointsTabInactiveSpriteButtonBG.color = new Color(0.7f,0.7f,0.7f);
            if( currentEvent.sWTDEventType == SWTDEventType.ARENA )
            {
                arenaUI.top100TabButton.enabled = false;
                arenaUI.top100TabInactiveSpriteButtonBG.color = new Color(0.7f,0.7f,0.7f);
            }
        }

        // Tables are configured after the lists are filled, because ReloadData and the sliders
        // take the row counts.
        ConfigDailyTable();
        ConfigPointsTable();

        if( currentEvent.sWTDEventType == SWTDEventType.ARENA )
        {
            ConfigTop100Table();
        }
        

        


        // Must run after kvs and day are set, since it reads both.
        CheckNewIcons();

        // Opening the main tab starts asset loading. It happens before the data refresh below, so
        // the two overlap while the popup is still shown.
        ChangeTab( RewardTab.MAIN );

        yield return StartCoroutine( SWTDEventManager.instance.RefreshCurrentEventUserDataCoroutine() );

        LoadingPopupManager.ClearLoadingPopup( loadingId );
    }

    /// <summary>
    /// Prepares the main tab's visuals in a fixed order: the theater prefab, then theater
    /// initialization with the hero and the UI corners, then the hero's meta-game asset. Each step
    /// is guarded by its flag, so when HideTabs stops this enumerator and SetMainTab resumes it,
    /// finished steps are not repeated. The overlay is hidden once the theater steps are done,
    /// before the hero asset arrives. initialAssetsLoaded is set last, and that stops SetMainTab
    /// from starting the enumerator again.
    /// </summary>
    IEnumerator WaitForAssetsToBeLoaded()
    {
        string heroId = SWTDEventManager.instance.heroRewardId;
        HeroDM heroDM = ClientDataModel.current.heroesDM.TryGetValue(heroId);

        if (!theaterAssetLoaded) {

            bool debugMode = false;

            if (debugMode && theaterPrefabProxy.debugPrefab != null)
            {
                yield return StartCoroutine( TrackTheaterLoad( theaterPrefabProxy.ChangeAssetCoroutine( theaterPrefabProxy.debugPrefab, -1, true ) ) );
            }
            else
            if (!string.IsNullOrEmpty(heroDM.theaterAssetName))
            {
                // A theater load is requested only when the hero names a theater asset. Otherwise
                // the wait below ends at once and the theater is marked loaded with nothing
                // loaded.
                yield return StartCoroutine(TrackTheaterLoad(theaterPrefabProxy.ChangeAssetCoroutine(heroDM.theaterAssetName, heroDM.theaterBundleId)));
            }

            // Covers a resume after a stop. The tracked load may still be running on its own, so
            // the enumerator waits for TrackTheaterLoad to clear the flag.
            while (theaterAssetLoading)
            {
                yield return null;
            }

            theaterAssetLoaded = true;
        }

        if (!theaterAssetInitiated)
        {
            // If the prefab has no TheaterController, theater stays null but the step is still
            // marked done. SetTheaterActive then only adjusts the corners.
            theater = theaterPrefabProxy.GetComponentInChildren<TheaterController>();
            if (theater != null)
            {
                yield return StartCoroutine(theater.InitializationCoroutine(heroDM, uiCamera, corner1, corner2, heroCharacterContainer));
            }

            theaterAssetInitiated = true;
        }

        // Reached with the theater ready or absent, so the hero asset loads after the overlay is
        // gone.
        theaterLoadingContainer.SetActive(false);

        if (!heroAssetLoaded)
        {
            yield return StartCoroutine(heroProxy.ChangeAssetCoroutine(heroDM.metaGameAsset, heroDM.metaGameBundleId));
            heroAssetLoaded = true;
        }

        initialAssetsLoaded = true;

    }

    /// <summary>
    /// Runs the theater load and keeps theaterAssetLoading set until it ends, so a resumed
    /// loading enumerator can wait for a load that kept running while it was stopped.
    /// </summary>
    private IEnumerator TrackTheaterLoad(IEnumerator load)
    {
        theaterAssetLoading = true;
        yield return StartCoroutine(load);
        theaterAssetLoading = false;
    }

    /// <summary>
    /// Shows a tab's new icon when storage has no entry for it, or holds a different day id from
    /// the live day. For example, if storage holds an earlier day's id, the icon shows. Opening the
    /// tab writes the live day's id, so later visits that day keep the icon hidden. With no live
    /// day, every icon stays hidden, which also keeps the tab setters from reading day.id.
    /// </summary>
    void CheckNewIcons()
    {
        dailyNewIcon.SetActive( false );
        pointsNewIcon.SetActive( false );
        // The top-100 icon belongs to the arena group and is hidden for every event type.
        arenaUI.top100NewIcon.SetActive( false );
        if( day == null )
        {
            return;
        }

        if( !kvs.Contains( DAILY_NEW_ICON_KEY ) || kvs.GetValue<string>( DAILY_NEW_ICON_KEY ) != day.id )
        {
            dailyNewIcon.SetActive( true );
        }
        
        if( !kvs.Contains( POINTS_NEW_ICON_KEY ) || kvs.GetValue<string>( POINTS_NEW_ICON_KEY ) != day.id )
        {
            pointsNewIcon.SetActive( true );
        }

        if( currentEvent.sWTDEventType == SWTDEventType.ARENA )
        {
            if( !kvs.Contains( TOP100_NEW_ICON_KEY ) || kvs.GetValue<string>( TOP100_NEW_ICON_KEY ) != day.id )
            {
                arenaUI.top100NewIcon.SetActive( true );
            }
        }
    }

    /// <summary>
    /// Points reward rows of four levels each, one row per list page.
    /// </summary>
    private List<EvenPointsRewardLevels[]> pointsRewardsList = new List<EvenPointsRewardLevels[]>();

    /// <summary>
    /// Splits the day's reward levels into rows of four and pads the last row with nulls. For
    /// example, 10 levels give rows at i = 0, 1 and 2, because 0, 4 and 8 are below 10. The rows
    /// are levels 0-3, levels 4-7, and then levels 8 and 9 followed by two nulls. With no points
    /// reward for the day, the list stays empty.
    /// </summary>
    private void CreatePointsRewardsList( EventDayDM day )
    {
        // if the reward is available for this bracket, get the level rewards
        EventPointsRewardDM eventPointsRewardsDM = SWTDEventManager.instance.managerController.GetPointsReward(day.id);
        if(eventPointsRewardsDM == null ){
            return;
        }

        for( int i = 0; i*4 < eventPointsRewardsDM.rewardLevelPoints.Length; i++ )
        {
            EvenPointsRewardLevels[] rewardLevelRow = new EvenPointsRewardLevels[4];

            int j = i*4;
            rewardLevelRow[0] = j < eventPointsRewardsDM.rewardLevelPoints.Length ? eventPointsRewardsDM.rewardLevelPoints[j] : null;
            ++j;
            rewardLevelRow[1] = j < eventPointsRewardsDM.rewardLevelPoints.Length ? eventPointsRewardsDM.rewardLevelPoints[j] : null;
            ++j;
            rewardLevelRow[2] = j < eventPointsRewardsDM.rewardLevelPoints.Length ? eventPointsRewardsDM.rewardLevelPoints[j] : null;
            ++j;
            rewardLevelRow[3] = j < eventPointsRewardsDM.rewardLevelPoints.Length ? eventPointsRewardsDM.rewardLevelPoints[j] : null;

            pointsRewardsList.Add( rewardLevelRow );
        }
    }

    /// <summary>
    /// Daily rows of up to four tiers, with each tier tagged with its bracket.
    /// </summary>
    private List<EventRewardSceneController.DailyTier[]> dailyRewardsList = new List<EventRewardSceneController.DailyTier[]>();
    /// <summary>
    /// Pairs a tier with the bracket it came from. Rows are built per bracket, and the current
    /// page's bracket name is shown above the table.
    /// </summary>
    public class DailyTier
    {
        public EventDayBracketRewardsTierDM eventDayBracketRewardsTierDM;
        public Bracket bracket;
    }

    /// <summary>
    /// Collects the day's bracket rewards from the challenge or arena table, whichever event type
    /// is active, and builds rows bracket by bracket. Rows never mix brackets. Each row's first
    /// slot is always filled, since a row is only started when i*4 is below the tier count, so
    /// row[0].bracket names the whole row. A bracket with no reward for the day adds no rows.
    /// </summary>
    private void CreateDailyRewardsList( EventDayDM day )
    {
        // if the reward is available for this bracket, get the tier rewards
        List<EventDayBracketRewardsDM> rewards = new List<EventDayBracketRewardsDM>();
        // If neither type is active, rewards stays empty and no rows are made.
        if( SWTDEventManager.instance.IsEventOfTypeActive( SWTDEventType.CHALLENGE ) )
        {
            rewards.AddRange( ClientDataModel.current.eventDayBracketRewardsDM.Values );
        }
        else if( SWTDEventManager.instance.IsEventOfTypeActive( SWTDEventType.ARENA ) )
        {
            rewards.AddRange( ClientDataModel.current.arenaDayBracketRewardsDM.Values );
        }
        // This order sets the page order, so diamond rows come first and bronze rows last.
        Bracket[] brackets = new Bracket[]{ Bracket.DIAMOND, Bracket.PLATINUM, Bracket.GOLD, Bracket.SILVER, Bracket.BRONZE };
        
        for( int j = 0; j < brackets.Length; j++ )
        {
            // row of items

            EventDayBracketRewardsDM reward = rewards.Find( (EventDayBracketRewardsDM item) => { return item.eventDayId == day.id && item.bracket == brackets[j]; } );
            if(reward == null ) {
                continue;
            }
            List<EventRewardSceneController.DailyTier> rewardsWithBracketsInfo = new List<DailyTier>();
            foreach (var reward2 in reward.eventDayBracketRewardsTiersDM)
            {
                rewardsWithBracketsInfo.Add( new DailyTier() { eventDayBracketRewardsTierDM = reward2, bracket = brackets[j] } );
            }
            
            // Uses the same chunking as the points list. For example, 6 tiers in a bracket give
            // two rows, the second holding tiers 4 and 5 and two nulls.
            for( int i = 0; i*4 < rewardsWithBracketsInfo.Count; i++ )
            {
                EventRewardSceneController.DailyTier[] rewardTierRow = new DailyTier[4];

                int k = i*4;
                rewardTierRow[0] = k < rewardsWithBracketsInfo.Count ? rewardsWithBracketsInfo[k] : null;
                ++k;
                rewardTierRow[1] = k < rewardsWithBracketsInfo.Count ? rewardsWithBracketsInfo[k] : null;
                ++k;
                rewardTierRow[2] = k < rewardsWithBracketsInfo.Count ? rewardsWithBracketsInfo[k] : null;
                ++k;
                rewardTierRow[3] = k < rewardsWithBracketsInfo.Count ? rewardsWithBracketsInfo[k] : null;

                dailyRewardsList.Add( rewardTierRow );
            }
        }
    }

    /// <summary>
    /// Top-100 rows of up to four tiers. They are built only for arena events with a live day.
    /// </summary>
    private List<EventDayBracketRewardsTierDM[]> arenaTop100RewardsDM = new List<EventDayBracketRewardsTierDM[]>();
    /// <summary>
    /// Finds the single top-100 reward for the live day and chunks its tiers into rows of four,
    /// like the other lists. A missing table returns without a message. A table with no entry for
    /// the day logs an error, and the list stays empty.
    /// </summary>
    private void CreateTop100RewardList()
    {
        if( ClientDataModel.current.arenaTop100RewardsDM == null )
        {
            return;
        }

        List<ArenaTop100RewardDM> rewards = new List<ArenaTop100RewardDM>( ClientDataModel.current.arenaTop100RewardsDM.Values );
        ArenaTop100RewardDM reward = rewards.Find( (ArenaTop100RewardDM item ) => {
            return item.eventDayId == day.id;
        });
        if( reward == null )
        {
            Log.Error( "No top100 rewards for day {0}", day.id );
            return;
        }

        for( int i = 0; i*4 < reward.eventDayBracketRewardsTiersDM.Length; i++ )
        {
            EventDayBracketRewardsTierDM[] rewardTierRow = new EventDayBracketRewardsTierDM[4];

            int j = i*4;
            rewardTierRow[0] = j < reward.eventDayBracketRewardsTiersDM.Length ? reward.eventDayBracketRewardsTiersDM[j] : null;
            ++j;
            rewardTierRow[1] = j < reward.eventDayBracketRewardsTiersDM.Length ? reward.eventDayBracketRewardsTiersDM[j] : null;
            ++j;
            rewardTierRow[2] = j < reward.eventDayBracketRewardsTiersDM.Length ? reward.eventDayBracketRewardsTiersDM[j] : null;
            ++j;
            rewardTierRow[3] = j < reward.eventDayBracketRewardsTiersDM.Length ? reward.eventDayBracketRewardsTiersDM[j] : null;

            arenaTop100RewardsDM.Add( rewardTierRow );
        }
    }

    /// <summary>
    /// -10 means no page has been seen yet. It never equals a real page, and the tab setters treat
    /// any negative value as a table not yet positioned.
    /// </summary>
    private int dailyRewardsIndex = -10;
    private int pointsRewardsIndex = -10;
    private int top100RewardsIndex = -10;

    /// <summary>
    /// Polls each table that is active and has settled on a centred position, and reacts only when
    /// its page differs from the stored index. On a change it updates the arrows and the slider.
    /// </summary>
    void Update()
    {
        if( dailyTable.gameObject.activeInHierarchy && dailyTable.IsReadyCenterPosition() )
        {
            var page = dailyTable.GetPage();
            if( dailyRewardsIndex != page )
            {
                dailyRewardsIndex = page;
                UpdateDailyIndex();
                dailySlider.SetIndex( page );

                // The first tier names the page's bracket, localized with "Bracket_" plus the
                // enum's number, and is shown in the tier header.
                var tier = dailyRewardsList[page][0];
                tierNameLabel.SetLocalizationParameters( new object[] { AppLocalization.instance.Get( "Bracket_" + (int)tier.bracket ) } );
            }
        }

        if( pointsTable.gameObject.activeInHierarchy && pointsTable.IsReadyCenterPosition() )
        {
            var page = pointsTable.GetPage();
            if( pointsRewardsIndex != page )
            {
                pointsRewardsIndex = page;
                UpdatePointsIndex();
                pointsSlider.SetIndex( page );
            }
        }

        if( top100Table.gameObject.activeInHierarchy && top100Table.IsReadyCenterPosition() )
        {
            var page = top100Table.GetPage();
            if( top100RewardsIndex != page )
            {
                top100RewardsIndex = page;
                UpdateTop100Index();
                top100Slider.SetIndex( page );
            }
        }
    }

    /// <summary>
    /// The left arrow shows past the first row and the right arrow before the last. For example,
    /// with 3 rows, index 0 shows only the right arrow and index 2 shows only the left.
    /// </summary>
    private void UpdateDailyIndex()
    {
        dailyLeftArrow.SetActive( dailyRewardsIndex > 0 );
        dailyRightArrow.SetActive( dailyRewardsIndex < dailyRewardsList.Count - 1 );
    }
    
    private void UpdatePointsIndex()
    {
        pointsLeftArrow.SetActive( pointsRewardsIndex > 0 );
        pointsRightArrow.SetActive( pointsRewardsIndex < pointsRewardsList.Count - 1 );
    }

    private void UpdateTop100Index()
    {
        top100LeftArrow.SetActive( top100RewardsIndex > 0 );
        top100RightArrow.SetActive( top100RewardsIndex < arenaTop100RewardsDM.Count - 1 );
    }

    /// <summary>
    /// Registers the row builder, loads the row count into the table and the slider, and jumps to
    /// the first row.
    /// </summary>
    void ConfigDailyTable()
    {
        dailyTable.SetConfigureInstanceDelegate( ConfigureDailyInstance );
        dailyTable.ReloadData( dailyRewardsList.Count );
        dailySlider.Setup( dailyRewardsList.Count );
        dailySlider.SetIndex( 0 );

        // The tier header is hidden when there are no rows. Otherwise it starts labelled with the
        // first row's bracket, before Update takes over.
        tierNameContainer.SetActive( dailyRewardsList.Count > 0 );
        if( dailyRewardsList.Count > 0 )
        {
            DailyTier tier = dailyRewardsList[0][0];
            tierNameLabel.SetLocalizationParameters( new object[] { AppLocalization.instance.Get( "Bracket_" + (int)tier.bracket ) } );
        }

        dailyTable.GotoListItem( 0, true );
    }
    /// <summary>
    /// Same setup as the daily table, but without a header.
    /// </summary>
    void ConfigPointsTable()
    {
        pointsTable.SetConfigureInstanceDelegate( ConfigurePointsInstance );
        pointsTable.ReloadData( pointsRewardsList.Count );
        pointsSlider.Setup( pointsRewardsList.Count );
        pointsSlider.SetIndex( 0 );

        pointsTable.GotoListItem( 0, true );
    }


    void ConfigTop100Table()
    {
        top100Table.SetConfigureInstanceDelegate( ConfigureTop100Instance );
        top100Table.ReloadData( arenaTop100RewardsDM.Count );
        top100Slider.Setup( arenaTop100RewardsDM.Count );
        top100Slider.SetIndex( 0 );

        top100Table.GotoListItem( 0, true );
    }

    /// <summary>
    /// Called by the table for each row it shows. pos indexes the list whose count was passed to
    /// ReloadData.
    /// </summary>
    private void ConfigureDailyInstance( Transform t, int pos )
    {
        DailyRewardSetItemController controller = t.GetComponent<DailyRewardSetItemController>();
        controller.Configure( dailyRewardsList[pos] );
    }

    /// <summary>
    /// Each row gets its four levels together with the user's accumulated points.
    /// </summary>
    private void ConfigurePointsInstance( Transform t, int pos )
    {
        PointsRewardSetItemController controller = t.GetComponent<PointsRewardSetItemController>();
        controller.Configure( pointsRewardsList[pos], (int)userPoints );
    }

    /// <summary>
    /// Top-100 rows reuse the daily row item, given a row of tiers that carries no bracket.
    /// </summary>
    private void ConfigureTop100Instance( Transform t, int pos )
    {
        DailyRewardSetItemController controller = t.GetComponent<DailyRewardSetItemController>();
        controller.Configure( arenaTop100RewardsDM[pos] );
    }

    /// <summary>
    /// Stops the asset coroutine and turns every container and tab button off, so each setter only
    /// has to turn its own tab on.
    /// </summary>
    void HideTabs()
    {
        StopCoroutine(assetsLoadingCoroutine);
        pointsContainer.SetActive( false );

        mainContainer.SetActive( false );

        dailyContainer.SetActive( false );

        top100Container.SetActive( false );


        dailyButtonEnabledState.SetActive( false );
        dailyButtonDisabledState.SetActive( true );
        mainButtonEnabledState.SetActive( false );
        mainButtonDisabledState.SetActive( true );
        pointsButtonEnabledState.SetActive( false );
        pointsButtonDisabledState.SetActive( true );
        // The top-100 button states exist only in the arena group, so they are touched only for
        // arena events.
        if( currentEvent.sWTDEventType == SWTDEventType.ARENA )
        {
            arenaUI.top100ButtonEnabledState.SetActive( false );
            arenaUI.top100ButtonDisabledState.SetActive( true );
        }
    }

    /// <summary>
    /// Public entry points for the tab buttons. Each one goes through ChangeTab.
    /// </summary>
    public void ChangeToDailyTab()
    {
        ChangeTab( RewardTab.DAILY );
    }

    public void ChangeToMainTab()
    {
        ChangeTab( RewardTab.MAIN );
    }

    public void ChangeToPointsTab()
    {
        ChangeTab( RewardTab.POINTS );
    }
    
    public void ChangeToTop100Tab()
    {
        ChangeTab( RewardTab.TOP100 );

    }

    /// <summary>
    /// Returns early when the requested tab is already shown. A repeated tap on the main tab
    /// therefore does not stop and restart the asset coroutine.
    /// </summary>
    void ChangeTab( RewardTab tab )
    {
        if( currentTab == tab )
        {
            return;
        }

        HideTabs();

        currentTab = tab;

        switch( tab )
        {
            case RewardTab.DAILY:
                SetDailyTab();
                break;
            case RewardTab.MAIN:
                SetMainTab();
                break;
            case RewardTab.POINTS:
                SetPointsTab();
                break;
            case RewardTab.TOP100:
                SetTop100Tab();
                break;
        }
    }

    /// <summary>
    /// Shows the daily list with the theater hidden and only the daily table active.
    /// </summary>
    void SetDailyTab()
    {
        SetTheaterActive(false);

        dailyContainer.SetActive( true );

        dailyButtonEnabledState.SetActive( true );
        dailyButtonDisabledState.SetActive( false );
        dailyTable.gameObject.SetActive(true);
        pointsTable.gameObject.SetActive(false);
        top100Table.gameObject.SetActive(false);
        // On the first visit, moves the table to row 0 and sets the index, so the arrows are
        // correct before Update runs.
        if( dailyRewardsIndex < 0 )
        {
            dailyTable.GotoListItem( 0, false );
            dailyRewardsIndex = 0;
            UpdateDailyIndex();
        }
        // The icon can only be on when day is set. Hiding it and storing the day id keeps it
        // hidden for the rest of that day.
        if( dailyNewIcon.activeSelf )
        {
            dailyNewIcon.SetActive( false );
            kvs.SetValueAsync<string>( DAILY_NEW_ICON_KEY, day.id );
        }
    }

    /// <summary>
    /// Follows the same steps as the daily tab, but for the points list and its stored key.
    /// </summary>
    void SetPointsTab()
    {
        SetTheaterActive(false);

        pointsContainer.SetActive( true );
        pointsButtonEnabledState.SetActive( true );
        pointsButtonDisabledState.SetActive( false );
        dailyTable.gameObject.SetActive(false);
        pointsTable.gameObject.SetActive(true);
        top100Table.gameObject.SetActive(false);
        if( pointsRewardsIndex < 0 )
        {
            pointsTable.GotoListItem( 0, false );
            pointsRewardsIndex = 0;
            UpdatePointsIndex();
        }
        if( pointsNewIcon.activeSelf )
        {
            pointsNewIcon.SetActive( false );
            kvs.SetValueAsync<string>( POINTS_NEW_ICON_KEY, day.id );
        }
    }

    /// <summary>
    /// Shows the theater and the main container with every table off.
    /// </summary>
    void SetMainTab()
    {
        SetTheaterActive(true);

        mainContainer.SetActive( true );

        mainButtonEnabledState.SetActive( true );
        mainButtonDisabledState.SetActive( false );

        dailyTable.gameObject.SetActive(false);
        pointsTable.gameObject.SetActive(false);
        top100Table.gameObject.SetActive(false);

        // Starts the loading coroutine, or resumes it, on each visit until it has completed once.
        if (!initialAssetsLoaded) {
            StartCoroutine(assetsLoadingCoroutine);
        }
    }

    /// <summary>
    /// Shows the top-100 list, which is reachable from the arena tab button. Unlike the other list
    /// tabs, it does not reposition the table here, and leaves the index to Update.
    /// </summary>
    void SetTop100Tab()
    {
        SetTheaterActive(false);

        top100Container.SetActive( true );
        arenaUI.top100ButtonEnabledState.SetActive( true );
        arenaUI.top100ButtonDisabledState.SetActive( false );
        dailyTable.gameObject.SetActive(false);
        pointsTable.gameObject.SetActive(false);
        top100Table.gameObject.SetActive(true);
        if( arenaUI.top100NewIcon.activeSelf )
        {
            arenaUI.top100NewIcon.SetActive( false );
            kvs.SetValueAsync<string>( TOP100_NEW_ICON_KEY, day.id );
        }
    }


    /// <summary>
    /// Shows or hides the theater once it is initialized, and places corner2.
    /// </summary>
    void SetTheaterActive(bool active)
    {
        if (theater != null && theaterAssetInitiated)
        {
            if (active)
            {
                theater.Show();
            }
            else
            {
                theater.Hide();
            }
        }

        // Showing always restores corner2's saved position. Hiding before the theater is
        // initialized moves corner2 onto corner1's x. Hiding after initialization leaves corner2
        // where it is.
        if (active)
        {
            corner2.localPosition = theaterCornerOriginalPosition;
        }
        else if (!theaterAssetInitiated)
        {
            Vector3 pos = corner2.localPosition;
            pos.x = corner1.localPosition.x;
            corner2.localPosition = pos;
        }
    }

    /// <summary>
    /// Moves the daily table to a given row. The stored index only follows once Update sees the
    /// table settle there.
    /// </summary>
    void DailyRewardsSetPos( int pos )
    {
        dailyTable.GotoListItem( pos, true );
    }

    /// <summary>
    /// The arrow handlers step one row from the stored index. Update*Index hides each arrow at its
    /// end of the list.
    /// </summary>
    public void DailyRewardsMoveLeft()
    {
        DailyRewardsSetPos( dailyRewardsIndex - 1 );
    }

    public void DailyRewardsMoveRight()
    {
        DailyRewardsSetPos( dailyRewardsIndex + 1 );
    }

    void PointsRewardsSetPos( int pos )
    {
        pointsTable.GotoListItem( pos, true );
    }

    public void PointsRewardsMoveLeft()
    {
        PointsRewardsSetPos( pointsRewardsIndex - 1 );
    }

    public void PointsRewardsMoveRight()
    {
        PointsRewardsSetPos( pointsRewardsIndex + 1 );
    }

    /// <summary>
    /// Fills the main tab from the hero. The name and attack description are used directly, and the
    /// attack type goes through a localization key chosen per type.
    /// </summary>
    void SetMainLabels( HeroDM heroDM )
    {
        mainNameLabel.text = heroDM.name;
        mainDescriptionLabel.text = heroDM.attackDescription;


        // Each attack type maps to its own localization key. A type with no case leaves the key
        // null.
        string typeStr = null;
        switch (heroDM.attackType)
        {
            case AttackType.MELEE:
            typeStr = "Gacha_Melee";
            break;
            case AttackType.RANGE:
            typeStr = "Gacha_Range";
            break;
            case AttackType.PULSE:
            typeStr = "Gacha_Pulse";
            break;
            case AttackType.ARTILLERY:
            typeStr = "Gacha_Artillery";
            break;
            case AttackType.RAY:
            typeStr = "Gacha_Ray";
            break;
        }

        mainTypeLabel.text = AppLocalization.instance.Get( typeStr );

        //Skills
        ClientDataModel clientDataModel = ClientDataModel.current;
        // The skill id from the first entry of the hero's level-cap data picks the skill that is
        // shown.
        SkillDM skillDM = clientDataModel.skillsDM[clientDataModel.heroesLevelCapDM[heroDM.id].data[0].skillId];

        mainSkillNameLabel.text = skillDM.name;
        mainSkillDescriptionLabel.text = skillDM.description;
    }

    /// <summary>
    /// Opens the how-to-play scene at the help page configured for the event's main reward, pushing
    /// it onto the scene stack with the page id in its model.
    /// </summary>
    public void GoToEventHelp()
    {
        string pageId = SWTDEventManager.instance.eventMainRewardHowToGetHelpPageId;
        SceneRegistry sceneToGo = SceneRegistry.EventHowToPlay;
        EventHowToPlayController.Model model = new EventHowToPlayController.Model();
        model.eventPageIdToGo = pageId;
        SceneTransitionManager.PushToScene( sceneToGo, model );
    }
}
