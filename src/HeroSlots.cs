using System;
using Thrift.Protocol;

/// <summary>
/// How many hero slots a player has unlocked on each side.
/// </summary>
[Serializable]
public class HeroSlots : TAbstractBase, TBase
{
	/// <summary>
	/// Neither count has a flag. A side missing from the wire stays 0 and is written back as an
	/// explicit 0.
	/// </summary>
	public int lightSide;

	public int darkSide;

	public HeroSlots()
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
					this.lightSide = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					this.darkSide = iprot.ReadI32();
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
	/// Both fields are always written, so the output never omits a side.
	/// </summary>
	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("HeroSlots");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "lightSide";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.lightSide);
		oprot.WriteFieldEnd();
		tField.Name = "darkSide";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.darkSide);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
