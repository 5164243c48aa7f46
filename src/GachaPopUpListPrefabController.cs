/*
 * Drives one gacha offer row: it picks which currency alternatives to show as main and secondary
 * prices, fills the price, sale and purchases-left UI, and loads currency icons into proxy
 * objects. Configure resets the row, chooses the alternatives and calls ConfigurePrice for each
 * visible price, which starts a ChangeCurrencyIcon coroutine. The row's animator stays disabled
 * until every slot in iconsReady is marked loaded. The chosen alternatives are exposed so the
 * click callback can decide how to purchase.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GachaPopUpListPrefabController : MonoBehaviour 
{
	[System.Serializable]
	public struct PriceObject
	{
		public GameObject	container;
		public GameObject	currencyProxy;
		public UILabel[] 	priceLabels;

		public bool			hasSaleUI;
		public GameObject	noSaleContainer;
		public GameObject	saleContainer;
		public GameObject	saleCurrencyProxy;
		public UILabel		saleLabel;
		public UILabel 		saveLabel;
	}

	public Animator	animator;
	public UIButton gachaButton;
	public UIDragCamera dragCamera;
	public GameObject emptyGachaContainer;
	public GameObject saleContainer;
	public GameObject purchasesLeftContainer;
	public UILabel purchasesLeftLabel;
	public Vector2 iconSize;
	public PriceObject mainPriceObject;
	public PriceObject secondaryPriceObject;
	public GameObject priceCurtain;
	public GameObject specialCurrencyContainer;
	public GameObject specialCurrencyProxy;
	public UILabel specialCurrencyAmountLabel;
	public Vector2 specialCurrencyIconSize;
	public System.Action<GachaPopUpListPrefabController> onClickAction;

	private GachaOfferDM _gachaDM;
	private CurrencyAlternativeDM _mainAlternative;
	private CurrencyAlternativeDM _secondaryAlternative;
	private bool[] iconsReady;

	public GachaOfferDM 			gachaDM { get { return _gachaDM; } }
	public CurrencyAlternativeDM 	mainAlternative { get { return _mainAlternative; } }
	public CurrencyAlternativeDM 	secondaryAlternative { get { return _secondaryAlternative; } }

	public void Configure(GachaOfferDM g, Dictionary<string, string[]> availableGachas, UIDraggableCamera draggableCamera)
	{
		_gachaDM = g;
		dragCamera.draggableCamera = draggableCamera;
		// Recreated on each Configure: slot 0 is the main price icon and slot 1 the secondary.
		iconsReady = new bool[2];

		animator.enabled = false;
		priceCurtain.SetActive(true);

		saleContainer.SetActive(false);

		var availableList = availableGachas.TryGetValue(gachaDM.sKU);

		draggableCamera.collider.enabled = false; //fix for gachaButton changing isEnabled with every Configure resulting on OnMouseEnter not working properly
		// The button is enabled only when the availability list for this offer's SKU exists and
		// has at least one entry.
		gachaButton.isEnabled = availableList != null && availableList.Length > 0;
		draggableCamera.collider.enabled = true;

		emptyGachaContainer.SetActive(!gachaButton.isEnabled);

		var purchaseDM = Singleton<UserProfileManager>.instance.userProfile.purchases.TryGetValue(gachaDM.sKU);
		// Remaining purchases are the per-user limit minus the recorded purchase amount, or the
		// full limit when there is no record. For example, limit 3 with 1 bought shows 2, and the
		// container hides at zero or below.
		var purchasesLeft = gachaDM.limitPerUser - (purchaseDM != null ? purchaseDM.amount : 0);
		purchasesLeftContainer.SetActive(purchasesLeft > 0);
		purchasesLeftLabel.SetLocalizationParameters(new object[] { purchasesLeft });

		_mainAlternative = null;
		_secondaryAlternative = null;
		if (gachaDM.currencyAlternatives == null || gachaDM.currencyAlternatives.Length == 0)
		{
			Log.Warning("Undefined currencies: GachaOfferDM sku: " + gachaDM.sKU);
		}
		else if (gachaDM.currencyAlternatives.Length == 1)
		{
			_mainAlternative = gachaDM.currencyAlternatives[0];
		}
		else
		{
			// With two or more alternatives, only the first two are ever used.
			if(string.IsNullOrEmpty(gachaDM.saleCurrencyId))
			{
				//first element is always soft currency with no sales
				_mainAlternative = gachaDM.currencyAlternatives[1];
				_secondaryAlternative = gachaDM.currencyAlternatives[0];

			}
			else
			{
				// During a sale the main price is the first alternative if it is in sale,
				// otherwise the second. The secondary is the other of the two, since (index+1)%2
				// maps 0 to 1 and 1 to 0.
				var index = 0;
				_mainAlternative = gachaDM.currencyAlternatives[index];
				if (!gachaDM.IsInSale(_mainAlternative.currencyId))
				{
					_mainAlternative = gachaDM.currencyAlternatives[++index];
				}
				_secondaryAlternative = gachaDM.currencyAlternatives[(index+1)%2];
			}
		}

		// A secondary alternative that fails CheckEnoughCurrency is dropped, leaving the row with
		// a single price.
		if (secondaryAlternative != null && !gachaDM.CheckEnoughCurrency(secondaryAlternative))
		{
			_secondaryAlternative = null;
		}

		bool showMainObject = mainAlternative != null;
		bool showSecondaryObject = secondaryAlternative != null;

		mainPriceObject.container.SetActive(showMainObject);
		secondaryPriceObject.container.SetActive(showSecondaryObject);
		priceCurtain.SetActive(showMainObject && showSecondaryObject);

		if (showMainObject) ConfigurePrice(mainPriceObject, mainAlternative);
		if (showSecondaryObject) ConfigurePrice(secondaryPriceObject, secondaryAlternative);

		var specialAmount = Singleton<UserProfileManager>.instance.userProfile.currencies.TryGetValue(gachaDM.specialCurrencyId);
		// The special currency shows only when the offer asks for it and the player holds a
		// positive amount. Its icon coroutine passes no slot, so it never marks iconsReady.
		bool showSpecial = gachaDM.showSpecialCurrency && specialAmount > 0;
		specialCurrencyContainer.SetActive(showSpecial);
		if (showSpecial)
		{
			specialCurrencyAmountLabel.text = specialAmount.ToString();
			StartCoroutine(ChangeCurrencyIcon(specialCurrencyProxy, gachaDM.specialCurrencyId, specialCurrencyIconSize));
		}
	}

	private void ConfigurePrice(PriceObject priceObject, CurrencyAlternativeDM alt)
	{
		// Regular price labels always show the full amount, even when a sale price is shown as
		// well.
		foreach(var priceLabel in priceObject.priceLabels)
		{
			priceLabel.text = alt.amount.ToString();
		}

		bool inSale = gachaDM.IsInSale(alt.currencyId);
		if (inSale)
		{
			// The row-wide sale marker is only switched on here after Configure switched it off,
			// so it ends up on when either price is in sale.
			saleContainer.SetActive(true);
		}
		if (priceObject.hasSaleUI)
		{
			priceObject.noSaleContainer.SetActive(!inSale);
			priceObject.saleContainer.SetActive(inSale);
			priceObject.saleLabel.text = alt.saleAmount.ToString();
			// The percentage is the difference over the sale amount, rounded up: amount 100 and
			// sale 80 give ceil(100*20/80) = 25.
			priceObject.saveLabel.SetLocalizationParameters(new object[] { Extensions.CeilToInt(100f * (alt.amount - alt.saleAmount) / (1f * alt.saleAmount)) });
		}

		var curProxyObj = (inSale && priceObject.hasSaleUI) ? priceObject.saleCurrencyProxy : priceObject.currencyProxy;
		// The slot is found by comparing containers: the main price uses 0, anything else uses 1.
		var index = priceObject.container == mainPriceObject.container ? 0 : 1;
		StartCoroutine(ChangeCurrencyIcon(curProxyObj, alt.currencyId, iconSize, index));
	}

	private IEnumerator ChangeCurrencyIcon(GameObject currencyProxy, string currencyId, Vector2 size, int ready = -1)
	{
		// Each call adds a new CurrencyProxy component to the target object.
		var proxy = currencyProxy.AddComponent<CurrencyProxy>();
		
		yield return StartCoroutine(proxy.ChangeAssetCoroutine(currencyId));
		if (proxy.Prefab != null)
		{
			var widget = proxy.Prefab.GetComponent<UIWidget>();
			if (widget != null)
			{
				widget.width = Mathf.RoundToInt(size.x);
				widget.height = Mathf.RoundToInt(size.y);
				proxy.Prefab.transform.localScale = Vector3.one;
			}
		}

		// Only calls given a slot mark it. Any call that finds an unset slot exits through yield
		// break, and whichever call finds every slot set enables the animator.
		if (ready > -1)
		{
			iconsReady[ready] = true;
		}

		foreach (var r in iconsReady)
		{
			if (!r)
			{
				yield break;
			}
		}

		animator.enabled = true;
	}

	public void OnGachaClick()
	{
		if (onClickAction != null)
			onClickAction(this);
	}
}
