/*
 * Shows one reward tier: the reward items of the tier's reward set, plus a label with the tier's
 * rank range. A missing tier, a missing tier data model or a reward set that can't be found hides
 * the whole object.
 */
using UnityEngine;
using System.Collections.Generic;

public class DailyRewardItemController : MonoBehaviour {

    public List<RewardDisplayController> items;
    public UILabel positionLabel;

    public void Configure(EventRewardSceneController.DailyTier dailyTier) {
        if(dailyTier == null || dailyTier.eventDayBracketRewardsTierDM == null) {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);
        // Passes the tier's data model on to the overload below, which may hide the object again
        // if its reward set can't be found.
        Configure(dailyTier.eventDayBracketRewardsTierDM);
    }

    public void Configure(EventDayBracketRewardsTierDM eventDayBracketRewardsTierDM) {
        if (eventDayBracketRewardsTierDM == null) {
            gameObject.SetActive(false);
            return;
        }
        // Looks up the reward set by id through the event manager. The object stays visible only
        // if a set is found.
        RewardSetDM rewards = SWTDEventManager.instance.managerController.GetRewardSet(eventDayBracketRewardsTierDM.rewardSetId);
        gameObject.SetActive(rewards != null);
        if (rewards != null) {
            // Slot i shows reward item i, and slots past the end of the set are hidden. With 5
            // slots and 3 rewards, slots 3 and 4 are turned off.
            for (int i = 0; i < items.Count; i++) {
                RewardDisplayController rdc = items[i];
                rdc.gameObject.SetActive(i < rewards.rewardItems.Length);
                if (i < rewards.rewardItems.Length) {
                    rdc.Configure(rewards.rewardItems[i]);
                }
            }
            // The label gets the tier's top and bottom rank as its two localization parameters.
            positionLabel.SetLocalizationParameters(eventDayBracketRewardsTierDM.topRank, eventDayBracketRewardsTierDM.bottomRank);
        }
        else {
            Log.Warning("RewardSetId: {0} not found in ClientDataModel.eventRewardSetDM", eventDayBracketRewardsTierDM.rewardSetId);
        }
    }
}
