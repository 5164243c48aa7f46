using System;
using Thrift.Protocol;

/// <summary>
/// A world (planet) of one force side: its missions, unlock rule and the assets of its map, planet and
/// tower spots. planetIndex is display text (the number shown on the planet).
/// </summary>
[Serializable]
public class WorldDM : TAbstractBase, TBase
{
	/// <summary>
	/// Only the string and list fields have flags. Enums, ints and playable read as their zero
	/// values when absent, so a missing field 8 makes the world not playable.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool id;

		public bool missionIds;

		public bool planetIndex;

		public bool prerequisite_WorldId;

		public bool mapAssetName;

		public bool planetAssetName;

		public bool terrainTapAssetName;

		public bool towerDecorationAssetName;

		public bool buildableSpotAssetName;
	}

	public Isset __isset;

	public string id;

	public ForceSide forceSide;

	public Faction faction;

	public Faction enemyFaction;

	public string[] missionIds;

	public string planetIndex;

	public int planetOrder;

	public bool playable;

	public string prerequisite_WorldId;

	public int starsRequired;

	public string mapAssetName;

	public int mapBundle;

	public string planetAssetName;

	public int planetBundle;

	public string terrainTapAssetName;

	public int terrainTapBundle;

	public string towerDecorationAssetName;

	public int towerDecorationBundle;

	public string buildableSpotAssetName;

	public WorldDM()
	{
	}

	/// <summary>
	/// Localized name, read with the key id + "_name".
	/// </summary>
	public string name
	{
		// A null id gives the key "_name", since concatenating null in C# yields the suffix alone.
		get { return Singleton<AppLocalization>.instance.Get(this.id + "_name"); }
	}

	/// <summary>
	/// Localized description, read with the key id + "_description".
	/// </summary>
	public string description
	{
		// This uses the same key rule as name; each call looks the text up again, and nothing is
		// cached.
		get { return Singleton<AppLocalization>.instance.Get(this.id + "_description"); }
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
					this.__isset.id = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					// The cast does not check the number: a value that names no ForceSide member
					// is kept as is, not rejected.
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
					// This is the same unchecked cast as forceSide; faction and enemyFaction share
					// the Faction enum.
					this.faction = (Faction)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.I32)
				{
					this.enemyFaction = (Faction)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.List)
				{
					TList _list1 = iprot.ReadListBegin();
					// Mission ids keep their wire order; an empty list gives an empty array and
					// sets the flag.
					this.missionIds = new string[_list1.Count];
					for (int _i2 = 0; _i2 < _list1.Count; _i2++)
					{
						this.missionIds[_i2] = iprot.ReadString();
					}
					iprot.ReadListEnd();
					this.__isset.missionIds = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.String)
				{
					// planetIndex is sent as a string, not an int, unlike planetOrder in field 7.
					this.planetIndex = iprot.ReadString();
					this.__isset.planetIndex = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 7:
				if (tField.Type == TType.I32)
				{
					this.planetOrder = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 8:
				if (tField.Type == TType.Bool)
				{
					this.playable = iprot.ReadBool();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 9:
				if (tField.Type == TType.String)
				{
					// A missing field 9 leaves prerequisite_WorldId null with its flag false.
					this.prerequisite_WorldId = iprot.ReadString();
					this.__isset.prerequisite_WorldId = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 10:
				if (tField.Type == TType.I32)
				{
					this.starsRequired = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 11:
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
			case 12:
				if (tField.Type == TType.I32)
				{
					// Each asset name is followed by its bundle number in the next id. The bundles
					// have no flag, so an absent one reads as 0.
					this.mapBundle = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 13:
				if (tField.Type == TType.String)
				{
					this.planetAssetName = iprot.ReadString();
					this.__isset.planetAssetName = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 14:
				if (tField.Type == TType.I32)
				{
					this.planetBundle = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 15:
				if (tField.Type == TType.String)
				{
					this.terrainTapAssetName = iprot.ReadString();
					this.__isset.terrainTapAssetName = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 16:
				if (tField.Type == TType.I32)
				{
					this.terrainTapBundle = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 17:
				if (tField.Type == TType.String)
				{
					this.towerDecorationAssetName = iprot.ReadString();
					this.__isset.towerDecorationAssetName = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 18:
				if (tField.Type == TType.I32)
				{
					this.towerDecorationBundle = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 19:
				if (tField.Type == TType.String)
				{
					// Field 19 has no bundle field after it, unlike the other asset names.
					this.buildableSpotAssetName = iprot.ReadString();
					this.__isset.buildableSpotAssetName = true;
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
		TStruct struc = new TStruct("WorldDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// Fields go out in ascending id order. Null strings and a null list are left out, while
		// every enum, int and the bool are always written.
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
		// Enums go out as their underlying int, matching the cast on read.
		oprot.WriteI32((int)this.forceSide);
		oprot.WriteFieldEnd();
		tField.Name = "faction";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.faction);
		oprot.WriteFieldEnd();
		tField.Name = "enemyFaction";
		tField.Type = TType.I32;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.enemyFaction);
		oprot.WriteFieldEnd();
		if (this.missionIds != null)
		{
			tField.Name = "missionIds";
			tField.Type = TType.List;
			tField.ID = 5;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.String, this.missionIds.Length));
			foreach (string _elem4 in this.missionIds)
			{
				oprot.WriteString(_elem4);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		if (this.planetIndex != null)
		{
			tField.Name = "planetIndex";
			tField.Type = TType.String;
			tField.ID = 6;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.planetIndex);
			oprot.WriteFieldEnd();
		}
		tField.Name = "planetOrder";
		tField.Type = TType.I32;
		tField.ID = 7;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.planetOrder);
		oprot.WriteFieldEnd();
		tField.Name = "playable";
		tField.Type = TType.Bool;
		tField.ID = 8;
		oprot.WriteFieldBegin(tField);
		// playable is written even when false, so the reader's value always comes from the wire.
		oprot.WriteBool(this.playable);
		oprot.WriteFieldEnd();
		if (this.prerequisite_WorldId != null)
		{
			tField.Name = "prerequisite_WorldId";
			tField.Type = TType.String;
			tField.ID = 9;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.prerequisite_WorldId);
			oprot.WriteFieldEnd();
		}
		tField.Name = "starsRequired";
		tField.Type = TType.I32;
		tField.ID = 10;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.starsRequired);
		oprot.WriteFieldEnd();
		if (this.mapAssetName != null)
		{
			tField.Name = "mapAssetName";
			tField.Type = TType.String;
			tField.ID = 11;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.mapAssetName);
			oprot.WriteFieldEnd();
		}
		tField.Name = "mapBundle";
		tField.Type = TType.I32;
		tField.ID = 12;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.mapBundle);
		oprot.WriteFieldEnd();
		if (this.planetAssetName != null)
		{
			tField.Name = "planetAssetName";
			tField.Type = TType.String;
			tField.ID = 13;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.planetAssetName);
			oprot.WriteFieldEnd();
		}
		tField.Name = "planetBundle";
		tField.Type = TType.I32;
		tField.ID = 14;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.planetBundle);
		oprot.WriteFieldEnd();
		if (this.terrainTapAssetName != null)
		{
			tField.Name = "terrainTapAssetName";
			tField.Type = TType.String;
			tField.ID = 15;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.terrainTapAssetName);
			oprot.WriteFieldEnd();
		}
		tField.Name = "terrainTapBundle";
		tField.Type = TType.I32;
		tField.ID = 16;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.terrainTapBundle);
		oprot.WriteFieldEnd();
		if (this.towerDecorationAssetName != null)
		{
			tField.Name = "towerDecorationAssetName";
			tField.Type = TType.String;
			tField.ID = 17;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.towerDecorationAssetName);
			oprot.WriteFieldEnd();
		}
		tField.Name = "towerDecorationBundle";
		tField.Type = TType.I32;
		tField.ID = 18;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.towerDecorationBundle);
		oprot.WriteFieldEnd();
		if (this.buildableSpotAssetName != null)
		{
			tField.Name = "buildableSpotAssetName";
			tField.Type = TType.String;
			tField.ID = 19;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.buildableSpotAssetName);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
