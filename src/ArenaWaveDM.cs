using System;
using Thrift.Protocol;

/// <summary>
/// Configuration of an arena wave: the league it belongs to and the level of its enemies and of the
/// special wave enemies.
/// </summary>
[Serializable]
public class ArenaWaveDM : TAbstractBase, TBase
{
	/// <summary>
	/// There are no reference fields, so there is no isset struct. All three values are always
	/// written, and an absent one reads back as 0.
	/// </summary>
	public Bracket bracket;

	public int enemyLevel;

	public int specialWaveEnemyLevel;

	public ArenaWaveDM()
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
					// The cast accepts any number, so a bracket value with no matching enum member
					// is kept, not rejected.
					this.bracket = (Bracket)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					this.enemyLevel = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					this.specialWaveEnemyLevel = iprot.ReadI32();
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
		TStruct struc = new TStruct("ArenaWaveDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// On read, ids select the field, not names, so these ids must stay as they are.
		tField.Name = "bracket";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.bracket);
		oprot.WriteFieldEnd();
		tField.Name = "enemyLevel";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.enemyLevel);
		oprot.WriteFieldEnd();
		tField.Name = "specialWaveEnemyLevel";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.specialWaveEnemyLevel);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
