/*
 * Holds a currency id and two integer amounts and converts them to and from a Thrift struct with
 * field IDs 1 to 3. Each property setter raises its flag in __isset. Read goes through those
 * setters, so every field that arrives is marked set, and Write emits exactly the flagged fields;
 * a field never assigned is left out of the output.
 */
using System;
using Thrift.Protocol;

[Serializable]
public class CurrencyAlternativeDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool currencyId;

		public bool amount;

		public bool saleAmount;
	}

	private string _currencyId;

	private int _amount;

	private int _saleAmount;

	/// <summary>
	/// Flags start false; assigning a property, even to null or 0, sets its flag.
	/// </summary>
	public CurrencyAlternativeDM.Isset __isset;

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

	public int amount
	{
		get
		{
			return this._amount;
		}
		set
		{
			this.__isset.amount = true;
			this._amount = value;
		}
	}

	public int saleAmount
	{
		get
		{
			return this._saleAmount;
		}
		set
		{
			this.__isset.saleAmount = true;
			this._saleAmount = value;
		}
	}

	public void Read(TProtocol iprot)
	{
		iprot.ReadStructBegin();
		// Loops until the Stop field. A known ID with an unexpected wire type, such as a string
		// under ID 2, is skipped and leaves amount at 0 with its flag unset.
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
					this.currencyId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					this.amount = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					this.saleAmount = iprot.ReadI32();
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
		TStruct struc = new TStruct("CurrencyAlternativeDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// A null currencyId is omitted even when flagged, while amount and saleAmount are written
		// whenever flagged, including a value of 0.
		if (this.currencyId != null && this.__isset.currencyId)
		{
			tField.Name = "currencyId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.currencyId);
			oprot.WriteFieldEnd();
		}
		if (this.__isset.amount)
		{
			tField.Name = "amount";
			tField.Type = TType.I32;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteI32(this.amount);
			oprot.WriteFieldEnd();
		}
		if (this.__isset.saleAmount)
		{
			tField.Name = "saleAmount";
			tField.Type = TType.I32;
			tField.ID = 3;
			oprot.WriteFieldBegin(tField);
			oprot.WriteI32(this.saleAmount);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
