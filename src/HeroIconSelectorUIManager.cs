/*
 * Keeps one portrait icon per HeroInstance in a row under heroIconContainer and scales the icons
 * to show selection. Because the dictionary is keyed on the instance, a new HeroEntity for a known
 * instance reuses that instance's icon. A new instance shifts the earlier icons left, adds its
 * icon at the origin and moves the select-all button past the row.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroIconSelectorUIManager : MonoBehaviour
{
    public GameObject heroIconSelectorPrefab;

    public Transform heroIconContainer;

    private const float animationDuration = 0.13f;

    /// <summary>
    /// scale factor for the HeroIconSelector
    /// </summary>
    private const float animationScaleFactor = 0.1f;

    public Dictionary<HeroInstance, HeroIconSelector> heroIconSelectorDictionary = new Dictionary<HeroInstance, HeroIconSelector>();

    HeroIconSelector CreateHeroIconSelector()
    {
        GameObject go = Instantiate(heroIconSelectorPrefab) as GameObject;
        go.transform.parent = heroIconContainer;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;

        return go.GetComponent<HeroIconSelector>();
    }

    public void AddHeroIconSelector(HeroEntity hero)
    {
        if (heroIconSelectorDictionary.ContainsKey(hero.heroInstance))
        {
            heroIconSelectorDictionary[hero.heroInstance].heroEntity = hero;
        }
        else
        {
            // Move the hero icons currently displayed
            foreach (var his in heroIconSelectorDictionary.Values)
            {
                // Icons sit 107 units apart, with the newest at 0.
                his.transform.localPosition += Vector3.left * 107;
            }
            HeroIconSelector newHis = CreateHeroIconSelector();
            newHis.heroEntity = hero;
            heroIconSelectorDictionary.Add(hero.heroInstance, newHis);
            int amountOfHeros = heroIconSelectorDictionary.Count;
            // With three heroes the icons are at -214, -107 and 0, and the select-all button at 0
            // - 107 × 3 = -321.
            DisposableSingleton<UIManager>.instance.selectAllHeroesButton.SetPosition(heroIconSelectorDictionary[hero.heroInstance].transform.localPosition +
                                                                                Vector3.left * 107 * amountOfHeros);
        }
    }

    // optional param unselectedOthers
    public void SelectHeroIconSelector(HeroEntity hero, bool unselectedOthers = true)
    {
        foreach (var his in heroIconSelectorDictionary)
        {
            // The given hero grows to 1.1. The others shrink to 0.9 when unselectedOthers is true
            // and also grow to 1.1 when it is false.
            ResizeHeroIconSelector(his.Key, unselectedOthers && his.Key != hero.heroInstance ? 0.9f : 1.1f);
        }
    }

    /// <summary>
    /// sets all HeroIconSelectors to it's default size.
    /// </summary>
    public void UnselectAllHeroIconSelectors()
    {
        foreach (var his in heroIconSelectorDictionary)
        {
            ResizeHeroIconSelector(his.Key);
        }
    }

    void ResizeHeroIconSelector(HeroInstance heroInstance, float factor = 1.0f)
    {
        // Tweens the icon's scale to the factor over 0.13 s; the default factor of 1 restores the
        // normal size.
        Holoville.HOTween.HOTween.To(heroIconSelectorDictionary[heroInstance].transform, animationDuration, new Holoville.HOTween.TweenParms()
            .Prop("localScale", Vector3.one * factor)
                .Ease(Holoville.HOTween.EaseType.EaseInCubic));
    }

}
