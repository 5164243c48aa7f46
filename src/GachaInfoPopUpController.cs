/*
 * Shows a gacha offer's info prefab, using the event asset and bundle when the popup data marks an
 * event as active, and raises the popup manager's shared counter for as long as it exists.
 */
using UnityEngine;

public class GachaInfoPopUpController : PopupController
{
	public class Model : PopupDataModel
	{
		public GachaOfferDM gachaDM;
		public bool eventActive;
	}
	
	private Model popupModel;
	public PrefabProxy prefabProxy;
	public Camera proxyCamera;
	
	protected override void Start()
	{
		PopupManager.popupIdCounter++;

		// The proxy camera sits two depth steps above this popup's camera, so the loaded prefab
		// renders after the popup.
		proxyCamera.depth = camera.depth + 2;
		popupModel = PopupManager.CurrentPopupDM as Model;
		if (popupModel != null)
		{
			string assetName = string.Empty;
			int bundleId = -1;
			if (popupModel.eventActive)
			{
				assetName = popupModel.gachaDM.fullEventInfoAssetName;
				bundleId = popupModel.gachaDM.eventInfoBundle;
			}
			else
			{
				assetName = popupModel.gachaDM.fullInfoAssetName;
				bundleId = popupModel.gachaDM.infoBundle;
			}
			StartCoroutine(prefabProxy.ChangeAssetCoroutine(assetName, bundleId));
		}
	}

	private void OnDestroy()
	{
		PopupManager.popupIdCounter--;
	}
}
