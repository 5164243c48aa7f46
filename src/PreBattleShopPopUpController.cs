/*
 * Popup listing the store offers for one consumable. Setup waits for the online state, reads the
 * popup model (consumable id and purchase callback), filters and sorts the offers, and feeds them
 * to a scrollable list, sometimes with an ask-friends row first. Tapping an offer asks for
 * confirmation and then buys it. On success this popup closes and a success popup opens, whose OK
 * passes the consumable id to the purchase callback. Configure and OnDestroy pair an increment and
 * a decrement of PopupManager.popupIdCounter.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class PreBattleShopPopUpController : PopupController
{
    public ScrollableList table;
    public UILabel currentlyOwned;
    public GameObject currenciesContainer;
    public GameObject leftArrowSprite;
    public GameObject rightArrowSprite;

    public SimplePopUpLauncher popUpLauncher;

    /// <summary>
    /// Read from PopupManager.CurrentPopupDM. purchaseCallback receives consumableToBuy after a
    /// successful purchase or a completed ask-friends request.
    /// </summary>
    new public class Model : PopupDataModel
    {
        public string consumableToBuy;
        
        public Action<string> purchaseCallback;
    }

    private Model popupModel;

    StoreOfferDM[] offersDM     = null;

    /// <summary>
    /// When true, list row 0 is the ask-friends row and every offer moves down by one row.
    /// </summary>
    private bool showAskItem;

    // Use this for initialization
    protected override void Start()
    {
        Singleton<InitializationManager>.instance.ExecuteOnState(InitializationManager.State.OnlineReady, Configure);
    }

    void Configure()
    {       
        // Keeps the list's camera drawn just above the popup camera.
        table.camera.depth = camera.depth + 1;
        PopupManager.popupIdCounter = PopupManager.popupIdCounter + 1;
        popupModel = PopupManager.CurrentPopupDM as Model;
        if (popupModel == null)
        {
            // Falls back to an empty model so the rest of setup still runs; purchaseCallback is
            // then null.
            popupModel = new Model() { consumableToBuy = string.Empty };
        }

        currenciesContainer.SetActive(true);

        string consumableDMId = popupModel.consumableToBuy;

        ConsumableDM consumableDM = null;
        ClientDataModel.current.consumablesDM.TryGetValue(consumableDMId, out consumableDM);
        if (consumableDM != null)
        {
            // A storeIndex of 4 swaps the help popup keys and, when none are owned, also turns on
            // the ask-friends row below.
            if (consumableDM.storeIndex == 4)
            {
                popUpLauncher.getItemsHelpKeys.titleKey = "Info_Other_Way_To_Get_Reinforcment_Title";
                popUpLauncher.getItemsHelpKeys.msgKey = "Info_Other_Way_To_Get_Reinforcment_Msg";
            }            
        }        

        currentlyOwned.SetLocalizationParameters(consumableDM != null ? consumableDM.quantity : 0);

        offersDM = new StoreOfferDM[0];
        ClientDataModel.current.consumablesStoreItems.TryGetValue(consumableDMId, out offersDM);
        // The null check covers a lookup that leaves offersDM null.
        if (offersDM == null)
        {
            offersDM = new StoreOfferDM[0];
        }

        //Remove offers that are no more available depending on maximum purchases, yays!
        List<StoreOfferDM> offerQuery = new List<StoreOfferDM>(offersDM);
        // Only offers with a positive limitPerUser can be dropped, and only once the user has no
        // purchases left. The remaining offers are ordered by ascending sortIndex.
        offerQuery.RemoveAll(offer => { return offer.limitPerUser > 0 && !Singleton<UserProfileManager>.instance.userProfile.HasPurchasesLeft(offer); });
        offerQuery.Sort((a,b) => a.sortIndex - b.sortIndex);
        offersDM = offerQuery.ToArray();

        showAskItem = ((consumableDM != null) && (consumableDM.storeIndex == 4)) && (consumableDM.quantity == 0);

        // Example: 3 offers plus the ask row give 4 rows; row 0 is ask-friends and row 2 shows
        // offersDM[1].
        int count = (showAskItem == false) ? offersDM.Length : offersDM.Length + 1;
        
        table.SetConfigureInstanceDelegate(ConfigureInstance);
        table.ReloadData(count);
        table.GotoTop();
    }

    protected override void Update()
    {
        base.Update();

        if (table != null)
        {
            // The arrows show whether more rows lie before or after the visible range.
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
    /// Called by the list for each row position. The index shift here must match the count computed
    /// in Configure.
    /// </summary>
    void ConfigureInstance(Transform t, int pos)
    {
        ConsumableShopListItem listItem = t.GetComponent<ConsumableShopListItem>();
        if (showAskItem == true)
        {
            if (pos == 0)
            {
                listItem.ConfigureAskFriends();
                listItem.onClick = OnAskFriends;
            }
            else
            {
                listItem.Configure(offersDM[pos - 1]);
                listItem.onClick = OnItemTapped;
            }
        }
        else
        {
            listItem.Configure(offersDM[pos]);
            listItem.onClick = OnItemTapped;
        }
    }

    void OnItemTapped(StoreOfferDM offerDM, bool sale)
    {
        // The purchase runs only after the player confirms in AskForPurchaseConfirmation.
        Action action = delegate
        {
            Singleton<IAPManager>.instance.PurchaseItem(offerDM, sale, (result) =>
               {
                  if (result == IAPManager.Result.Error)
                  {
                      PopupManager.ShowPopup(PopupDataModel.Ok(Singleton<AppLocalization>.instance.Get("UI_PurchaseErrorTitle"), Singleton<AppLocalization>.instance.Get("UI_PurchaseErrorDescription"), SceneRegistry.PopUpScene));
                  }
                  else if (result == IAPManager.Result.RelicLimit)
                  {
                      // Hitting the relic limit offers to close this popup and open the relic
                      // inventory.
                      PopupManager.ShowPopup(PopupDataModel.CancelOk("MaxRelics_PurchaseTitle", "MaxRelics_PurchaseMsg", () =>
                      {
                          PopupManager.DestroyPopup(model);
                          SceneTransitionManager.PushToScene(SceneRegistry.RelicInventoryScene);
                      }, null, SceneRegistry.PopUpScene));
                  }
                  else
                  {
                      // Success path: report the buy, close this popup, then show a success popup
                      // whose OK runs the purchase callback with the consumable id.
                      Reporting.BuyItem(offerDM, ReportingUtils.BuyItemType.BOOSTER);

                      Action cb = () =>
                                    {
                                        if (popupModel.purchaseCallback != null) popupModel.purchaseCallback(popupModel.consumableToBuy);
                                    };
                      PopupManager.DestroyPopup(model);

                      PopupManager.ShowPopup(PopupDataModel.Ok(Singleton<AppLocalization>.instance.Get("UI_PurchaseSuccessTitle"),
                                                                  Singleton<AppLocalization>.instance.Get("UI_PurchaseSuccessDescription"),
                                                                  cb,
                                                                  SceneRegistry.PopUpScene));
                  }
               });
        };

        AskForPurchaseConfirmation(offerDM.name.ToUpper(), offerDM.description, action, null);
    }

    void OnAskFriends(StoreOfferDM offerDM, bool sale)
    {
        // The ask request opens only after this popup is dismissed. Its confirm action hands the
        // consumable id to the original purchase callback.
        Action callback = () => 
        {
            string cons = popupModel.consumableToBuy;
            Action<string> purchaseCb = popupModel.purchaseCallback;

            Action cancel = popupModel.leftAction;    // clon cancelAction since will be destroyed and lost after OnDismissButton call

            OnDismissButton();

            //Open ask out popup
            PopupManager.ShowPopup(PopupDataModel.AskAndSendLivesPopUp(
                        AskAndSendLivesPopUpController.RequestActionType.Ask, 
                        AskAndSendLivesPopUpController.ItemType.Reinforcements,
                        () => 
                        {                                            
                            if (purchaseCb != null)
                            {
                                purchaseCb(cons);
                            }
                        }, 
                        cancel));
        };
        
        // Players not logged in with Facebook are first asked to sync the account; if that returns
        // an error, nothing opens.
        if (Singleton<UserProfileManager>.instance.userProfile.IsLoggedWithFacebook) 
        {
            callback();
            return;
        }
        else
        {
            Singleton<FacebookManager>.instance.SyncSocialAccount(true, (bool error) => 
            {
                if (error) return;
                
                callback();
            });
            return;
        }
    }
    protected void OnDestroy()
    {
        // Balances the increment made in Configure.
        PopupManager.popupIdCounter = PopupManager.popupIdCounter - 1;
    }    
}
