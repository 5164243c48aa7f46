using System;
using Thrift.Protocol;

/// <summary>
/// What the server grants for a finished mission: the points by source and the two multipliers applied
/// to their sum, the soft currency, the roulette reward and the id of a dropped relic.
/// </summary>
[Serializable]
public class MissionCompletePayload : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool rewardItem;

		public bool relic;
	}

	/// <summary>
	/// Only the two reference fields have flags. Every number reads as 0 when absent and is always
	/// written.
	/// </summary>
	public Isset __isset;

	public int heroPoints;

	public int towerPoints;

	public int consumablePoints;

	/// <summary>
	/// multi1, multi2 and firstWinMultiplier travel as doubles but are held as float, so they keep
	/// about seven significant digits.
	/// </summary>
	public float multi1;

	public float multi2;

	public int totalPoints;

	public int baseSoftCurrencyEarned;

	public int passiveSoftCurrencyEarned;

	public float firstWinMultiplier;

	public RewardItem rewardItem;

	public string relic;

	public MissionCompletePayload()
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
				if (tField.Type == TType.I32)
				{
					this.heroPoints = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					this.towerPoints = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					this.consumablePoints = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.Double)
				{
					// Narrowing rounds the value. A wire value of 0.1 becomes 0.100000001490116
					// and is written back that way.
					this.multi1 = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.Double)
				{
					this.multi2 = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.I32)
				{
					this.totalPoints = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 7:
				if (tField.Type == TType.I32)
				{
					this.baseSoftCurrencyEarned = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 8:
				if (tField.Type == TType.I32)
				{
					this.passiveSoftCurrencyEarned = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 9:
				if (tField.Type == TType.Double)
				{
					this.firstWinMultiplier = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 10:
				if (tField.Type == TType.Struct)
				{
					// A new RewardItem reads its own nested struct, up to its own stop marker,
					// from the same protocol. Only then does the outer loop resume.
					this.rewardItem = new RewardItem();
					this.rewardItem.Read(iprot);
					this.__isset.rewardItem = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 11:
				if (tField.Type == TType.String)
				{
					this.relic = iprot.ReadString();
					this.__isset.relic = true;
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
	/// The nine numeric fields are always written, 0 included, so a reader cannot tell a real zero
	/// from a value that was never set. rewardItem and relic are left out when null.
	/// </summary>
	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("MissionCompletePayload");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "heroPoints";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.heroPoints);
		oprot.WriteFieldEnd();
		tField.Name = "towerPoints";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.towerPoints);
		oprot.WriteFieldEnd();
		tField.Name = "consumablePoints";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.consumablePoints);
		oprot.WriteFieldEnd();
		tField.Name = "multi1";
		tField.Type = TType.Double;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.multi1);
		oprot.WriteFieldEnd();
		tField.Name = "multi2";
		tField.Type = TType.Double;
		tField.ID = 5;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.multi2);
		oprot.WriteFieldEnd();
		tField.Name = "totalPoints";
		tField.Type = TType.I32;
		tField.ID = 6;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.totalPoints);
		oprot.WriteFieldEnd();
		tField.Name = "baseSoftCurrencyEarned";
		tField.Type = TType.I32;
		tField.ID = 7;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.baseSoftCurrencyEarned);
		oprot.WriteFieldEnd();
		tField.Name = "passiveSoftCurrencyEarned";
		tField.Type = TType.I32;
		tField.ID = 8;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.passiveSoftCurrencyEarned);
		oprot.WriteFieldEnd();
		tField.Name = "firstWinMultiplier";
		tField.Type = TType.Double;
		tField.ID = 9;
		oprot.WriteFieldBegin(tField);
		// The float is widened back to double exactly, so the value matches what Read stored after
		// rounding.
		oprot.WriteDouble((double)this.firstWinMultiplier);
		oprot.WriteFieldEnd();
		if (this.rewardItem != null)
		{
			tField.Name = "rewardItem";
			tField.Type = TType.Struct;
			tField.ID = 10;
			oprot.WriteFieldBegin(tField);
			this.rewardItem.Write(oprot);
			oprot.WriteFieldEnd();
		}
		if (this.relic != null)
		{
			tField.Name = "relic";
			tField.Type = TType.String;
			tField.ID = 11;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.relic);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
