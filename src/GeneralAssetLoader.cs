using System.Collections;

/// <summary>
/// A PrefabProxy that loads one of the data model's general screen assets, named in the scene by
/// its id.
/// </summary>
public class GeneralAssetLoader : PrefabProxy
{
	/// <summary>Id of the asset in the data model's general assets.</summary>
	public string generalAssetId;

	public IEnumerator LoadAsset()
	{
		AssetScreenDM asset = ClientDataModel.current.generalAssetsDM.TryGetValue(generalAssetId);
		if (asset == null)
		{
			Log.Warning(this, "GeneralAssetLoader: unknown general asset {0}", generalAssetId);
			yield break;
		}
		yield return StartCoroutine(ChangeAssetCoroutine(asset.assetName, asset.bundleId, gameObject.layer));
	}
}
