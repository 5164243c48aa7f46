using System;
using Thrift.Protocol;

/// <summary>
/// Server configuration of how players are grouped on the first event day. No field of it is read
/// by the game, so every field is skipped on read.
/// </summary>
[Serializable]
public class FirstDayGroupingConfigDM : TAbstractBase, TBase
{
	public FirstDayGroupingConfigDM()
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
		TStruct struc = new TStruct("FirstDayGroupingConfigDM");
		oprot.WriteStructBegin(struc);
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
