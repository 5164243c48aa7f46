using System;
using Thrift.Protocol;

/// <summary>
/// Event points an enemy gives in the arena, from minEP at level 1 to maxEP at the maximum level;
/// kills of enemies with a retreat timer are multiplied by timedMultiplier.
/// </summary>
[Serializable]
public class ArenaEnemyEventPointsDM : TAbstractBase, TBase
{
	public int minEP;

	public int maxEP;

	public float timedMultiplier;

	public ArenaEnemyEventPointsDM()
	{
	}

	/// <summary>
	/// minEP and maxEP are taken as sent, with no ordering between them. Either one keeps its
	/// current value when missing, which is 0 on a new object.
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
					this.minEP = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					this.maxEP = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.Double)
				{
					// Narrowed from double, so the multiplier keeps only float precision, about
					// seven significant digits.
					this.timedMultiplier = (float)iprot.ReadDouble();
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
		TStruct struc = new TStruct("ArenaEnemyEventPointsDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// All three fields are written unconditionally. Zero values still go on the wire and are
		// read back as present.
		tField.Name = "minEP";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.minEP);
		oprot.WriteFieldEnd();
		tField.Name = "maxEP";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.maxEP);
		oprot.WriteFieldEnd();
		tField.Name = "timedMultiplier";
		tField.Type = TType.Double;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.timedMultiplier);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
