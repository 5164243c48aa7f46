using System.Collections;
using UnityEngine;

/// <summary>
/// Stands in a scene for an asset loaded at run time: ChangeAssetCoroutine loads the asset (through
/// AssetBundleManager) or takes a given prefab, puts a copy of it under this object in place of the
/// previous one, and exposes it as Prefab.
/// </summary>
public class PrefabProxy : MonoBehaviour
{
	/// <summary>Prefab used instead of the loaded asset while testing a scene.</summary>
	public GameObject debugPrefab;

	private GameObject prefab;
	private bool assetReady;

	/// <summary>The copy of the asset under this proxy (null until one is loaded).</summary>
	public GameObject Prefab
	{
		get { return prefab; }
	}

	/// <summary>Whether the last asset asked for is in place.</summary>
	public bool AssetReady
	{
		get { return assetReady; }
	}

	/// <summary>
	/// Loads assetName from bundle bundleId (-1: not in a bundle) and puts it in place. A layer of 0
	/// or more is set on the whole copy; with playAnimation the copy is made active (so its
	/// animations run), else it stays inactive until the caller shows it. The load waits in the
	/// caller's coroutine, none is started on this object, so a hidden proxy loads too.
	/// </summary>
	public IEnumerator ChangeAssetCoroutine(string assetName, int bundleId, int layer = -1, bool playAnimation = true)
	{
		assetReady = false;
		AsyncResult<Object> result = Singleton<AssetBundleManager>.instance.LoadAsset(assetName, bundleId);
		yield return result.WaitForCompletition();

		GameObject asset = result.value as GameObject;
		if (asset == null)
		{
			Log.Error(this, "PrefabProxy: asset {0} (bundle {1}) is not a prefab", assetName, bundleId);
			yield break;
		}
		Replace(asset, layer, playAnimation);
	}

	/// <summary>
	/// Puts a copy of original in place, as ChangeAssetCoroutine does with a loaded asset.
	/// </summary>
	public IEnumerator ChangeAssetCoroutine(GameObject original, int layer = -1, bool playAnimation = true)
	{
		assetReady = false;
		Replace(original, layer, playAnimation);
		yield break;
	}

	private void Replace(GameObject original, int layer, bool playAnimation)
	{
		if (prefab != null)
		{
			Destroy(prefab);
		}

		GameObject copy = (GameObject)Instantiate(original);
		copy.name = original.name;
		copy.SetActive(false);
		// The copy keeps the prefab's own local placement under the proxy.
		transform.MakeChild(copy.transform);
		if (layer >= 0)
		{
			copy.SetLayerOnAllRecursive(layer);
		}
		copy.SetActive(playAnimation);

		prefab = copy;
		assetReady = true;
	}
}
