/*
 * After the game goes online, loads the first-win asset named by FIRST_WIN_PREFAB into a proxy. If
 * the first-time purchase offer is inactive, it moves that proxy to the first-time purchase
 * container's local position.
 */
using UnityEngine;
using System.Collections;

public class FistTimeAndFirstWinController : MonoBehaviour
{
    public GameObject ftupContainer;
    public PrefabProxy firstTimePrefabProxy;
    public static string FIRST_WIN_PREFAB = "FirstWinSmall";

    IEnumerator Start()
    {
        yield return StartCoroutine(Singleton<InitializationManager>.instance.WaitForOnline());
        AssetScreenDM assetDef = ClientDataModel.current.generalAssetsDM.TryGetValue(FIRST_WIN_PREFAB);

        if (assetDef == null)
        {
            // Without an asset entry nothing is loaded or moved.
            Log.Warning("Unable to load full bg: general asset id: {0}", FIRST_WIN_PREFAB);
            yield break;
        }

        if (!string.IsNullOrEmpty(assetDef.assetName))
        {
            yield return StartCoroutine(firstTimePrefabProxy.ChangeAssetCoroutine(assetDef.assetName, assetDef.bundleId));
        }

        // The move needs a loaded prefab; an empty asset name skips the load, leaving Prefab as it
        // was.
        if (firstTimePrefabProxy.Prefab != null && !Singleton<FirstTimePurchaseManager>.instance.isActive())
        {
            firstTimePrefabProxy.transform.localPosition = ftupContainer.transform.localPosition;
        }
    }
}
