using System;
using Thrift.Protocol;

/// <summary>
/// A promo code; sKU is the code redeemed with the server.
/// </summary>
[Serializable]
public class PromoCodeDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool sKU;
	}

	public Isset __isset;

	public string sKU;

	public PromoCodeDM()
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
			// A field 1 of another type is skipped, leaving sKU null and its flag false.
			case 1:
				if (tField.Type == TType.String)
				{
					this.sKU = iprot.ReadString();
					this.__isset.sKU = true;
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
		TStruct struc = new TStruct("PromoCodeDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// When sKU is null, the struct goes out with only the stop marker.
		if (this.sKU != null)
		{
			tField.Name = "sKU";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.sKU);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
