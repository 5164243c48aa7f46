/*
 * Fills each reward level row with the level at the same index, plus the user's points. The levels
 * array must have at least as many entries as there are rows.
 */
using System.Collections.Generic;
using UnityEngine;

public class PointsRewardSetItemController: MonoBehaviour
{
    public List<PointsRewardItemController> items;
    
    public void Configure(EvenPointsRewardLevels[] evenPointsRewardLevels, int userPoints)
    {
        for (int i = 0; i < items.Count; i++)
        {
            items[i].Configure(evenPointsRewardLevels[i], userPoints);
        }    
    }
}
