/*
 * Fills the hero card of a selection slot: portrait asset, name, localized level and attack type,
 * plus planet and team synergy badges. A hero without a heroDM logs an error and leaves the card
 * untouched.
 */
using UnityEngine;

public class CharacterSelectionSlotSelectedHeroView : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel levelLabel;
    public UILabel attackTypeLabel;
    public GameObject planetBonus;
    public GameObject teamBonus;
    
    public PrefabProxy characterProxy;

    public void Configure(HeroInstance hero, string worldId, bool isArena)
    {
        if (hero.heroDM == null)
        {
            Log.Error("Can't configure hero with id: {0}. doesn't exists in datamodel", hero.heroId);
            return;
        }

        // The portrait loads in its own coroutine; the labels are set without waiting for it.
        StartCoroutine(characterProxy.ChangeAssetCoroutine(hero.heroDM.croppedMetaGameAsset, hero.heroDM.metaGameBundleId));
        
        nameLabel.text = hero.heroDM.name;
        levelLabel.SetLocalizationParameters(new object[] { hero.level });
        attackTypeLabel.text = AppLocalization.instance.Get(hero.heroDM.attackType.ToString());
        if(planetBonus != null)
            planetBonus.SetActive(hero.HasPlanetSynergy(worldId));

        // In arena mode the team badge shows arena team synergy instead of regular team synergy.
        // Unlike planetBonus, teamBonus is not null-checked.
        teamBonus.SetActive(isArena ? hero.HasArenaTeamSynergy() : hero.HasTeamSynergy());
    }
}
