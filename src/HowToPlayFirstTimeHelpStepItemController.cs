/*
 * Loads the header asset for one first-time help page into a prefab proxy. The asset is looked up
 * through the page's screen id. When the lookup finds nothing, or finds the same asset name and
 * bundle already loaded, the item is left unchanged.
 */
using UnityEngine;


public class HowToPlayFirstTimeHelpStepItemController : MonoBehaviour {
    public PrefabProxy prefabLoader;

    private AssetScreenDM currentAssetData;

    public void SetData(HowToPlayFirstTimeHelpPageDM page) {
        AssetScreenDM assetData = SWTDEventManager.instance.eventScreenDM(page.content_eventScreenId);
        if (assetData == null) {
            return;
        }

        // Skips the load when name and bundle match the current asset, so setting the same page
        // again starts no new coroutine.
        if (this.currentAssetData != null && this.currentAssetData.assetName == assetData.assetName && this.currentAssetData.bundleId == assetData.bundleId) {
            return;
        }

        this.currentAssetData = assetData;

        StartCoroutine(prefabLoader.ChangeAssetCoroutine(currentAssetData.assetName, currentAssetData.bundleId, this.gameObject.layer, true));
    }
}
