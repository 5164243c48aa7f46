using System;
using System.Collections.Generic;
using Thrift.Protocol;

/// <summary>
/// Completes an event challenge: the result, the kills by hero, tower class and consumable, the
/// enemies seen and spawned, the towers placed and sold, whether the special wave was stopped, and
/// the hit points (or lives) left.
/// </summary>
[Serializable]
public class EventChallengeCompleteRequest : TAbstractBase, TBase
{
	/// <summary>
	/// Only reference-typed fields carry flags. missionResult, didStoppedSpecialWave, remainingHp
	/// and totalSoftCurrency are plain fields that Write always sends.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool eventId;

		public bool challengeId;

		public bool heroKills;

		public bool towerKills;

		public bool consumableKills;

		public bool seenEnemies;

		public bool towerPlacements;

		public bool towerSales;

		public bool spawnedEnemies;
	}

	private string _eventId;
	private string _challengeId;
	private Dictionary<string, HeroKills> _heroKills;
	private Dictionary<TowerClass, TowerKills> _towerKills;
	private Dictionary<string, ConsumableKills> _consumableKills;
	private string[] _seenEnemies;
	private TowerPlacement[] _towerPlacements;
	private TowerPlacement[] _towerSales;
	private Dictionary<string, int> _spawnedEnemies;

	public EventChallengeCompleteRequest.Isset __isset;

	public string eventId
	{
		get
		{
			return this._eventId;
		}
		set
		{
			this.__isset.eventId = true;
			this._eventId = value;
		}
	}

	public string challengeId
	{
		get
		{
			return this._challengeId;
		}
		set
		{
			this.__isset.challengeId = true;
			this._challengeId = value;
		}
	}

	/// <summary>
	/// Not optional: Write always emits it, so a result never assigned goes out as 0.
	/// </summary>
	public MissionResult missionResult;

	public Dictionary<string, HeroKills> heroKills
	{
		get
		{
			return this._heroKills;
		}
		set
		{
			this.__isset.heroKills = true;
			this._heroKills = value;
		}
	}

	public Dictionary<TowerClass, TowerKills> towerKills
	{
		get
		{
			return this._towerKills;
		}
		set
		{
			this.__isset.towerKills = true;
			this._towerKills = value;
		}
	}

	public Dictionary<string, ConsumableKills> consumableKills
	{
		get
		{
			return this._consumableKills;
		}
		set
		{
			this.__isset.consumableKills = true;
			this._consumableKills = value;
		}
	}

	public string[] seenEnemies
	{
		get
		{
			return this._seenEnemies;
		}
		set
		{
			this.__isset.seenEnemies = true;
			this._seenEnemies = value;
		}
	}

	public TowerPlacement[] towerPlacements
	{
		get
		{
			return this._towerPlacements;
		}
		set
		{
			this.__isset.towerPlacements = true;
			this._towerPlacements = value;
		}
	}

	public TowerPlacement[] towerSales
	{
		get
		{
			return this._towerSales;
		}
		set
		{
			this.__isset.towerSales = true;
			this._towerSales = value;
		}
	}

	public Dictionary<string, int> spawnedEnemies
	{
		get
		{
			return this._spawnedEnemies;
		}
		set
		{
			this.__isset.spawnedEnemies = true;
			this._spawnedEnemies = value;
		}
	}

	/// <summary>
	/// Always sent; false unless assigned.
	/// </summary>
	public bool didStoppedSpecialWave;

	/// <summary>
	/// Always sent, so an unassigned value reads back as 0 on the other side.
	/// </summary>
	public int remainingHp;

	public int totalSoftCurrency;

	public EventChallengeCompleteRequest()
	{
	}

	/// <summary>
	/// Only fields present in the input are assigned. Reading into a reused instance keeps the old
	/// values of any field absent this time.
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
					this.eventId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.challengeId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					// The cast does not check the number against MissionResult's members; an
					// unknown value is kept as it stands rather than rejected.
					this.missionResult = (MissionResult)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.Map)
				{
					Dictionary<string, HeroKills> _heroKills1;
					TMap _map2 = iprot.ReadMapBegin();
					_heroKills1 = new Dictionary<string, HeroKills>();
					// If a key repeats, the later entry overwrites the earlier. The dictionary can
					// then hold fewer entries than the count read, and it is re-sent with that
					// smaller count.
					for (int _i3 = 0; _i3 < _map2.Count; _i3++)
					{
						string _key4;
						HeroKills _val5;
						_key4 = iprot.ReadString();
						_val5 = new HeroKills();
						_val5.Read(iprot);
						_heroKills1[_key4] = _val5;
					}
					iprot.ReadMapEnd();
					this.heroKills = _heroKills1;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.Map)
				{
					Dictionary<TowerClass, TowerKills> _towerKills6;
					TMap _map7 = iprot.ReadMapBegin();
					_towerKills6 = new Dictionary<TowerClass, TowerKills>();
					for (int _i8 = 0; _i8 < _map7.Count; _i8++)
					{
						TowerClass _key9;
						TowerKills _val10;
						// TowerClass keys travel as I32 and are cast back unchecked, the same as
						// missionResult.
						_key9 = (TowerClass)iprot.ReadI32();
						_val10 = new TowerKills();
						_val10.Read(iprot);
						_towerKills6[_key9] = _val10;
					}
					iprot.ReadMapEnd();
					this.towerKills = _towerKills6;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.Map)
				{
					Dictionary<string, ConsumableKills> _consumableKills11;
					TMap _map12 = iprot.ReadMapBegin();
					_consumableKills11 = new Dictionary<string, ConsumableKills>();
					for (int _i13 = 0; _i13 < _map12.Count; _i13++)
					{
						string _key14;
						ConsumableKills _val15;
						_key14 = iprot.ReadString();
						_val15 = new ConsumableKills();
						_val15.Read(iprot);
						_consumableKills11[_key14] = _val15;
					}
					iprot.ReadMapEnd();
					this.consumableKills = _consumableKills11;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 7:
				if (tField.Type == TType.List)
				{
					string[] _seenEnemies16;
					TList _list17 = iprot.ReadListBegin();
					// The array is sized from the count read, before any element is read.
					_seenEnemies16 = new string[_list17.Count];
					for (int _i18 = 0; _i18 < _list17.Count; _i18++)
					{
						_seenEnemies16[_i18] = iprot.ReadString();
					}
					iprot.ReadListEnd();
					this.seenEnemies = _seenEnemies16;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 8:
				if (tField.Type == TType.List)
				{
					TowerPlacement[] _towerPlacements20;
					TList _list21 = iprot.ReadListBegin();
					_towerPlacements20 = new TowerPlacement[_list21.Count];
					for (int _i22 = 0; _i22 < _list21.Count; _i22++)
					{
						TowerPlacement _elem23;
						_elem23 = new TowerPlacement();
						_elem23.Read(iprot);
						_towerPlacements20[_i22] = _elem23;
					}
					iprot.ReadListEnd();
					this.towerPlacements = _towerPlacements20;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 9:
				if (tField.Type == TType.List)
				{
					TowerPlacement[] _towerSales24;
					TList _list25 = iprot.ReadListBegin();
					_towerSales24 = new TowerPlacement[_list25.Count];
					for (int _i26 = 0; _i26 < _list25.Count; _i26++)
					{
						TowerPlacement _elem27;
						_elem27 = new TowerPlacement();
						_elem27.Read(iprot);
						_towerSales24[_i26] = _elem27;
					}
					iprot.ReadListEnd();
					this.towerSales = _towerSales24;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 10:
				if (tField.Type == TType.Map)
				{
					Dictionary<string, int> _spawnedEnemies28;
					TMap _map29 = iprot.ReadMapBegin();
					_spawnedEnemies28 = new Dictionary<string, int>();
					for (int _i30 = 0; _i30 < _map29.Count; _i30++)
					{
						string _key31;
						int _val32;
						_key31 = iprot.ReadString();
						_val32 = iprot.ReadI32();
						_spawnedEnemies28[_key31] = _val32;
					}
					iprot.ReadMapEnd();
					this.spawnedEnemies = _spawnedEnemies28;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 11:
				if (tField.Type == TType.Bool)
				{
					this.didStoppedSpecialWave = iprot.ReadBool();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 12:
				if (tField.Type == TType.I32)
				{
					this.remainingHp = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 13:
				if (tField.Type == TType.I32)
				{
					this.totalSoftCurrency = iprot.ReadI32();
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
	/// Read matches on field ID only. The names here matter only to protocols that carry them, so
	/// changing an ID, not a name, breaks peers.
	/// </summary>
	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("EventChallengeCompleteRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.eventId != null && this.__isset.eventId)
		{
			tField.Name = "eventId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.eventId);
			oprot.WriteFieldEnd();
		}
		if (this.challengeId != null && this.__isset.challengeId)
		{
			tField.Name = "challengeId";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.challengeId);
			oprot.WriteFieldEnd();
		}
		// Written unconditionally, together with fields 11 to 13 below.
		tField.Name = "missionResult";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.missionResult);
		oprot.WriteFieldEnd();
		if (this.heroKills != null && this.__isset.heroKills)
		{
			tField.Name = "heroKills";
			tField.Type = TType.Map;
			tField.ID = 4;
			oprot.WriteFieldBegin(tField);
			// The count is taken before iterating. Changing the dictionary during the loop throws,
			// leaving a partly written map.
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, this.heroKills.Count));
			foreach (KeyValuePair<string, HeroKills> _iter33 in this.heroKills)
			{
				oprot.WriteString(_iter33.Key);
				// Every value must be non-null; a null HeroKills throws here after the map header
				// has been written.
				_iter33.Value.Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
		}
		if (this.towerKills != null && this.__isset.towerKills)
		{
			tField.Name = "towerKills";
			tField.Type = TType.Map;
			tField.ID = 5;
			oprot.WriteFieldBegin(tField);
			oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, this.towerKills.Count));
			foreach (KeyValuePair<TowerClass, TowerKills> _iter34 in this.towerKills)
			{
				oprot.WriteI32((int)_iter34.Key);
				_iter34.Value.Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
		}
		if (this.consumableKills != null && this.__isset.consumableKills)
		{
			tField.Name = "consumableKills";
			tField.Type = TType.Map;
			tField.ID = 6;
			oprot.WriteFieldBegin(tField);
			oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, this.consumableKills.Count));
			foreach (KeyValuePair<string, ConsumableKills> _iter35 in this.consumableKills)
			{
				oprot.WriteString(_iter35.Key);
				_iter35.Value.Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
		}
		if (this.seenEnemies != null && this.__isset.seenEnemies)
		{
			tField.Name = "seenEnemies";
			tField.Type = TType.List;
			tField.ID = 7;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.String, this.seenEnemies.Length));
			foreach (string _iter36 in this.seenEnemies)
			{
				oprot.WriteString(_iter36);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		if (this.towerPlacements != null && this.__isset.towerPlacements)
		{
			tField.Name = "towerPlacements";
			tField.Type = TType.List;
			tField.ID = 8;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.Struct, this.towerPlacements.Length));
			foreach (TowerPlacement _iter37 in this.towerPlacements)
			{
				// Elements must be non-null; a null entry throws partway through the list.
				_iter37.Write(oprot);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		if (this.towerSales != null && this.__isset.towerSales)
		{
			tField.Name = "towerSales";
			tField.Type = TType.List;
			tField.ID = 9;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.Struct, this.towerSales.Length));
			foreach (TowerPlacement _iter38 in this.towerSales)
			{
				_iter38.Write(oprot);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		if (this.spawnedEnemies != null && this.__isset.spawnedEnemies)
		{
			tField.Name = "spawnedEnemies";
			tField.Type = TType.Map;
			tField.ID = 10;
			oprot.WriteFieldBegin(tField);
			// Each key is written as a string and each count as an I32.
			oprot.WriteMapBegin(new TMap(TType.String, TType.I32, this.spawnedEnemies.Count));
			foreach (KeyValuePair<string, int> _iter39 in this.spawnedEnemies)
			{
				oprot.WriteString(_iter39.Key);
				oprot.WriteI32(_iter39.Value);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
		}
		tField.Name = "didStoppedSpecialWave";
		tField.Type = TType.Bool;
		tField.ID = 11;
		oprot.WriteFieldBegin(tField);
		oprot.WriteBool(this.didStoppedSpecialWave);
		oprot.WriteFieldEnd();
		tField.Name = "remainingHp";
		tField.Type = TType.I32;
		tField.ID = 12;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.remainingHp);
		oprot.WriteFieldEnd();
		tField.Name = "totalSoftCurrency";
		tField.Type = TType.I32;
		tField.ID = 13;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.totalSoftCurrency);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
