using System;
using Thrift.Protocol;

/// <summary>
/// Level caps and stat-curve modifiers for heroes, enemies, spawns and towers (see
/// UserProfile.CalculateCurveValueFloat), and how long heroes and spawns stay engaged.
/// </summary>
[Serializable]
public class EntitiesControlVarsDM : TAbstractBase, TBase
{
	/// <summary>
	/// All fields are public with no isset flags. Write always sends all fifteen, and a field
	/// missing on Read stays at 0 or 0f, so zero cannot be told apart from absent.
	/// </summary>
	public int heroesMaxLevel;

	public float heroesDamageCurveMod;

	public float heroesHpCurveMod;

	public float heroDisengageTime;

	public int enemiesMaxLevel;

	public float enemiesDamageCurveMod;

	public float enemiesHpCurveMod;

	public int spawnsMaxLevel;

	public int spawnsMaxHpFactor;

	public float spawnsDamageCurveMod;

	public float spawnsHpCurveMod;

	public float spawnDisengageTime;

	public int towersMaxLevel;

	public int towerLevelCap;

	public float towersDamageCurveMod;

	public EntitiesControlVarsDM()
	{
	}

	/// <summary>
	/// Matching is on both ID and wire type. A curve modifier sent as I32 instead of Double is
	/// skipped and the field keeps its prior value.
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
					this.heroesMaxLevel = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.Double)
				{
					// The wire carries a double but the field holds a float, so precision is lost
					// on read. For example, 0.1 becomes 0.100000001f, and Write sends it back as
					// 0.10000000149011612, not 0.1. A double beyond float range becomes infinity.
					this.heroesDamageCurveMod = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.Double)
				{
					this.heroesHpCurveMod = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.Double)
				{
					this.heroDisengageTime = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.I32)
				{
					this.enemiesMaxLevel = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.Double)
				{
					this.enemiesDamageCurveMod = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 7:
				if (tField.Type == TType.Double)
				{
					this.enemiesHpCurveMod = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 8:
				if (tField.Type == TType.I32)
				{
					this.spawnsMaxLevel = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 9:
				if (tField.Type == TType.I32)
				{
					this.spawnsMaxHpFactor = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 10:
				if (tField.Type == TType.Double)
				{
					this.spawnsDamageCurveMod = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 11:
				if (tField.Type == TType.Double)
				{
					this.spawnsHpCurveMod = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 12:
				if (tField.Type == TType.Double)
				{
					this.spawnDisengageTime = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 13:
				if (tField.Type == TType.I32)
				{
					this.towersMaxLevel = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 14:
				if (tField.Type == TType.I32)
				{
					this.towerLevelCap = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 15:
				if (tField.Type == TType.Double)
				{
					this.towersDamageCurveMod = (float)iprot.ReadDouble();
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
	/// IDs and wire types here must mirror Read. Changing a field from I32 to Double on one side
	/// only makes the other side skip it.
	/// </summary>
	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("EntitiesControlVarsDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// Written unconditionally, even when never assigned, so an untouched object serialises as
		// a full set of zeros.
		tField.Name = "heroesMaxLevel";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.heroesMaxLevel);
		oprot.WriteFieldEnd();
		tField.Name = "heroesDamageCurveMod";
		tField.Type = TType.Double;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.heroesDamageCurveMod);
		oprot.WriteFieldEnd();
		tField.Name = "heroesHpCurveMod";
		tField.Type = TType.Double;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.heroesHpCurveMod);
		oprot.WriteFieldEnd();
		tField.Name = "heroDisengageTime";
		tField.Type = TType.Double;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.heroDisengageTime);
		oprot.WriteFieldEnd();
		tField.Name = "enemiesMaxLevel";
		tField.Type = TType.I32;
		tField.ID = 5;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.enemiesMaxLevel);
		oprot.WriteFieldEnd();
		tField.Name = "enemiesDamageCurveMod";
		tField.Type = TType.Double;
		tField.ID = 6;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.enemiesDamageCurveMod);
		oprot.WriteFieldEnd();
		tField.Name = "enemiesHpCurveMod";
		tField.Type = TType.Double;
		tField.ID = 7;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.enemiesHpCurveMod);
		oprot.WriteFieldEnd();
		tField.Name = "spawnsMaxLevel";
		tField.Type = TType.I32;
		tField.ID = 8;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.spawnsMaxLevel);
		oprot.WriteFieldEnd();
		tField.Name = "spawnsMaxHpFactor";
		tField.Type = TType.I32;
		tField.ID = 9;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.spawnsMaxHpFactor);
		oprot.WriteFieldEnd();
		tField.Name = "spawnsDamageCurveMod";
		tField.Type = TType.Double;
		tField.ID = 10;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.spawnsDamageCurveMod);
		oprot.WriteFieldEnd();
		tField.Name = "spawnsHpCurveMod";
		tField.Type = TType.Double;
		tField.ID = 11;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.spawnsHpCurveMod);
		oprot.WriteFieldEnd();
		tField.Name = "spawnDisengageTime";
		tField.Type = TType.Double;
		tField.ID = 12;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.spawnDisengageTime);
		oprot.WriteFieldEnd();
		tField.Name = "towersMaxLevel";
		tField.Type = TType.I32;
		tField.ID = 13;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.towersMaxLevel);
		oprot.WriteFieldEnd();
		tField.Name = "towerLevelCap";
		tField.Type = TType.I32;
		tField.ID = 14;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.towerLevelCap);
		oprot.WriteFieldEnd();
		tField.Name = "towersDamageCurveMod";
		tField.Type = TType.Double;
		tField.ID = 15;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.towersDamageCurveMod);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
