/*
 * Toggles a sale badge: the HeroInstance overload hides it for null and also checks level room,
 * the id overload checks sale data only.
 */
using UnityEngine;

public class HeroLevelUpSaleComponent : MonoBehaviour
{
	public GameObject	saleContainer;

	public void Configure(HeroInstance hero)
	{
		if (hero == null){
			saleContainer.SetActive(false);
			return;
		}

		bool show = HeroLevelUpSaleUtils.HasAnyFastLevelUpSale(hero);
		saleContainer.SetActive(show);
	}

	public void Configure(string heroId)
	{
		bool show = HeroLevelUpSaleUtils.HasAnyFastLevelUpSaleByHeroId(heroId);
		saleContainer.SetActive(show);
	}
}
