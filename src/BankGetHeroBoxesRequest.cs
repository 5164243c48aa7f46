using System;
using Thrift.Protocol;

/// <summary>
/// Asks which gacha offers are available on a side.
/// </summary>
[Serializable]
public class BankGetHeroBoxesRequest : TAbstractBase, TBase
{
	/// <summary>
	/// forceSide has no set flag. It is always written as its numeric value, 0 when never assigned.
	/// </summary>
	public ForceSide forceSide;

	public BankGetHeroBoxesRequest()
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
					// The cast accepts any number, including one with no ForceSide member.
					this.forceSide = (ForceSide)iprot.ReadI32();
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
		TStruct struc = new TStruct("BankGetHeroBoxesRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "forceSide";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.forceSide);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
