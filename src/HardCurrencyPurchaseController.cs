/*
 * Popup that lists the platform's hard-currency items and buys one. Once the app is online it
 * fetches the items, keeps only those known to the client model, orders them by sortIndex and lets
 * the scrollable table configure a HardCurrencyListItemController for each row. A tapped row
 * starts a purchase coroutine that waits for the platform callback, refreshes the hard-currency
 * balance on success and then closes the popup. Both flows share isLoading, which makes
 * OnLeftButton ignore close requests while a request is pending.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HardCurrencyPurchaseController : PopupController {
    public ScrollableList table;

    protected List<Mobage.ItemData> items;
    public GameObject leftArrowSprite;
    public GameObject rightArrowSprite;

    /// <summary>
    /// Starts true so the popup cannot be closed before the item list has loaded.
    /// </summary>
    private bool isLoading = true;

    protected override void Start() {
        // We want to do this a little later
        Singleton<InitializationManager>.instance.ExecuteOnState(InitializationManager.State.OnlineReady, delegate(){
            // Set appropriate layers in scrollable list
            table.camera.depth = base.camera.depth + 1;
            
            // Paired with the decrement in OnDestroy.
            PopupManager.popupIdCounter++;

            int loadingPopUpId = LoadingPopupManager.ShowLoadingPopup(0, LoadingParams.Small);

            Mobage.SocialService.getASCItems(
                (Mobage.SimpleAPIStatus status, Mobage.Error error, List<Mobage.ItemData> _items) => {

                    // Rebuilt on every response, so an error leaves an empty list rather than rows
                    // from an earlier fetch.
                    items = new List<Mobage.ItemData>();


                    if(status != Mobage.SimpleAPIStatus.SimpleAPIStatusError && error == null)
                    {
                        // Only sync what we have in client model. Purge the others
                        foreach(Mobage.ItemData itemData in _items)
                        {
                            if(ClientDataModel.current.hardCurrencyStoreDM.ContainsKey(itemData.itemId))
                            {
                                items.Add(itemData);
                            }
                        }

                        // Sort by the offer's sort index
                        items.Sort( ( Mobage.ItemData a, Mobage.ItemData b) => {
                            HardCurrencyOfferDM hca;
                            ClientDataModel.current.hardCurrencyStoreDM.TryGetValue(a.itemId, out hca);

                            HardCurrencyOfferDM hcb;
                            ClientDataModel.current.hardCurrencyStoreDM.TryGetValue(b.itemId, out hcb);

                            if(hca == null && hcb == null) return 0;
                            // Items without an offer sort first; after the filter above every item
                            // has one, so these branches only guard the lookup.
                            if(hca == null) return -1;
                            if(hcb == null) return 1;


                            // Ascending sortIndex: indexes 3 and 1 give 2, so the item with index
                            // 1 comes first.
                            return hca.sortIndex - hcb.sortIndex;
                        });

                        table.SetConfigureInstanceDelegate(ConfigureInstance);
                        table.ReloadData(items.Count);
                        table.GotoTop();
                    }
                    else
                    {
                        // Cleared before the error popup is shown so that its button, wired to
                        // OnLeftButton, can actually close this popup.
                        isLoading = false;
                        LoadingPopupManager.ClearLoadingPopup(loadingPopUpId);

                        PopupManager.ShowPopup(PopupDataModel.NetworkErrorNonFatal(OnLeftButton));

                        return;
                    }

                    LoadingPopupManager.ClearLoadingPopup(loadingPopUpId);
                    isLoading = false;
                }
            );      
        });

        
    }

    protected override void Update()
    {
        base.Update();

        if (table != null)
        {
            leftArrowSprite.SetActive(!table.IsOnBeginningPosition());
            rightArrowSprite.SetActive(!table.IsOnEndPosition());
        }
        else
        {
            leftArrowSprite.SetActive(false);
            rightArrowSprite.SetActive(false);
        }
    }
    
    void ConfigureInstance(Transform t, int pos) {
        HardCurrencyListItemController itemController = t.GetComponent<HardCurrencyListItemController>();

        // pos is the row index the table asks for; it ranges over the count passed to ReloadData.
        itemController.ConfigureWithAction( items[pos], OnItemTapped );


    }

    void OnItemTapped(Mobage.ItemData itemData)
    {
        // With the flag off, only an informational popup appears and no purchase starts.
        if(!ClientDataModel.current.generalConfigDM.enableAndroidMonetization)
        {
            string title = Singleton<AppLocalization>.instance.Get("MonetizationNotEnableAndroid_Title");
            string message = Singleton<AppLocalization>.instance.Get("MonetizationNotEnableAndroid_Msg");
            PopupManager.ShowPopup(PopupDataModel.Ok(title, message, true, SceneRegistry.PopUpScene));
            return;
        }

        StartCoroutine( OnItemTappedCoroutine( itemData ));
    }

    IEnumerator OnItemTappedCoroutine(Mobage.ItemData itemData)
    {
        isLoading = true;

        int loadingPopupId = LoadingPopupManager.ShowLoadingPopup(0, LoadingParams.Small);

        bool ready                      = false;
        Mobage.Error        mobageError         = null;
        // Starts as cancel, so a purchase counts as a success only when the callback reports
        // success with no error.
        Mobage.CancelableAPIStatus  mobageStatus    = Mobage.CancelableAPIStatus.CancelableAPIStatusCancel;
        
        Mobage.SocialService.purchaseASCItem( itemData, (status, error) => {
                mobageStatus    = status;
                mobageError     = error;
                ready           = true;
            });

        // Polls once per frame until the purchase callback sets ready.
        while(!ready)
        {
            yield return null;
        }

        bool purchaseSuccess = (mobageError == null) && (mobageStatus == Mobage.CancelableAPIStatus.CancelableAPIStatusSuccess); 

        // Update hard currency if purchase was successful
        if(purchaseSuccess)
        {
            // The balance refresh finishes before the loading popup is cleared, so the profile
            // holds the new amount before the user can act again.
            yield return StartCoroutine(Singleton<IAPManager>.instance.UpdateHardCurrency());
        }  

        LoadingPopupManager.ClearLoadingPopup(loadingPopupId);

        // Must be false before OnLeftButton below, which otherwise returns without closing.
        isLoading = false;

        if (purchaseSuccess)
        {
            Reporting.BuyCredits(itemData);
            
            OnLeftButton();
        }
    }

    public override void OnLeftButton()
    {
        // Ignores close requests while items load, while a purchase runs, or while any loading
        // popup blocks input.
        if(isLoading || LoadingPopupManager.ShouldBlockInput) return;

        base.OnLeftButton();
    }

    void OnDestroy ()
    {
        PopupManager.popupIdCounter--;
    }

}
