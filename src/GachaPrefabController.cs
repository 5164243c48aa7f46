/*
 * Sets up a gacha button from the first offer in a list. It enables or greys out the button by
 * remaining purchases and availability, picks one currency alternative for the displayed price and
 * sale state, and looks for a second, affordable token alternative. The chosen currency and token
 * ids are exposed for the click callback. When the price currency is not soft currency, the icon
 * widget is replaced by a CurrencyProxy that loads the currency's asset at the widget's size.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class GachaPrefabController : MonoBehaviour
{
	public UIButton gachaButton;
	public UIWidget iconWidget;
	public UILabel priceLabel;
	public GameObject emptyGachaObject;
	public ForceSideReferenceController forceSideBackground;
	public List<UIWidget> greyedOutElements;
	public Color greyedOutColor;
	public GameObject saleContainer;
	public UILabel saleLabel;
	public GameObject[] listOfGameObjetcs;

	private GachaOfferDM _gachaDM;
	private string _currencyId;
	private string _tokenId;
	private System.Action<GachaPrefabController> onClickAction;

	public GachaOfferDM gachaDM { get { return _gachaDM; } }

	public string gachaName
	{
		get 
		{
			// The name comes from the first greyed-out element when it is a UILabel; otherwise it
			// is empty.
			if (greyedOutElements != null)
			{
				UILabel gachaLabel = greyedOutElements[0] as UILabel;
				if (gachaLabel != null)
				{
					return gachaLabel.text;
				}
			}
			return string.Empty;
		}
	}

	public string currencyId { get { return _currencyId; } }
	public string tokenId { get { return _tokenId; } }
	
	void Start()
	{
		saleContainer.SetActive(false);
		gachaButton.isEnabled = false;
	}
	
	public void Configure(GachaOfferDM[] gachaList, Dictionary<string, string[]> availableGachas, System.Action<GachaPrefabController> _onClickAction)
	{
		_gachaDM = gachaList.FirstOrDefault();
		onClickAction = _onClickAction;

		if (forceSideBackground != null)
		{
			gachaButton.tweenTarget = forceSideBackground.GetActiveGameObject();
		}

		string[] availableList;
		// isEnabled is assigned only when the profile has purchases left and the SKU is in the
		// availability map; otherwise it keeps its current value, which Start sets to false.
		if (Singleton<UserProfileManager>.instance.userProfile.HasPurchasesLeft(gachaDM) && availableGachas.TryGetValue(gachaDM.sKU, out availableList))
			gachaButton.isEnabled = availableList.Length > 0;

		if (!gachaButton.isEnabled)
		{
			foreach(UIWidget element in greyedOutElements)
			{
				element.color = greyedOutColor;
			}
		}

		if (gachaDM.currencyAlternatives == null || gachaDM.currencyAlternatives.Length == 0)
		{
			Log.Error("Undefined currencies: GachaOfferDM sku: " + gachaDM.sKU);
			return;
		}
		var alternatives = new List<CurrencyAlternativeDM>(gachaDM.currencyAlternatives);
		var amount = 0;

		_currencyId = null;
		_tokenId = null;

		/*** 1st attempt to find a currency for button price (soft, hard, then anyone you can pay) ***/
		var alt = alternatives.Find(a => a.currencyId == KnownCurrency.softCurrency.ToString());
		// changeIcon is true whenever no soft-currency alternative exists, so the default icon is
		// kept only for soft currency.
		bool changeIcon = alt == null;
		if (alt == null)
			alt = alternatives.Find(a => a.currencyId == KnownCurrency.virtualCoin.ToString());

		if (alt == null)
			alt = alternatives.Find(a => {
				var owned = Singleton<UserProfileManager>.instance.userProfile.currencies.TryGetValue(a.currencyId);
				return owned >= a.amount;
			});

		// The last alternative is the final fallback, so alt is set here because the earlier check
		// rules out an empty list.
		if (alt == null)
			alt = alternatives.LastOrDefault();

		//set currency for icon
		_currencyId = alt.currencyId;
		amount = alt.amount;
		if (changeIcon)
			ChangeCurrencyIcon(ClientDataModel.current.currenciesDM[currencyId]);

		saleContainer.SetActive(gachaDM.IsInSale(alt.currencyId));
		// The sale label always gets the sale amount; only its container's visibility depends on
		// IsInSale.
		saleLabel.text = alt.saleAmount.ToString();

		/*** 2nd attempt to find a token ***/
		alt = alternatives.Find(a => {
			// The token search skips the price currency and takes the first TOKEN-type alternative
			// the player owns enough of; if there is none, tokenId stays null.
			if (a.currencyId == currencyId) return false;
			var dm = ClientDataModel.current.currenciesDM.TryGetValue(a.currencyId);
			var owned = Singleton<UserProfileManager>.instance.userProfile.currencies.TryGetValue(a.currencyId);
			return dm != null && dm.currencyType == CurrencyType.TOKEN && owned >= a.amount;
		});
		if (alt != null) _tokenId = alt.currencyId;

		emptyGachaObject.SetActive(!gachaButton.isEnabled);
		priceLabel.text = amount.ToString();
	}

	private void ChangeCurrencyIcon(CurrencyDM currencyDm)
	{
		CurrencyProxy prefabProxy = GetComponentInChildren<CurrencyProxy>();
		// Reuses a CurrencyProxy found among the children. Otherwise it creates one with the icon
		// widget's parent, position and scale, and hides the widget.
		if (prefabProxy == null)
		{
			var go = new GameObject();
			go.transform.parent = transform;
			prefabProxy = go.AddComponent<CurrencyProxy>();
			var widgetTransform = iconWidget.transform;
			prefabProxy.transform.parent = widgetTransform.parent;
			prefabProxy.transform.position = widgetTransform.position;
			prefabProxy.transform.localScale = widgetTransform.localScale;
			widgetTransform.gameObject.SetActive(false);
		}

		prefabProxy.gameObject.layer = gameObject.layer;

		StartCoroutine(ChangeCurrencyIconCoroutine(currencyDm, prefabProxy));
	}

	private IEnumerator ChangeCurrencyIconCoroutine(CurrencyDM currencyDm, CurrencyProxy proxy)
	{
		yield return StartCoroutine(proxy.ChangeAssetCoroutine(currencyDm.assetName, currencyDm.bundleId));
		if (proxy.Prefab != null)
		{
			var widget = proxy.Prefab.GetComponent<UIWidget>();
			if (widget != null)
			{
				// The loaded icon takes the original icon widget's width and height.
				widget.width = iconWidget.width;
				widget.height = iconWidget.height;
			}
		}
	}

	public void OnGachaClick()
	{
		if (onClickAction != null)
			onClickAction(this);
	}
}
