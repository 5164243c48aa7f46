using System;
using Thrift.Protocol;

/// <summary>
/// An enemy group of an arena wave sent by the server, and the delay before the next group.
/// </summary>
[Serializable]
public class ArenaWaveEnemyGroup : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool enemyGroupId;
	}

	private string _enemyGroupId;

	public ArenaWaveEnemyGroup.Isset __isset;

	public string enemyGroupId
	{
		get
		{
			return this._enemyGroupId;
		}
		set
		{
			this.__isset.enemyGroupId = true;
			this._enemyGroupId = value;
		}
	}

	public float spawnDelay;

	public ArenaWaveEnemyGroup()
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
					this.enemyGroupId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.Double)
				{
					// Sent as a double but kept as a float, so precision is lost on read: 0.1
					// comes back as 0.1f, about 0.100000001.
					this.spawnDelay = (float)iprot.ReadDouble();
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
		TStruct struc = new TStruct("ArenaWaveEnemyGroup");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.enemyGroupId != null && this.__isset.enemyGroupId)
		{
			tField.Name = "enemyGroupId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.enemyGroupId);
			oprot.WriteFieldEnd();
		}
		// Always written, so a group whose delay was never set sends 0.
		tField.Name = "spawnDelay";
		tField.Type = TType.Double;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		// Widening to double is exact, so a float written and read back is unchanged.
		oprot.WriteDouble((double)this.spawnDelay);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
