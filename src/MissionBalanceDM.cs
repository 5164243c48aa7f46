using System;
using Thrift.Protocol;

/// <summary>
/// Balance record of a mission. The client only carries the table; it reads none of its fields.
/// </summary>
[Serializable]
public class MissionBalanceDM : TAbstractBase, TBase
{
	public MissionBalanceDM()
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
		TStruct struc = new TStruct("MissionBalanceDM");
		oprot.WriteStructBegin(struc);
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
