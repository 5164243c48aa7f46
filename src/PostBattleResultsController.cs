/*
 * Runs the post-battle results screen. Start hides every panel, waits until the game is online,
 * and takes the result model from the scene transition, or builds a sample one if none was passed.
 * It then fills the labels and starts ShowResultsCoroutine. That coroutine reveals the panels one
 * at a time, waiting for each animator to reach its idle state. OnClick, a tap or the first back
 * press, stops that sequence, jumps every animator to idle, writes the final totals and sets
 * animationSkipped, which also stops the counting coroutines. OnNextButton may send the player's
 * mission rating before pushing the next scene with the same model.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PostBattleResultsController : SceneController
{
    /// <summary>
    /// The event animators are used only when model.isPlayingEvent is set; the others cover the
    /// normal and tutorial screens.
    /// </summary>
    public Animator titleAnimator;
    public Animator eventTitleAnimator;
    public Animator softCurrencyAnimator;
    public Animator difficultyAnimator;
    public Animator pointsAnimator;
    public Animator eventPointsAnimator;
    public Animator ratingAnimator;
    public Animator nextButtonAnimator;
    public Animator eventNextButtonAnimator;

    /// <summary>
    /// Each name is the animator state that marks a panel's entry as finished:
    /// ShowAnimationCoroutine waits for it and OnClick jumps straight to it. The event next button
    /// has no name of its own and reuses nextButtonIdleState.
    /// </summary>
    public string titleIdleState;
    public string eventTitleIdleState;
    public string softCurrencyIdleState;
    public string difficultyIdleState;
    public string pointsIdleState;
    public string eventPointsIdleState;
    public string ratingIdleState;
    public string nextButtonIdleState;

    /// <summary>
    /// Triggers are set on an animator before ShowAnimationCoroutine waits on it, so the extra
    /// animation plays before the panel settles into idle.
    /// </summary>
    public string softCurrencyTrigger;
    public GameObject pointsParticles;
    public string pointsTrigger;
    public GameObject eventPointsParticles;
    public string eventPointsFrenzyTrigger;
    public string eventPointsSpecialWaveTrigger;
    public string eventPointsBoostTrigger;
    public string eventPointsEliteTrigger;

    public AudioClip softCurrencySfx;
    public AudioClip pointsSfx;
    public AudioClip eventPointsSfx;

    public UILabel titleLabel;
    public UILabel eventTitleHoverLabel;
    public UILabel eventTitleLabel;

    public UILabel softCurrencyLabel;
    public UILabel softCurrencyBonusLabel;
    public PreBattleFirstStarsController starsController;
    public UILabel[] difficultyLabels;
    public UILabel eventPointsLabel;
    public UILabel eventPointsBoostLabel;
    public UILabel eventPointsEliteLabel;
    public UILabel totalPointsLabel;
    public UILabel[] pointsMultLabels;
    public UILabel[] pointsLabels;
    public UILabel[] duplicateDifficultyLabels;
    public PreBattleFirstStarsController duplicateStars;
    
    public UILabel rateLabel;
    public UISprite[] rateStars;
    public Color rateOn;
    public Color rateOff;

    /// <summary>
    /// Counting durations in seconds, measured with Time.deltaTime. If one is zero or negative, its
    /// loop body never runs and the label jumps straight to the goal.
    /// </summary>
    public float softCurrencyCountingTime = 0.5f;
    public float pointsCountingTime = 0.5f;
    public float eventPointsCountingTime = 0.5f;

    /// <summary>
    /// Read only when no model came from the scene transition, to fill the sample model with event
    /// values.
    /// </summary>
    public bool debugEventAnimation;
    
    private Model model;
    private MissionRating missionRating;
    
    /// <summary>
    /// Running totals shown by the counting coroutines. Each call lerps from the current value to
    /// its goal and stores the goal at the end, so later calls build on earlier ones.
    /// </summary>
    private int currentSoftCurrency;
    private int currentPoints;
    private int currentEventPoints;
    /// <summary>
    /// Zero means no rating is chosen, and OnNextButton then sends nothing.
    /// </summary>
    private int rateValue;
    /// <summary>
    /// The extra soft currency the first-win multiplier adds on top of the normal earnings, counted
    /// in by UpdateCurrentSoftCurrency(2).
    /// </summary>
    private int firstWinSoftCurrency;
    
    /// <summary>
    /// Set once by OnClick and never cleared. It makes counting loops exit early and turns the back
    /// button into the next button.
    /// </summary>
    private bool animationSkipped;

    public PrefabProxy firstWinProxy;
    public static string FIRST_WIN_PREFAB = "FirstWinIcon";
    
    private IEnumerator Start()
    {
        // Every panel starts inactive, so activating it in ShowAnimationCoroutine starts its entry
        // animation from the beginning.
        titleAnimator.gameObject.SetActive(false);
        eventTitleAnimator.gameObject.SetActive(false);
        softCurrencyAnimator.gameObject.SetActive(false);
        difficultyAnimator.gameObject.SetActive(false);
        pointsAnimator.gameObject.SetActive(false);
        eventPointsAnimator.gameObject.SetActive(false);
        ratingAnimator.gameObject.SetActive(false);
        nextButtonAnimator.gameObject.SetActive(false);
        eventNextButtonAnimator.gameObject.SetActive(false);

        // The user profile and client data are read only after this wait completes.
        yield return StartCoroutine(InitializationManager.instance.WaitForOnline());
        firstWinProxy.gameObject.SetActive(false);

        UserProfile profile = UserProfileManager.instance.userProfile;
        model = SceneTransitionManager.CurrentSceneDM as Model;
        // Sample model for opening the scene without battle data; its ids and numbers are fixed
        // sample values.
        if (model == null)
        {
            model = new Model()
            {
                stars = 2,
                difficulty = 1,
                worldToReturn = ClientDataModel.current.worldsDM["C01W01"],
                lastMission = ClientDataModel.current.missionsDM["C01W01M01"],
                oldHeroes = new List<HeroInstance>(profile.currentDeck.Values),
                oldTowers = profile.towers[profile.currentSide],
                baseSoftCurrencyEarned = 500,
                passiveSoftCurrencyEarned = 2,
                firstWinMultiplier = 2,
            };
            if (debugEventAnimation)
            {
                model.isPlayingEvent = true;
                model.eventPoints = 100;
                model.frenzyMult = 2;
                model.specialWavePoints = 500;
                model.epBoostMult = 1.2f;
                model.eliteMult = 1.2f;
                model.missionResult = MissionResult.TIMES_UP;
            }
        }
        // Not awaited: the first-win icon loads while the labels are filled and the sequence runs.
        StartCoroutine(LoadFirstWin());
	bool won = (model.missionResult == MissionResult.WIN);
        titleLabel.text = AppLocalization.instance.Get(won ? "WinLose_Win" : "WinLose_Lose");

        // The event title depends on the event type and result. Event types other than arena and
        // challenge leave the prefix empty, and results outside the four cases keep the plain win
        // or lose text.
        if (model.isPlayingEvent)
        {
            string resultTitleText = titleLabel.text;
            string localizationPrefix = string.Empty;
            switch (SWTDEventManager.instance.currentEvent.sWTDEventType)
            {
                case SWTDEventType.ARENA:
                    localizationPrefix = "Arena";
                    break;
                case SWTDEventType.CHALLENGE:
                    localizationPrefix = "Challenge";
                    break;
            }
            switch (model.missionResult)
            {
                case MissionResult.RETREAT:
                case MissionResult.LOSE:
                    resultTitleText = AppLocalization.instance.Get(localizationPrefix + "Result_Lose");
                    break;
                case MissionResult.TIMES_UP:
                    resultTitleText = AppLocalization.instance.Get(localizationPrefix + "Result_TimesUp");
                    break;
                case MissionResult.WIN:
                    resultTitleText = AppLocalization.instance.Get(localizationPrefix + "Result_Win");
                    break;
            }
            eventTitleLabel.text = resultTitleText;
            eventTitleHoverLabel.text = AppLocalization.instance.Get("PostBattle_" + localizationPrefix + "Result");
        }

        // While the tutorial is not done, the maximum star count is shown whatever the model
        // holds.
        int stars = TutorialState.IsDone ? model.stars : ClientDataModel.maxStars;
        starsController.ShowStars(stars);
        duplicateStars.ShowStars(stars);
        
        currentSoftCurrency = 0;
        softCurrencyLabel.text = "0";

        // Example with the sample model: (500 + 2) * (2 - 1) = 502. A multiplier of 1 gives 0
        // extra.
        firstWinSoftCurrency = (int)((model.baseSoftCurrencyEarned + model.passiveSoftCurrencyEarned) * (model.firstWinMultiplier - 1));

        // Shows passive earnings as a percentage of base earnings. With the sample model, 100 * 2
        // / 500 = 0.4, which rounds to 0.
        softCurrencyBonusLabel.SetLocalizationParameters(new object[]{Mathf.RoundToInt(100 * (float)model.passiveSoftCurrencyEarned / (float)model.baseSoftCurrencyEarned)});
        // Index 0 holds the localized difficulty name and index 1 the plain number. The duplicate
        // labels copy both.
        difficultyLabels[0].text = MissionUtils.LocalizeDifficulty(model.difficulty);
	difficultyLabels[1].text = model.difficulty.ToString();
        duplicateDifficultyLabels[0].text = difficultyLabels[0].text;
        duplicateDifficultyLabels[1].text = difficultyLabels[1].text;

        // Starts from the unmultiplied sum; UpdateCurrentPoints applies the extra multipliers one
        // call at a time.
        currentPoints = model.heroPoints + model.towerPoints + model.consumablePoints;
        totalPointsLabel.SetLocalizationParameters(new object[]{currentPoints});
        pointsLabels[0].SetLocalizationParameters(new object[]{model.heroPoints});
        pointsLabels[1].SetLocalizationParameters(new object[]{model.towerPoints});
        pointsLabels[2].SetLocalizationParameters(new object[]{model.consumablePoints});
        pointsMultLabels[0].SetLocalizationParameters(new object[]{model.heroMult});
        pointsMultLabels[1].SetLocalizationParameters(new object[]{model.towerMult});
        pointsMultLabels[2].SetLocalizationParameters(new object[]{model.consumableMult});
        
        currentEventPoints = model.eventPoints;
        eventPointsLabel.SetLocalizationParameters(new object[]{currentEventPoints});
        // Shows each multiplier as a bonus percentage, so 1.5 appears as 50.
        eventPointsBoostLabel.SetLocalizationParameters(new object[]{Extensions.CeilToInt(100 * (model.epBoostMult - 1))});
        eventPointsEliteLabel.SetLocalizationParameters(new object[]{Extensions.CeilToInt(100 * (model.eliteMult - 1))});
        Dictionary<string, MissionRating> mRating = profile.missionRatings;
        // If the mission has no stored rating, missionRating stays null. OnNextButton reads that
        // as a first-time rating.
        if (mRating != null && mRating.TryGetValue(model.lastMission.id, out missionRating))
        {
            ChangeRating(missionRating.rating);
        }
        else
        {
            ChangeRating(0);
        }
        
        // Started by name because OnClick stops it with StopCoroutine(string), which only matches
        // coroutines started by name.
        StartCoroutine("ShowResultsCoroutine");
    }

    /// <summary>
    /// The reveal order depends on tutorial state and event mode. Each step waits until its panel
    /// reaches idle before the next one begins.
    /// </summary>
    private IEnumerator ShowResultsCoroutine()
    {
        bool won = (model.missionResult == MissionResult.WIN);

        if (TutorialState.IsDone)
        {
            if (model.isPlayingEvent)
            {
                yield return StartCoroutine(ShowAnimationCoroutine(eventTitleAnimator, eventTitleIdleState)); 
                // Several bonus triggers can be set on the same animator before the single wait
                // for its idle state below.
                if (model.frenzyMult > 1.0f)
                {
                    eventPointsAnimator.gameObject.SetActive(true);
                    eventPointsAnimator.SetTrigger(eventPointsFrenzyTrigger);
                }
                if (model.specialWavePoints > 0)
                {
                    eventPointsAnimator.gameObject.SetActive(true);
                    eventPointsAnimator.SetTrigger(eventPointsSpecialWaveTrigger);
                }
                if (model.epBoostMult > 1.0f)
                {
                    eventPointsAnimator.gameObject.SetActive(true);
                    eventPointsAnimator.SetTrigger(eventPointsBoostTrigger);
                }
                if (model.eliteMult > 1.0f)
                {
                    eventPointsAnimator.gameObject.SetActive(true);
                    eventPointsAnimator.SetTrigger(eventPointsEliteTrigger);
                }
                yield return StartCoroutine(ShowAnimationCoroutine(eventPointsAnimator, eventPointsIdleState)); 
                yield return StartCoroutine(ShowAnimationCoroutine(eventNextButtonAnimator, nextButtonIdleState)); 
            }
            else
            {
                yield return StartCoroutine(ShowAnimationCoroutine(titleAnimator, titleIdleState));
                yield return StartCoroutine(ShowAnimationCoroutine(difficultyAnimator, difficultyIdleState));
                // The points count-up trigger fires only on a win, but the panel is still shown on
                // a loss.
                if (won)
                {
                    pointsAnimator.gameObject.SetActive(true);
                    pointsAnimator.SetTrigger(pointsTrigger);
                }
                yield return StartCoroutine(ShowAnimationCoroutine(pointsAnimator, pointsIdleState));
                if (model.passiveSoftCurrencyEarned > 0)
                {
                    softCurrencyAnimator.gameObject.SetActive(true);
                    softCurrencyAnimator.SetTrigger(softCurrencyTrigger);
                }
                yield return StartCoroutine(ShowAnimationCoroutine(softCurrencyAnimator, softCurrencyIdleState));
                // With a first-win bonus, the icon is shown, then after half a second the bonus is
                // counted onto the soft currency label before the rating panel appears.
                if (model.firstWinMultiplier != 1)
                {
                    firstWinProxy.gameObject.SetActive(true);
                    yield return new WaitForSeconds(0.5f);
                    yield return StartCoroutine(UpdateCurrentSoftCurrency(2));
                }
                yield return StartCoroutine(ShowAnimationCoroutine(ratingAnimator, ratingIdleState));
                yield return StartCoroutine(ShowAnimationCoroutine(nextButtonAnimator, nextButtonIdleState));
            }
        }
        else
        {
            // During the tutorial only the title and next button are shown.
            yield return StartCoroutine(ShowAnimationCoroutine(titleAnimator, titleIdleState));
            yield return StartCoroutine(ShowAnimationCoroutine(nextButtonAnimator, nextButtonIdleState));
        }
    }

    /// <summary>
    /// Activates the panel, skips one frame so the animator has begun evaluating, then polls layer
    /// 0 every frame. It ends only when the named state is current, so a controller that never
    /// enters that state keeps the caller waiting.
    /// </summary>
    private IEnumerator ShowAnimationCoroutine(Animator anim, string idleState)
    {
        anim.gameObject.SetActive(true);
        yield return null;
        while (!anim.GetCurrentAnimatorStateInfo(0).IsName(idleState))
        {
            yield return null;
        }
    }

    /// <summary>
    /// Index 0 adds base earnings, 1 adds passive earnings and 2 adds the first-win bonus; any
    /// other index leaves the goal unchanged. Example: from 0 to 502 over 0.5 s, the label shows
    /// 251 at t = 0.25.
    /// </summary>
    public IEnumerator UpdateCurrentSoftCurrency(int index, System.Action cb = null)
    {
        int goal = currentSoftCurrency;
        switch (index)
        {
            case 0:
                goal += model.baseSoftCurrencyEarned;
                break;
            case 1:
                goal += model.passiveSoftCurrencyEarned;
                break;
            case 2:
                goal += firstWinSoftCurrency;
                break;
        }
        // The sound plays only when there is something to show.
        if (goal > 0)
        {
            Singleton<AudioManager>.instance.PlaySfx(softCurrencySfx);
        }
        for (float t = 0.0f; t < softCurrencyCountingTime; t += Time.deltaTime)
        {
            if (animationSkipped)
            {
                // A skip exits without updating currentSoftCurrency or invoking cb, because
                // OnClick has already written the final total.
                yield break;
            }
            int incrementedValue = (int)Mathf.Lerp(currentSoftCurrency, goal, t / softCurrencyCountingTime);
            softCurrencyLabel.text = incrementedValue.ToString();
            yield return null;
        }
        currentSoftCurrency = goal;
        softCurrencyLabel.text = currentSoftCurrency.ToString();
        
        if (cb != null)
        {
            cb();
        }
    }

    /// <summary>
    /// Index 0 applies extraMult2 and index 1 applies extraMult1, each rounding up. For example,
    /// 100 points at 1.5 become 150. The particles are turned on and left on.
    /// </summary>
    public IEnumerator UpdateCurrentPoints(int index, System.Action cb = null)
    {
        int goal = currentPoints;
        switch (index)
        {
            case 0:
                goal = Mathf.CeilToInt(goal * model.extraMult2);
                break;
            case 1:
                goal = Mathf.CeilToInt(goal * model.extraMult1);
                break;
        }
        
        pointsParticles.SetActive(true);
        AudioManager.RepeatingSfx sfx = Singleton<AudioManager>.instance.PlayRepeatingSfx(pointsSfx);
        for (float t = 0.0f; t < pointsCountingTime; t += Time.deltaTime)
        {
            if (animationSkipped)
            {
                // The repeating sound is stopped on both the skip exit and the normal exit.
                sfx.Stop();
                yield break;
            }
            int incrementedValue = (int)Mathf.Lerp(currentPoints, goal, t / pointsCountingTime);
            totalPointsLabel.SetLocalizationParameters(new object[]{incrementedValue});
            yield return null;
        }
        sfx.Stop();
        currentPoints = goal;
        totalPointsLabel.SetLocalizationParameters(new object[]{currentPoints});
        
        if (cb != null)
        {
            cb();
        }
    }
	
    /// <summary>
    /// Index 0 applies the frenzy multiplier, 1 adds special wave points, 2 applies the boost and 3
    /// the elite multiplier. Each step starts from the previous call's result; for example, 100
    /// with a frenzy of 2 becomes 200.
    /// </summary>
    public IEnumerator UpdateCurrentEventPoints(int index, System.Action cb = null)
    {
        int goal = currentEventPoints;
        switch (index)
        {
            case 0:
                goal = Extensions.CeilToInt(goal * model.frenzyMult);
                break;
            case 1:
                goal += model.specialWavePoints;
                break;
            case 2:
                goal = Extensions.CeilToInt(goal * model.epBoostMult);
                break;
            case 3:
                goal = Extensions.CeilToInt(goal * model.eliteMult);
                break;
        }
        
        eventPointsParticles.SetActive(true);
        AudioManager.RepeatingSfx sfx = Singleton<AudioManager>.instance.PlayRepeatingSfx(eventPointsSfx);
        for (float t = 0.0f; t < eventPointsCountingTime; t += Time.deltaTime)
        {
            if (animationSkipped)
            {
                sfx.Stop();
                yield break;
            }
            int incrementedValue = (int)Mathf.Lerp(currentEventPoints, goal, t / eventPointsCountingTime);
            eventPointsLabel.SetLocalizationParameters(new object[]{incrementedValue});
            yield return null;
        }
        sfx.Stop();
        currentEventPoints = goal;
        eventPointsLabel.SetLocalizationParameters(new object[]{currentEventPoints});
        
        if (cb != null)
        {
            cb();
        }
    }

    /// <summary>
    /// Skips the reveal: it stops the sequence, shows the panels for the current mode and forces
    /// every animator to idle. It then writes each total as if all counting had finished. Later
    /// calls return at once.
    /// </summary>
    public void OnClick()
    {
        if (animationSkipped)
        {
            return;
        }
        StopCoroutine("ShowResultsCoroutine");
        if (TutorialState.IsDone)
        {
            if (model.isPlayingEvent)
            {
                eventTitleAnimator.gameObject.SetActive(true);
                eventPointsAnimator.gameObject.SetActive(true);
                eventNextButtonAnimator.gameObject.SetActive(true);
            }
            else
            {
                titleAnimator.gameObject.SetActive(true);
                softCurrencyAnimator.gameObject.SetActive(true);
                difficultyAnimator.gameObject.SetActive(true);
                pointsAnimator.gameObject.SetActive(true);
                ratingAnimator.gameObject.SetActive(true);
                nextButtonAnimator.gameObject.SetActive(true);
            }
        }
        else
        {
            titleAnimator.gameObject.SetActive(true);
            nextButtonAnimator.gameObject.SetActive(true);
        }
        // All animators are forced to idle, including those left inactive for this mode.
        titleAnimator.Play(titleIdleState);
        eventTitleAnimator.Play(eventTitleIdleState);
        softCurrencyAnimator.Play(softCurrencyIdleState);
        difficultyAnimator.Play(difficultyIdleState);
        pointsAnimator.Play(pointsIdleState);
        eventPointsAnimator.Play(eventPointsIdleState);
        ratingAnimator.Play(ratingIdleState);
        nextButtonAnimator.Play(nextButtonIdleState);
        eventNextButtonAnimator.Play(nextButtonIdleState);
        
        // Final soft currency is base plus passive, times the first-win multiplier; the sample
        // model gives (500 + 2) * 2 = 1004.
        softCurrencyLabel.text = ((model.baseSoftCurrencyEarned + model.passiveSoftCurrencyEarned) * model.firstWinMultiplier).ToString();
        
        int totalPoints = model.heroPoints + model.towerPoints + model.consumablePoints;
        // Applies extraMult1 and then extraMult2, rounding up after each step.
        totalPoints = Mathf.CeilToInt(totalPoints * model.extraMult1);
        totalPoints = Mathf.CeilToInt(totalPoints * model.extraMult2);
        totalPointsLabel.SetLocalizationParameters(new object[]{totalPoints});

        // Special wave points are added before any multiplier, and only multipliers above 1 are
        // applied. With the sample event values, 100 + 500 = 600 and a frenzy of 2 gives 1200,
        // before boost and elite.
        int ePoints = model.eventPoints;
		if (model.specialWavePoints > 0)
		{
		    ePoints += model.specialWavePoints;
		}
        if (model.frenzyMult > 1.0f)
        {
            ePoints = Extensions.CeilToInt(ePoints * model.frenzyMult);
        }
        if (model.epBoostMult > 1.0f)
        {
            ePoints = Extensions.CeilToInt(ePoints * model.epBoostMult);
        }
        if (model.eliteMult > 1.0f)
        {
            ePoints = Extensions.CeilToInt(ePoints * model.eliteMult);
        }
        eventPointsLabel.SetLocalizationParameters(new object[]{ePoints});
        // Set last, so the skip flag takes effect only after every label holds its final value.
        animationSkipped = true;
    }
    
    public void OnRatingButton()
    {
        // The pressed star button carries a RateStarIndex whose starIndex becomes the rating.
        UIEventTrigger uiEvt = UIEventTrigger.current;
        RateStarIndex rateStarIndex = uiEvt.GetComponent<RateStarIndex>();
        ChangeRating(rateStarIndex.starIndex);
    }

    /// <summary>
    /// Ignored during the tutorial. Rate 0 resets the label to the prompt text. Rate n lights only
    /// star n - 1, so it must be between 1 and the number of rateStars.
    /// </summary>
    private void ChangeRating(int rate)
    {
        if (!TutorialState.IsDone)
        {
            return;
        }
        rateValue = rate;
        foreach (UISprite sprite in rateStars)
        {
            sprite.color = rateOff;
        }
        if (rate == 0)
        {
            rateLabel.text = AppLocalization.instance.Get("PostBattle_Rate");
        }
        else
        {
            rateLabel.text = AppLocalization.instance.Get("WinLose_Rate" + rate.ToString());
            rateStars[rate - 1].color = rateOn;
        }
    }

    /// <summary>
    /// The first back press skips the animation; a later press acts as the next button.
    /// </summary>
    public override void OnBackButton()
    {
        if (!animationSkipped)
        {
            OnClick();
        }
        else
        {
            OnNextButton();
        }
    }

    /// <summary>
    /// During the tutorial this continues the tutorial flow; otherwise it leaves for the next
    /// post-battle scene.
    /// </summary>
    public void OnNextButton()
    {
        if (!TutorialState.IsDone)
        {
            StartCoroutine(OnTutorialContinueCoroutine());
        }
        else
        {
            // A loss or any event result goes to the rewards roulette. A win, retreat or time-up
            // outside an event goes to the experience scene. In both cases the same model is
            // passed on.
            System.Action<DefaultResponse> Exit = (DefaultResponse resp) =>
	            {
	               if (model.missionResult == MissionResult.LOSE || model.isPlayingEvent)
	               {
                            SceneTransitionManager.PushToScene(SceneRegistry.PostBattleRewardsRouletteScene, model);
	               }
	               else
	               {
                            SceneTransitionManager.PushToScene(SceneRegistry.PostBattleExperienceScene, model);
	               }
	            };
            // A rating is sent only when one is chosen and it differs from the stored one. Exit
            // then runs as the session callback; otherwise it runs at once with no response.
            if (rateValue != 0 && (missionRating == null || (missionRating != null && rateValue != missionRating.rating)))
            {
                // The last argument tells reporting whether this mission is being rated for the
                // first time.
                Reporting.MissionRate(model.lastMission, model.missionUid, rateValue, (missionRating == null));
                Singleton<SessionManager>.instance.RateMission(model.lastMission.id, rateValue, Exit);
            }
            else
            {
                Exit(null);
            }
        }
    }

    private IEnumerator OnTutorialContinueCoroutine()
    {
        if (TutorialState.currentStep == TutorialState.Step.NameCreation)                //Loading Name Creation Scene
        {
            SceneTransitionManager.PushToScene(SceneRegistry.TutorialBeginScene);
            Reporting.TutorialStep("TutorialMission2CompleteClick", 45, string.Empty);
        }
        else                     //Normal Tutorial Continue Scene
        {
            // The loading popup must finish fading in before the scene push, and the tutorial step
            // advances only after the push.
            yield return StartCoroutine(LoadingPopupManager.ShowLoadingPopUpWithFadeIn(SceneTransition.TransitionType.ScreenShot, loadingParams: LoadingParams.Full));
            SceneTransitionManager.PushToScene(SceneRegistry.TutorialEmptyTransitionScene);
            TutorialState.Advance();
        }
    }

    /// <summary>
    /// Loads the first-win icon asset into the proxy and activates each child of the proxy. It does
    /// nothing when there is no proxy or the multiplier is 1. An empty asset name skips loading but
    /// still activates existing children.
    /// </summary>
    IEnumerator LoadFirstWin()
    {
        if (firstWinProxy == null || model.firstWinMultiplier == 1)
        {
            yield break;
        }
        AssetScreenDM assetDef = ClientDataModel.current.generalAssetsDM.TryGetValue(FIRST_WIN_PREFAB);
        if (assetDef == null)
        {
            Log.Warning("Unable to load full bg: general asset id: {0}", FIRST_WIN_PREFAB);
            yield break;
        }
        if (!string.IsNullOrEmpty(assetDef.assetName))
        {
            yield return StartCoroutine(firstWinProxy.ChangeAssetCoroutine(assetDef.assetName, assetDef.bundleId));
        }
        for (int i = 0; i < firstWinProxy.transform.childCount; ++i)
        {
            GameObject child = firstWinProxy.transform.GetChild(i).gameObject;
            if (child != null)
            {
                child.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Battle results passed in from the previous scene and handed on unchanged to the next one.
    /// The per-category multipliers are only displayed, while extraMult1 and extraMult2 scale the
    /// total points.
    /// </summary>
    public class Model : PostBattleController.Model
    {
        public int score;
        public int stars;
        public int baseSoftCurrencyEarned;
        public int passiveSoftCurrencyEarned;
        public int difficulty;
        public int heroPoints;
        public int towerPoints;
        public int consumablePoints;
        public int heroMult;
        public int towerMult;
        public int consumableMult;
        public float extraMult1;
        public float extraMult2;
        public int eventPoints;
        public float frenzyMult;
        public int specialWavePoints;
        public float epBoostMult;
        public float eliteMult;
        public string missionUid;
    }
}
