using System;

/// <summary>
/// Base of the data-model records that name a loadable asset: an id, the asset's name and the id of
/// the bundle that holds it. Subclasses read and write these fields with their own Thrift field ids.
/// </summary>
[Serializable]
public class AssetDM
{
	public string id;

	public string assetName;

	public int bundleId;

	public AssetDM()
	{
	}

	public AssetDM(string id, int bundleId, string assetName)
	{
		this.id = id;
		this.bundleId = bundleId;
		this.assetName = assetName;
	}
}
