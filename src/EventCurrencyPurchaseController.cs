/*
 * Popup that lists event currency store offers in a scrollable table, optionally preceded by a
 * time-limited event hero entry. Setup waits for the online-ready initialization state, then
 * filters and sorts the offers and reloads the table, whose rows are filled on demand by
 * ConfigureInstance. Tapping an offer checks event eligibility and hard currency, asks for
 * confirmation and runs the purchase. Tapping the hero entry opens the event champion promotion
 * scene instead. The shared popup id counter is raised during setup and lowered when the popup is
 * destroyed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class EventCurrencyPurchaseController : PopupController
{
    public ScrollableList table;
    protected List<StoreOfferDM> offersDM;
    public GameObject leftArrowSprite;
    public GameObject rightArrowSprite;

    private bool showHeroOffer;
    private string eventHeroId;
    private EventCurrencyAmountController eventCurrencyBasicMenu;

    protected override void Start()
    {
        // All setup is deferred to the online-ready state because it reads the client data model,
        // the event manager and the user profile.
        Singleton<InitializationManager>.instance.ExecuteOnState(
            InitializationManager.State.OnlineReady,
            () =>
            {
                // Places the table camera one depth step above the popup camera so the list draws
                // over the popup.
                table.camera.depth = this.camera.depth + 1;
                // Paired with the decrement in OnDestroy.
                PopupManager.popupIdCounter++;

                eventHeroId = Singleton<SWTDEventManager>.instance.heroOfferId;
                // The hero entry is shown only when a hero id is set and the server time is still
                // before the hero offer's end timestamp.
                showHeroOffer = !string.IsNullOrEmpty(eventHeroId) && TimeUtility.ServerTs < Singleton<SWTDEventManager>.instance.heroOfferEndTs;

                // get offers dm
                offersDM = new List<StoreOfferDM>(ClientDataModel.current.eventCurrencyStoreDM.Values);

                // remove limited offers with no purchases left
                offersDM.RemoveAll(item => item.limitPerUser > 0 && !Singleton<UserProfileManager>.instance.userProfile.HasPurchasesLeft(item));

                // sort
                offersDM.Sort((a, b) =>
                {
                    // Ascending by sortIndex: for indices 3 and 1 the result is 2, so the offer
                    // with index 1 comes first.
                    return a.sortIndex - b.sortIndex;
                });

                // setup offers
                var offersCount = offersDM.Count;
                if (showHeroOffer)
                {
                    // Reserves row 0 for the hero entry, so 4 offers become 5 rows.
                    offersCount++;
                }

                // Rows are filled through ConfigureInstance, which is registered before the table
                // is reloaded with the row count.
                table.SetConfigureInstanceDelegate(ConfigureInstance);
                table.ReloadData(offersCount);
                table.GotoTop();


                // Finds the basic menu's event currency counter so a successful purchase can
                // refresh it. The field stays null when there is no basic menu or event container.
                var basicMenu = FindObjectOfType(typeof(BasicMenuController)) as BasicMenuController;
                if (basicMenu != null && basicMenu.eventContainer != null)
                {
                    eventCurrencyBasicMenu = basicMenu.eventContainer.GetComponentInChildren<EventCurrencyAmountController>();
                }
            }
        );
    }

    protected override void Update()
    {
        base.Update();
        if (table != null)
        {
            // Each arrow is shown only while the table can still scroll in that direction.
            leftArrowSprite.SetActive(!table.IsOnBeginningPosition());
            rightArrowSprite.SetActive(!table.IsOnEndPosition());
        }
        else
        {
            leftArrowSprite.SetActive(false);
            rightArrowSprite.SetActive(false);
        }
    }

    /// <summary>
    /// Maps a table row to its content. With the hero entry shown, row 0 is the hero and row n
    /// shows offersDM[n-1]; for example, row 3 shows the offer at index 2. Otherwise rows map
    /// directly to offers.
    /// </summary>
    private void ConfigureInstance(Transform t, int pos)
    {
        var item = t.GetComponent<EventCurrencyListItemController>();
        if (!showHeroOffer)
        {
            item.Configure(offersDM[pos]);
            item.onClick = OnItemTapped;
        }
        else
        {
            if (pos == 0)
            {
                var hero = ClientDataModel.current.heroesDM.TryGetValue(eventHeroId);
                // If the hero is missing from heroesDM, Configure(HeroDM) shows the hero container
                // without loading an asset.
                item.Configure(hero);
                item.onClick = GoToGacha;
            }
            else
            {
                item.Configure(offersDM[pos-1]);
                item.onClick = OnItemTapped;
            }
        }
    }

    private void OnItemTapped(StoreOfferDM offerDM, bool sale)
    {
        // Eligibility is checked first, then the hard currency balance, and only then is
        // confirmation asked for; each failure shows its own message and stops.
        if (!Singleton<UserProfileManager>.instance.userProfile.CanParticipateInEvent())
        {
            PopupManager.ShowPopup(PopupDataModel.CantParticipateEvent());
            return;
        }

        // Only offers with a positive hard currency cost are checked against the balance; others
        // go straight to confirmation.
        if (offerDM.hardCurrencyCost > 0 && Singleton<UserProfileManager>.instance.userProfile.hardCurrentyAmount < offerDM.hardCurrencyCost)
        {
            Singleton<IAPManager>.instance.ShowNotEnoughtHardCurrency();
            return;
        }

        // The purchase runs only after the player confirms. Its callback handles error, relic
        // limit and success separately.
        Action OnConfirm = () =>
        {
            Singleton<IAPManager>.instance.PurchaseItem(offerDM, sale, (IAPManager.Result result) =>
                        {
                            if (result == IAPManager.Result.Error)
                            {
                                PopupManager.ShowPopup(
                                    PopupDataModel.Ok(
                                        Singleton<AppLocalization>.instance.Get("UI_PurchaseErrorTitle"),
                                        Singleton<AppLocalization>.instance.Get("UI_PurchaseErrorDescription"),
                                        SceneRegistry.PopUpScene));
                            }
                            else if (result == IAPManager.Result.RelicLimit)
                            {
                                // On the relic limit, confirming closes this popup and opens the
                                // relic inventory.
                                PopupManager.ShowPopup(PopupDataModel.CancelOk(
                                    "MaxRelics_PurchaseTitle",
                                    "MaxRelics_PurchaseMsg",
                                    () =>
                                    {
                                        OnLeftButton();
                                        SceneTransitionManager.PushToScene(SceneRegistry.RelicInventoryScene);
                                    }, null,
                                    SceneRegistry.PopUpScene));
                            }
                            else
                            {
                                // The menu's event currency display is refreshed only if it was
                                // found during setup.
                                if (eventCurrencyBasicMenu != null)
                                {
                                    eventCurrencyBasicMenu.UpdateEventCurrency(Singleton<UserProfileManager>.instance.userProfile);
                                }
                                Reporting.BuyItem(offerDM, ReportingUtils.BuyItemType.TICKETS);
                                // Closes this popup before the success message is shown.
                                OnLeftButton();
                                PopupManager.ShowPopup(
                                    PopupDataModel.Ok(
                                        Singleton<AppLocalization>.instance.Get("UI_PurchaseSuccessTitle"),
                                        Singleton<AppLocalization>.instance.Get("UI_PurchaseSuccessDescription"),
                                        SceneRegistry.PopUpScene));
                            }
                        });
        };

        AskForPurchaseConfirmation(offerDM.name.ToUpper(), offerDM.name, OnConfirm);
    }

    private void GoToGacha(StoreOfferDM offerDM, bool sale)
    {
        SceneTransitionManager.PushToScene(SceneRegistry.EventChampionPromotion);
        OnLeftButton();
    }

    private void OnDestroy()
    {
        // Balances the increment made in the online-ready setup.
        PopupManager.popupIdCounter--;
    }
}
