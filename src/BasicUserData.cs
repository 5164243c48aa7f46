using System;
using Thrift.Protocol;

/// <summary>
/// The user's basic data in the profile: id, name, side, hero slots, account flags, rank points and
/// the timestamps (server milliseconds) of registration, first purchase, first-win bonus and last
/// energy refill.
/// </summary>
[Serializable]
public class BasicUserData : TAbstractBase, TBase
{
	/// <summary>
	/// Only name has a set flag. Every other member is written on each Write, with 0, false or the
	/// enum's 0 value when never assigned.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool name;
	}

	private string _name;

	public BasicUserData.Isset __isset;

	/// <summary>
	/// _id is a plain public field, sent as field 1 of type I32. It has no set flag, so an
	/// unassigned id goes out as 0.
	/// </summary>
	public int _id;

	public string name
	{
		get
		{
			return this._name;
		}
		set
		{
			this.__isset.name = true;
			this._name = value;
		}
	}

	public ForceSide currentForceSide;

	public int heroSlots;

	public bool isGuest;

	public bool isNewUser;

	public bool tutorialEnded;

	public int rankPoints;

	/// <summary>
	/// The four timestamps are I64 on the wire, while ids, counts and points are I32. A timestamp
	/// that arrives with another type is skipped and keeps its old value.
	/// </summary>
	public long registrationTs;

	public long firstHardCurrencyPurchaseTs;

	public int totalHardCurrencySpent;

	public long firstWinTs;

	public long lastEnergyRefilledTs;

	public BasicUserData()
	{
	}

	/// <summary>
	/// Read does not reset anything first. Fields missing from the input keep their earlier values,
	/// so reusing an instance for another user can mix old and new data.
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
					this._id = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.name = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					// The cast is unchecked. A number with no ForceSide member is stored as it is.
					this.currentForceSide = (ForceSide)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.I32)
				{
					this.heroSlots = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				// The flags are accepted only as Bool. A flag sent with any other type is skipped
				// and keeps its previous value.
				if (tField.Type == TType.Bool)
				{
					this.isGuest = iprot.ReadBool();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.Bool)
				{
					this.isNewUser = iprot.ReadBool();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 7:
				if (tField.Type == TType.Bool)
				{
					this.tutorialEnded = iprot.ReadBool();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 8:
				if (tField.Type == TType.I32)
				{
					this.rankPoints = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 9:
				if (tField.Type == TType.I64)
				{
					this.registrationTs = iprot.ReadI64();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 10:
				if (tField.Type == TType.I64)
				{
					this.firstHardCurrencyPurchaseTs = iprot.ReadI64();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 11:
				if (tField.Type == TType.I32)
				{
					this.totalHardCurrencySpent = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 12:
				if (tField.Type == TType.I64)
				{
					this.firstWinTs = iprot.ReadI64();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 13:
				if (tField.Type == TType.I64)
				{
					this.lastEnergyRefilledTs = iprot.ReadI64();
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
	/// Fields are written in id order from 1 to 13. name is the only one that can be left out, when
	/// unset or null.
	/// </summary>
	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("BasicUserData");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "_id";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this._id);
		oprot.WriteFieldEnd();
		if (this.name != null && this.__isset.name)
		{
			tField.Name = "name";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.name);
			oprot.WriteFieldEnd();
		}
		tField.Name = "currentForceSide";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.currentForceSide);
		oprot.WriteFieldEnd();
		tField.Name = "heroSlots";
		tField.Type = TType.I32;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.heroSlots);
		oprot.WriteFieldEnd();
		tField.Name = "isGuest";
		tField.Type = TType.Bool;
		tField.ID = 5;
		oprot.WriteFieldBegin(tField);
		oprot.WriteBool(this.isGuest);
		oprot.WriteFieldEnd();
		tField.Name = "isNewUser";
		tField.Type = TType.Bool;
		tField.ID = 6;
		oprot.WriteFieldBegin(tField);
		oprot.WriteBool(this.isNewUser);
		oprot.WriteFieldEnd();
		tField.Name = "tutorialEnded";
		tField.Type = TType.Bool;
		tField.ID = 7;
		oprot.WriteFieldBegin(tField);
		oprot.WriteBool(this.tutorialEnded);
		oprot.WriteFieldEnd();
		tField.Name = "rankPoints";
		tField.Type = TType.I32;
		tField.ID = 8;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.rankPoints);
		oprot.WriteFieldEnd();
		tField.Name = "registrationTs";
		tField.Type = TType.I64;
		tField.ID = 9;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI64(this.registrationTs);
		oprot.WriteFieldEnd();
		tField.Name = "firstHardCurrencyPurchaseTs";
		tField.Type = TType.I64;
		tField.ID = 10;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI64(this.firstHardCurrencyPurchaseTs);
		oprot.WriteFieldEnd();
		tField.Name = "totalHardCurrencySpent";
		tField.Type = TType.I32;
		tField.ID = 11;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.totalHardCurrencySpent);
		oprot.WriteFieldEnd();
		tField.Name = "firstWinTs";
		tField.Type = TType.I64;
		tField.ID = 12;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI64(this.firstWinTs);
		oprot.WriteFieldEnd();
		tField.Name = "lastEnergyRefilledTs";
		tField.Type = TType.I64;
		tField.ID = 13;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI64(this.lastEnergyRefilledTs);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
