using System;
using Thrift.Protocol;

/// <summary>
/// Event-point multiplier of a challenge, keyed by the tower level it is scored at.
/// </summary>
[Serializable]
public class EventPointsDifficultyMultiplierDM : TAbstractBase, TBase
{
	/// <summary>
	/// Kept as a float but carried as a double on the wire, so a value read and written back is the
	/// float-rounded one, not the double that was sent.
	/// </summary>
	public float multiplier;

	public EventPointsDifficultyMultiplierDM()
	{
	}

	public void Read(TProtocol iprot)
	{
		iprot.ReadStructBegin();
		// Reads until the Stop marker; an unknown id or a field of the wrong type is skipped, and
		// multiplier then stays 0.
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
		TStruct struc = new TStruct("EventPointsDifficultyMultiplierDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "multiplier";
		tField.Type = TType.Double;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.multiplier);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
