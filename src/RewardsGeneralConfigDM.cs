using System;
using Thrift.Protocol;

/// <summary>
/// General reward settings. The client only carries the record; it reads none of its fields.
/// </summary>
[Serializable]
public class RewardsGeneralConfigDM : TAbstractBase, TBase
{
	public RewardsGeneralConfigDM()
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
		TStruct struc = new TStruct("RewardsGeneralConfigDM");
		oprot.WriteStructBegin(struc);
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
