/*
 * Presents the event's promoted hero. After waiting for online, it leaves the event when none is
 * active, then looks up the offered hero. It picks offer and theater texts: arena events use arena
 * wording and show "no offer" when the elite hero is already owned and not new. It loads the
 * hero's metagame prefab, fills the labels and the offer timer, and loads the theater in the
 * background. The loading overlay stays up until the theater has loaded and initialized. The gacha
 * button switches the profile to the hero's side. Leaving the scene removes every disposable
 * singleton.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

public class EventChampionPromotionController : SceneController
{
    public bool debugMode = false;
    public string debugHeroId;
    public GameObject debugHeroTheaterController;

    public UILabel nameLabel;
    public UILabel descriptionLabel;
    public UILabel typeLabel;
    public UILabel skillNameLabel;
    public UILabel skillDescriptionLabel;
    public UILabel disclaimerLabel;
    public UILabel offerLabel;
    public UILabel[] theaterLabels;

    public GameObject timerContainer;
    public TimerController timer;

    public GameObject heroCharacterContainer;
    public PrefabProxy prefabProxy;
    public PrefabProxy theaterPrefabProxy;

    public Camera uiCamera;
    public Transform corner1, corner2;

    public ForceSideUIController theatherBG;
    public GameObject theatherLoadingContainer;

    /// <summary>
    /// Stays null when the offered hero id is not found, in which case Start stops before any label
    /// or asset setup; OnGachaButton checks for this.
    /// </summary>
    private HeroDM heroDM;

    private IEnumerator Start()
    {
        var init = InitializationManager.instance;

        yield return StartCoroutine(init.WaitForOnline());

        if (!SWTDEventManager.instance.IsAnyEventActive())
        {
            SWTDEventManager.instance.ReturnFromEvent();
            yield break;
        }

        if (theatherLoadingContainer != null)
        {
            theatherLoadingContainer.SetActive(true);
        }

        // Reset to false here, so Start always reads the hero id from the event manager whatever
        // the inspector value.
        debugMode = false;

        string heroId;
        if (debugMode)
        {
            heroId = debugHeroId;
        }
        else
        {
            yield return null;
            heroId = SWTDEventManager.instance.heroOfferId;
        }

        // When no hero matches, Start ends here and the labels, prefab and timer are left unset.
        heroDM = ClientDataModel.current.heroesDM.TryGetValue(heroId);
        if (heroDM == null)
        {
            yield break;
        }

        var offerText = "EventChampionPromotion_Offer";
        var theaterText = "EventChampionPromotion_ExclusiveSkill";

        if (SWTDEventManager.instance.IsEventOfTypeActive(SWTDEventType.ARENA))
        {
            theaterText = "EventChampionPromotion_ExclusiveSkill_Arena";
            var eliteHeroDM = ClientDataModel.current.arenaEliteHeroesDM.TryGetValue(heroId);
            // Only an elite hero that exists and is not new switches to the no-offer text; a
            // missing or new one keeps the offer text.
            if (eliteHeroDM != null && eliteHeroDM.isNew == false)
            {
                offerText = "EventChampionPromotion_NoOffer";
            }
        }

        offerLabel.text = AppLocalization.instance.Get(offerText);

        foreach (var l in theaterLabels)
        {
            l.text = AppLocalization.instance.Get(theaterText);
        }

        // The disclaimer receives the localized name of the hero's force side, using the enum
        // member's name as the key.
        disclaimerLabel.SetLocalizationParameters(AppLocalization.instance.Get(heroDM.forceSide.ToString()));

        yield return StartCoroutine(prefabProxy.ChangeAssetCoroutine(heroDM.metaGameAsset, heroDM.metaGameBundleId));

        SetLabels();

        SetTimer();

        // Started without yielding, so Start completes while the theater keeps loading.
        StartCoroutine(WaitForTheaterAssetsToBeLoaded(heroDM));
    }

    /// <summary>
    /// Loads the theater prefab, using the debug prefab in debug mode and otherwise the hero's
    /// theater asset. It initializes any TheaterController found under the proxy with the camera,
    /// corners and hero container, then hides the loading overlay at the end of the frame. With no
    /// theater asset name it logs an error and returns without hiding the overlay.
    /// </summary>
    private IEnumerator WaitForTheaterAssetsToBeLoaded(HeroDM heroDM)
    {
        if (debugMode)
        {
            yield return StartCoroutine(theaterPrefabProxy.ChangeAssetCoroutine(theaterPrefabProxy.debugPrefab));
        }
        else if (!string.IsNullOrEmpty(heroDM.theaterAssetName))
        {
            yield return StartCoroutine(theaterPrefabProxy.ChangeAssetCoroutine(heroDM.theaterAssetName, heroDM.theaterBundleId));
        }
        else
        {
            Log.Error("heroDM.theaterAssetName is null...hero id " + heroDM.id);
            yield break;
        }

        var theater = theaterPrefabProxy.GetComponentInChildren<TheaterController>();

        if (theater != null)
        {
            yield return StartCoroutine(theater.InitializationCoroutine(heroDM, uiCamera, corner1, corner2, heroCharacterContainer));
        }

        yield return new WaitForEndOfFrame();

        if (theatherLoadingContainer != null)
        {
            theatherLoadingContainer.SetActive(false);
        }
    }

    private void SetTimer()
    {
        // A non-positive end timestamp means there is no offer deadline, so the timer is hidden.
        if (SWTDEventManager.instance.heroOfferEndTs > 0)
        {
            timerContainer.SetActive(true);
            timer.SetEndTime(SWTDEventManager.instance.heroOfferEndTs);
        }
        else
        {
            timerContainer.SetActive(false);
        }
    }

    private void SetLabels()
    {
        nameLabel.text = heroDM.name;
        descriptionLabel.text = heroDM.attackDescription;
        string typeText = null;
        // Attack types other than these five leave typeText null, and that null is passed to the
        // localization lookup.
        switch (heroDM.attackType)
        {
            case AttackType.MELEE:
                typeText = "Gacha_Melee";
                break;
            case AttackType.RANGE:
                typeText = "Gacha_Range";
                break;
            case AttackType.PULSE:
                typeText = "Gacha_Pulse";
                break;
            case AttackType.ARTILLERY:
                typeText = "Gacha_Artillery";
                break;
            case AttackType.RAY:
                typeText = "Gacha_Ray";
                break;
        }
        typeLabel.text = AppLocalization.instance.Get(typeText);

        var cdm = ClientDataModel.current;
        // Indexed lookups; the skill shown comes from the hero's first level-cap entry.
        var heroLimitDm = cdm.heroesLevelCapDM[heroDM.id];
        var skillId = heroLimitDm.data[0].skillId;
        var skillDM = cdm.skillsDM[skillId];
        skillNameLabel.text = skillDM.name;
        skillDescriptionLabel.text = skillDM.description;
    }

    public void OnGachaButton()
    {
        if (heroDM == null)
        {
            //It's not supossed to get here
            Log.Warning("No hero offer!!!!!! Using normal gacha popup");
        }
        else
        {
            // Switches the profile to the hero's side so the gacha popup opens for that side.
            if (UserProfileManager.instance.userProfile.currentSide != heroDM.forceSide)
            {
                UserProfileManager.instance.userProfile.currentSide = heroDM.forceSide;
            }
        }
        var pdm = PopupDataModel.GachaPopUp(null, GachaPopUpController.ModeType.EVENT);
        // Running the popup's left action resets the profile side to NONE.
        pdm.leftAction = () =>
        {
            UserProfileManager.instance.userProfile.currentSide = ForceSide.NONE;
        };
        PopupManager.ShowPopup(pdm);
    }

    public override IEnumerator OnBeginTransitionOut()
    {
        yield return StartCoroutine(base.OnBeginTransitionOut());

        var objectsToDestroy = SingletonManager.disposableSingletons;
        if (objectsToDestroy != null && objectsToDestroy.Count > 0)
        {
            // The keys are copied to a list before the loop, so removing singletons does not alter
            // the collection being enumerated.
            var keys = objectsToDestroy.Keys.ToList();
            foreach (var singletonKey in keys)
            {
                SingletonManager.RemoveDisposableSingleton(singletonKey);
            }
        }
    }
}
