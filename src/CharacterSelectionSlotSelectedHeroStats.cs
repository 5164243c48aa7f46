/*
 * Fills four stat labels for one hero, each showing the value after the hero's equipped relics
 * modify it. Configure takes the hero's relic list from the user profile entry keyed by hero.id
 * and builds a RelicStatsManager over a copy of it. It then computes attack, HP, movement speed
 * and armor in turn. Each setter looks up its own modifier type and paints its label yellow when
 * the relic info marks the stat as modified; otherwise the label is white.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterSelectionSlotSelectedHeroStats : MonoBehaviour
{
    List<RelicEquipSlot> originalRelics;
    List<RelicEquipSlot> currentRelics;

    HeroInstance currentHero;
    HeroDM heroDM;
    RelicStatsManager relicManager;

    /// <summary>
    /// Shared out-parameter reused by every setter; it holds only the result of the most recent
    /// lookup.
    /// </summary>
    StatsManagerInfo relicInfo;

    public UILabel stat1;
    public UILabel stat2;
    public UILabel stat3;
    public UILabel stat4;

    public void Configure(HeroInstance hero)
    {
        currentHero = hero;
        heroDM = hero.heroDM;

        originalRelics = new List<RelicEquipSlot>(UserProfileManager.instance.userProfile.heroes[hero.id].relics);
        currentRelics = new List<RelicEquipSlot>(originalRelics);
        relicManager = new RelicStatsManager(currentRelics, RelicType.HERO);

        SetAttack();
        SetHP();
        SetMovSpeed();
        SetArmor();
    }

    void SetAttack()
    {
        // Attack, HP and movement speed go through ApplyStatsToInt, so their labels show the
        // result of that conversion. Without a DAMAGE modifier the raw attack is printed.
        Color statColor = Color.white;
        float stat = currentHero.attack;
        if (relicManager.TryGetInfo(RelicModifierType.DAMAGE, out relicInfo))
        {
            if (relicInfo.modified)
            {
                statColor = Color.yellow;
            }
            stat = relicInfo.ApplyStatsToInt(stat);
        }

        stat1.text = stat.ToString();
        stat1.color = statColor;
    }

    void SetHP()
    {
        Color statColor = Color.white;
        float stat = currentHero.hp;

        if (relicManager.TryGetInfo(RelicModifierType.HP, out relicInfo))
        {
            if (relicInfo.modified)
            {
                statColor = Color.yellow;
            }
            stat = relicInfo.ApplyStatsToInt(stat);
        }

        stat2.text = stat.ToString();
        stat2.color = statColor;
    }

    void SetArmor()
    {
        // Armor uses ApplyStats rather than ApplyStatsToInt and is shown as a percentage with at
        // most two decimals. For example, 0.125 becomes "12.5%".
        Color statColor = Color.white;
        float stat = heroDM.armor;

        if (relicManager.TryGetInfo(RelicModifierType.ARMOR, out relicInfo))
        {
            if (relicInfo.modified)
            {
                statColor = Color.yellow;
            }
            stat = relicInfo.ApplyStats(stat);
        }

        stat4.text = ((100f * stat).ToString("0.##") + "%");
        stat4.color = statColor;
    }
    
    void SetMovSpeed()
    {
        Color statColor = Color.white;
        // Movement speed and armor read heroDM, while attack and HP read the hero instance. The
        // speed result goes to stat3 and armor to stat4.
        float stat = heroDM.movementSpeed;

        if (relicManager.TryGetInfo(RelicModifierType.MVSPEED, out relicInfo))
        {
            if (relicInfo.modified)
            {
                statColor = Color.yellow;
            }
            stat = relicInfo.ApplyStatsToInt(stat);
        }

        stat3.text = stat.ToString();
        stat3.color = statColor;
    }
}
