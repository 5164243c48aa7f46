using System;
using Thrift.Protocol;

/// <summary>
/// Body of /relic/sell: the relic instance sold.
/// </summary>
[Serializable]
public class RelicSellRequest : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool relicId;
	}

	/// <summary>
	/// Set when Read sees field 1. Write checks relicId for null instead of this flag.
	/// </summary>
	public Isset __isset;

	public string relicId;

	public RelicSellRequest()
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
					this.relicId = iprot.ReadString();
					this.__isset.relicId = true;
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
		TStruct struc = new TStruct("RelicSellRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// With a null relicId only the stop marker is written, so the body is an empty struct.
		if (this.relicId != null)
		{
			tField.Name = "relicId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.relicId);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
