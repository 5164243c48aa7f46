using System;
using Thrift.Protocol;

/// <summary>
/// Achievement record for reaching a player rank; id and rank are always sent.
/// </summary>
[Serializable]
public class PlayerRankAchievementDM : BaseAchievement, TAbstractBase, TBase
{
	/// <summary>
	/// Flags exist only for the property-backed members; id and rank are plain fields without one.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool trophyType;

		public bool rewardSetId;

		public bool assetName;

		public bool bundleId;

		public bool active;

		public bool category;

		public bool isVisibleInCollection;
	}

	private TrophyType _trophyType;
	private string _rewardSetId;
	private string _assetName;
	private int _bundleId;
	private bool _active;
	private string _category;
	private bool _isVisibleInCollection;

	public Isset __isset;

	public string id;

	public TrophyType trophyType
	{
		get
		{
			return this._trophyType;
		}
		set
		{
			this.__isset.trophyType = true;
			this._trophyType = value;
		}
	}

	/// <summary>
	/// rank has no flag. When it is absent it reads as 0, and Write always sends it.
	/// </summary>
	public int rank;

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

	public int bundleId
	{
		get
		{
			return this._bundleId;
		}
		set
		{
			this.__isset.bundleId = true;
			this._bundleId = value;
		}
	}

	public bool active
	{
		get
		{
			return this._active;
		}
		set
		{
			this.__isset.active = true;
			this._active = value;
		}
	}

	public string category
	{
		get
		{
			return this._category;
		}
		set
		{
			this.__isset.category = true;
			this._category = value;
		}
	}

	public bool isVisibleInCollection
	{
		get
		{
			return this._isVisibleInCollection;
		}
		set
		{
			this.__isset.isVisibleInCollection = true;
			this._isVisibleInCollection = value;
		}
	}

	public PlayerRankAchievementDM()
	{
	}

	/// <summary>
	/// Sets id and rank directly and touches no flag; both are always written regardless.
	/// </summary>
	public PlayerRankAchievementDM(string id, int rank) : this()
	{
		this.id = id;
		this.rank = rank;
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
				if (tField.Type == TType.I32)
				{
					// Goes through the property, so reading a trophyType also marks it as set; the
					// same holds for every later member except rank.
					this.trophyType = (TrophyType)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			// Here field 3 is rank. Every later id is one lower than the matching member in
			// PlanetaryStarsAchievementDM, e.g. rewardSetId is 4 here and 5 there.
			case 3:
				if (tField.Type == TType.I32)
				{
					this.rank = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.String)
				{
					this.rewardSetId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.String)
				{
					this.assetName = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.I32)
				{
					this.bundleId = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 7:
				if (tField.Type == TType.Bool)
				{
					this.active = iprot.ReadBool();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 8:
				if (tField.Type == TType.String)
				{
					this.category = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 9:
				if (tField.Type == TType.Bool)
				{
					this.isVisibleInCollection = iprot.ReadBool();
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
		TStruct struc = new TStruct("PlayerRankAchievementDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "id";
		tField.Type = TType.String;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		// id is written unconditionally, with no null check.
		oprot.WriteString(this.id);
		oprot.WriteFieldEnd();
		// Numbers and bools are sent only when flagged, so a 0 or false set through a property is
		// still sent.
		if (this.__isset.trophyType)
		{
			tField.Name = "trophyType";
			tField.Type = TType.I32;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteI32((int)this.trophyType);
			oprot.WriteFieldEnd();
		}
		tField.Name = "rank";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.rank);
		oprot.WriteFieldEnd();
		// Strings need both the flag and a non-null value; a null set through the property is
		// marked but not written.
		if (this.rewardSetId != null && this.__isset.rewardSetId)
		{
			tField.Name = "rewardSetId";
			tField.Type = TType.String;
			tField.ID = 4;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.rewardSetId);
			oprot.WriteFieldEnd();
		}
		if (this.assetName != null && this.__isset.assetName)
		{
			tField.Name = "assetName";
			tField.Type = TType.String;
			tField.ID = 5;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.assetName);
			oprot.WriteFieldEnd();
		}
		if (this.__isset.bundleId)
		{
			tField.Name = "bundleId";
			tField.Type = TType.I32;
			tField.ID = 6;
			oprot.WriteFieldBegin(tField);
			oprot.WriteI32(this.bundleId);
			oprot.WriteFieldEnd();
		}
		if (this.__isset.active)
		{
			tField.Name = "active";
			tField.Type = TType.Bool;
			tField.ID = 7;
			oprot.WriteFieldBegin(tField);
			oprot.WriteBool(this.active);
			oprot.WriteFieldEnd();
		}
		if (this.category != null && this.__isset.category)
		{
			tField.Name = "category";
			tField.Type = TType.String;
			tField.ID = 8;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.category);
			oprot.WriteFieldEnd();
		}
		if (this.__isset.isVisibleInCollection)
		{
			tField.Name = "isVisibleInCollection";
			tField.Type = TType.Bool;
			tField.ID = 9;
			oprot.WriteFieldBegin(tField);
			oprot.WriteBool(this.isVisibleInCollection);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
