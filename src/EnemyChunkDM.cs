using System;
using Thrift.Protocol;

/// <summary>
/// A number of enemies of one kind in an enemy group, with a level offset from the wave's level and
/// the seconds before they retreat (0 or less for never).
/// </summary>
[Serializable]
public class EnemyChunkDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool enemyId;
	}

	private string _enemyId;

	public EnemyChunkDM.Isset __isset;

	public string enemyId
	{
		get
		{
			return this._enemyId;
		}
		set
		{
			this.__isset.enemyId = true;
			this._enemyId = value;
		}
	}

	/// <summary>
	/// deltaEnemyLevel, enemyAmount and retreatTimer have no isset flag and are always written, so
	/// 0 is sent as a real value.
	/// </summary>
	public int deltaEnemyLevel;

	public int enemyAmount;

	public float retreatTimer;

	public EnemyChunkDM()
	{
	}

	/// <summary>
	/// This constructor leaves retreatTimer at 0, which the class summary treats as never
	/// retreating.
	/// </summary>
	public EnemyChunkDM(string enemyId, int deltaEnemyLevel, int enemyAmount) : this()
	{
		this.enemyId = enemyId;
		this.deltaEnemyLevel = deltaEnemyLevel;
		this.enemyAmount = enemyAmount;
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
					this.enemyId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					this.deltaEnemyLevel = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					this.enemyAmount = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.Double)
				{
					// The double from the wire is narrowed to float, so digits beyond float
					// precision are rounded away.
					this.retreatTimer = (float)iprot.ReadDouble();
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
		TStruct struc = new TStruct("EnemyChunkDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// enemyId is the only field that can be left out. A null id is skipped even when its flag
		// is set.
		if (this.enemyId != null && this.__isset.enemyId)
		{
			tField.Name = "enemyId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.enemyId);
			oprot.WriteFieldEnd();
		}
		tField.Name = "deltaEnemyLevel";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.deltaEnemyLevel);
		oprot.WriteFieldEnd();
		tField.Name = "enemyAmount";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.enemyAmount);
		oprot.WriteFieldEnd();
		tField.Name = "retreatTimer";
		tField.Type = TType.Double;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.retreatTimer);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
