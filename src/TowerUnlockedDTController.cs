using UnityEngine;
using System.Collections;

/// | \brief This script configures the tower unlocked dynamic tutorial
public class TowerUnlockedDTController : MonoBehaviour 
{
	public UILabel nameLabel;
	public UISprite towerSprite;
	public ScrollableListViewport scrollableListViewport;
	public PrefabProxy prefabProxy;

	public string towerDmId;

	private void Start()
	{
		this.nameLabel.text = string.Empty;
		this.towerSprite.enabled = false;
	}

	/// | \brief Sets the configuration of the TowerUnlockedDTController
	public void Configure(Camera _camera)
	{
		// An empty or unknown id leaves the name blank and the sprite hidden, as set in Start.
		if (string.IsNullOrEmpty(towerDmId))
		{
			return;
		}

		if (!ClientDataModel.current.towersDM.ContainsKey(towerDmId))
			return;

		// The dynamic tutorial controls the fact that only a determined number of towers are allowed
		TowerDM towerDM = ClientDataModel.current.towersDM[towerDmId];

		scrollableListViewport.sourceCamera = _camera;
		this.nameLabel.text = towerDM.name;
		this.towerSprite.enabled = true;
		this.towerSprite.spriteName = towerDM.icon;

		// Change tower facade
		AssetBundleInfo assetInfo = towerDM.GetAssetInfo(MissionController.instance.missionDM.worldDM.faction);
		StartCoroutine(prefabProxy.ChangeAssetCoroutine(assetInfo.assetName, assetInfo.bundleId, playAnimation:true));
		StartCoroutine(HotFixCoroutine());
	}

	/// <summary>
	/// Sets firstUpdate one frame later, after the viewport has had a frame following the asset
	/// change.
	/// </summary>
	public IEnumerator HotFixCoroutine()
	{
		yield return null;
		scrollableListViewport.firstUpdate = true;
	}
}
