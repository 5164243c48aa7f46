/*
 * Lists the energy store offers in a scrolling table and handles a tap on one. Once online, it
 * copies the offers, drops the ones the user can no longer buy and sorts the rest. When mission
 * energy is zero, an extra first row asks friends for energy. A tap first checks that the energy
 * cap is not exceeded, then checks for enough hard currency, then asks for confirmation before
 * purchasing. Start increments the shared popup id counter and OnDestroy decrements it.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnergyPurchaseController : PopupController 
{
	//CACHED COMPONENTS
	public ScrollableList table;

	protected List<StoreOfferDM> offersDM;

	//ARROWS
	public GameObject leftArrowSprite;
	public GameObject rightArrowSprite;

	bool showAskItem;

	protected override void Start() 
	{
		Singleton<InitializationManager>.instance.ExecuteOnState(InitializationManager.State.OnlineReady, delegate()
		{
			//we need to set depth of table camera depending on popup depth
			table.camera.depth = camera.depth +1;
			// Pairs with the decrement in OnDestroy.
			PopupManager.popupIdCounter++;
			
			// The offers are copied into a new list, so the RemoveAll and Sort below do not change
			// the data model's collection.
			offersDM = new List<StoreOfferDM>(ClientDataModel.current.energyStoreDM.Values);
			
			// Filter out the blocked/bought items
			offersDM.RemoveAll(
				item => item.limitPerUser > 0 && !Singleton<UserProfileManager>.instance.userProfile.HasPurchasesLeft(item)
			);
			
			// Sorts ascending by sortIndex; for indexes 2 and 5 the comparer returns -3, so 2
			// comes first.
			offersDM.Sort(
				(a,b) => { return a.sortIndex - b.sortIndex; }
			);

			// The ask-friends row appears only when energy is exactly zero.
			showAskItem = Singleton<UserProfileManager>.instance.userProfile.missionEnergy == 0;
			
			// With 3 offers and the ask row, the table gets 4 rows, and row 0 is the ask row.
			int numItems = showAskItem ? offersDM.Count + 1 : offersDM.Count;

			table.SetConfigureInstanceDelegate(ConfigureInstance);
			table.ReloadData(numItems);
			
			table.GotoTop();
		});
	}

	protected override void Update()
	{
		base.Update();
		
		// Without a table, both scroll arrows stay hidden.
		if(table != null)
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

	/// <summary>
	/// Maps a table row to its content; with the ask row present, offers shift down by one, so row
	/// 1 shows offersDM[0].
	/// </summary>
	void ConfigureInstance(Transform t, int pos)
	{
		EnergyListItemController controller = t.GetComponent<EnergyListItemController>();

		if(showAskItem)
		{
			if(pos == 0)
			{
				controller.ConfigureAskFriends();
				controller.onClick = OnAskFriends;
			}
			else
			{
				controller.Configure(offersDM[pos-1]);
				controller.onClick = OnItemTapped;
			}
		}
		else
		{
			controller.Configure(offersDM[pos]);
			controller.onClick = OnItemTapped;
		}
	}

	void OnItemTapped(StoreOfferDM offerDM, bool sale)
	{
		// For example, caps of 100 and 20 give 120; holding 110 energy and buying 20 gives 130,
		// which is over the cap, so only a message is shown.
		int maxEnergy = ClientDataModel.current.generalConfigDM.maxPurchasableEnergy + ClientDataModel.current.generalConfigDM.maxAutoRefillEnergy;
		int energyReward = GetEnergyQuantity(offerDM);
		
		// 1. Check the energy limit
		if (Singleton<UserProfileManager>.instance.userProfile.missionEnergy + energyReward > maxEnergy)
		{
			// Show a popup
			string maxEnergyTitle = Singleton<AppLocalization>.instance.Get("MaxEnergy_Title");
			string maxEnergyMsg = string.Format(Singleton<AppLocalization>.instance.Get("MaxEnergy_Msg"), maxEnergy);
			
			PopupManager.ShowPopup(
				PopupDataModel.Ok(
					maxEnergyTitle,
					maxEnergyMsg,
					true,
					SceneRegistry.PopUpScene
					)
				);
		}
		// 2. Check there is enough hard currency
		else if (offerDM.hardCurrencyCost > 0 && Singleton<UserProfileManager>.instance.userProfile.hardCurrentyAmount < offerDM.hardCurrencyCost)
		{
			// Reached only for offers that cost hard currency when the balance is below that cost.
			Singleton<IAPManager>.instance.ShowNotEnoughtHardCurrency();
		}
		// 3. Ask for confirmation and purchase
		else
		{
			// The purchase runs only after the user confirms. An Error result shows an error
			// popup. RelicLimit offers a jump to the relic inventory. Any other result is
			// reported, closes this popup and shows a success message.
			System.Action onConfirm = delegate()
			{
				Singleton<IAPManager>.instance.PurchaseItem(offerDM, sale, (result) => 
				{ 
					if (result == IAPManager.Result.Error)
					{
						PopupManager.ShowPopup(
							PopupDataModel.Ok(
				              				Singleton<AppLocalization>.instance.Get("UI_PurchaseErrorTitle"), 
				              				Singleton<AppLocalization>.instance.Get("UI_PurchaseErrorDescription"),
				              				SceneRegistry.PopUpScene
				              			)
						              );
					}
					else if (result == IAPManager.Result.RelicLimit)
					{
						PopupManager.ShowPopup(
							PopupDataModel.CancelOk(
								"MaxRelics_PurchaseTitle",
								"MaxRelics_PurchaseMsg",
								() =>
								{
									// Closes this popup before pushing the relic inventory scene.
									PopupManager.DestroyPopup(model);
									SceneTransitionManager.PushToScene(SceneRegistry.RelicInventoryScene);
								},
								null,
								SceneRegistry.PopUpScene
							)
						);
					}
					else
					{
						Reporting.BuyItem(offerDM, ReportingUtils.BuyItemType.LIFE);
						
						PopupManager.DestroyPopup(model);
						
						PopupManager.ShowPopup(
							PopupDataModel.Ok(
				              				Singleton<AppLocalization>.instance.Get("UI_PurchaseSuccessTitle"), 
				              				Singleton<AppLocalization>.instance.Get("UI_PurchaseSuccessDescription"),
				              				SceneRegistry.PopUpScene
				              			)
						              );
					}
				});
			};

			base.AskForPurchaseConfirmation(offerDM.name.ToUpper(), offerDM.name, onConfirm, null);
		}
	}

	/// <summary>
	/// Returns the amount of the first currency reward for playing energy. It returns 0 when the
	/// reward set or its items are missing, so the cap check then only compares current energy.
	/// </summary>
	int GetEnergyQuantity(StoreOfferDM offerDM)
	{
		RewardSetDM rewardSetDM = ClientDataModel.current.storeRewardsDM.TryGetValue(offerDM.rewardSetId);
		
		if(rewardSetDM != null && rewardSetDM.rewardItems != null)
		{
			foreach(RewardItem rewardItem in rewardSetDM.rewardItems)
			{
				if(rewardItem.rewardType == RewardType.CURRENCY && rewardItem.rewardId == KnownCurrency.playingEnergy.ToString())
				{
					return rewardItem.rewardAmount;
				}
			}
		}

		return 0;
	}

	/// <summary>
	/// Closes this popup and opens the ask popup. A user not logged in with Facebook is synced
	/// first, and nothing happens if the sync reports an error.
	/// </summary>
	void OnAskFriends(StoreOfferDM offerDM, bool sale)
	{
		System.Action callback = () =>
		{
			OnLeftButton();
			PopupManager.ShowPopup(PopupDataModel.AskAndSendLivesPopUp(AskAndSendLivesPopUpController.RequestActionType.Ask, AskAndSendLivesPopUpController.ItemType.Energy, null, null));
		};

		if(Singleton<UserProfileManager>.instance.userProfile.IsLoggedWithFacebook)
		{
			callback();
		}
		else
		{
			Singleton<FacebookManager>.instance.SyncSocialAccount(true, (error) => {
				if(error)
				{
					return;
				}
				callback();
			});
		}
	}
	
	void OnDestroy()
	{
		//now we set back popup id counter
		PopupManager.popupIdCounter--;
	}
}
