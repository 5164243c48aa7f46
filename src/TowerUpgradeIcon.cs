/*
 * Shows one tower class in the upgrade scene. Configure stores the tower data and a click
 * callback, sets name, description and icon, and loads that faction's model through the prefab
 * proxy. ChangeFaction can be called again later to swap the model, and a click passes the tower
 * class to the callback.
 */
using UnityEngine;
using System.Collections;
using System;

public class TowerUpgradeIcon : MonoBehaviour 
{
    public TowerClass towerClass;
    public PrefabProxy towerProxy;
    public UISprite towerIcon;
    public UILabel nameLabel;
    public UILabel descriptionLabel;

    public GameObject particleContainer;

    private TowerDM towerDM;
    private Action<TowerClass> clickAction;

    public void Configure(TowerDM _towerDM, Faction faction, bool isBase, Action<TowerClass> c)
    {
        towerDM = _towerDM;
        clickAction = c;

        nameLabel.text = !isBase ? towerDM.name : towerDM.baseName;
        descriptionLabel.text = !isBase ? towerDM.description : towerDM.baseDescription;
        
        towerIcon.spriteName = towerDM.icon;

        ChangeFaction(faction);
    }

	public void ChangeFaction(Faction faction)
	{
        // Stops any load still running for an earlier faction, including the proxy load started
        // from here, before the new one begins.
        StopAllCoroutines();
		AssetBundleInfo assetInfo = towerDM.GetAssetInfo(faction);
		
        StartCoroutine(GetParticlesContainer(assetInfo.assetName, assetInfo.bundleId));
	}

	private IEnumerator GetParticlesContainer(string assetName, int bundleId)
	{
		yield return StartCoroutine(towerProxy.ChangeAssetCoroutine(assetName, bundleId, playAnimation:true));
        CharacterParticles particlesContainerData = towerProxy.gameObject.GetComponentInChildren<CharacterParticles>();
        if (particlesContainerData != null)
        {
            particleContainer = particlesContainerData.gameObject;
        }
	}

    void OnClick()
    {
        if (clickAction != null)
        {
            clickAction(towerClass);
        }
    }
}
