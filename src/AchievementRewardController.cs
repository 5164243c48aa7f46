/*
 * Fills one reward slot's amount label and icon. ASC_POUCH amounts are multiplied by the pack's
 * amount from client data, so 2 pouches of a 50 pack show 100.
 */
using UnityEngine;


public class AchievementRewardController : MonoBehaviour {
	
	public UILabel amountLabel;
	public RewardIconHandler rewardIconHandler;
	
	
	public void Configure(RewardType rewardType, string rewardId, int amount)
	{
		AscPackDM ascPackDM=null;
		if (rewardType == RewardType.ASC_POUCH && ClientDataModel.current.ascPacksDM.TryGetValue (rewardId, out ascPackDM)) {
			amount*=ascPackDM.amount;
		}

		this.amountLabel.text = amount.ToString();

		if (this.rewardIconHandler != null)
			StartCoroutine (this.rewardIconHandler.SetIcon (rewardType, rewardId));
	}
}
