/*
 * Fills a post-battle tower slot: it shows the tower's base name and loads the model asset that
 * matches the given faction.
 */
using UnityEngine;

public class PostBattleTowerProxy : MonoBehaviour
{	
	public TowerClass towerClass;
	
	public PrefabProxy towerProxy;
	
	public UILabel nameLabel;
	
	public void Configure(TowerDM towerDM, Faction faction)
	{
		nameLabel.text = towerDM.baseName;

		AssetBundleInfo model = towerDM.GetAssetInfo(faction);
		StartCoroutine(towerProxy.ChangeAssetCoroutine(model.assetName, model.bundleId));
	}
}
