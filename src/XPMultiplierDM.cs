/*
 * Holds a difficultyLevelDifference integer and a float multiplier, and converts them to and from
 * Thrift fields 1 and 2. Both fields are always written, with the multiplier carried as a Thrift
 * double.
 */
using System;
using Thrift.Protocol;

[Serializable]
public class XPMultiplierDM : TAbstractBase, TBase
{
	public int difficultyLevelDifference;

	public float multiplier;

	public XPMultiplierDM()
	{
	}

	public XPMultiplierDM(int difficultyLevelDifference, float multiplier) : this()
	{
		this.difficultyLevelDifference = difficultyLevelDifference;
		this.multiplier = multiplier;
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
			// Unknown IDs and fields with an unexpected type are skipped, leaving the member at
			// its previous value, 0 on a new instance.
			switch (tField.ID)
			{
			case 1:
				if (tField.Type == TType.I32)
				{
					this.difficultyLevelDifference = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.Double)
				{
					// Narrowed to float: a stored 1.25 arrives unchanged, while a value such as
					// 1.1 becomes the nearest float.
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
		TStruct struc = new TStruct("XPMultiplierDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "difficultyLevelDifference";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.difficultyLevelDifference);
		oprot.WriteFieldEnd();
		tField.Name = "multiplier";
		tField.Type = TType.Double;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		// Widening back to double is exact, so the value sent equals the float held.
		oprot.WriteDouble((double)this.multiplier);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
