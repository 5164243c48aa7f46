using System;
using Thrift.Protocol;

/// <summary>
/// How many times the player has bought one offer (keyed by SKU in the profile).
/// </summary>
[Serializable]
public class Purchase : TAbstractBase, TBase
{
	public int amount;

	public Purchase()
	{
	}

	/// <summary>
	/// Fields absent from the stream keep their current value, so amount stays 0 on a fresh object.
	/// Any id other than 1, or field 1 with a non-I32 type, is skipped.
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
					this.amount = iprot.ReadI32();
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
	/// amount is always written, 0 included, since an int has no unset state here.
	/// </summary>
	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("Purchase");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "amount";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.amount);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
