/*
 * List cell used both for event currency store offers and for a hero promotion entry; the
 * Configure overload that is called decides which container is visible. The store path tags the
 * event currency sale feature and defers to the soft currency base. GetQuantity reports how much
 * of the event's paid currency the offer's reward set grants.
 */
using UnityEngine;

public class EventCurrencyListItemController : SoftCurrencyListItemController
{
    public GameObject shopContainer;
    public GameObject heroContainer;
    public PrefabProxy heroProxy;

    override public void Configure(StoreOfferDM _storeOffer)
    {
        shopContainer.SetActive(true);
        heroContainer.SetActive(false);

        this.saleFeature = FeatureType.EVENT_CURRENCY_SALE;
        base.Configure(_storeOffer);
    }

    public void Configure(HeroDM hero)
    {
        shopContainer.SetActive(false);
        heroContainer.SetActive(true);

        // Stops any coroutine still running on this reused cell, such as an earlier hero asset
        // load, before a new one starts.
        StopAllCoroutines();

        if (hero != null)
        {
            StartCoroutine(heroProxy.ChangeAssetCoroutine(hero.croppedMetaGameAsset, hero.metaGameBundleId));
        }
    }

    protected override int GetQuantity()
    {
        var rewardSet = ClientDataModel.current.storeRewardsDM.TryGetValue(storeOffer.rewardSetId);
        var eventDM = Singleton<SWTDEventManager>.instance.currentEvent;

        if (rewardSet != null &&
            rewardSet.rewardItems != null &&
            eventDM != null)
        {
            foreach (var rewardItem in rewardSet.rewardItems)
            {
                // Only the first currency reward whose id matches the event's paid currency
                // counts. With no match, no reward set or no current event, the quantity is 0.
                if (rewardItem.rewardType == RewardType.CURRENCY && rewardItem.rewardId == eventDM.paid_CurrencyId)
                {
                    return rewardItem.rewardAmount;
                }
            }
        }

        return 0;
    }
}
