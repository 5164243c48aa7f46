/*
 * Row for one event points reward level. It marks the level as earned or still open by comparing
 * the user's points with the level's threshold, fills its reward slots from the level's reward
 * set, and passes the threshold to the points label.
 */
using System.Collections.Generic;
using UnityEngine;

public class PointsRewardItemController: MonoBehaviour
{
    public GameObject earnedContainer;
    public GameObject activeContainer;
    public List<RewardDisplayController> items;
    public UILabel pointsLabel;
    
    public void Configure(EvenPointsRewardLevels evenPointsRewardLevels, int userPoints)
    {
        if (evenPointsRewardLevels == null)
        {
            gameObject.SetActive(false);
            return;
        }
        
        var isEarned = IsEarned(evenPointsRewardLevels, userPoints);
        earnedContainer.SetActive(isEarned);
        activeContainer.SetActive(!isEarned);
        
        var rewardSet = Singleton<SWTDEventManager>.instance.managerController.GetRewardSet(evenPointsRewardLevels.rewardSetId);
        // The row stays visible only when the reward set is found.
        gameObject.SetActive(rewardSet != null);
        if (rewardSet == null)
        {
            Log.Warning("RewardSetId: {0} not found in ClientDataModel.eventRewardSetDM",
                evenPointsRewardLevels.rewardSetId);
            return;
        }

        for (int i = 0; i < items.Count; i++)
        {
            var item = items[i];
            // Slots beyond the reward count are hidden; with 4 slots and 2 rewards, slots 0 and 1
            // show. Rewards beyond the slot count are not displayed.
            item.gameObject.SetActive(i < rewardSet.rewardItems.Length);
            if (i < rewardSet.rewardItems.Length)
            {
                item.Configure(rewardSet.rewardItems[i]);
            }
        }
        
        pointsLabel.SetLocalizationParameters(evenPointsRewardLevels.points);
    }

    /// <summary>
    /// Reaching the threshold exactly counts as earned: 100 points against a 100 point level
    /// returns true.
    /// </summary>
    private bool IsEarned(EvenPointsRewardLevels evenPointsRewardLevels, int userPoints)
    {
        if (userPoints < evenPointsRewardLevels.points)
        {
            return false;
        }

        return true;
    }
}
