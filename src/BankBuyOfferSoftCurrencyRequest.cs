using System;
using Thrift.Protocol;

/// <summary>
/// Buys an offer with a soft currency; currencyId, when set, names the currency to pay with.
/// </summary>
[Serializable]
public class BankBuyOfferSoftCurrencyRequest : TAbstractBase, TBase
{
	/// <summary>
	/// Each member has its own flag. currencyId may stay unset, and Write then sends only sku.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool sku;

		public bool currencyId;
	}

	private string _sku;
	private string _currencyId;

	public BankBuyOfferSoftCurrencyRequest.Isset __isset;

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

	public string currencyId
	{
		get
		{
			return this._currencyId;
		}
		set
		{
			this.__isset.currencyId = true;
			this._currencyId = value;
		}
	}

	public BankBuyOfferSoftCurrencyRequest()
	{
	}

	/// <summary>
	/// Fields with an unknown id or a wrong wire type are skipped. Members missing from the input
	/// keep their earlier values rather than being cleared.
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
			case 2:
				if (tField.Type == TType.String)
				{
					this.currencyId = iprot.ReadString();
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
	/// Fields go out in id order. Each one is omitted when unset or null, so both, one or neither
	/// may be sent.
	/// </summary>
	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("BankBuyOfferSoftCurrencyRequest");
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
		if (this.currencyId != null && this.__isset.currencyId)
		{
			tField.Name = "currencyId";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.currencyId);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
