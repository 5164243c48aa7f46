using System;
using Thrift.Protocol;

/// <summary>
/// Cost multipliers of one fast level-up step for a hero: the base one and the sale one (below 1
/// while on sale).
/// </summary>
[Serializable]
public class FastLevelUpMultiplicatorDM : TAbstractBase, TBase
{
	/// <summary>
	/// Neither multiplier has an isset flag. Each is 0 when the message lacks it and is always
	/// written, widened to a double.
	/// </summary>
	public float baseMulti;

	public float saleMulti;

	public FastLevelUpMultiplicatorDM()
	{
	}

	/// <summary>
	/// A repeated id keeps the last value; a field of another type is skipped and leaves the member
	/// as it was.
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
				if (tField.Type == TType.Double)
				{
					this.baseMulti = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.Double)
				{
					this.saleMulti = (float)iprot.ReadDouble();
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
		TStruct struc = new TStruct("FastLevelUpMultiplicatorDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "baseMulti";
		tField.Type = TType.Double;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.baseMulti);
		oprot.WriteFieldEnd();
		tField.Name = "saleMulti";
		tField.Type = TType.Double;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.saleMulti);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
