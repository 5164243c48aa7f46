using System;
using Thrift.Protocol;

/// <summary>
/// An offer of the first-time purchase popup: the side it is shown to, its price, limits and the
/// reward set it gives.
/// </summary>
[Serializable]
public class FTUPStoreOfferDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool id;

		public bool sKU;

		public bool offerType;

		public bool rewardSetId;
	}

	private string _id;
	private string _sKU;
	private string _offerType;
	private string _rewardSetId;

	public FTUPStoreOfferDM.Isset __isset;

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

	/// <summary>
	/// Read casts the wire integer without checking it, so a number with no ForceSide member is
	/// kept as it is and written back unchanged.
	/// </summary>
	public ForceSide forceSide;

	public int sortIndex;

	public string offerType
	{
		get
		{
			return this._offerType;
		}
		set
		{
			this.__isset.offerType = true;
			this._offerType = value;
		}
	}

	/// <summary>
	/// The cost, limit and stock fields have no isset flags. Each reads as 0 when absent and is
	/// always written, so an absent value and 0 cannot be told apart.
	/// </summary>
	public int softCurrencyCost;

	public int hardCurrencyCost;

	public int limitPerUser;

	public int stock;

	public string rewardSetId
	{
		get
		{
			return this._rewardSetId;
		}
		set
		{
			this.__isset.rewardSetId = true;
			this._rewardSetId = value;
		}
	}

	public FTUPStoreOfferDM()
	{
	}

	/// <summary>
	/// Fields are matched by id in any order; unknown ids and wrong types are skipped, and a
	/// repeated id keeps the last value.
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
					this.offerType = iprot.ReadString();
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
					this.hardCurrencyCost = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 8:
				if (tField.Type == TType.I32)
				{
					this.limitPerUser = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 9:
				if (tField.Type == TType.I32)
				{
					this.stock = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 10:
				if (tField.Type == TType.String)
				{
					this.rewardSetId = iprot.ReadString();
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
	/// Writes ids 1 to 10 in order, leaving out each string field that is null or was never set.
	/// </summary>
	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("FTUPStoreOfferDM");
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
		if (this.offerType != null && this.__isset.offerType)
		{
			tField.Name = "offerType";
			tField.Type = TType.String;
			tField.ID = 5;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.offerType);
			oprot.WriteFieldEnd();
		}
		tField.Name = "softCurrencyCost";
		tField.Type = TType.I32;
		tField.ID = 6;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.softCurrencyCost);
		oprot.WriteFieldEnd();
		tField.Name = "hardCurrencyCost";
		tField.Type = TType.I32;
		tField.ID = 7;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.hardCurrencyCost);
		oprot.WriteFieldEnd();
		tField.Name = "limitPerUser";
		tField.Type = TType.I32;
		tField.ID = 8;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.limitPerUser);
		oprot.WriteFieldEnd();
		tField.Name = "stock";
		tField.Type = TType.I32;
		tField.ID = 9;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.stock);
		oprot.WriteFieldEnd();
		if (this.rewardSetId != null && this.__isset.rewardSetId)
		{
			tField.Name = "rewardSetId";
			tField.Type = TType.String;
			tField.ID = 10;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.rewardSetId);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}

	/// <summary>
	/// Looked up under the key id + "_name"; with id null the key is just "_name".
	/// </summary>
	public string name
	{
		get
		{
			return Singleton<AppLocalization>.instance.Get(this.id + "_name");
		}
	}

	/// <summary>
	/// Uses the same key scheme as name, with the "_description" suffix.
	/// </summary>
	public string description
	{
		get
		{
			return Singleton<AppLocalization>.instance.Get(this.id + "_description");
		}
	}
}
