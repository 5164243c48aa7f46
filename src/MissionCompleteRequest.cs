using System;
using System.Collections.Generic;
using Thrift.Protocol;

/// <summary>
/// Body of /mission/complete: how the mission ended and what happened in it (kills by hero, tower class
/// and consumable, enemies seen and spawned, towers built, sold and upgraded, the HQ hit points left
/// and the coins earned by calling waves early).
/// </summary>
[Serializable]
public class MissionCompleteRequest : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool missionId;

		public bool heroKills;

		public bool towerKills;

		public bool consumableKills;

		public bool seenEnemies;

		public bool towerPlacements;

		public bool towerSales;

		public bool spawnedEnemies;

		public bool soldTowerSpots;

		public bool upgradedTowerSpots;
	}

	/// <summary>
	/// Flags exist only for the reference fields. missionResult, headQuarterHPRemaining and
	/// coinsForEarlyWaves read as 0 when absent and are always written.
	/// </summary>
	public Isset __isset;

	public string missionId;

	public MissionResult missionResult;

	public Dictionary<string, HeroKills> heroKills;

	public Dictionary<TowerClass, TowerKills> towerKills;

	public Dictionary<string, ConsumableKills> consumableKills;

	public string[] seenEnemies;

	public int headQuarterHPRemaining;

	public TowerPlacement[] towerPlacements;

	public TowerPlacement[] towerSales;

	public Dictionary<string, int> spawnedEnemies;

	public string[] soldTowerSpots;

	public Dictionary<string, UpgradedTowerSpots> upgradedTowerSpots;

	public int coinsForEarlyWaves;

	public MissionCompleteRequest()
	{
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
					this.missionId = iprot.ReadString();
					this.__isset.missionId = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					// The cast accepts any integer, including one that matches no MissionResult
					// member.
					this.missionResult = (MissionResult)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.Map)
				{
					TMap _map1 = iprot.ReadMapBegin();
					// Capacity comes from the declared count. Entries are stored through the
					// indexer, so a key that repeats on the wire overwrites the earlier value
					// rather than throwing. The map then holds fewer entries than the count.
					this.heroKills = new Dictionary<string, HeroKills>(_map1.Count);
					for (int _i2 = 0; _i2 < _map1.Count; _i2++)
					{
						string _key3;
						HeroKills _val4;
						_key3 = iprot.ReadString();
						// On the wire each key is followed directly by its value, which is read as
						// a nested struct.
						_val4 = new HeroKills();
						_val4.Read(iprot);
						this.heroKills[_key3] = _val4;
					}
					iprot.ReadMapEnd();
					this.__isset.heroKills = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.Map)
				{
					TMap _map5 = iprot.ReadMapBegin();
					this.towerKills = new Dictionary<TowerClass, TowerKills>(_map5.Count);
					for (int _i6 = 0; _i6 < _map5.Count; _i6++)
					{
						TowerClass _key7;
						TowerKills _val8;
						// Tower class keys arrive as I32 and are cast without a range check. Two
						// equal numbers collapse into one entry.
						_key7 = (TowerClass)iprot.ReadI32();
						_val8 = new TowerKills();
						_val8.Read(iprot);
						this.towerKills[_key7] = _val8;
					}
					iprot.ReadMapEnd();
					this.__isset.towerKills = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.Map)
				{
					TMap _map9 = iprot.ReadMapBegin();
					this.consumableKills = new Dictionary<string, ConsumableKills>(_map9.Count);
					for (int _i10 = 0; _i10 < _map9.Count; _i10++)
					{
						string _key11;
						ConsumableKills _val12;
						_key11 = iprot.ReadString();
						_val12 = new ConsumableKills();
						_val12.Read(iprot);
						this.consumableKills[_key11] = _val12;
					}
					iprot.ReadMapEnd();
					this.__isset.consumableKills = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.List)
				{
					TList _list13 = iprot.ReadListBegin();
					this.seenEnemies = new string[_list13.Count];
					for (int _i14 = 0; _i14 < _list13.Count; _i14++)
					{
						this.seenEnemies[_i14] = iprot.ReadString();
					}
					iprot.ReadListEnd();
					this.__isset.seenEnemies = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 7:
				if (tField.Type == TType.I32)
				{
					this.headQuarterHPRemaining = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 8:
				if (tField.Type == TType.List)
				{
					TList _list16 = iprot.ReadListBegin();
					this.towerPlacements = new TowerPlacement[_list16.Count];
					for (int _i17 = 0; _i17 < _list16.Count; _i17++)
					{
						// Every slot gets a new TowerPlacement that reads its own nested struct,
						// so no element is left null after a successful read.
						this.towerPlacements[_i17] = new TowerPlacement();
						this.towerPlacements[_i17].Read(iprot);
					}
					iprot.ReadListEnd();
					this.__isset.towerPlacements = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 9:
				if (tField.Type == TType.List)
				{
					TList _list19 = iprot.ReadListBegin();
					// Sales use the same TowerPlacement shape as placements.
					this.towerSales = new TowerPlacement[_list19.Count];
					for (int _i20 = 0; _i20 < _list19.Count; _i20++)
					{
						this.towerSales[_i20] = new TowerPlacement();
						this.towerSales[_i20].Read(iprot);
					}
					iprot.ReadListEnd();
					this.__isset.towerSales = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 10:
				if (tField.Type == TType.Map)
				{
					TMap _map22 = iprot.ReadMapBegin();
					this.spawnedEnemies = new Dictionary<string, int>(_map22.Count);
					for (int _i23 = 0; _i23 < _map22.Count; _i23++)
					{
						string _key24;
						int _val25;
						_key24 = iprot.ReadString();
						// Values in this map are bare I32 counts, not structs.
						_val25 = iprot.ReadI32();
						this.spawnedEnemies[_key24] = _val25;
					}
					iprot.ReadMapEnd();
					this.__isset.spawnedEnemies = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 11:
				if (tField.Type == TType.List)
				{
					TList _list26 = iprot.ReadListBegin();
					this.soldTowerSpots = new string[_list26.Count];
					for (int _i27 = 0; _i27 < _list26.Count; _i27++)
					{
						this.soldTowerSpots[_i27] = iprot.ReadString();
					}
					iprot.ReadListEnd();
					this.__isset.soldTowerSpots = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 12:
				if (tField.Type == TType.Map)
				{
					TMap _map29 = iprot.ReadMapBegin();
					this.upgradedTowerSpots = new Dictionary<string, UpgradedTowerSpots>(_map29.Count);
					for (int _i30 = 0; _i30 < _map29.Count; _i30++)
					{
						string _key31;
						UpgradedTowerSpots _val32;
						_key31 = iprot.ReadString();
						_val32 = new UpgradedTowerSpots();
						_val32.Read(iprot);
						this.upgradedTowerSpots[_key31] = _val32;
					}
					iprot.ReadMapEnd();
					this.__isset.upgradedTowerSpots = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 13:
				if (tField.Type == TType.I32)
				{
					this.coinsForEarlyWaves = iprot.ReadI32();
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
	/// Fields go out in id order 1 to 13. A null missionId and null collections are left out. An
	/// empty collection is still written with a count of 0, and Read turns it into an empty array
	/// or map rather than null.
	/// </summary>
	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("MissionCompleteRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.missionId != null)
		{
			tField.Name = "missionId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.missionId);
			oprot.WriteFieldEnd();
		}
		tField.Name = "missionResult";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.missionResult);
		oprot.WriteFieldEnd();
		if (this.heroKills != null)
		{
			tField.Name = "heroKills";
			tField.Type = TType.Map;
			tField.ID = 3;
			oprot.WriteFieldBegin(tField);
			// The header declares the key type, the value type and the entry count before any
			// entry. Entries follow in the dictionary's enumeration order. Changing the dictionary
			// while this loop runs makes its enumerator throw.
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, this.heroKills.Count));
			foreach (KeyValuePair<string, HeroKills> _pair33 in this.heroKills)
			{
				oprot.WriteString(_pair33.Key);
				_pair33.Value.Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
		}
		if (this.towerKills != null)
		{
			tField.Name = "towerKills";
			tField.Type = TType.Map;
			tField.ID = 4;
			oprot.WriteFieldBegin(tField);
			// TowerClass keys are written as their integer values, which matches the I32 key type
			// that Read expects.
			oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, this.towerKills.Count));
			foreach (KeyValuePair<TowerClass, TowerKills> _pair34 in this.towerKills)
			{
				oprot.WriteI32((int)_pair34.Key);
				_pair34.Value.Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
		}
		if (this.consumableKills != null)
		{
			tField.Name = "consumableKills";
			tField.Type = TType.Map;
			tField.ID = 5;
			oprot.WriteFieldBegin(tField);
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, this.consumableKills.Count));
			foreach (KeyValuePair<string, ConsumableKills> _pair35 in this.consumableKills)
			{
				oprot.WriteString(_pair35.Key);
				_pair35.Value.Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
		}
		if (this.seenEnemies != null)
		{
			tField.Name = "seenEnemies";
			tField.Type = TType.List;
			tField.ID = 6;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.String, this.seenEnemies.Length));
			foreach (string _elem36 in this.seenEnemies)
			{
				oprot.WriteString(_elem36);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		// Written even when 0, since this field has no flag.
		tField.Name = "headQuarterHPRemaining";
		tField.Type = TType.I32;
		tField.ID = 7;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.headQuarterHPRemaining);
		oprot.WriteFieldEnd();
		if (this.towerPlacements != null)
		{
			tField.Name = "towerPlacements";
			tField.Type = TType.List;
			tField.ID = 8;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.Struct, this.towerPlacements.Length));
			foreach (TowerPlacement _elem37 in this.towerPlacements)
			{
				_elem37.Write(oprot);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		if (this.towerSales != null)
		{
			tField.Name = "towerSales";
			tField.Type = TType.List;
			tField.ID = 9;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.Struct, this.towerSales.Length));
			foreach (TowerPlacement _elem38 in this.towerSales)
			{
				_elem38.Write(oprot);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		if (this.spawnedEnemies != null)
		{
			tField.Name = "spawnedEnemies";
			tField.Type = TType.Map;
			tField.ID = 10;
			oprot.WriteFieldBegin(tField);
			oprot.WriteMapBegin(new TMap(TType.String, TType.I32, this.spawnedEnemies.Count));
			foreach (KeyValuePair<string, int> _pair39 in this.spawnedEnemies)
			{
				oprot.WriteString(_pair39.Key);
				oprot.WriteI32(_pair39.Value);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
		}
		if (this.soldTowerSpots != null)
		{
			tField.Name = "soldTowerSpots";
			tField.Type = TType.List;
			tField.ID = 11;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.String, this.soldTowerSpots.Length));
			foreach (string _elem40 in this.soldTowerSpots)
			{
				oprot.WriteString(_elem40);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		if (this.upgradedTowerSpots != null)
		{
			tField.Name = "upgradedTowerSpots";
			tField.Type = TType.Map;
			tField.ID = 12;
			oprot.WriteFieldBegin(tField);
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, this.upgradedTowerSpots.Count));
			foreach (KeyValuePair<string, UpgradedTowerSpots> _pair41 in this.upgradedTowerSpots)
			{
				oprot.WriteString(_pair41.Key);
				_pair41.Value.Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
		}
		// Always written, so a missing value and a real 0 look the same to the reader.
		tField.Name = "coinsForEarlyWaves";
		tField.Type = TType.I32;
		tField.ID = 13;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.coinsForEarlyWaves);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
