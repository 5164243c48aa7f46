using System;
using Thrift.Protocol;

/// <summary>
/// Server-side grouping setting for one player class; the client reads none of its fields.
/// </summary>
[Serializable]
public class NotFirstDayClassificationDM : TAbstractBase, TBase
{
	public NotFirstDayClassificationDM()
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
		TStruct struc = new TStruct("NotFirstDayClassificationDM");
		oprot.WriteStructBegin(struc);
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
