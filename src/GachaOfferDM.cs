using System;
using Thrift.Protocol;

/// <summary>
/// A gacha (hero box) offer of the store: the side it is sold to, the gacha set it draws from, the
/// currencies it can be paid with (one of them possibly on sale), the special currency it can show,
/// and its pack and info assets outside and during an event. limitPerUser 0 or less means no limit.
/// </summary>
[Serializable]
public class GachaOfferDM : TAbstractBase, TBase
{
	/// <summary>
	/// Only the reference-typed fields have flags. The int, bool and enum fields have none and are
	/// written every time.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool id;

		public bool sKU;

		public bool gachaSetId;

		public bool currencyAlternatives;

		public bool saleCurrencyId;

		public bool specialCurrencyId;

		public bool assetName;

		public bool eventAssetName;

		public bool fullInfoAssetName;

		public bool fullEventInfoAssetName;
	}

	private string _id;
	private string _sKU;
	private string _gachaSetId;
	private CurrencyAlternativeDM[] _currencyAlternatives;
	private string _saleCurrencyId;
	private string _specialCurrencyId;
	private string _assetName;
	private string _eventAssetName;
	private string _fullInfoAssetName;
	private string _fullEventInfoAssetName;

	public GachaOfferDM.Isset __isset;

	public string id
	{
		get
		{
			return this._id;
		}
		set
		{
			this.__isset.id = true;
			this._id = value;
		}
	}

	public string sKU
	{
		get
		{
			return this._sKU;
		}
		set
		{
			this.__isset.sKU = true;
			this._sKU = value;
		}
	}

	public ForceSide forceSide;

	public int sortIndex;

	public string gachaSetId
	{
		get
		{
			return this._gachaSetId;
		}
		set
		{
			this.__isset.gachaSetId = true;
			this._gachaSetId = value;
		}
	}

	public int softCurrencyCost;

	public int limitPerUser;

	public CurrencyAlternativeDM[] currencyAlternatives
	{
		get
		{
			return this._currencyAlternatives;
		}
		set
		{
			this.__isset.currencyAlternatives = true;
			this._currencyAlternatives = value;
		}
	}

	public string saleCurrencyId
	{
		get
		{
			return this._saleCurrencyId;
		}
		set
		{
			this.__isset.saleCurrencyId = true;
			this._saleCurrencyId = value;
		}
	}

	public string specialCurrencyId
	{
		get
		{
			return this._specialCurrencyId;
		}
		set
		{
			this.__isset.specialCurrencyId = true;
			this._specialCurrencyId = value;
		}
	}

	public bool showSpecialCurrency;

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

	/// <summary>
	/// bundleId, eventBundleId, infoBundle and eventInfoBundle each come right after the asset name
	/// they pair with (ids 12/13, 14/15, 16/17, 18/19).
	/// </summary>
	public int bundleId;

	public string eventAssetName
	{
		get
		{
			return this._eventAssetName;
		}
		set
		{
			this.__isset.eventAssetName = true;
			this._eventAssetName = value;
		}
	}

	public int eventBundleId;

	public string fullInfoAssetName
	{
		get
		{
			return this._fullInfoAssetName;
		}
		set
		{
			this.__isset.fullInfoAssetName = true;
			this._fullInfoAssetName = value;
		}
	}

	public int infoBundle;

	public string fullEventInfoAssetName
	{
		get
		{
			return this._fullEventInfoAssetName;
		}
		set
		{
			this.__isset.fullEventInfoAssetName = true;
			this._fullEventInfoAssetName = value;
		}
	}

	public int eventInfoBundle;

	/// <summary>
	/// Leaves every flag false and every field at its default.
	/// </summary>
	public GachaOfferDM()
	{
	}

	/// <summary>
	/// Reads fields in any order until Stop. Unknown ids and fields of an unexpected wire type are
	/// skipped. Those members keep their prior values rather than being reset.
	/// </summary>
	public void Read(TProtocol iprot)
	{
		iprot.ReadStructBegin();
		while (true)
		{
			TField tField = iprot.ReadFieldBegin();
			// Stop ends the field list, and ReadStructEnd must follow it before the caller reads
			// anything else.
			if (tField.Type == TType.Stop)
			{
				break;
			}
			switch (tField.ID)
			{
			case 1:
				if (tField.Type == TType.String)
				{
					this.id = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.sKU = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					this.forceSide = (ForceSide)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.I32)
				{
					this.sortIndex = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.String)
				{
					this.gachaSetId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.I32)
				{
					this.softCurrencyCost = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 7:
				if (tField.Type == TType.I32)
				{
					this.limitPerUser = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 8:
				// The array is sized from the count on the wire. It is assigned only after
				// ReadListEnd, so a failure while reading elements leaves the previous
				// currencyAlternatives in place.
				if (tField.Type == TType.List)
				{
					CurrencyAlternativeDM[] _currencyAlternatives1;
					TList _list2 = iprot.ReadListBegin();
					_currencyAlternatives1 = new CurrencyAlternativeDM[_list2.Count];
					for (int _i3 = 0; _i3 < _list2.Count; _i3++)
					{
						CurrencyAlternativeDM _elem4;
						_elem4 = new CurrencyAlternativeDM();
						// Each element reads its own nested struct, up to its own Stop marker.
						_elem4.Read(iprot);
						_currencyAlternatives1[_i3] = _elem4;
					}
					iprot.ReadListEnd();
					this.currencyAlternatives = _currencyAlternatives1;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 9:
				if (tField.Type == TType.String)
				{
					this.saleCurrencyId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 10:
				if (tField.Type == TType.String)
				{
					this.specialCurrencyId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 11:
				if (tField.Type == TType.Bool)
				{
					this.showSpecialCurrency = iprot.ReadBool();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 12:
				if (tField.Type == TType.String)
				{
					this.assetName = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 13:
				if (tField.Type == TType.I32)
				{
					this.bundleId = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 14:
				if (tField.Type == TType.String)
				{
					this.eventAssetName = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 15:
				if (tField.Type == TType.I32)
				{
					this.eventBundleId = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 16:
				if (tField.Type == TType.String)
				{
					this.fullInfoAssetName = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 17:
				if (tField.Type == TType.I32)
				{
					this.infoBundle = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 18:
				if (tField.Type == TType.String)
				{
					this.fullEventInfoAssetName = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 19:
				if (tField.Type == TType.I32)
				{
					this.eventInfoBundle = iprot.ReadI32();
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
			// Skipping consumes the whole value, including nested structs and lists, so the stream
			// stays aligned for the next field.
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	/// <summary>
	/// Writes fields in id order. String and list fields are emitted only when set and non-null.
	/// Value fields are always written, so a reader always receives them, zero included.
	/// </summary>
	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("GachaOfferDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.id != null && this.__isset.id)
		{
			tField.Name = "id";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.id);
			oprot.WriteFieldEnd();
		}
		if (this.sKU != null && this.__isset.sKU)
		{
			tField.Name = "sKU";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.sKU);
			oprot.WriteFieldEnd();
		}
		// This field has no flag, and neither do sortIndex, softCurrencyCost, limitPerUser or the
		// other value fields, so they are all sent every time.
		tField.Name = "forceSide";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.forceSide);
		oprot.WriteFieldEnd();
		tField.Name = "sortIndex";
		tField.Type = TType.I32;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.sortIndex);
		oprot.WriteFieldEnd();
		if (this.gachaSetId != null && this.__isset.gachaSetId)
		{
			tField.Name = "gachaSetId";
			tField.Type = TType.String;
			tField.ID = 5;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.gachaSetId);
			oprot.WriteFieldEnd();
		}
		tField.Name = "softCurrencyCost";
		tField.Type = TType.I32;
		tField.ID = 6;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.softCurrencyCost);
		oprot.WriteFieldEnd();
		tField.Name = "limitPerUser";
		tField.Type = TType.I32;
		tField.ID = 7;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.limitPerUser);
		oprot.WriteFieldEnd();
		if (this.currencyAlternatives != null && this.__isset.currencyAlternatives)
		{
			tField.Name = "currencyAlternatives";
			tField.Type = TType.List;
			tField.ID = 8;
			oprot.WriteFieldBegin(tField);
			// The list header carries the array length. Every element must be non-null, since each
			// one is asked to write itself.
			oprot.WriteListBegin(new TList(TType.Struct, this.currencyAlternatives.Length));
			foreach (CurrencyAlternativeDM _iter5 in this.currencyAlternatives)
			{
				_iter5.Write(oprot);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		if (this.saleCurrencyId != null && this.__isset.saleCurrencyId)
		{
			tField.Name = "saleCurrencyId";
			tField.Type = TType.String;
			tField.ID = 9;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.saleCurrencyId);
			oprot.WriteFieldEnd();
		}
		if (this.specialCurrencyId != null && this.__isset.specialCurrencyId)
		{
			tField.Name = "specialCurrencyId";
			tField.Type = TType.String;
			tField.ID = 10;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.specialCurrencyId);
			oprot.WriteFieldEnd();
		}
		tField.Name = "showSpecialCurrency";
		tField.Type = TType.Bool;
		tField.ID = 11;
		oprot.WriteFieldBegin(tField);
		oprot.WriteBool(this.showSpecialCurrency);
		oprot.WriteFieldEnd();
		if (this.assetName != null && this.__isset.assetName)
		{
			tField.Name = "assetName";
			tField.Type = TType.String;
			tField.ID = 12;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.assetName);
			oprot.WriteFieldEnd();
		}
		tField.Name = "bundleId";
		tField.Type = TType.I32;
		tField.ID = 13;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.bundleId);
		oprot.WriteFieldEnd();
		if (this.eventAssetName != null && this.__isset.eventAssetName)
		{
			tField.Name = "eventAssetName";
			tField.Type = TType.String;
			tField.ID = 14;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.eventAssetName);
			oprot.WriteFieldEnd();
		}
		tField.Name = "eventBundleId";
		tField.Type = TType.I32;
		tField.ID = 15;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.eventBundleId);
		oprot.WriteFieldEnd();
		if (this.fullInfoAssetName != null && this.__isset.fullInfoAssetName)
		{
			tField.Name = "fullInfoAssetName";
			tField.Type = TType.String;
			tField.ID = 16;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.fullInfoAssetName);
			oprot.WriteFieldEnd();
		}
		tField.Name = "infoBundle";
		tField.Type = TType.I32;
		tField.ID = 17;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.infoBundle);
		oprot.WriteFieldEnd();
		if (this.fullEventInfoAssetName != null && this.__isset.fullEventInfoAssetName)
		{
			tField.Name = "fullEventInfoAssetName";
			tField.Type = TType.String;
			tField.ID = 18;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.fullEventInfoAssetName);
			oprot.WriteFieldEnd();
		}
		tField.Name = "eventInfoBundle";
		tField.Type = TType.I32;
		tField.ID = 19;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.eventInfoBundle);
		oprot.WriteFieldEnd();
		// The Stop marker closes the field list, and Read relies on it to leave its loop.
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}

	/// <summary>
	/// The localized name is looked up under the id plus "_name". For example, id "box1" gives the
	/// key "box1_name", and a null id gives just "_name".
	/// </summary>
	public string name
	{
		get
		{
			return Singleton<AppLocalization>.instance.Get(this.id + "_name");
		}
	}

	/// <summary>
	/// True when the offer is on sale in that currency, so its alternative costs saleAmount.
	/// </summary>
	public bool IsInSale(string currencyId)
	{
		// A null or empty saleCurrencyId never matches, even an empty currencyId. In that case the
		// offer has no sale price in any currency.
		return !string.IsNullOrEmpty(this.saleCurrencyId) && this.saleCurrencyId == currencyId;
	}

	/// <summary>
	/// True when the user owns enough of the alternative's currency to pay its price (the sale
	/// price when on sale).
	/// </summary>
	public bool CheckEnoughCurrency(CurrencyAlternativeDM alternative)
	{
		// Example: amount 100 and saleAmount 70, with this currency on sale, gives a price of 70.
		int price = this.IsInSale(alternative.currencyId) ? alternative.saleAmount : alternative.amount;
		// Owning exactly the price counts as enough, so 70 owned against a price of 70 returns
		// true.
		return Singleton<UserProfileManager>.instance.userProfile.currencies.TryGetValue(alternative.currencyId) >= price;
	}
}
