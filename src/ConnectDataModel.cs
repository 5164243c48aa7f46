using System;
using Thrift.Protocol;

/// <summary>
/// Header of the data model file: the data model's version, its hash and the address its assets
/// are fetched from.
/// </summary>
[Serializable]
public class ConnectDataModel : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool hash;
		public bool assetUrl;
	}

	/// <summary>
	/// These are plain fields, so only Read raises these flags. Assigning hash or assetUrl directly
	/// leaves the flag down, and Write then omits the value.
	/// </summary>
	public Isset __isset;

	public int version;

	public string hash;

	public string assetUrl;

	public ConnectDataModel()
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
				if (tField.Type == TType.I32)
				{
					this.version = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.hash = iprot.ReadString();
					// The flag goes up only when the wire type matched and the string was actually
					// read.
					this.__isset.hash = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.String)
				{
					this.assetUrl = iprot.ReadString();
					this.__isset.assetUrl = true;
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
		TStruct struc = new TStruct("ConnectDataModel");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// version carries no flag and is always written, as 0 if Read never saw it.
		tField.Name = "version";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.version);
		oprot.WriteFieldEnd();
		if (this.hash != null && this.__isset.hash)
		{
			tField.Name = "hash";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.hash);
			oprot.WriteFieldEnd();
		}
		if (this.assetUrl != null && this.__isset.assetUrl)
		{
			tField.Name = "assetUrl";
			tField.Type = TType.String;
			tField.ID = 3;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.assetUrl);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
