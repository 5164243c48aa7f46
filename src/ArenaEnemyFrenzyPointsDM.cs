using System;
using Thrift.Protocol;

/// <summary>
/// Frenzy points an arena enemy gives when killed, without and with a retreat timer.
/// </summary>
[Serializable]
public class ArenaEnemyFrenzyPointsDM : TAbstractBase, TBase
{
	public int normalFrenzy;

	public int timedFrenzy;

	public ArenaEnemyFrenzyPointsDM()
	{
	}

	/// <summary>
	/// Fields 1 and 2 must stay I32 on both sides. A field sent with another type is skipped and
	/// keeps its current value, 0 on a new object.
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
					this.normalFrenzy = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					this.timedFrenzy = iprot.ReadI32();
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
		TStruct struc = new TStruct("ArenaEnemyFrenzyPointsDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// The single TField is reused, so Name, Type and ID are all reset before each field is
		// written.
		tField.Name = "normalFrenzy";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.normalFrenzy);
		oprot.WriteFieldEnd();
		tField.Name = "timedFrenzy";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.timedFrenzy);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
