using System;
using Thrift.Protocol;

/// <summary>
/// An offer of an in-game store: what it grants (a reward set), its soft or hard currency price and
/// sale price, a per-user limit (0 = none), an optional end date and its place and art in the list.
/// </summary>
[Serializable]
public class StoreOfferDM : TAbstractBase, TBase
{
	/// <summary>
	/// Only the string fields have flags here. An int or bool read as 0 or false looks the same as
	/// one that was never sent.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool sKU;

		public bool rewardSetId;

		public bool endTime;

		public bool assetName;
	}

	public Isset __isset;

	public string sKU;

	public string rewardSetId;

	public int softCurrencyCost;

	public int hardCurrencyCost;

	public int softCurrencySaleCost;

	public int hardCurrencySaleCost;

	public bool sale;

	public bool bonus;

	public int limitPerUser;

	public string endTime;

	public int sortIndex;

	public string assetName;

	public int bundleId;

	public StoreOfferDM()
	{
	}

	/// <summary>
	/// Localized name, read with the key sKU + "_name".
	/// </summary>
	public string name
	{
		// If sKU is null, C# concatenation yields the key "_name", so every offer without a SKU
		// shares one localization key.
		get { return Singleton<AppLocalization>.instance.Get(this.sKU + "_name"); }
	}

	/// <summary>
	/// Localized description, read with the key sKU + "_description".
	/// </summary>
	public string description
	{
		// With a null sKU the key becomes "_description", the same for every such offer.
		get { return Singleton<AppLocalization>.instance.Get(this.sKU + "_description"); }
	}

	/// <summary>
	/// Fields are matched by ID, not by position. An unknown ID is skipped, and so is a known ID
	/// with an unexpected wire type; the member then keeps its current value. Nothing is reset
	/// first, so a reused instance keeps values from the earlier read for any field absent now.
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
					this.sKU = iprot.ReadString();
					// This flag is raised only on a successful read. Assigning sKU directly leaves
					// it unchanged.
					this.__isset.sKU = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.rewardSetId = iprot.ReadString();
					this.__isset.rewardSetId = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					// No flag is raised, so an absent cost and a cost of 0 cannot be told apart
					// after reading.
					this.softCurrencyCost = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.I32)
				{
					this.hardCurrencyCost = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.I32)
				{
					this.softCurrencySaleCost = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.I32)
				{
					this.hardCurrencySaleCost = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 7:
				if (tField.Type == TType.Bool)
				{
					this.sale = iprot.ReadBool();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 8:
				if (tField.Type == TType.Bool)
				{
					this.bonus = iprot.ReadBool();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 9:
				if (tField.Type == TType.I32)
				{
					// A value of 0 means no per-user limit.
					this.limitPerUser = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 10:
				if (tField.Type == TType.String)
				{
					this.endTime = iprot.ReadString();
					this.__isset.endTime = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 11:
				if (tField.Type == TType.I32)
				{
					this.sortIndex = iprot.ReadI32();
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
					this.__isset.assetName = true;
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
			default:
				TProtocolUtil.Skip(iprot, tField.Type);
				break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	/// <summary>
	/// Null strings are left out. Every int and bool is always written, so a reader receives 0 or
	/// false for members never assigned.
	/// </summary>
	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("StoreOfferDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.sKU != null)
		{
			tField.Name = "sKU";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.sKU);
			oprot.WriteFieldEnd();
		}
		if (this.rewardSetId != null)
		{
			tField.Name = "rewardSetId";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.rewardSetId);
			oprot.WriteFieldEnd();
		}
		tField.Name = "softCurrencyCost";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.softCurrencyCost);
		oprot.WriteFieldEnd();
		tField.Name = "hardCurrencyCost";
		tField.Type = TType.I32;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.hardCurrencyCost);
		oprot.WriteFieldEnd();
		tField.Name = "softCurrencySaleCost";
		tField.Type = TType.I32;
		tField.ID = 5;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.softCurrencySaleCost);
		oprot.WriteFieldEnd();
		tField.Name = "hardCurrencySaleCost";
		tField.Type = TType.I32;
		tField.ID = 6;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.hardCurrencySaleCost);
		oprot.WriteFieldEnd();
		tField.Name = "sale";
		tField.Type = TType.Bool;
		tField.ID = 7;
		oprot.WriteFieldBegin(tField);
		oprot.WriteBool(this.sale);
		oprot.WriteFieldEnd();
		tField.Name = "bonus";
		tField.Type = TType.Bool;
		tField.ID = 8;
		oprot.WriteFieldBegin(tField);
		oprot.WriteBool(this.bonus);
		oprot.WriteFieldEnd();
		tField.Name = "limitPerUser";
		tField.Type = TType.I32;
		tField.ID = 9;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.limitPerUser);
		oprot.WriteFieldEnd();
		// A null endTime is omitted, but an empty string is still written and read back as set.
		if (this.endTime != null)
		{
			tField.Name = "endTime";
			tField.Type = TType.String;
			tField.ID = 10;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.endTime);
			oprot.WriteFieldEnd();
		}
		tField.Name = "sortIndex";
		tField.Type = TType.I32;
		tField.ID = 11;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.sortIndex);
		oprot.WriteFieldEnd();
		if (this.assetName != null)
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
		// The stop marker ends Read's loop on the other side. Without it the reader would treat
		// the next bytes as another field.
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
