/*
 * User list row with a promotion-marker mode: SetPromotionItem hides the user data behind the
 * marker, and SetBackground restores the data before the base row drawing.
 */
using UnityEngine;

public class EventUserListItemController : UserListItemController
{
    public GameObject promotionItem;

    public void SetPromotionItem()
    {   
        userRankData.root.SetActive(false);
        promotionItem.SetActive(true);   
    }

    protected override void SetBackground(string userId, int rankPosition)
    {
        userRankData.root.SetActive(true);
        promotionItem.SetActive(false);

        base.SetBackground(userId, rankPosition);
    }    
}
