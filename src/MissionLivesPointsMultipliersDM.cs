using System;
using Thrift.Protocol;

/// <summary>
/// Points multiplier for the lives kept in a mission. The client only carries the table; it reads none
/// of its fields.
/// </summary>
[Serializable]
public class MissionLivesPointsMultipliersDM : TAbstractBase, TBase
{
	public MissionLivesPointsMultipliersDM()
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
		TStruct struc = new TStruct("MissionLivesPointsMultipliersDM");
		oprot.WriteStructBegin(struc);
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
