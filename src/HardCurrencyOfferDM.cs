using System;
using Thrift.Protocol;

/// <summary>
/// A hard-currency pack of the store: its order, asset, bonus and sale flags, the quantity shown
/// crossed out during a sale and when the offer ends (a date string, blank for never).
/// </summary>
[Serializable]
public class HardCurrencyOfferDM : TAbstractBase, TBase
{
	/// <summary>
	/// Only the two strings have flags. sortIndex, bundleId, bonus, sale and saleOldQuantity are
	/// always written, including false and 0.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool assetName;

		public bool endTime;
	}

	private string _assetName;
	private string _endTime;

	public HardCurrencyOfferDM.Isset __isset;

	public int sortIndex;

	public string assetName
	{
		get
		{
			return this._assetName;
		}
		set
		{
			this.__isset.assetName = true;
			this._assetName = value;
		}
	}

	public int bundleId;

	public bool bonus;

	public bool sale;

	/// <summary>
	/// This is sent whatever sale holds; nothing here ties the two together.
	/// </summary>
	public int saleOldQuantity;

	public string endTime
	{
		get
		{
			return this._endTime;
		}
		set
		{
			this.__isset.endTime = true;
			this._endTime = value;
		}
	}

	public HardCurrencyOfferDM()
	{
	}

	/// <summary>
	/// Fields may arrive in any order. An unknown id or a wrong wire type is skipped and that
	/// member keeps its value, so a reused instance can carry old values across reads.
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
					this.sortIndex = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.assetName = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					this.bundleId = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.Bool)
				{
					this.bonus = iprot.ReadBool();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.Bool)
				{
					this.sale = iprot.ReadBool();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.I32)
				{
					this.saleOldQuantity = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 7:
				if (tField.Type == TType.String)
				{
					// endTime is kept as the raw string, and nothing here parses it.
					this.endTime = iprot.ReadString();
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
		TStruct struc = new TStruct("HardCurrencyOfferDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "sortIndex";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.sortIndex);
		oprot.WriteFieldEnd();
		if (this.assetName != null && this.__isset.assetName)
		{
			tField.Name = "assetName";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.assetName);
			oprot.WriteFieldEnd();
		}
		tField.Name = "bundleId";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.bundleId);
		oprot.WriteFieldEnd();
		tField.Name = "bonus";
		tField.Type = TType.Bool;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteBool(this.bonus);
		oprot.WriteFieldEnd();
		tField.Name = "sale";
		tField.Type = TType.Bool;
		tField.ID = 5;
		oprot.WriteFieldBegin(tField);
		oprot.WriteBool(this.sale);
		oprot.WriteFieldEnd();
		tField.Name = "saleOldQuantity";
		tField.Type = TType.I32;
		tField.ID = 6;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.saleOldQuantity);
		oprot.WriteFieldEnd();
		// Only null is left out. An empty string is non-null, so it is still written and received.
		if (this.endTime != null && this.__isset.endTime)
		{
			tField.Name = "endTime";
			tField.Type = TType.String;
			tField.ID = 7;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.endTime);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
