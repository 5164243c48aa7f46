using System;
using Thrift.Protocol;

/// <summary>
/// An event-point boost: how many boost units it costs and the multiplier it gives.
/// </summary>
[Serializable]
public class EventPointsBoostDM : TAbstractBase, TBase
{
	/// <summary>
	/// There is no Isset struct, so both fields are always written, as 0 when never set.
	/// </summary>
	public int quantity;

	public float multiplier;

	public EventPointsBoostDM()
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
					this.quantity = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.Double)
				{
					// The multiplier travels as a double but is kept as a float, so any precision
					// beyond float is lost. For example, 1.1 read here widens back to about
					// 1.10000002 on write.
					this.multiplier = (float)iprot.ReadDouble();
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
		TStruct struc = new TStruct("EventPointsBoostDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "quantity";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.quantity);
		oprot.WriteFieldEnd();
		tField.Name = "multiplier";
		tField.Type = TType.Double;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.multiplier);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
