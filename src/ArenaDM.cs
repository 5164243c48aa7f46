using System;
using Thrift.Protocol;

/// <summary>
/// An arena map of the arena event: its side and faction, the world it counts as, and its map,
/// preview, music and tower decoration assets. currentBracket is set at run time from the first
/// wave and is not serialized.
/// </summary>
[Serializable]
public class ArenaDM : TAbstractBase, TBase
{
	/// <summary>
	/// Flags cover only the string fields. forceSide, faction and the four bundle ids are written
	/// on every call, as 0 when never read.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool id;

		public bool worldId;

		public bool assetName;

		public bool previewAssetName;

		public bool bgmAssetName;

		public bool towerDecorationAssetName;
	}

	private string _id;
	private string _worldId;
	private string _assetName;
	private string _previewAssetName;
	private string _bgmAssetName;
	private string _towerDecorationAssetName;

	public ArenaDM.Isset __isset;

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

	public ForceSide forceSide;

	public Faction faction;

	public string worldId
	{
		get
		{
			return this._worldId;
		}
		set
		{
			this.__isset.worldId = true;
			this._worldId = value;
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

	/// <summary>
	/// The bundle ids are plain ints and are written even when the asset name beside them is null
	/// and omitted.
	/// </summary>
	public int bundleId;

	public string previewAssetName
	{
		get
		{
			return this._previewAssetName;
		}
		set
		{
			this.__isset.previewAssetName = true;
			this._previewAssetName = value;
		}
	}

	public int previewBundleId;

	public string bgmAssetName
	{
		get
		{
			return this._bgmAssetName;
		}
		set
		{
			this.__isset.bgmAssetName = true;
			this._bgmAssetName = value;
		}
	}

	public int bgmBundleId;

	public string towerDecorationAssetName
	{
		get
		{
			return this._towerDecorationAssetName;
		}
		set
		{
			this.__isset.towerDecorationAssetName = true;
			this._towerDecorationAssetName = value;
		}
	}

	public int towerDecorationBundleId;

	/// <summary>
	/// League of the arena being played, taken from its first wave when the battle starts.
	/// </summary>
	[NonSerialized]
	public Bracket currentBracket;

	/// <summary>
	/// The localization key is id with "_name" appended, so an id of "arena_1" looks up
	/// "arena_1_name".
	/// </summary>
	public string name
	{
		get
		{
			return Singleton<AppLocalization>.instance.Get(this.id + "_name");
		}
	}

	/// <summary>
	/// Same key pattern as name, with "_description" appended to id.
	/// </summary>
	public string description
	{
		get
		{
			return Singleton<AppLocalization>.instance.Get(this.id + "_description");
		}
	}

	public ArenaDM()
	{
	}

	/// <summary>
	/// Read fills only the numbered fields. currentBracket is not touched, and fields absent from
	/// the input keep their current values.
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
				if (tField.Type == TType.I32)
				{
					// Both enum fields take the raw number without a range check, so a value with
					// no matching member is kept as is.
					this.forceSide = (ForceSide)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					this.faction = (Faction)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.String)
				{
					this.worldId = iprot.ReadString();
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
				if (tField.Type == TType.String)
				{
					this.previewAssetName = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 8:
				if (tField.Type == TType.I32)
				{
					this.previewBundleId = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 9:
				if (tField.Type == TType.String)
				{
					this.bgmAssetName = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 10:
				if (tField.Type == TType.I32)
				{
					this.bgmBundleId = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 11:
				if (tField.Type == TType.String)
				{
					this.towerDecorationAssetName = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 12:
				if (tField.Type == TType.I32)
				{
					this.towerDecorationBundleId = iprot.ReadI32();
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
	/// Fields go out in ID order 1 to 12. currentBracket has no ID and is never written, so a copy
	/// made through Write and Read has it at its default.
	/// </summary>
	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("ArenaDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// An id set to null stays flagged but is omitted from the output.
		if (this.id != null && this.__isset.id)
		{
			tField.Name = "id";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.id);
			oprot.WriteFieldEnd();
		}
		tField.Name = "forceSide";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.forceSide);
		oprot.WriteFieldEnd();
		tField.Name = "faction";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.faction);
		oprot.WriteFieldEnd();
		if (this.worldId != null && this.__isset.worldId)
		{
			tField.Name = "worldId";
			tField.Type = TType.String;
			tField.ID = 4;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.worldId);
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
		tField.Name = "bundleId";
		tField.Type = TType.I32;
		tField.ID = 6;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.bundleId);
		oprot.WriteFieldEnd();
		if (this.previewAssetName != null && this.__isset.previewAssetName)
		{
			tField.Name = "previewAssetName";
			tField.Type = TType.String;
			tField.ID = 7;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.previewAssetName);
			oprot.WriteFieldEnd();
		}
		tField.Name = "previewBundleId";
		tField.Type = TType.I32;
		tField.ID = 8;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.previewBundleId);
		oprot.WriteFieldEnd();
		if (this.bgmAssetName != null && this.__isset.bgmAssetName)
		{
			tField.Name = "bgmAssetName";
			tField.Type = TType.String;
			tField.ID = 9;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.bgmAssetName);
			oprot.WriteFieldEnd();
		}
		tField.Name = "bgmBundleId";
		tField.Type = TType.I32;
		tField.ID = 10;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.bgmBundleId);
		oprot.WriteFieldEnd();
		if (this.towerDecorationAssetName != null && this.__isset.towerDecorationAssetName)
		{
			tField.Name = "towerDecorationAssetName";
			tField.Type = TType.String;
			tField.ID = 11;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.towerDecorationAssetName);
			oprot.WriteFieldEnd();
		}
		tField.Name = "towerDecorationBundleId";
		tField.Type = TType.I32;
		tField.ID = 12;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.towerDecorationBundleId);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
