/*
 * Shows one relic in a selection list: name, localized type, level requirement, a locked marker
 * against the player's level, and a selected highlight. It also shows the relic's owner, either a
 * hero portrait loaded through PrefabProxy or a tower icon sprite. Configure stores the relic and
 * click callback that OnClick later uses.
 */
using UnityEngine;
using System;

public class RelicSelectionItemController : MonoBehaviour
{
    public GameObject selectedSprite;
    public RelicPrefabSwitch relicProxy;
    public UILabel nameLabel;
    public UILabel typeLabel;
    public UILabel levelRequirementLabel;
    public GameObject lockedSprite;

    public PrefabProxy heroProxy;
    public GameObject towerProxy;
    public UISprite towerIcon;

    [HideInInspector]
    public RelicInstance relic;
    private Action<RelicInstance> onClickAction;

    public void Configure(RelicInstance _relic, bool selected, Action<RelicInstance> _onClickAction, int currentLevel)
    {
        relic = _relic;
        onClickAction = _onClickAction;
        selectedSprite.SetActive(selected);
        relicProxy.Configure(relic.relicDM);
        nameLabel.text = relic.relicDM.name;
        typeLabel.text = Singleton<AppLocalization>.instance.Get("" + relic.relicDM.relicType);
        levelRequirementLabel.SetLocalizationParameters(relic.relicDM.levelRequirement);
        // The relic is locked only when the level is below the requirement: level 4 against
        // requirement 5 is locked, and level 5 is not.
        bool isLocked = currentLevel < relic.relicDM.levelRequirement;
        lockedSprite.SetActive(isLocked);

        // Owner visuals appear only when an owner is set, and the proxy shown must match the relic
        // type.
        heroProxy.gameObject.SetActive(relic.relicDM.relicType == RelicType.HERO && !string.IsNullOrEmpty(relic.owner));
        towerProxy.SetActive(relic.relicDM.relicType == RelicType.TOWER && !string.IsNullOrEmpty(relic.owner));

        if (!string.IsNullOrEmpty(relic.owner))
        {
            if (relic.relicDM.relicType == RelicType.HERO)
            {
                // Configure hero
                HeroDM heroDM;
                if (ClientDataModel.current.heroesDM.TryGetValue(relic.owner, out heroDM))
                {
                    // Cancels an earlier hero portrait load on this component before starting the
                    // new one.
                    StopAllCoroutines();
                    StartCoroutine(heroProxy.ChangeAssetCoroutine(heroDM.portraitAssetName, heroDM.metaGameBundleId));
                }
            }
            else
            {
                // Configure tower
                TowerDM towerDM;
                // An owner id missing from the dictionary leaves the previous portrait or icon in
                // place.
                if (ClientDataModel.current.towersDM.TryGetValue(relic.owner, out towerDM))
                {
                    towerIcon.spriteName = towerDM.icon;
                }
            }
        }
    }

    private void OnClick()
    {
        if (onClickAction != null)
        {
            onClickAction(relic);
        }
    }

    public void SelectRelic(bool selected)
    {
        selectedSprite.SetActive(selected);
    }
}
