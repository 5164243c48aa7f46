/*
 * Runs the challenge event board. Awake collects the child challenge slots and hides every
 * section. Once online, Start leaves the event unless a challenge event is active with user data
 * and challenges. It then shows the bracket, the frenzy timer and one slot per difficulty, selects
 * the first slot, shows the elite hero bonus and starts the day-end check. Selecting a slot
 * updates the details, costs and map preview. The play and boost buttons check the ticket balance
 * and warn when free tickets cannot cover the cost alone. They then push the card scene with the
 * mission, difficulty and level, lowered for a boost.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PreBattleEventBoardController : SceneController
{
    public UILabel tierLabel;

    //Frenzy
    public GameObject frenzyContainer;
    public TimerController frenzyTimer;

    public GameObject boardContainer;
    public GameObject detailContainer;
    public UILabel missionLabel;
    public UILabel descriptionLabel;
    public PrefabProxy mapProxy;
    public GameObject mapLoadingContainer;
    public UIButton nextButton;
    public UIButton boostButton;
    public UILabel nextButtonLabel;
    public UILabel boostButtonLabel;
    public UILabel bonusButtonLabel;

    //Elite Heroes
    public GameObject eliteHeroContainer;
    public PrefabProxy eliteHeroProxy;
    public UILabel eliteHeroBonusLabel;

    //State
    private int currentSlotIndex = -1;
    private ChallengeSlotController[] challengeSlots;
    private ChallengeSlotController currentSlot;
    /// <summary>
    /// Kept so that a new selection can stop an unfinished map load before starting another.
    /// </summary>
    private IEnumerator currentMapLoading;

    /// <summary>
    /// Maps each difficulty on the board to its challenge type report, empty when that slot has no
    /// challenge; handed to the next scene's model.
    /// </summary>
    private Dictionary<ChallengeDifficulty, string> challengeTypesReport;

    public override void Awake()
    {
        // Collected before the container is deactivated, since GetComponentsInChildren by default
        // skips inactive objects.
        challengeSlots = boardContainer.GetComponentsInChildren<ChallengeSlotController>();
        boardContainer.SetActive(false);
        frenzyContainer.SetActive(false);
        detailContainer.SetActive(false);
        eliteHeroContainer.SetActive(false);
        base.Awake();
    }

    private IEnumerator Start()
    {
        yield return StartCoroutine(InitializationManager.instance.WaitForOnline());

        var currentEvent = SWTDEventManager.instance.currentEvent;
        // Short-circuit order means currentEvent.state is read only when a challenge event is
        // active.
        if (!SWTDEventManager.instance.IsEventOfTypeActive(SWTDEventType.CHALLENGE) || currentEvent.state != SWTDEventState.ACTIVE)
        {
            SWTDEventManager.instance.ReturnFromEvent();
            yield break;
        }

        yield return StartCoroutine(SWTDEventManager.instance.RefreshCurrentEventUserDataCoroutine());

        var data = UserProfileManager.instance.userProfile.challengeEventUserData;

        if (data == null)
        {
            SWTDEventManager.instance.ReturnFromEvent();
            yield break;
        }

        tierLabel.SetLocalizationParameters(AppLocalization.instance.Get("Bracket_" + data.currentBracket));

        var frenzy = UserProfileManager.instance.userProfile.IsInFrenzy;
        frenzyContainer.SetActive(frenzy);
        if (frenzy)
        {
            frenzyTimer.SetEndTime(data.frenzyEndTs);
            // Subscribed only during frenzy; OnFrenzyEnd removes the handler again.
            frenzyTimer.onReachedZero += OnFrenzyEnd;
        }

        if (data.currentChallenges == null)
        {
            SWTDEventManager.instance.ReturnFromEvent();
            yield break;
        }

        // Slots are paired with difficulties by position, with slot i getting the i-th value in
        // ascending order of underlying value.
        var chDiff = Enum.GetValues(typeof(ChallengeDifficulty)) as ChallengeDifficulty[];
        challengeTypesReport = new Dictionary<ChallengeDifficulty, string>();
        string challengeId;
        int i = 0;

        // Example: with three difficulties and five slots, slots 0 to 2 get each difficulty's
        // challenge or an empty config, and the loop below blanks slots 3 and 4.
        for (; i < chDiff.Length && i < challengeSlots.Length; i++)
        {
            challengeTypesReport.Add(chDiff[i], string.Empty);

            if (data.currentChallenges.TryGetValue(chDiff[i], out challengeId))
            {
                challengeSlots[i].Configure(challengeId, chDiff[i], frenzy);
                challengeSlots[i].onClickAction = SelectChallenge;
                challengeTypesReport[chDiff[i]] = ReportingUtils.EventChallengeTypes(challengeSlots[i].challenge);
            }
            else
            {
                // An empty slot is configured with no challenge id, MEDIUM difficulty and no
                // frenzy.
                challengeSlots[i].Configure(null, ChallengeDifficulty.MEDIUM, false);
            }
        }

        for (; i < challengeSlots.Length; i++)
        {
            challengeSlots[i].Configure(null, ChallengeDifficulty.MEDIUM, false);
        }

        // Selects the first slot, or clears the selection when the board has no slots.
        SelectChallenge(challengeSlots.Length > 0 ? challengeSlots[0] : null);

        boardContainer.SetActive(true);

        float eliteBonus = ChallengeDM.GetEliteEPMultiplier();
        eliteHeroContainer.SetActive(eliteBonus > 1);
        // Shows the bonus as a percentage; a multiplier of 1.25 displays 25.
        eliteHeroBonusLabel.SetLocalizationParameters((eliteBonus - 1) * 100);
        if (eliteBonus > 1)
        {
            // Uses the portrait of the player's copy of the offered hero.
            var hero = UserProfileManager.instance.userProfile.heroes.Values.Where(e => e.heroId == SWTDEventManager.instance.heroOfferId).FirstOrDefault();
            StartCoroutine(eliteHeroProxy.ChangeAssetCoroutine(hero.heroDM.portraitAssetName, hero.heroDM.metaGameBundleId));
        }

        StartCoroutine(SWTDEventManager.instance.CheckDayEndCoroutine());
    }

    private void SelectChallenge(ChallengeSlotController slot)
    {
        // A null slot or a slot without a challenge clears the detail view and disables both
        // buttons.
        bool hasChallenge = slot != null && slot.challenge != null;

        if (hasChallenge && currentSlotIndex == slot.index)
            return;

        currentSlot = slot;
        currentSlotIndex = (hasChallenge) ? slot.index : -1;

        detailContainer.SetActive(hasChallenge);
        nextButton.isEnabled = hasChallenge;
        // slot.difficulty is an int; boost is allowed only when it is at least EASY's underlying
        // value.
        boostButton.isEnabled = hasChallenge && slot.difficulty >= (int)ChallengeDifficulty.EASY;
        nextButtonLabel.SetLocalizationParameters(hasChallenge ? slot.challenge.ticketCost : 0);
        boostButtonLabel.SetLocalizationParameters(hasChallenge ? slot.challenge.boostCost : 0);

        if (hasChallenge)
        {
            missionLabel.text = slot.challenge.name;
            descriptionLabel.text = slot.challenge.description;

            var bonusText = "PreBattleEventBoard_NoBonus";

            // Difficulties other than EASY and MEDIUM keep the no-bonus text.
            switch (slot.difficulty)
            {
                case (int)ChallengeDifficulty.EASY: bonusText = "PreBattleEventBoard_EasyBonus"; break;
                case (int)ChallengeDifficulty.MEDIUM: bonusText = "PreBattleEventBoard_MediumBonus"; break;
            }

            bonusButtonLabel.text = AppLocalization.instance.Get(bonusText);

            var mission = ClientDataModel.current.missionsDM.TryGetValue(slot.challenge.missionId);
            mapProxy.gameObject.SetActive(mission != null);

            if (mission != null)
            {
                // Stops the previous map load so an older preview cannot finish after the newer
                // selection's.
                if (currentMapLoading != null)
                    StopCoroutine(currentMapLoading);

                currentMapLoading = ChangeMapCoroutine(mission);
                StartCoroutine(currentMapLoading);
            }
        }
        else
        {
            bonusButtonLabel.text = AppLocalization.instance.Get("PreBattleEventBoard_NoBonus");
        }

        // Highlights only the slot whose index matches the current selection.
        foreach (var challengeSlot in challengeSlots)
            challengeSlot.SetSelected(hasChallenge && challengeSlot.index == currentSlotIndex);
    }

    private IEnumerator ChangeMapCoroutine(MissionDM mission)
    {
        mapLoadingContainer.SetActive(true);
        yield return StartCoroutine(mapProxy.ChangeAssetCoroutine(mission.mapPreviewAssetName, mission.mapPreviewBundleId));
        mapLoadingContainer.SetActive(false);
    }


    /// <summary>
    /// Runs when the frenzy timer hits zero. It hides the frenzy indicator and clears frenzy on
    /// every slot, then detaches itself so it runs once per subscription.
    /// </summary>
    private void OnFrenzyEnd()
    {
        frenzyContainer.SetActive(false);
        foreach (var challengeSlot in challengeSlots)
            challengeSlot.SetFrenzy(false);

        frenzyTimer.onReachedZero -= OnFrenzyEnd;
    }

    public void OnNextButton()
    {
        CheckNextScene();
    }
    public void OnBoostButton()
    {
        CheckNextScene(true);
    }

    public void OnBoostHelpButton()
    {
        PopupManager.ShowPopup(PopupDataModel.Ok(null, null, SceneRegistry.PlayWithBoostHelpPopUp));
    }

    private void CheckNextScene(bool challengeBoost = false)
    {
        if (currentSlot == null || currentSlot.challenge == null)
        {
            Log.Error("Trying to access a null challenge!");
            return;
        }

        var userProfile = UserProfileManager.instance.userProfile;
        var originalCost = !challengeBoost ? currentSlot.challenge.ticketCost : currentSlot.challenge.boostCost;
        // When eventEnergy is below the cost, the purchase prompt is shown instead of navigating.
        if (userProfile.eventEnergy < originalCost)
        {
            IAPManager.instance.ShowNotEnoughtEventCurrency();
            return;
        }

        var freeTickets = userProfile.freeTicketsAmount;
        var premiumTickets = userProfile.premiumTicketsAmount;
        // Asks first when some free tickets exist but fewer than the cost while premium tickets
        // remain. Example: cost 3 with 1 free and 5 premium shows the popup, while 0 or 3+ free go
        // straight on. Cancel does nothing.
        if (freeTickets > 0 && freeTickets < originalCost && premiumTickets > 0)
        {
            PopupManager.ShowPopup(PopupDataModel.CancelOk(
                AppLocalization.instance.Get("PreBattle_UsingPaidTickets_Title"),
                AppLocalization.instance.Get("PreBattle_UsingPaidTickets_Message"),
                () => { GoToNextScene(challengeBoost); },
                null,
                SceneRegistry.PopUpScene
                ));
            return;
        }

        GoToNextScene(challengeBoost);
    }

    private void GoToNextScene(bool challengeBoost)
    {
        var challengeLevel = currentSlot.level;
        if (challengeBoost)
        {
            // Difficulties above EASY subtract the hard level difference and others the easy one,
            // never going below 1; level 10 with a difference of 3 gives 7, and level 2 with 5
            // gives 1.
            if (currentSlot.difficulty > (int)ChallengeDifficulty.EASY)
                challengeLevel = Mathf.Max(1, challengeLevel - ClientDataModel.current.eventControlVarsDM.hardChallengeTowerLevelDiff);
            else
                challengeLevel = Mathf.Max(1, challengeLevel - ClientDataModel.current.eventControlVarsDM.easyChallengeTowerLevelDiff);
        }

        const int goTo = (int)SceneRegistry.PreBattleEventCardScene;
        var model = new PreBattleSecondController.Model();
        model.mission = ClientDataModel.current.missionsDM.TryGetValue(currentSlot.challenge.missionId);
        model.difficulty = currentSlot.difficulty;
        model.challengeDm = currentSlot.challenge;
        model.challengeLevel = challengeLevel;
        model.challengeBoost = challengeBoost;
        // The same dictionary instance is handed to the next scene's model.
        model.challengeTypesReport = challengeTypesReport;

        SceneTransitionManager.PushToScene((SceneRegistry)goTo, model);
    }
}
