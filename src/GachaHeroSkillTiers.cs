/*
 * Shows a hero's upgrade tiers as a row of animator-driven icons, using the basic or premium set
 * picked by the hero's quality in the level cap data. Configure starts a coroutine that waits
 * until no earlier configuration is animating, resets the quality's icons, then sets Activated on
 * the first upgradeLevel icons, capped by the icon count. With animate set, the last of those
 * icons is activated after the delay by a separate coroutine, which clears the busy flag 0.1
 * seconds later so a queued call can go on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GachaHeroSkillTiers : MonoBehaviour 
{
	/// <summary>
	/// The animator states.
	/// </summary>
	private enum AnimatorStates
	{
		RecentlyActivated,
		Activated
	}

	public GameObject premiumContainer;
	public GameObject basicContainer;

	public List<Animator> basicIcons;
	public List<Animator> premiumIcons;

	/// <summary>
	/// Set while a configuration is in progress; later calls wait on it, so they apply one after
	/// another.
	/// </summary>
	bool isAnimating;
	
	public void Configure(HeroInstance heroInstance, bool animate = false, float delay = 0f)
	{
		if (heroInstance == null)
		{
			return;
		}
		StartCoroutine(ConfigureCoroutine(heroInstance, animate, delay));
	}

	private IEnumerator ConfigureCoroutine(HeroInstance heroInstance, bool animate = false, float delay = 0f)
	{
		while(isAnimating)
		{
			yield return null;
		}
		isAnimating = true;
		
		Quality heroQuality = ClientDataModel.current.heroesLevelCapDM[heroInstance.heroDM.id].quality;
		premiumContainer.SetActive((heroQuality == Quality.Premium));
		basicContainer.SetActive((heroQuality == Quality.Basic));
		if (heroQuality == Quality.Basic)
		{
			for (int index = 0, max = basicIcons.Count; index < max; index++)
			{
				basicIcons[index].SetBool(AnimatorStates.Activated.ToString(), false);
			}
		}
		if (heroQuality == Quality.Premium)
		{
			for (int index = 0, max = premiumIcons.Count; index < max; index++)
			{
				premiumIcons[index].SetBool(AnimatorStates.Activated.ToString(), false);
			}
		}
		// Any quality other than Basic uses the premium icons.
		List<Animator> iconsToUse = (heroQuality != Quality.Basic ? premiumIcons : basicIcons);

		int minIndex = Mathf.Min(iconsToUse.Count, heroInstance.upgradeLevel);
		for (int i = 0; i < minIndex; i++)
		{
			// Only the last icon animates: minIndex 3 with animate sets icons 0 and 1 at once and
			// animates icon 2.
			if (i < (minIndex - 1)  || !animate)
			{
				iconsToUse[i].SetBool(AnimatorStates.Activated.ToString(), true);
				isAnimating = false;
			}
			else
			{
				StartCoroutine(AnimCoroutine(iconsToUse[i], delay));
			}
		}
		// With no icon to activate, the loop never clears the flag, so it is cleared here.
		if (minIndex <= 0)
		{
			isAnimating = false;
		}
	}
	private IEnumerator AnimCoroutine(Animator anim, float delay)
	{
		yield return new WaitForSeconds(delay);
		anim.SetTrigger(AnimatorStates.RecentlyActivated.ToString());
		anim.SetBool(AnimatorStates.Activated.ToString(), true);
		yield return new WaitForSeconds(0.1f);
		isAnimating = false;
	}
}
