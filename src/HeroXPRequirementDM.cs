using System;
using Thrift.Protocol;

/// <summary>
/// Experience of one hero level: the experience to the next level and the cumulative experience the
/// table is built from (see UserProgressionUtils).
/// </summary>
[Serializable]
public class HeroXPRequirementDM : TAbstractBase, TBase
{
	/// <summary>
	/// No flags: a missing value stays 0 and is written back as 0.
	/// </summary>
	public int deltaXP;

	public int cumulativeXP;

	public HeroXPRequirementDM()
	{
	}

	/// <summary>
	/// Takes both numbers as sent. Nothing here checks that cumulativeXP agrees with deltaXP.
	/// </summary>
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
					this.deltaXP = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					this.cumulativeXP = iprot.ReadI32();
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
		TStruct struc = new TStruct("HeroXPRequirementDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "deltaXP";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.deltaXP);
		oprot.WriteFieldEnd();
		tField.Name = "cumulativeXP";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.cumulativeXP);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
