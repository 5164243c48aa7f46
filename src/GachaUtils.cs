/*
 * Compares a hero snapshot taken earlier with the current profile's heroes to find which hero a
 * gacha pull produced. It returns the id of a newly added hero, or of one whose upgrade level
 * changed; in that second case it reports the fusion and says whether the skill changed.
 */
using UnityEngine;
using System.Collections.Generic;

public class GachaUtils
{
    public static string FindNewHero(Dictionary<string, HeroInstance> oldHeroes, GachaOfferDM gachaDM, out bool hasNewSkill)
    {
        hasNewSkill = false;
        Dictionary<string, HeroInstance> currentHeroes = Singleton<UserProfileManager>.instance.userProfile.heroes;
        // The first key missing from the old snapshot wins, with hasNewSkill left false; otherwise
        // the first hero with a changed upgradeLevel is returned; null means nothing changed.
        // Dictionary order decides which one is returned when several qualify.
        foreach(KeyValuePair<string, HeroInstance> keyVal in currentHeroes)
        {
            if (!oldHeroes.ContainsKey(keyVal.Key))
            {
                return keyVal.Key;
            }
            else
            {
                HeroInstance oldHero = oldHeroes[keyVal.Key];
                HeroInstance newHero = keyVal.Value;
                if (oldHero.upgradeLevel != newHero.upgradeLevel)
                {
                    Reporting.HeroFuse(oldHero, newHero, gachaDM);
                    hasNewSkill = oldHero.skillDM.id != newHero.skillDM.id;
                    return newHero.id;
                }
            }
        }
        return null;
    }
}
