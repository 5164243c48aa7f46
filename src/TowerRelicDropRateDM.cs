using System;
using Thrift.Protocol;

/// <summary>
/// Server-side drop rate of one tower relic type; the client reads none of its fields.
/// </summary>
[Serializable]
public class TowerRelicDropRateDM : TAbstractBase, TBase
{
	public TowerRelicDropRateDM()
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
		TStruct struc = new TStruct("TowerRelicDropRateDM");
		oprot.WriteStructBegin(struc);
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
