using System;
using Thrift.Protocol;

/// <summary>
/// Buys an offer with the ASC currency.
/// </summary>
[Serializable]
public class BankBuyOfferAscRequest : TAbstractBase, TBase
{
	/// <summary>
	/// sku is sent only when set through its setter and non-null. An unset request writes just the
	/// stop marker.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool sku;
	}

	private string _sku;

	public BankBuyOfferAscRequest.Isset __isset;

	public string sku
	{
		get
		{
			return this._sku;
		}
		set
		{
			this.__isset.sku = true;
			this._sku = value;
		}
	}

	public BankBuyOfferAscRequest()
	{
	}

	/// <summary>
	/// Other ids and mismatched types are skipped. sku keeps its previous value when absent.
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
				if (tField.Type == TType.String)
				{
					this.sku = iprot.ReadString();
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
		TStruct struc = new TStruct("BankBuyOfferAscRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.sku != null && this.__isset.sku)
		{
			tField.Name = "sku";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.sku);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
