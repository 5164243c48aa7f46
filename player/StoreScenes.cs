using UnityEngine;
using static SceneParts;

/// <summary>
/// What the store's scenes hold besides the controller's own references, added to a scene's root
/// as it loads: the rows of their lists (prefabs under the scene's inactive "prefabs" object, so
/// their scripts do not run until Instantiate copies them), each row's buy button, and the soft
/// currency counter, energy indicator and event tickets counter of the boosters screen, whose
/// clicks open the credits, energy and tickets stores.
/// </summary>
public static class StoreScenes
{
	/// <summary>Adds what the scene's file holds; scenes of other areas get nothing.</summary>
	public static void AddContents(SceneRegistry scene, GameObject root, MonoBehaviour controller)
	{
		switch (scene)
		{
			case SceneRegistry.GachaPopUpScene:
				// A row per hero box: it loads the box's art (the box with its prices and its click).
				// The list's collider takes the drags over the rows.
				ScrollableList boxes = ((GachaPopUpController)controller).table;
				boxes.gameObject.AddComponent<BoxCollider>();
				GameObject row = boxes.listItemPrefab.gameObject;
				row.AddComponent<PrefabProxy>();
				Rows<GachaPopUpListItemController>(root, row, "HeroBoxRow");
				break;
			case SceneRegistry.GachaCurrencyOptionsPopUpScene:
				// Each side's price, on its button (hidden with it when the side has no currency).
				GachaCurrencyOptionsPopUpController options = (GachaCurrencyOptionsPopUpController)controller;
				options.leftPriceLabel.transform.parent = options.leftButton.transform;
				options.rightPriceLabel.transform.parent = options.rightButton.transform;
				options.leftPriceLabel.text = "{0}";
				options.rightPriceLabel.text = "{0}";
				break;
			case SceneRegistry.SoftCurrencyPurchasePopUpScene:
				Offers<SoftCurrencyListItemController>(root, ((SoftCurrencyPurchaseController)controller).table);
				break;
			case SceneRegistry.EnergyPurchasePopUpScene:
				Offers<EnergyListItemController>(root, ((EnergyPurchaseController)controller).table);
				break;
			case SceneRegistry.EventCurrencyPurchasePopUpScene:
				Offers<EventCurrencyListItemController>(root, ((EventCurrencyPurchaseController)controller).table);
				break;
			case SceneRegistry.HardCurrencyPurchasePopUpScene:
				Offers<HardCurrencyListItemController>(root, ((HardCurrencyPurchaseController)controller).table);
				break;
			case SceneRegistry.FirstTimePurchasePopup:
				// Each offer's click buys it.
				FirstTimePurchasePopupController firstPurchase = (FirstTimePurchasePopupController)controller;
				foreach (FTUPofferItemController item in new[] { firstPurchase.offerItem1, firstPurchase.offerItem2, firstPurchase.offerItem3 })
				{
					Wire(item.gameObject, item, "OnBuyClick");
				}
				break;
			case SceneRegistry.PreBattleShopPopUpScene:
				Offers<ConsumableShopListItem>(root, ((PreBattleShopPopUpController)controller).table);
				break;
			case SceneRegistry.PreBattleThirdScene:
				Transform counter = root.transform.Find("softCurrency");
				if (counter != null)
				{
					Wire(counter.gameObject, counter.GetComponent<SoftCurrencyAmountController>(), "OnSoftCurrencyClicked");
				}
				// The energy indicator: a sprite per point up to the refill cap, each with the animator that plays as
				// its point comes and goes (animator 0, the indicator's own, as energy is bought), the timer to
				// the next point in its container; its click opens the energy store.
				EnergyIndicatorController energy = ((PreBattleThirdController)controller).energyIndicator;
				int points = ClientDataModel.current.generalConfigDM.maxAutoRefillEnergy;
				energy.normalLimitSprites = new GameObject[points];
				energy.animators = new Animator[points + 1];
				energy.animators[0] = energy.gameObject.GetComponent<Animator>() ?? energy.gameObject.AddComponent<Animator>();
				for (int i = 0; i < points; i++)
				{
					energy.normalLimitSprites[i] = new GameObject("energy" + (i + 1));
					energy.normalLimitSprites[i].transform.parent = energy.normalLimitContainer.transform;
					energy.animators[i + 1] = energy.normalLimitSprites[i].AddComponent<Animator>();
				}
				energy.spendAnimatorTrigger = "Spend";
				energy.animatorIdleState = Idle;
				foreach (Animator point in energy.animators)
				{
					point.runtimeAnimatorController = Panel(energy.spendAnimatorTrigger);
				}
				energy.timer.transform.parent = energy.timerContainer.transform;
				// The energy over the refill cap, in the container shown above the cap.
				energy.overLimitLabel.transform.parent = energy.overLimitContainer.transform;
				energy.overLimitLabel.text = "+{0}";
				Wire(energy.gameObject, energy, "OnButtonClick");
				// The event tickets counter's click opens the tickets store.
				EventCurrencyAmountController tickets = ((PreBattleThirdController)controller).eventCurrencyAmountController;
				Wire(tickets.gameObject, tickets, "OnEventCurrencyClicked");
				break;
		}
	}

	/// <summary>A store list's offer row, bought with its purchase button.</summary>
	private static void Offers<T>(GameObject root, ScrollableList list) where T : SoftCurrencyListItemController
	{
		T offer = Rows<T>(root, list.listItemPrefab.gameObject, "OfferItem");
		Wire(offer.purchaseOfferButton.gameObject, offer, "OnItemClick");
	}

	// ---- Building blocks ----

	/// <summary>
	/// Makes a list's row placeholder its row prefab: named, under the scene's inactive prefab
	/// holder, with the row's script as the scene holds it.
	/// </summary>
	private static T Rows<T>(GameObject root, GameObject prefab, string name) where T : Component
	{
		Transform holder = root.transform.Find("prefabs");
		if (holder == null)
		{
			holder = new GameObject("prefabs").transform;
			holder.parent = root.transform;
		}
		holder.gameObject.SetActive(false);
		prefab.name = name;
		prefab.transform.parent = holder;
		return (T)EngineHost.AddFilledComponent(prefab, typeof(T));
	}
}
