using System;
using Thrift.Protocol;

/// <summary>
/// Asset bundle table entry of the data model, keyed by bundle id. No field of it is read by the
/// game, so every field is skipped on read.
/// </summary>
[Serializable]
public class AssetBundleDM : TAbstractBase, TBase
{
	public AssetBundleDM()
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
			TProtocolUtil.Skip(iprot, tField.Type);
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("AssetBundleDM");
		oprot.WriteStructBegin(struc);
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
