/*
 * Fills a two-choice currency popup from the current popup data model. Each side shows one payment
 * alternative's currency icon, a localized currency-type label and its price, and a side with no
 * alternative has its button hidden.
 */
using UnityEngine;

public class GachaCurrencyOptionsPopUpController : PopupController
{
	public class Model : PopupDataModel
	{
		public GachaOfferDM gachaDM;
		public CurrencyAlternativeDM leftAlternative;
		public CurrencyAlternativeDM rightAlternative;
	}

	public UILabel leftPriceLabel;
	public UILabel rightPriceLabel;
	public CurrencyProxy leftCurrencyProxy;
	public CurrencyProxy rightCurrencyProxy;	

	private Model popupModel;
	
	protected override void Start()
	{
		popupModel = PopupManager.CurrentPopupDM as Model;
		if (popupModel == null)
			return;

		ConfigureButton(leftButton, popupModel.leftAlternative, leftCurrencyProxy, leftLabel, leftPriceLabel);
		ConfigureButton(rightButton, popupModel.rightAlternative, rightCurrencyProxy, rightLabel, rightPriceLabel);
	}

	private void ConfigureButton(GameObject buttonObject, CurrencyAlternativeDM alt, CurrencyProxy currencyProxy, UILabel label, UILabel priceLabel)
	{
		if (alt == null)
		{
			buttonObject.SetActive(false);
			return;
		}

		StartCoroutine(currencyProxy.ChangeAssetCoroutine(alt.currencyId));
		
		string locKey = "GachaCurrencyOptions_Token";
		// Soft and virtual-coin currencies get their own label keys; any other currency id keeps
		// the token key.
		if (alt.currencyId == KnownCurrency.softCurrency.ToString()) locKey = "GachaCurrencyOptions_SoftCurrency";
		else if (alt.currencyId == KnownCurrency.virtualCoin.ToString()) locKey = "GachaCurrencyOptions_HardCurrency";			
		label.text = Singleton<AppLocalization>.instance.Get(locKey);
		
		// The sale amount replaces the regular amount only when the offer reports a sale for this
		// alternative's currency.
		int amount = !popupModel.gachaDM.IsInSale(alt.currencyId) ? alt.amount : alt.saleAmount;
		priceLabel.SetLocalizationParameters(new object[] { amount });
	}
}
