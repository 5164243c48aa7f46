using System;
using Thrift.Protocol;

/// <summary>
/// A tower already standing on a spot when a mission starts at one difficulty: which tower, its level
/// (-1 = the mission's tower level) and whether it can be sold (at sellPrice when 0 or more) or
/// upgraded.
/// </summary>
[Serializable]
public class PreBuiltEntityDM : TAbstractBase, TBase
{
	/// <summary>
	/// Only the three strings have a flag. A missing difficulty, sellable, sellPrice or upgradable
	/// reads as 0 or false, indistinguishable from a real one.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool missionId;

		public bool towerSpotId;

		public bool towerId;
	}

	public Isset __isset;

	public string missionId;

	public int difficulty;

	public string towerSpotId;

	public string towerId;

	public int towerLevel;

	public bool sellable;

	public int sellPrice;

	public bool upgradable;

	public PreBuiltEntityDM()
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
				if (tField.Type == TType.String)
				{
					this.missionId = iprot.ReadString();
					this.__isset.missionId = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					this.difficulty = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.String)
				{
					this.towerSpotId = iprot.ReadString();
					this.__isset.towerSpotId = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.String)
				{
					this.towerId = iprot.ReadString();
					this.__isset.towerId = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.I32)
				{
					// A missing or wrongly typed towerLevel stays at 0, not the -1 that means the
					// mission's tower level.
					this.towerLevel = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.Bool)
				{
					this.sellable = iprot.ReadBool();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 7:
				if (tField.Type == TType.I32)
				{
					this.sellPrice = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 8:
				if (tField.Type == TType.Bool)
				{
					this.upgradable = iprot.ReadBool();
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
		TStruct struc = new TStruct("PreBuiltEntityDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.missionId != null)
		{
			tField.Name = "missionId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.missionId);
			oprot.WriteFieldEnd();
		}
		// difficulty and every later number or bool are always written; only the strings can be
		// left out, when null.
		tField.Name = "difficulty";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.difficulty);
		oprot.WriteFieldEnd();
		if (this.towerSpotId != null)
		{
			tField.Name = "towerSpotId";
			tField.Type = TType.String;
			tField.ID = 3;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.towerSpotId);
			oprot.WriteFieldEnd();
		}
		if (this.towerId != null)
		{
			tField.Name = "towerId";
			tField.Type = TType.String;
			tField.ID = 4;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.towerId);
			oprot.WriteFieldEnd();
		}
		tField.Name = "towerLevel";
		tField.Type = TType.I32;
		tField.ID = 5;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.towerLevel);
		oprot.WriteFieldEnd();
		tField.Name = "sellable";
		tField.Type = TType.Bool;
		tField.ID = 6;
		oprot.WriteFieldBegin(tField);
		oprot.WriteBool(this.sellable);
		oprot.WriteFieldEnd();
		// sellPrice is written even when sellable is false.
		tField.Name = "sellPrice";
		tField.Type = TType.I32;
		tField.ID = 7;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.sellPrice);
		oprot.WriteFieldEnd();
		tField.Name = "upgradable";
		tField.Type = TType.Bool;
		tField.ID = 8;
		oprot.WriteFieldBegin(tField);
		oprot.WriteBool(this.upgradable);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
