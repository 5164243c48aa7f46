/*
 * Store row for energy offers. Configure shows the normal layout and sets the sale feature to
 * energy before running the base setup, and ConfigureAskFriends switches to the ask-friends
 * layout. The shown quantity is the energy currency amount in the offer's reward set, or 0 when
 * there is none.
 */
using UnityEngine;

public class EnergyListItemController : SoftCurrencyListItemController 
{
	public GameObject normalContainer;
	public GameObject askFriendsContainer;

	public override void Configure(StoreOfferDM _storeOffer)
	{
		normalContainer.SetActive(true);
		askFriendsContainer.SetActive(false);

		saleFeature = FeatureType.ENERGY_SALE;

		base.Configure(_storeOffer);
	}

	public void ConfigureAskFriends()
	{
		normalContainer.SetActive(false);
		askFriendsContainer.SetActive(true);	
	}

	protected override int GetQuantity()
	{
		RewardSetDM rewardSetDM = ClientDataModel.current.storeRewardsDM.TryGetValue(storeOffer.rewardSetId);
		if(rewardSetDM != null && rewardSetDM.rewardItems != null)
		{
			foreach(var entry in rewardSetDM.rewardItems)
			{
				if(entry.rewardType == RewardType.CURRENCY && entry.rewardId == KnownCurrency.playingEnergy.ToString())
				{
					return entry.rewardAmount;
				}
			}
		}
		return 0;
	}
}
