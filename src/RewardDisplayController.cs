/*
 * Reward icon that keeps its configured reward item, hands the item's type, id and amount to the
 * base configuration, and opens the event reward popup for that item when clicked.
 */
using UnityEngine;

public class RewardDisplayController : AchievementRewardController
{
    private RewardItem rewardItem;

    public void Configure(RewardItem _rewardItem)
    {
        rewardItem = _rewardItem;
        Configure(rewardItem.rewardType, rewardItem.rewardId, rewardItem.rewardAmount);
    }
    
    public void OnButtonClick()
    {
        var model = new EventRewardPopupController.Model
        {
            rewardItem = rewardItem,
            scene = SceneRegistry.EventRewardPopupScene
        };
        
        PopupManager.ShowPopup(model);
    }
}
