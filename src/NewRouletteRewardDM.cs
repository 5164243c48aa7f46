using System;
using Thrift.Protocol;

/// <summary>
/// Server-side roulette reward record; the client reads none of its fields.
/// </summary>
[Serializable]
public class NewRouletteRewardDM : TAbstractBase, TBase
{
	public NewRouletteRewardDM()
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
		TStruct struc = new TStruct("NewRouletteRewardDM");
		oprot.WriteStructBegin(struc);
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
