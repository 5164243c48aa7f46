/*
 * Shop list row for consumable offers that can switch between a normal offer view and an
 * ask-friends view, and that reports how many units an offer grants.
 */
using UnityEngine;

public class ConsumableShopListItem : SoftCurrencyListItemController
{
    public GameObject normalContainer;
    public GameObject askFriendsContainer;    

    /// <summary>
    /// Resets to the normal view before base setup, so a row left in the ask-friends view by
    /// ConfigureAskFriends shows the offer again.
    /// </summary>
    public override void Configure(StoreOfferDM _storeOffer)
    {
        normalContainer.SetActive(true);
        askFriendsContainer.SetActive(false);

        base.Configure(_storeOffer);
    }

    public void ConfigureAskFriends()
    {
        normalContainer.SetActive(false);
        askFriendsContainer.SetActive(true);
    }
    protected override void AfterInitialize()
    {
        
    }

    /// <summary>
    /// Returns the amount of the first CONSUMABLE reward in the offer's reward set whose id is a
    /// known consumable. Returns 0 when the set, its items or such a reward are missing.
    /// </summary>
    protected override int GetQuantity()
    {
        RewardSetDM rewardSet = ClientDataModel.current.storeRewardsDM.TryGetValue(storeOffer.rewardSetId);
        if (rewardSet != null && rewardSet.rewardItems != null)
        {
            foreach (RewardItem rewardItem in rewardSet.rewardItems)
            {
                if (rewardItem.rewardType == RewardType.CONSUMABLE)
                {
                    if (ClientDataModel.current.consumablesDM.ContainsKey(rewardItem.rewardId))
                    {
                        return rewardItem.rewardAmount;
                    }
                }
            }
        }

        return 0;
    }
}
