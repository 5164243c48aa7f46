using System;
using Thrift.Protocol;

/// <summary>
/// Debug request that gives the player an amount of the ASC currency.
/// </summary>
[Serializable]
public class BankGiftASCAmountRequest : TAbstractBase, TBase
{
	/// <summary>
	/// amount has no set flag. It is always written, 0 if never assigned. Read keeps the old value
	/// when the field is absent or not I32.
	/// </summary>
	public int amount;

	public BankGiftASCAmountRequest()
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

	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("BankGiftASCAmountRequest");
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
