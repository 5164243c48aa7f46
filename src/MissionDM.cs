using System;
using Thrift.Protocol;

/// <summary>
/// One mission of a world: its waves, starting coins, star thresholds and map assets. The world it
/// belongs to is not part of the record; it is found in the data model or set with SetWorldDM.
/// </summary>
[Serializable]
public class MissionDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool id;

		public bool waveIds;

		public bool prerequisite_MissionId;

		public bool bgmAssetName;

		public bool mapAssetName;

		public bool mapPreviewAssetName;
	}

	public Isset __isset;

	public string id;

	public ForceSide forceSide;

	public MissionType missionType;

	public string[] waveIds;

	public int startingCoins;

	public int defensePoints;

	public string prerequisite_MissionId;

	public float twoStarsRatingCondition;

	public float threeStarsRatingCondition;

	public float missionDurationSeconds;

	public string bgmAssetName;

	public int bgmBundleId;

	public string mapAssetName;

	public int mapBundleId;

	public int energyCost;

	public string mapPreviewAssetName;

	public int mapPreviewBundleId;

	public int missionIndex;

	/// <summary>
	/// Not part of Read or Write, so it is neither sent nor restored.
	/// </summary>
	private WorldDM _worldDM;

	public MissionDM()
	{
	}

	/// <summary>
	/// Localized name, read with the key id + "_name".
	/// </summary>
	public string name
	{
		get { return Singleton<AppLocalization>.instance.Get(this.id + "_name"); }
	}

	/// <summary>
	/// Localized description, read with the key id + "_description".
	/// </summary>
	public string description
	{
		get { return Singleton<AppLocalization>.instance.Get(this.id + "_description"); }
	}

	/// <summary>
	/// The world this mission belongs to: the one given to SetWorldDM, otherwise the world of the
	/// current data model whose missionIds list this mission (found on first use and kept).
	/// </summary>
	public WorldDM worldDM
	{
		get
		{
			// A null result is never stored, so a mission found in no world scans every world
			// again on each access. Needs ClientDataModel.current to be set.
			if (this._worldDM == null)
			{
				foreach (WorldDM world in ClientDataModel.current.worldsDM.Values)
				{
					// Worlds with no missionIds are passed over. The first world whose list holds
					// this id wins, so an id listed in two worlds resolves to whichever the
					// dictionary yields first.
					if (world.missionIds != null && Array.IndexOf(world.missionIds, this.id) >= 0)
					{
						this._worldDM = world;
						break;
					}
				}
			}
			return this._worldDM;
		}
	}

	/// <summary>
	/// Sets the world of a mission built outside the data model (arena and debug missions).
	/// </summary>
	public void SetWorldDM(WorldDM worldDM)
	{
		// Takes priority over the lookup because the getter only searches while the field is null;
		// passing null brings the lookup back.
		this._worldDM = worldDM;
	}

	public void Read(TProtocol iprot)
	{
		iprot.ReadStructBegin();
		// Nothing is reset before reading: fields absent from the stream keep their current
		// values.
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
					// Only string and list fields have an __isset flag. A missing number or enum
					// reads as 0 and cannot be told apart from a sent 0.
					this.__isset.id = true;
				}
				else
				{
					// A known field with an unexpected wire type is skipped and keeps its previous
					// value.
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					// The int is cast without a check, so a value with no named ForceSide member
					// is kept as it is.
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
					this.missionType = (MissionType)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.List)
				{
					TList _list1 = iprot.ReadListBegin();
					// Sized from the list header; a count of zero gives an empty array, not null.
					this.waveIds = new string[_list1.Count];
					for (int _i2 = 0; _i2 < _list1.Count; _i2++)
					{
						this.waveIds[_i2] = iprot.ReadString();
					}
					iprot.ReadListEnd();
					this.__isset.waveIds = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.I32)
				{
					this.startingCoins = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.I32)
				{
					this.defensePoints = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 7:
				if (tField.Type == TType.String)
				{
					this.prerequisite_MissionId = iprot.ReadString();
					this.__isset.prerequisite_MissionId = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 8:
				if (tField.Type == TType.Double)
				{
					// Sent as a double but stored as a float, so precision beyond float is lost
					// and Write sends back the widened float.
					this.twoStarsRatingCondition = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 9:
				if (tField.Type == TType.Double)
				{
					this.threeStarsRatingCondition = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 10:
				if (tField.Type == TType.Double)
				{
					this.missionDurationSeconds = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 11:
				if (tField.Type == TType.String)
				{
					this.bgmAssetName = iprot.ReadString();
					this.__isset.bgmAssetName = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 12:
				if (tField.Type == TType.I32)
				{
					this.bgmBundleId = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 13:
				if (tField.Type == TType.String)
				{
					this.mapAssetName = iprot.ReadString();
					this.__isset.mapAssetName = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 14:
				if (tField.Type == TType.I32)
				{
					this.mapBundleId = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 15:
				if (tField.Type == TType.I32)
				{
					this.energyCost = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 16:
				if (tField.Type == TType.String)
				{
					this.mapPreviewAssetName = iprot.ReadString();
					this.__isset.mapPreviewAssetName = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 17:
				if (tField.Type == TType.I32)
				{
					this.mapPreviewBundleId = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 18:
				if (tField.Type == TType.I32)
				{
					this.missionIndex = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			default:
				// Unknown field ids are skipped, so a sender with extra fields is still readable.
				TProtocolUtil.Skip(iprot, tField.Type);
				break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	public void Write(TProtocol oprot)
	{
		// Fields go out in id order 1 to 18, but Read matches them by id, not by position.
		TStruct struc = new TStruct("MissionDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// Strings and the wave list go out whenever they are non-null, whatever __isset says.
		// Numbers and enums are always written, zero included.
		if (this.id != null)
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
		tField.Name = "missionType";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.missionType);
		oprot.WriteFieldEnd();
		if (this.waveIds != null)
		{
			tField.Name = "waveIds";
			tField.Type = TType.List;
			tField.ID = 4;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.String, this.waveIds.Length));
			foreach (string _elem4 in this.waveIds)
			{
				oprot.WriteString(_elem4);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		tField.Name = "startingCoins";
		tField.Type = TType.I32;
		tField.ID = 5;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.startingCoins);
		oprot.WriteFieldEnd();
		tField.Name = "defensePoints";
		tField.Type = TType.I32;
		tField.ID = 6;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.defensePoints);
		oprot.WriteFieldEnd();
		if (this.prerequisite_MissionId != null)
		{
			tField.Name = "prerequisite_MissionId";
			tField.Type = TType.String;
			tField.ID = 7;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.prerequisite_MissionId);
			oprot.WriteFieldEnd();
		}
		tField.Name = "twoStarsRatingCondition";
		tField.Type = TType.Double;
		tField.ID = 8;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.twoStarsRatingCondition);
		oprot.WriteFieldEnd();
		tField.Name = "threeStarsRatingCondition";
		tField.Type = TType.Double;
		tField.ID = 9;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.threeStarsRatingCondition);
		oprot.WriteFieldEnd();
		tField.Name = "missionDurationSeconds";
		tField.Type = TType.Double;
		tField.ID = 10;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.missionDurationSeconds);
		oprot.WriteFieldEnd();
		if (this.bgmAssetName != null)
		{
			tField.Name = "bgmAssetName";
			tField.Type = TType.String;
			tField.ID = 11;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.bgmAssetName);
			oprot.WriteFieldEnd();
		}
		tField.Name = "bgmBundleId";
		tField.Type = TType.I32;
		tField.ID = 12;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.bgmBundleId);
		oprot.WriteFieldEnd();
		if (this.mapAssetName != null)
		{
			tField.Name = "mapAssetName";
			tField.Type = TType.String;
			tField.ID = 13;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.mapAssetName);
			oprot.WriteFieldEnd();
		}
		tField.Name = "mapBundleId";
		tField.Type = TType.I32;
		tField.ID = 14;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.mapBundleId);
		oprot.WriteFieldEnd();
		tField.Name = "energyCost";
		tField.Type = TType.I32;
		tField.ID = 15;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.energyCost);
		oprot.WriteFieldEnd();
		if (this.mapPreviewAssetName != null)
		{
			tField.Name = "mapPreviewAssetName";
			tField.Type = TType.String;
			tField.ID = 16;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.mapPreviewAssetName);
			oprot.WriteFieldEnd();
		}
		tField.Name = "mapPreviewBundleId";
		tField.Type = TType.I32;
		tField.ID = 17;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.mapPreviewBundleId);
		oprot.WriteFieldEnd();
		tField.Name = "missionIndex";
		tField.Type = TType.I32;
		tField.ID = 18;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.missionIndex);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
