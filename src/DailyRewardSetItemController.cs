/*
 * Passes the tiers to the child item controllers by index. Slot i gets entry i, so each array must
 * have at least as many entries as items.
 */
using UnityEngine;
using System.Collections.Generic;

public class DailyRewardSetItemController : MonoBehaviour {

    public List<DailyRewardItemController> items;

    public void Configure (EventRewardSceneController.DailyTier[] dailyTiers) {
        for(int i = 0; i < items.Count; i++) {
            items[i].Configure(dailyTiers[i]);
        }
    }

    public void Configure(EventDayBracketRewardsTierDM[] eventDayBracketRewardsTierDM) {
        for (int i = 0; i < items.Count; i++) {
            items[i].Configure(eventDayBracketRewardsTierDM[i]);
        }
    }
}
