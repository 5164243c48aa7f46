using System;
using Thrift.Protocol;

/// <summary>
/// Factor applied to an enemy's movement speed in the arena.
/// </summary>
[Serializable]
public class ArenaEntitiesMovementSpeedModDM : TAbstractBase, TBase
{
	public float movementSpeedMod;

	public ArenaEntitiesMovementSpeedModDM()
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
				if (tField.Type == TType.Double)
				{
					// Narrowed from double to float, so a value beyond float range becomes
					// infinity.
					this.movementSpeedMod = (float)iprot.ReadDouble();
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
		TStruct struc = new TStruct("ArenaEntitiesMovementSpeedModDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// Written even when 0, so an unassigned factor reaches the receiver as 0 rather than as
		// missing.
		tField.Name = "movementSpeedMod";
		tField.Type = TType.Double;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.movementSpeedMod);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
