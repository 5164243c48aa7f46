using System;
using Thrift.Protocol;

/// <summary>
/// XP needed for one tower level (from the previous level and in total) and the hard currency that
/// buys the level instead.
/// </summary>
[Serializable]
public class TowerXPRequirementDM : TAbstractBase, TBase
{
	public int deltaXP;

	public int cumulativeXP;

	public int hardCurrencyCost;

	public TowerXPRequirementDM()
	{
	}

	/// <summary>
	/// Fields with an unknown ID or an unexpected wire type are skipped. A field missing from the
	/// stream keeps its current value, which is 0 on a new object.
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
			case 3:
				if (tField.Type == TType.I32)
				{
					this.hardCurrencyCost = iprot.ReadI32();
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

	/// <summary>
	/// No isset flags track these ints, so all three are always written, including zeros that were
	/// never assigned.
	/// </summary>
	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("TowerXPRequirementDM");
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
		tField.Name = "hardCurrencyCost";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.hardCurrencyCost);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
