using UnityEngine;

/// <summary>
/// What the store's scenes hold besides the controller's own references, added to a scene's root
/// as it loads: the rows of their lists (prefabs under the scene's inactive "prefabs" object, so
/// their scripts do not run until Instantiate copies them), each row's buy button, and the soft
/// currency counter of the boosters screen, whose click opens the credits store.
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
			case SceneRegistry.PreBattleThirdScene:
				Transform counter = root.transform.Find("softCurrency");
				if (counter != null)
				{
					Wire(counter.gameObject, counter.GetComponent<SoftCurrencyAmountController>(), "OnSoftCurrencyClicked");
				}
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

	/// <summary>A button on the object whose click calls the script's handler.</summary>
	private static void Wire(GameObject go, MonoBehaviour target, string handler)
	{
		UIButton button = go.GetComponent<UIButton>() ?? go.AddComponent<UIButton>();
		button.onClick.Add(new EventDelegate(target, handler));
	}
}
