using System;
using Thrift.Protocol;

/// <summary>
/// Sell price of the relics of one rarity.
/// </summary>
[Serializable]
public class RelicRarityDM : TAbstractBase, TBase
{
	public int price;

	public RelicRarityDM()
	{
	}

	/// <summary>
	/// Only field 1 as I32 sets price. Anything else is skipped, and price keeps its prior value (0
	/// when fresh).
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
					this.price = iprot.ReadI32();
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
	/// price is always written, 0 included.
	/// </summary>
	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("RelicRarityDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "price";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.price);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
