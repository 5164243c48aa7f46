/*
 * Popup presenting up to three first-time purchase offers for the player's current side, together
 * with a countdown to the end of the offer window and a banner asset. Start picks and sorts the
 * offers and binds them to three fixed item slots, each of which sends a buy click to OnPurchase.
 * After Start, Update closes the popup as soon as the manager reports the offer inactive.
 */
using System;
using System.Collections.Generic;

public class FirstTimePurchasePopupController : PopupController
{
    public TimerController timer;
    bool isInitialized = false;
    public FTUPofferItemController offerItem1;
    public FTUPofferItemController offerItem2;
    public FTUPofferItemController offerItem3;
    List<FTUPStoreOfferDM> offers = new List<FTUPStoreOfferDM>();
    public PrefabProxy bannerProxy;

    protected override void Start()
    {
        base.Start();

        if (!Singleton<FirstTimePurchaseManager>.instance.isActive())
        {
            // Deactivating the object does not return from Start, so the setup below still runs.
            gameObject.SetActive(false);
        }

        timer.SetEndTime(Singleton<FirstTimePurchaseManager>.instance.endTimeMilliseconds);
        // From here on, Update checks whether the offer window is still active.
        isInitialized = true;

        foreach (var offer in ClientDataModel.current.ftupStoreDM.Values)
        {
            // Offers forced to a side other than the player's are skipped.
            if (Singleton<UserProfileManager>.instance.userProfile.currentSide != offer.forceSide)
            {
                continue;
            }
            offers.Add(offer);
            // Collection stops after three matches in the data model's iteration order, so the
            // sort below only orders those three.
            if (offers.Count >= 3)
            {
                break;
            }
        }

        bannerProxy.StartCoroutine(bannerProxy.ChangeAssetCoroutine(ClientDataModel.current.generalConfigDM.ftupBannerAssetName, ClientDataModel.current.generalConfigDM.ftupBannerBundleId));

        // Ascending by sortIndex, so slot 1 gets the lowest index.
        offers.Sort((a, b) => { return a.sortIndex - b.sortIndex; });

        // Each slot is shown only if an offer exists for it; with two offers, slot 3 is hidden.
        if (offers.Count >= 1)
        {
            offerItem1.gameObject.SetActive(true);
            offerItem1.Setup(offers[0]);
            offerItem1.onClickAction = OnPurchase;
        }
        else
        {
            offerItem1.gameObject.SetActive(false);
        }

        if (offers.Count >= 2)
        {
            offerItem2.gameObject.SetActive(true);
            offerItem2.Setup(offers[1]);
            offerItem2.onClickAction = OnPurchase;
        }
        else
        {
            offerItem2.gameObject.SetActive(false);
        }

        if (offers.Count >= 3)
        {
            offerItem3.gameObject.SetActive(true);
            offerItem3.Setup(offers[2]);
            offerItem3.onClickAction = OnPurchase;
        }
        else
        {
            offerItem3.gameObject.SetActive(false);
        }
    }

    protected override void Update()
    {
        base.Update();

        if (!isInitialized)
        {
            return;
        }

        if (!Singleton<FirstTimePurchaseManager>.instance.isActive())
        {
            // The popup closes itself once the window ends, a purchase is recorded or the feature
            // is turned off.
            PopupManager.DestroyPopup(this.model);
            return;
        }
    }

    public override void OnDismissButton()
    {
        Reporting.FTUP(null, Reporting.ClickType.CLOSE);
        base.OnDismissButton();
    }

    private void OnPurchase(FTUPStoreOfferDM offer)
    {
        Reporting.FTUP(offer, Reporting.ClickType.BUY);
        Singleton<IAPManager>.instance.PurchaseItem(offer, (IAPManager.Result result) =>
        {
            // An error result ends here without any popup.
            if (result == IAPManager.Result.Error)
            {
                return;
            }
            else if (result == IAPManager.Result.RelicLimit)
            {
                var model = PopupDataModel.CancelOk(
                    "MaxRelics_PurchaseTitle",
                    "MaxRelics_PurchaseMsg",
                    () =>
                    {
                        OnLeftButton();
                        SceneTransitionManager.PushToScene(SceneRegistry.RelicInventoryScene);
                    }, null,
                    SceneRegistry.PopUpScene);

                PopupManager.ShowPopup(model);
            }
            else
            {
                // Once the purchase is in the profile, refreshing the manager makes isActive
                // false, and Update then closes this popup.
                Singleton<FirstTimePurchaseManager>.instance.UpdateStatus();

                var m = PopupDataModel.One(
                    Singleton<AppLocalization>.instance.Get("FTUP_purchased_title"),
                    Singleton<AppLocalization>.instance.Get("FTUP_purchased_message"),
                    Singleton<AppLocalization>.instance.Get("FTUP_purchased_ok"),
                    () => { PopupManager.ShowPopup(PopupDataModel.GachaPopUp()); },
                    SceneRegistry.PopUpScene);

                PopupManager.ShowPopup(m);
            }

        });
    }
}
