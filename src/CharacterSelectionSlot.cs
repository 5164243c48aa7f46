/*
 * Drives one hero slot on a character selection screen. Each Set or Place call first hides every
 * sub-view through HideEverything, then shows one view (hero, add, locked or event-locked) and
 * records actualState. Clicks go through OnClickHero. In most states it passes the stored hero to
 * the callback from the last Set or Place call; that hero is null for the add view. In the LOCK
 * state it runs the slot purchase instead: a confirmation popup, a server unlock request, a hard
 * currency refresh and finally onPurchaseAction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharacterSelectionSlot : MonoBehaviour
{
    public enum STATE
    {
        NONE, LOCK, ADD, HERO, EVENT_LOCK
    }

    /// <summary>
    /// Starts as NONE, the enum's first value, until a Set or Place call. PlaceLockedView compares
    /// against it to skip rebuilding a slot that is already locked.
    /// </summary>
    STATE actualState;

    public CharacterSelectionSlotSelectedHeroView selectedHeroView;
    public CharacterSelectionSlotSelectedHeroStats selectedHeroStat;

    public GameObject addHeroViewGameObject;
    public GameObject lockedViewGameObject;
    public GameObject eventLockViewObject;

    public UIButton heroStatButton;

    /// <summary>
    /// Hero handed to onClickAction; it is null in the add, locked and event-locked states.
    /// </summary>
    HeroInstance hero;
    Action<HeroInstance> onClickAction;
    /// <summary>
    /// Assigned only by PlaceLockedView and invoked at the end of a completed slot purchase.
    /// </summary>
    Action onPurchaseAction;

    void Start()
    {
        HideEverything();
    }

    /// <summary>
    /// The locked view, event-lock view, stats panel and stats button are null-checked and skipped
    /// when unassigned. selectedHeroView and addHeroViewGameObject are used directly.
    /// </summary>
    void HideEverything()
    {
        selectedHeroView.gameObject.SetActive(false);
        addHeroViewGameObject.SetActive(false);

        if(lockedViewGameObject != null)
        {
            lockedViewGameObject.SetActive(false);
        }

        if(eventLockViewObject != null)
        {
            eventLockViewObject.SetActive(false);
        }

        if(selectedHeroStat != null)
        {
            selectedHeroStat.gameObject.SetActive(false);
        }

        if(heroStatButton != null)
        {
            heroStatButton.enabled = false;
        }
    }

    /// <summary>
    /// The stats panel is configured here but stays hidden after HideEverything until
    /// OnClickHeroStats toggles it on.
    /// </summary>
    public void SetHero(HeroInstance _hero, string worldId, bool isArena, Action<HeroInstance> _onClickAction)
    {
        HideEverything();

        hero = _hero;
        onClickAction = _onClickAction;

        if(heroStatButton != null)
        {
            heroStatButton.enabled = true;
        }
        
        selectedHeroView.gameObject.SetActive(true);
        selectedHeroView.Configure(hero, worldId, isArena);

        if(selectedHeroStat != null)
        {
            selectedHeroStat.Configure(hero);
        }

        actualState = STATE.HERO;    
    }

    public void PlaceAddView(Action<HeroInstance> _onClickAction)
    {
        HideEverything();

        hero = null;
        onClickAction = _onClickAction;

        addHeroViewGameObject.SetActive(true);
        actualState = STATE.ADD;
    }

    public void PlaceLockedView(Action<HeroInstance> _onClickAction, Action _onPurchaseAction)
    {
        // Returning early when the slot is already locked keeps the callbacks from the first call
        // and avoids hiding and reshowing the view.
        if (actualState == STATE.LOCK)
            return;

        HideEverything();

        hero = null;
        onClickAction = _onClickAction;
        onPurchaseAction = _onPurchaseAction;

        if (lockedViewGameObject != null)
        {
            lockedViewGameObject.SetActive(true);
        }

        actualState = STATE.LOCK;
    }

    public void PlaceEventLockedView()
    {
        // Does nothing when no event-lock view is assigned. Otherwise the collider is turned off
        // so the slot stops receiving clicks.
        if (eventLockViewObject == null)
            return;

        HideEverything();

        hero = null;

        eventLockViewObject.SetActive(true);
        
        actualState = STATE.EVENT_LOCK;

        collider.enabled = false;
    }

    public void OnClickHero()
    {
        if(actualState == STATE.LOCK)
        {
            UserProfile user = UserProfileManager.instance.userProfile;

            // Price choice: a user whose heroSlots equals 2 pays heroThirdSlotPrice, and any other
            // count pays heroSecondSlotPrice. For example, a user with 1 slot pays the second-slot
            // price.
            int price = ClientDataModel.current.generalConfigDM.heroSecondSlotPrice;

            if (user.heroSlots == 2)
            {
                price = ClientDataModel.current.generalConfigDM.heroThirdSlotPrice;
            }

            // The purchase goes ahead only when the price is at most the user's hard currency.
            // Otherwise the not-enough-currency flow is shown.
            if (price <= user.hardCurrentyAmount)
            {
                CanAffordAction(price);
            }
            else
            {
                IAPManager.instance.ShowNotEnoughtHardCurrency();
            }           
        }
        else if (onClickAction != null)
        {
            onClickAction(hero);
        }
    }

    void CanAffordAction(int price)
    {
        // The collider is disabled so the slot can't be clicked again while the popup is open.
        // Cancel re-enables it; OK starts the unlock coroutine, which re-enables it after the
        // server answers. The price fills the message's first format argument.
        collider.enabled = false;

        string title = AppLocalization.instance.Get("HeroPurchase_Title");
        string message = string.Format(AppLocalization.instance.Get("HeroPurchase_Msg"), price);

        System.Action onOk = () =>
        {
            StartCoroutine(CanAfforActionCoroutine(price));
        };

        System.Action onCancel = () =>
        {
            collider.enabled = true;
        };
        PopupDataModel popupDataModel = PopupDataModel.CancelOk(title, message, onOk, onCancel);

        PopupManager.ShowPopup(popupDataModel);
    }

    IEnumerator CanAfforActionCoroutine(int price)
    {
        // UnlockHeroSlot reports through a callback, so the coroutine polls this flag every frame
        // until the response arrives. The response contents are not read.
        bool ready = false;

        SessionManager.instance.UnlockHeroSlot((resp) =>
        {
            ready = true;
        });

        while (!ready)
        {
            yield return null;
        }

        // The loading popup covers the mission refresh and the hard currency update, and it is
        // cleared before onPurchaseAction runs.
        int loadingPopUp = LoadingPopupManager.ShowLoadingPopup();

        Reporting.HeroSlotUnlockedEvent(price);

        collider.enabled = true;

        MissionUtils.UpdateUnlockedHeroSlots();
        yield return StartCoroutine(IAPManager.instance.UpdateHardCurrency());

        LoadingPopupManager.ClearLoadingPopup(loadingPopUp);

        onPurchaseAction();

        yield break;
    }

    public void OnClickHeroStats()
    {
        // Toggles the stats panel; nothing happens when no panel is assigned.
        if(selectedHeroStat != null)
        {
            selectedHeroStat.gameObject.SetActive(!selectedHeroStat.gameObject.activeSelf);
        }
    }
}
