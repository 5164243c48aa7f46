using System;
using Thrift.Protocol;

/// <summary>
/// An asset and the id of the bundle that holds it.
/// </summary>
[Serializable]
public class AssetBundleDataDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool assetName;
	}

	private string _assetName;

	public AssetBundleDataDM.Isset __isset;

	public string assetName
	{
		get
		{
			return this._assetName;
		}
		set
		{
			this.__isset.assetName = true;
			this._assetName = value;
		}
	}

	/// <summary>
	/// bundleId is always written. A record built without one sends bundle 0, which a reader cannot
	/// tell from a real id 0.
	/// </summary>
	public int bundleId;

	public AssetBundleDataDM()
	{
	}

	public void Read(TProtocol iprot)
	{
		iprot.ReadStructBegin();
		while (true)
		{
			TField tField = iprot.ReadFieldBegin();
			if (tField.Type == TType.Stop)
			{
				break;
			}
			switch (tField.ID)
			{
			case 1:
				if (tField.Type == TType.String)
				{
					this.assetName = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					this.bundleId = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			default:
				TProtocolUtil.Skip(iprot, tField.Type);
				break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("AssetBundleDataDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// assetName is left out when null or never set, so a reader can get a bundle id with no
		// asset name.
		if (this.assetName != null && this.__isset.assetName)
		{
			tField.Name = "assetName";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.assetName);
			oprot.WriteFieldEnd();
		}
		tField.Name = "bundleId";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.bundleId);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
