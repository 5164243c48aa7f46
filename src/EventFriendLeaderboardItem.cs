/*
 * Leaderboard row for the arena lists: adds hero portraits and a promotion-marker mode to the user
 * row. SetHeroes shows one portrait per known hero id and hides the rest. SetPromotionItem swaps
 * the user data for the marker, and SetBackground swaps it back before the base drawing.
 */
using UnityEngine;

public class EventFriendLeaderboardItem : UserListItemController
{
    public GameObject promotionItem;
    public PrefabProxy[] heroesProxy;

    protected override void SetHeroes(string[] heroesIds)
    {
        // Stops portrait loads started for earlier data on this row and its proxies, so they
        // cannot finish over the new portraits.
        StopAllCoroutines();
        foreach (PrefabProxy proxy in heroesProxy)
        {
            proxy.StopAllCoroutines();
        }

        int i = 0;
        for(; i < heroesProxy.Length && i < heroesIds.Length; i++)
        {
            // Hero ids with no entry in the data model hide their slot instead of loading a
            // portrait.
            HeroDM heroDM = ClientDataModel.current.heroesDM.TryGetValue(heroesIds[i]);
            heroesProxy[i].gameObject.SetActive(heroDM != null);
            if (heroDM != null)
            {
                StartCoroutine(heroesProxy[i].ChangeAssetCoroutine(heroDM.portraitAssetName, heroDM.metaGameBundleId));
            }
        }

        // Slots beyond the given ids are hidden: 3 slots and 1 id hide slots 2 and 3.
        while (i < heroesProxy.Length)
        {
            heroesProxy[i++].gameObject.SetActive(false);
        }
    }

    public void SetPromotionItem()
    {   
        userRankData.root.SetActive(false);
        promotionItem.SetActive(true);   
    }

    protected override void SetBackground(string userId, int rankPosition)
    {
        // Turns the user data back on, so a row earlier used as the marker shows a normal entry
        // again.
        userRankData.root.SetActive(true);
        promotionItem.SetActive(false);

        base.SetBackground(userId, rankPosition);
    }    
}
