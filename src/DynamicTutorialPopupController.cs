/*
 * Pauses mini-game time while it shows a sequence of tutorial assets from the popup model, one at
 * a time, and resumes time when the popup is destroyed. Start reads the model and loads the first
 * asset. Each right or back press advances assetIndex and either loads the next asset or, after
 * the last one, closes the popup and reports the tutorial as viewed. Loading runs as a coroutine
 * that disables the right button until the asset is in place and any tutorial controller on it is
 * configured.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DynamicTutorialPopupController : PopupController
{
	public class Model : PopupDataModel
	{
		public DynamicTutorialsDM dynamicTutorialsDM;
	}
	private Model popupModel;

	// Prefab connections
	public PrefabProxy prefabProxy;
	public Camera mainCamera;
	
	/// <summary>
	/// Position in dynamicTutorialsDM.popups of the asset being shown; it starts at 0 and also
	/// indexes labelParams.
	/// </summary>
	private int assetIndex;

	protected override void Start ()
	{
		MiniGameRealTime.instance.PauseTime();

		popupModel = PopupManager.CurrentPopupDM as Model;
		if (popupModel == null)
		{
			// There is something wrong with the model, nothing else we can do.
			return;
		}

		// With no popups nothing is loaded, and the first right press closes the popup because
		// assetIndex 1 is not below the length 0.
		if (popupModel.dynamicTutorialsDM.popups.Length == 0)
			return;

		ChanngeAsset();
	}

	private void OnDestroy()
	{
		MiniGameRealTime.instance.ResumeTime();
	}

	private void ChanngeAsset()
	{
		StartCoroutine(ChanngeAssetCoroutine());
	}

	private System.Collections.IEnumerator ChanngeAssetCoroutine()
	{
		// Keeps a press from advancing assetIndex while an asset is still loading.
		rightButton.collider.enabled = false;

		AssetBundleDataDM assetInfo = popupModel.dynamicTutorialsDM.popups[assetIndex];
		yield return StartCoroutine(prefabProxy.ChangeAssetCoroutine(assetInfo.assetName, assetInfo.bundleId, playAnimation: true));

		TowerUnlockedDTController towerUnlockedController = prefabProxy.Prefab.GetComponent<TowerUnlockedDTController>();
		if (towerUnlockedController != null)
		{
			towerUnlockedController.Configure(mainCamera);
		}

		// This is a quick solution due to the release time
		List<object[]> labelParams = popupModel.dynamicTutorialsDM.labelParams;
		PlanetFinishedDTController planetFinishedController = prefabProxy.Prefab.GetComponent<PlanetFinishedDTController>();
		// labelParams is optional and may be shorter than popups; entries are matched to assets by
		// index.
		if (planetFinishedController != null && labelParams != null && assetIndex < labelParams.Count)
		{
			planetFinishedController.Configure(labelParams[assetIndex]);
		}

		rightButton.collider.enabled = true;
	}

	public override void OnBackButton()
	{
        OnRightButton();
	}

	public override void OnRightButton()
	{
		Log.Debug("DynamicTutorialPopupController.OnRightButton()");

		++assetIndex;

		// Example: with three popups, the third press makes assetIndex 3, which equals the length,
		// so the popup closes.
		if (popupModel == null || popupModel.dynamicTutorialsDM.popups.Length <= assetIndex)
		{
			PopupManager.DestroyPopup(popupModel);
			SessionManager.instance.MarkTutorialAsViewed(new string[] { popupModel.dynamicTutorialsDM.id }, (response) => {});
		}
		else
		{
			ChanngeAsset();
		}
	}
}
