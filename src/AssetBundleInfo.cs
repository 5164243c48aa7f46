/// <summary>
/// Where an asset is: its name and the id of the asset bundle holding it (-1: not in a bundle).
/// </summary>
public struct AssetBundleInfo
{
	public string assetName;
	public int bundleId;
}
