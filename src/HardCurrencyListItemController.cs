/*
 * Fills one row of the hard-currency store list from a Mobage item and the client offer that has
 * the same itemId, reusing the soft-currency row's layout and timer logic. ConfigureWithAction
 * copies the price, currency label, bonus and end time into itemData, then runs the base
 * Initialize chain. The overrides here swap in Mobage values and skip the base sale block. A click
 * hands the Mobage item back to whoever supplied the action.
 */
using UnityEngine;

public class HardCurrencyListItemController : SoftCurrencyListItemController
{
    // Store item clicked handler
    public System.Action<Mobage.ItemData> onClick;

    // Mobage item data
    private Mobage.ItemData mobageItemData;

    // Client data model info
    private HardCurrencyOfferDM  hardCurrencyOfferDM;

    public GameObject noSaleAmountContainer;
    public GameObject saleAmountContainer;
    public UILabel saleQuantityLabel;
    public UILabel saleOldQuantityLabel;

    public void ConfigureWithAction(Mobage.ItemData _itemData, System.Action<Mobage.ItemData> _onClick) {
        mobageItemData  = _itemData;
        onClick         = _onClick;

        // The lookup expects the offer to exist; the purchase popup only lists items whose itemId
        // is a key of hardCurrencyStoreDM.
        hardCurrencyOfferDM = ClientDataModel.current.hardCurrencyStoreDM[_itemData.itemId];

        itemData.id = _itemData.itemId;
        itemData.price = _itemData.originPrice;
        itemData.originCurrencyLabel = mobageItemData.originCurrencyLabel;
        itemData.bonus = hardCurrencyOfferDM.bonus;
        
        // Same end-time rule as the base Configure: a blank or whitespace string gives MaxValue
        // (no timer), and an unparsable one leaves MinValue, which ConfigureTimer treats as
        // invalid.
        if(!string.IsNullOrEmpty(hardCurrencyOfferDM.endTime) && !string.IsNullOrEmpty(hardCurrencyOfferDM.endTime.Trim()))
        {
            System.DateTime standardReturnedDate = System.DateTime.MinValue;
            System.DateTime.TryParseExact(hardCurrencyOfferDM.endTime, dateTimeFormat, null, System.Globalization.DateTimeStyles.AssumeUniversal , out standardReturnedDate);
            itemData.endTime = standardReturnedDate;
        }
        else
        {
            itemData.endTime = System.DateTime.MaxValue;
        }
    
        Initialize();

        bool sale = hardCurrencyOfferDM.sale; 

        saleAmountContainer.SetActive(sale);
        noSaleAmountContainer.SetActive(!sale);

        if(sale)
        {
            saleOldQuantityLabel.SetLocalizationParameters( new object[] { string.Format("{0:N0}", hardCurrencyOfferDM.saleOldQuantity)     } );
            // N0 adds group separators and drops decimals, so 1500 shows as "1,500" under an
            // English culture.
            saleQuantityLabel.SetLocalizationParameters( new object[] { string.Format("{0:N0}", _itemData.price )   } );
        }
    }

    public override void OnItemClick()
    {
        if (onClick != null)
        {
            onClick(mobageItemData);
        }
    }

    protected override void Initialize() {
        base.Initialize();
        // Base Initialize only toggles noSaleContainer when storeOffer is set, and
        // ConfigureWithAction never sets it, so it is switched on here.
        noSaleContainer.SetActive(true);
        // The Mobage label goes before the price, so a label "USD" and a price of 4.99 read "USD
        // 4.99".
        priceLabel.text = itemData.originCurrencyLabel + " " + itemData.price;
    }

    /// <summary>
    /// Left empty so the base sale block, which reads prices from storeOffer, does not run; sale
    /// state is shown by the amount containers instead.
    /// </summary>
    protected override void AfterInitialize() {
        //Nothing special to do here
    }

    protected override int GetQuantity () {
        return mobageItemData.price;
    }
    
    protected override System.Collections.IEnumerator ChangeAssetCoroutine() {
        yield return StartCoroutine(prefabProxy.ChangeAssetCoroutine(hardCurrencyOfferDM.assetName, hardCurrencyOfferDM.bundleId));      
    }
}
