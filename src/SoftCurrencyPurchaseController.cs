/*
 * Popup that lists soft currency store offers. After OnlineReady, Start copies the offers, removes
 * limited ones the user can no longer buy, sorts them by sortIndex and loads them into the table.
 * Tapping a row checks the hard currency balance and asks for confirmation. It then runs the
 * purchase and shows an error, relic-limit or success popup. Update keeps the scroll arrows in
 * step with the table position, and popupIdCounter is raised in Start's callback and lowered in
 * OnDestroy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SoftCurrencyPurchaseController : PopupController
{
	public ScrollableList table;
	protected List<StoreOfferDM> offersDM;

	public GameObject leftArrowSprite;
	public GameObject rightArrowSprite;
	
	//
	//	METHODS
	//	==========================================================================================

	protected override void Start()
	{		
		Singleton<InitializationManager>.instance.ExecuteOnState(InitializationManager.State.OnlineReady, () => 
		{
			// The table's camera draws one depth above the popup's camera, so the list renders on
			// top of it.
			table.camera.depth = this.camera.depth + 1;

			PopupManager.popupIdCounter++;

			// Offers with limitPerUser of 0 or less count as unlimited and are never removed by
			// the next step.
			offersDM = new List<StoreOfferDM>(ClientDataModel.current.softCurrencyStoreDM.Values);

			// remove items that have no purchases left
			offersDM.RemoveAll((item)=>( item.limitPerUser > 0 && !Singleton<UserProfileManager>.instance.userProfile.HasPurchasesLeft(item) ));
			
			// Sort sale offers
			offersDM.Sort((a,b) => 
			{
				// Ascending by sortIndex: when a has 2 and b has 5, the result is -3, so a comes
				// first.
				return a.sortIndex - b.sortIndex; 
			});

			table.SetConfigureInstanceDelegate(ConfigureInstance);
			table.ReloadData(offersDM.Count);

			table.GotoTop();
		});
	}

	protected override void Update()
	{
		base.Update();
		if (table != null) {
			// Each arrow is shown only while the list can still scroll further in its direction.
			leftArrowSprite.SetActive(!table.IsOnBeginningPosition());
			rightArrowSprite.SetActive(!table.IsOnEndPosition());
		} else {
			leftArrowSprite.SetActive(false);
			rightArrowSprite.SetActive(false);
		}
	}

	private void ConfigureInstance(Transform t, int pos)
	{
		// Configure
		SoftCurrencyListItemController item = t.GetComponent<SoftCurrencyListItemController>();
		item.Configure(offersDM[pos]);
		item.onClick = OnItemTapped;
	}

	private void OnItemTapped(StoreOfferDM offerDM, bool sale)
	{
		// When the cost exceeds the balance, e.g. a cost of 50 against a balance of 30, the
		// not-enough popup is shown and no purchase starts. A cost of 0 skips the check.
		if(offerDM.hardCurrencyCost > 0 &&
		   Singleton<UserProfileManager>.instance.userProfile.hardCurrentyAmount < offerDM.hardCurrencyCost)
		{
			Singleton<IAPManager>.instance.ShowNotEnoughtHardCurrency();
			return;
		}

		// The purchase is wrapped in this action so that it runs only when the confirmation
		// accepts it.
		Action action = delegate {
			Singleton<IAPManager>.instance.PurchaseItem(offerDM, sale, (result) => {
				if(result == IAPManager.Result.Error)
				{
					PopupManager.ShowPopup(PopupDataModel.Ok(Singleton<AppLocalization>.instance.Get("UI_PurchaseErrorTitle"), 
					                                         Singleton<AppLocalization>.instance.Get("UI_PurchaseErrorDescription"),
					                                         SceneRegistry.PopUpScene));
				}
				else if(result == IAPManager.Result.RelicLimit)
				{
					PopupManager.ShowPopup(PopupDataModel.CancelOk("MaxRelics_PurchaseTitle", 
					                                               "MaxRelics_PurchaseMsg", () => 
					                                       {
																	OnLeftButton();
																	SceneTransitionManager.PushToScene(SceneRegistry.RelicInventoryScene);
					                                       }, null, SceneRegistry.PopUpScene));
				}
				else
				{

					// Report
					Reporting.BuyItem(offerDM, ReportingUtils.BuyItemType.SOFT_CURRENCY);
					
					OnLeftButton();

					// Show success popup
					PopupManager.ShowPopup(PopupDataModel.Ok(Singleton<AppLocalization>.instance.Get("UI_PurchaseSuccessTitle"), 
							Singleton<AppLocalization>.instance.Get("UI_PurchaseSuccessDescription"),
							SceneRegistry.PopUpScene));
				}
			});
		};

		AskForPurchaseConfirmation(offerDM.name.ToUpper(), offerDM.name, action, null);
	}

	private void OnDestroy()
	{
		PopupManager.popupIdCounter--;
	}
}
