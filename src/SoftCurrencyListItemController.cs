/*
 * Base store list row for an offer priced in soft or hard currency. Configure copies the offer
 * into itemData, choosing the price currency, the remaining purchases and the end time. Initialize
 * then fills the labels, the sale and bonus markers, the expiry timer and the offer asset.
 * Subclasses hook in through the virtual Initialize, AfterInitialize, GetQuantity and
 * ChangeAssetCoroutine, and clicks report the offer and its sale flag through onClick.
 */
using System;
using System.Collections;
using UnityEngine;

public class SoftCurrencyListItemController : MonoBehaviour {

    public enum CurrencyToUse {
        SOFT = 0,
        HARD = 1
    }

    /// <summary>
    /// endTime holds MaxValue for offers with no expiry and MinValue when the server string could
    /// not be parsed.
    /// </summary>
    public struct CurrentItemData {
        public string       id;
        public float        price;
        public DateTime     endTime;
        public float        discountFactor;
        public AssetDM      assetData;
        public int          purchasesLeft;
        public string       originCurrencyLabel;
        public bool         bonus;
    }

    /// <summary>
    /// Only this exact pattern parses: a literal T, with no fractional seconds and no zone suffix.
    /// </summary>
    protected const string dateTimeFormat = "yyyy-MM-ddTHH:mm:ss";

    // Store item clicked handler
    public Action<StoreOfferDM, bool> onClick;

    public UILabel[] titleLabels;
    public UILabel priceLabel;
    public UIButton purchaseOfferButton;
    public TimerController timerController;

    public CurrentItemData itemData;
    
    // Prefab proxy to dinamically instatiate assets
    public PrefabProxy prefabProxy;

    public GameObject saleContainer;
    public GameObject noSaleContainer;
    public GameObject bonusContainer;
    public UILabel salePriceLabel;
    public UILabel saleOldPriceLabel;

    public UILabel purchasesLeftLabel;
    public GameObject purchasesLeftContainer;

    public GameObject softCurrencyIcon;
    public GameObject hardCurrencyIcon;

    // Client data model info
    protected StoreOfferDM storeOffer;
    bool isOnSale;

    protected FeatureType saleFeature = FeatureType.SOFT_CURRENCY_SALE;

    public virtual void Configure(StoreOfferDM _storeOffer) {
        storeOffer              = _storeOffer;
        itemData.id             = _storeOffer.sKU;
        itemData.bonus          = _storeOffer.bonus;


        // A positive hard cost wins; otherwise the soft cost is used, even when it is 0.
        if (storeOffer.hardCurrencyCost > 0) {
            itemData.price            = _storeOffer.hardCurrencyCost;
            hardCurrencyIcon.SetActive(true);
            softCurrencyIcon.SetActive(false);
        }
        else {
            itemData.price            = _storeOffer.softCurrencyCost;
            hardCurrencyIcon.SetActive(false);
            softCurrencyIcon.SetActive(true);
        }

        UserProfile userProfile = Singleton<UserProfileManager>.instance.userProfile;
        Purchase purchases = userProfile.purchases.TryGetValue(storeOffer.sKU);
        int totalPurchased = purchases == null ? 0 : purchases.amount;

        // A limit of 3 with 1 purchase leaves 2. A limit of 0 gives zero or less, which hides the
        // label.
        itemData.purchasesLeft  = storeOffer.limitPerUser - totalPurchased;

        if(!string.IsNullOrEmpty(_storeOffer.endTime) && !string.IsNullOrEmpty(_storeOffer.endTime.Trim()))
        {
            DateTime standardReturnedDate = DateTime.MinValue;
            // On failure TryParseExact sets the out value to MinValue, which ConfigureTimer
            // reports as invalid.
            DateTime.TryParseExact(_storeOffer.endTime, dateTimeFormat, null, System.Globalization.DateTimeStyles.AssumeUniversal , out standardReturnedDate);
            itemData.endTime = standardReturnedDate;
        }
        else
        {
            itemData.endTime = DateTime.MaxValue;
        }

        isOnSale = storeOffer.sale;

        Initialize();
    }
    /// <summary>
    /// Returns the amount of the first soft-currency reward in the offer's reward set, or 0 when
    /// there is none.
    /// </summary>
    protected virtual int GetQuantity () {
        RewardSetDM rewardSet =  ClientDataModel.current.storeRewardsDM.TryGetValue(storeOffer.rewardSetId);        

        if(rewardSet != null && rewardSet.rewardItems != null)
        {
            foreach(RewardItem rewardItem in rewardSet.rewardItems)
            {
                if(rewardItem.rewardType == RewardType.CURRENCY && rewardItem.rewardId == KnownCurrency.softCurrency.ToString())
                {
                    return rewardItem.rewardAmount;
                }
            }
        }
        
        return 0;
    }


    protected virtual void Initialize() {

        // In case coroutine is running
        StopAllCoroutines();
        // Stops asset loads from an earlier configuration so they do not finish after this one.
        prefabProxy.StopAllCoroutines();


        for (int i = 0; i < titleLabels.Length; i++) {
            // Keys are the offer id plus a 1-based label index: for id "pack", two labels read
            // "pack_title1" and "pack_title2".
            titleLabels[i].text = Singleton<AppLocalization>.instance.Get(string.Format("{0}_title{1}", itemData.id, i + 1));
        }

        if(itemData.purchasesLeft > 0)
        {
            purchasesLeftContainer.SetActive(true);
            purchasesLeftLabel.text = string.Format(Singleton<AppLocalization>.instance.Get("StoreItem_PurchasesLeft"), itemData.purchasesLeft);
        }
        else
        {
            purchasesLeftContainer.SetActive(false);
        }

        priceLabel.text     = itemData.price.ToString();

        // Only toggled when storeOffer is set; subclasses without one manage this container
        // themselves.
        if(noSaleContainer != null && storeOffer != null)
        {
            noSaleContainer.SetActive(!isOnSale);
        }

        if(bonusContainer != null)
        {
            bonusContainer.SetActive(itemData.bonus);
        }

        ConfigureTimer(itemData.endTime);

        // Starts after the labels are set; AfterInitialize runs last, before the asset has loaded.
        StartCoroutine(ChangeAssetCoroutine());

        AfterInitialize();
    }

    protected virtual void AfterInitialize() {
        // Sale items are determined by scheduler - not a store service call
        saleContainer.SetActive(isOnSale);
        if(isOnSale) {
            // The store offer data model has both discounted and regular price. The stores shows a discount to lure users into buying
            int discountedAmount = 0;
            // A positive hard sale cost wins over the soft one; the old price shown is
            // itemData.price.
            if (storeOffer.hardCurrencySaleCost > 0) {
                discountedAmount = storeOffer.hardCurrencySaleCost;
            }
            else {
                discountedAmount = storeOffer.softCurrencySaleCost;
            }
            salePriceLabel.text = discountedAmount.ToString();
            saleOldPriceLabel.text = itemData.price.ToString();
        }
    }

    void ConfigureTimer(DateTime endTime) {

        // MaxValue means no expiry and MinValue a failed parse; otherwise the time is checked
        // against the server clock.
        if(endTime == DateTime.MaxValue)
        {
            EnableDisablePurchaseButton(true);
            timerController.gameObject.SetActive(false);
        }
        else if(endTime == DateTime.MinValue)
        {
            purchaseOfferButton.isEnabled = false;
            timerController.enabled = false;
            Log.Error("DateTime info is present but is not valid. OfferId: {0}, endTime: {1}", itemData.id, endTime);
        }
        else if (TimeUtility.DateTimeToMilliseconds(endTime) <= TimeUtility.ServerTs)
        {
            timerController.gameObject.SetActive(false);
            Log.Warning("Offer expired ...");
        }
        else
        {
            // When the countdown ends, HandleonReachedZero disables the purchase button.
            timerController.onReachedZero += HandleonReachedZero;
            timerController.SetEndTime(TimeUtility.DateTimeToMilliseconds(endTime));
            timerController.gameObject.SetActive (true);
        }       
    }

    void HandleonReachedZero ()
    {
        EnableDisablePurchaseButton(false);
    }

    void EnableDisablePurchaseButton (bool enabled)
    {
        purchaseOfferButton.isEnabled = enabled;

        if(!enabled)
        {
            // The localized expiry text is shown beside the timer once the offer has ended.
            timerController.additionalText = Singleton<AppLocalization>.instance.Get(" ShopItem_TimeExpired ");
        }
        else
        {
            timerController.additionalText =  string.Empty;
        }        
    }

    protected virtual IEnumerator ChangeAssetCoroutine() {
        yield return StartCoroutine(prefabProxy.ChangeAssetCoroutine(storeOffer.assetName, storeOffer.bundleId));          
    }

    public virtual void OnItemClick() {
        if (onClick != null) {
            onClick(storeOffer, isOnSale);
        }
    }
}
