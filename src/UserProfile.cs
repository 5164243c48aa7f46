/*
 * Holds a player's saved game state as a Thrift struct and the client-side state built on top of
 * it. Read fills the serialized fields from a protocol through the property setters, which also
 * turn on the matching __isset flags. Write emits only the fields that are both non-null and
 * flagged, each under a fixed numeric field ID, so the two methods round-trip the same layout.
 * After Read, PostRead must run to link heroes, relics, towers, missions and achievements to
 * ClientDataModel definitions, mark equipped relics, build deck instance maps and cache hero and
 * tower stats. The other members read and adjust currencies, resolve the active force side, lazily
 * cache decks and compute level-curve stats.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;
using Thrift.Transport;
using UnityEngine;

/// <summary>
/// Members fall into two groups. The serialized fields (IDs 1 to 22) have __isset flags and go
/// through Read/Write. Client-only state (caches, social data, the side override, hard currency) is
/// never written by Write.
/// </summary>
[Serializable]
public class UserProfile : TAbstractBase, TBase
{
    #region	Private fields

    /// <summary>
    /// Backing fields for the serialized Thrift fields. Assign them through the public properties
    /// so that __isset is updated; a value stored only in the field is left out by Write.
    /// </summary>
    private BasicUserData		_basicUserData;
    private Dictionary<string, int>	_currencies;
    private HeroDecks			_decks;
    private Dictionary<string, MissionProgress> _missions;
    private Dictionary<string, HeroInstance	> _heroes;
    private Dictionary<string, RelicInstance	> _relics;
    private Dictionary<ForceSide, ForceSideTowers> _towers;
    private ActiveConsumable[]		_activeConsumables;
    private string[]				_enemiesCollection;
    private Dictionary<string, Achievement> _achievements;
    private Dictionary<string, MissionRating> _missionRatings;
    private Dictionary<string, Purchase> _purchases;
    private string[]					_tutorialsViewed;
    private string[]					_promoCodesRedeemed;
	private ChallengeEventBasicData		_challengeEventUserData;
	private ArenaEventBasicData			_arenaEventUserData;	
	/// <summary>
	/// Public struct field, so code such as __isset.decks = true changes this profile's own flags
	/// directly rather than a copy.
	/// </summary>
	public	Isset				__isset;

    /// <summary>
    /// Receives the currencies map in ReportingPostProcess at the end of PostRead.
    /// </summary>
    public ReportingUtils.UserProfileReport	reportGatherer = new ReportingUtils.UserProfileReport();

    /// <summary>
    /// Side override used by currentSide. ForceSide.NONE means "no override, use
    /// basicUserData.currentForceSide".
    /// </summary>
    private ForceSide                       fakeCurrentSide;
    /// <summary>
    /// Not part of Read/Write. It is set from outside through the socialData property, which
    /// notifies listeners.
    /// </summary>
    private SocialData                      _socialData;
    public WorldsFriends                    playingFriends;
    /// <summary>
    /// Filled lazily by currentDeck and refreshed by CacheHeroStats. It is public, so setting it to
    /// null makes the next currentDeck read pick the deck again for the current side.
    /// </summary>
    public Dictionary<string, HeroInstance> cachedDeck;
    /// <summary>
    /// Arena counterpart of cachedDeck, filled lazily by currentArenaDeck.
    /// </summary>
    public Dictionary<string, HeroInstance> cachedArenaDeck;
    /// <summary>
    /// When false, PostRead skips CacheHeroStats and CacheTowerStats, so hero attack/hp and tower
    /// attacks/spawnHp stay as they were.
    /// </summary>
    public bool                             enableStatsCache = true;
	
	public delegate void HardCurrencyHandler(int amount);
    public delegate void OnSocialDataUpdated(SocialData newSocialData);
    /// <summary>
    /// Raised by the socialData setter on every assignment, including assignments of null.
    /// </summary>
    public event OnSocialDataUpdated onSocialDataUpdated;
    /// <summary>
    /// Raised by the hardCurrentyAmount setter on every assignment, even when the value doesn't
    /// change.
    /// </summary>
    public event HardCurrencyHandler onHardCurrencyChanged;
    #endregion

    #region Public properties

    /// <summary>
    /// Every serialized property setter flags the field as set even when the value assigned is
    /// null. Write still skips null values, so a null assignment simply omits that field.
    /// </summary>
    public BasicUserData basicUserData
	{
		get{
			return _basicUserData;
		}
		set {
			__isset.basicUserData = true;
			this._basicUserData = value;
		}
	}

	public Dictionary<string, int> currencies
	{
		get{
			return _currencies;
		}
		set {
			__isset.currencies = true;
			this._currencies = value;
		}
	} 

	public HeroDecks decks
	{
		get{
			return _decks;
		}
		set {
			__isset.decks = true;
			this._decks = value;
		}
	}

	public Dictionary<string, MissionProgress> missions
	{
		get{
			return _missions;
		}
		set {
			__isset.missions = true;
			this._missions = value;
		}
	}

	public Dictionary<string, HeroInstance> heroes
	{
		get{
			return _heroes;
		}
		set {
			__isset.heroes = true;
			this._heroes = value;
		}
	}

	public Dictionary<string, RelicInstance> relics
	{
		get{
			return _relics;
		}
		set {
			__isset.relics = true;
			this._relics = value;
		}
	}

	public Dictionary<ForceSide, ForceSideTowers> towers
	{
		get{
			return _towers;
		}
		set {
			__isset.towers = true;
			this._towers = value;
		}
	}

	public ActiveConsumable[] activeConsumables
	{
		get{
			return _activeConsumables;
		}
		set {
			__isset.activeConsumables = true;
			this._activeConsumables = value;
		}
	}

	public string[] enemiesCollection
	{
		get{
			return _enemiesCollection;
		}
		set {
			__isset.enemiesCollection = true;
			this._enemiesCollection = value;
		}
	}

	public Dictionary<string, Achievement> achievements
	{
		get{
			return _achievements;
		}
		set {
			__isset.achievements = true;
			this._achievements = value;
		}
	}

	public Dictionary<string, MissionRating> missionRatings
	{
		get{
			return _missionRatings;
		}
		set {
			__isset.missionRatings = true;
			this._missionRatings = value;
		}
	}

	public Dictionary<string, Purchase> purchases
	{
		get{
			return _purchases;
		}
		set {
			__isset.purchases = true;
			this._purchases = value;
		}
	}

	public string[] tutorialsViewed
	{
		get{
			return _tutorialsViewed;
		}
		set {
			__isset.tutorialsViewed = true;
			this._tutorialsViewed = value;
		}
	}

	public string[] promoCodesRedeemed
	{
		get{
			return _promoCodesRedeemed;
		}
		set {
			__isset.promoCodesRedeemed = true;
			this._promoCodesRedeemed = value;
		}
	}

	public ChallengeEventBasicData challengeEventUserData
	{
		get{
			return _challengeEventUserData;
		}
		set {
			__isset.challengeEventUserData = true;
			this._challengeEventUserData = value;
		}
	}

	public ArenaEventBasicData arenaEventUserData
	{
		get{
			return _arenaEventUserData;
		}
		set {
			__isset.arenaEventUserData = true;
			this._arenaEventUserData = value;
		}
	}

	#endregion
    
	/// <summary>
	/// Holds one flag per serialized field. Read sets a flag only for fields present in the input
	/// with the expected wire type, because only then does it call the setter.
	/// </summary>
	[Serializable]
	public struct Isset {
		public bool basicUserData;
		public bool currencies;
		public bool decks;
		public bool missions;
		public bool heroes;
		public bool relics;
		public bool towers;
		public bool activeConsumables;
		public bool enemiesCollection;
		public bool achievements;
		public bool missionRatings;
		public bool purchases;
		public bool tutorialsViewed;
		public bool promoCodesRedeemed;
		public bool challengeEventUserData;
		public bool arenaEventUserData;
	}

	/// <summary>
	/// Deserializes field by field until a Stop marker. Fields that are absent from the input keep
	/// whatever value this object already had, because nothing is cleared first.
	/// </summary>
	public void Read (TProtocol iprot)
	{
		iprot.ReadStructBegin();
		// Each iteration consumes one field header. The loop ends only at TType.Stop, which Write
		// emits through WriteFieldStop.
		while (true)
		{
			TField field = iprot.ReadFieldBegin();
			if (field.Type == TType.Stop) { 
				break;
			}
			// Field IDs are matched numerically, so gaps such as 2–4, 6, 7 and 13 fall through to
			// default and are skipped.
			switch (field.ID)
			{
				case 1:
					// A field whose wire type doesn't match the expected one is skipped whole
					// instead of being parsed, and the property keeps its previous value.
					if (field.Type == TType.Struct) {
						basicUserData = new BasicUserData();
						basicUserData.Read(iprot);
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 5:
					if (field.Type == TType.Map) {
						{
							// A fresh dictionary replaces any previous one. The indexer assignment
							// below means a repeated key keeps the last value read.
							currencies = new Dictionary<string, int>();
							TMap _map0 = iprot.ReadMapBegin();
							// The entry count comes from the map header. Each entry is read as a
							// string key followed by a 32-bit integer value.
							for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
							{
								string _key2;
								int _val3;
								_key2 = iprot.ReadString();
								_val3 = iprot.ReadI32();
								currencies[_key2] = _val3;
							}
							iprot.ReadMapEnd();
						}
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 8:
					if (field.Type == TType.Struct) {
						decks = new HeroDecks();
						decks.Read(iprot);
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 9:
					if (field.Type == TType.Map) {
						{
							missions = new Dictionary<string, MissionProgress>();
							TMap _map4 = iprot.ReadMapBegin();
							for( int _i5 = 0; _i5 < _map4.Count; ++_i5)
							{
								string _key6;
								MissionProgress _val7;
								_key6 = iprot.ReadString();
								// Each value is a new nested struct that reads its own fields from
								// the same protocol, which advances the stream past that struct.
								_val7 = new MissionProgress();
								_val7.Read(iprot);
								missions[_key6] = _val7;
							}
							iprot.ReadMapEnd();
						}
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 10:
					if (field.Type == TType.Map) {
						{
							heroes = new Dictionary<string, HeroInstance>();
							TMap _map8 = iprot.ReadMapBegin();
							for( int _i9 = 0; _i9 < _map8.Count; ++_i9)
							{
								string _key10;
								HeroInstance _val11;
								_key10 = iprot.ReadString();
								_val11 = new HeroInstance();
								_val11.Read(iprot);
								heroes[_key10] = _val11;
							}
							iprot.ReadMapEnd();
						}
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 11:
					if (field.Type == TType.Map) {
						{
							relics = new Dictionary<string, RelicInstance>();
							TMap _map12 = iprot.ReadMapBegin();
							for( int _i13 = 0; _i13 < _map12.Count; ++_i13)
							{
								string _key14;
								RelicInstance _val15;
								_key14 = iprot.ReadString();
								_val15 = new RelicInstance();
								_val15.Read(iprot);
								relics[_key14] = _val15;
							}
							iprot.ReadMapEnd();
						}
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 12:
					if (field.Type == TType.Map) {
						{
							towers = new Dictionary<ForceSide, ForceSideTowers>();
							TMap _map16 = iprot.ReadMapBegin();
							for( int _i17 = 0; _i17 < _map16.Count; ++_i17)
							{
								ForceSide _key18;
								ForceSideTowers _val19;
								// The integer key is cast straight to ForceSide. A number with no
								// matching enum member is still stored as a key.
								_key18 = (ForceSide)iprot.ReadI32();
								_val19 = new ForceSideTowers();
								_val19.Read(iprot);
								towers[_key18] = _val19;
							}
							iprot.ReadMapEnd();
						}
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 14:
					if (field.Type == TType.List) {
						{
							TList _list20 = iprot.ReadListBegin();
							// The array is sized from the list header, so an empty list yields a
							// zero-length array, not null.
							activeConsumables = new ActiveConsumable[_list20.Count];
							for( int _i21 = 0; _i21 < _list20.Count; ++_i21)
							{
								activeConsumables[_i21] = new ActiveConsumable();
								activeConsumables[_i21].Read(iprot);
							}
							iprot.ReadListEnd();
						}
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 15:
					if (field.Type == TType.List) {
						{
							TList _list22 = iprot.ReadListBegin();
							enemiesCollection = new string[_list22.Count];
							for( int _i23 = 0; _i23 < _list22.Count; ++_i23)
							{
								string _elem24;
								_elem24 = iprot.ReadString();
								enemiesCollection[_i23] = _elem24;
							}
							iprot.ReadListEnd();
						}
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 16:
					if (field.Type == TType.Map) {
						{
							achievements = new Dictionary<string, Achievement>();
							TMap _map25 = iprot.ReadMapBegin();
							for( int _i26 = 0; _i26 < _map25.Count; ++_i26)
							{
								string _key27;
								Achievement _val28;
								_key27 = iprot.ReadString();
								_val28 = new Achievement();
								_val28.Read(iprot);
								achievements[_key27] = _val28;
							}
							iprot.ReadMapEnd();
						}
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 17:
					if (field.Type == TType.Map) {
						{
							missionRatings = new Dictionary<string, MissionRating>();
							TMap _map29 = iprot.ReadMapBegin();
							for( int _i30 = 0; _i30 < _map29.Count; ++_i30)
							{
								string _key31;
								MissionRating _val32;
								_key31 = iprot.ReadString();
								_val32 = new MissionRating();
								_val32.Read(iprot);
								missionRatings[_key31] = _val32;
							}
							iprot.ReadMapEnd();
						}
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 18:
					if (field.Type == TType.Map) {
						{
							purchases = new Dictionary<string, Purchase>();
							TMap _map33 = iprot.ReadMapBegin();
							for( int _i34 = 0; _i34 < _map33.Count; ++_i34)
							{
								string _key35;
								Purchase _val36;
								_key35 = iprot.ReadString();
								_val36 = new Purchase();
								_val36.Read(iprot);
								purchases[_key35] = _val36;
							}
							iprot.ReadMapEnd();
						}
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 19:
					if (field.Type == TType.List) {
						{
							TList _list37 = iprot.ReadListBegin();
							tutorialsViewed = new string[_list37.Count];
							for( int _i38 = 0; _i38 < _list37.Count; ++_i38)
							{
								string _elem39;
								_elem39 = iprot.ReadString();
								tutorialsViewed[_i38] = _elem39;
							}
							iprot.ReadListEnd();
						}
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 20:
					if (field.Type == TType.List) {
						{
							TList _list40 = iprot.ReadListBegin();
							promoCodesRedeemed = new string[_list40.Count];
							for( int _i41 = 0; _i41 < _list40.Count; ++_i41)
							{
								string _elem42;
								_elem42 = iprot.ReadString();
								promoCodesRedeemed[_i41] = _elem42;
							}
							iprot.ReadListEnd();
						}
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 21:
					if (field.Type == TType.Struct) {
						challengeEventUserData = new ChallengeEventBasicData();
						challengeEventUserData.Read(iprot);
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 22:
					if (field.Type == TType.Struct) {
						arenaEventUserData = new ArenaEventBasicData();
						arenaEventUserData.Read(iprot);
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				// Unknown field IDs are skipped by wire type, so data carrying newer fields still
				// parses.
				default: 
					TProtocolUtil.Skip(iprot, field.Type);
					break;
			}
			// The field terminator must be consumed before the next header is read, for every
			// branch including skipped ones.
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	/// <summary>
	/// Serializes in ascending field-ID order. Each field is written only if its value is non-null
	/// and its __isset flag is true.
	/// </summary>
	public void Write(TProtocol oprot) {
		TStruct struc = new TStruct("UserProfile");
		oprot.WriteStructBegin(struc);
		// One TField instance is reused, with Name, Type and ID overwritten before each
		// WriteFieldBegin.
		TField field = new TField();
		if (basicUserData != null && __isset.basicUserData) {
			field.Name = "basicUserData";
			field.Type = TType.Struct;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			basicUserData.Write(oprot);
			oprot.WriteFieldEnd();
		}
		if (currencies != null && __isset.currencies) {
			field.Name = "currencies";
			field.Type = TType.Map;
			field.ID = 5;
			oprot.WriteFieldBegin(field);
			{
				// The header count must equal the number of key/value pairs written next. Both
				// come from the same dictionary, and the pairs follow its key enumeration order.
				oprot.WriteMapBegin(new TMap(TType.String, TType.I32, currencies.Count));
				foreach (string _iter43 in currencies.Keys)
				{
					oprot.WriteString(_iter43);
					oprot.WriteI32(currencies[_iter43]);
				}
				oprot.WriteMapEnd();
			}
			oprot.WriteFieldEnd();
		}
		if (decks != null && __isset.decks) {
			field.Name = "decks";
			field.Type = TType.Struct;
			field.ID = 8;
			oprot.WriteFieldBegin(field);
			decks.Write(oprot);
			oprot.WriteFieldEnd();
		}
		if (missions != null && __isset.missions) {
			field.Name = "missions";
			field.Type = TType.Map;
			field.ID = 9;
			oprot.WriteFieldBegin(field);
			{
				oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, missions.Count));
				foreach (string _iter44 in missions.Keys)
				{
					oprot.WriteString(_iter44);
					missions[_iter44].Write(oprot);
				}
				oprot.WriteMapEnd();
			}
			oprot.WriteFieldEnd();
		}
		if (heroes != null && __isset.heroes) {
			field.Name = "heroes";
			field.Type = TType.Map;
			field.ID = 10;
			oprot.WriteFieldBegin(field);
			{
				oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, heroes.Count));
				foreach (string _iter45 in heroes.Keys)
				{
					oprot.WriteString(_iter45);
					heroes[_iter45].Write(oprot);
				}
				oprot.WriteMapEnd();
			}
			oprot.WriteFieldEnd();
		}
		if (relics != null && __isset.relics) {
			field.Name = "relics";
			field.Type = TType.Map;
			field.ID = 11;
			oprot.WriteFieldBegin(field);
			{
				oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, relics.Count));
				foreach (string _iter46 in relics.Keys)
				{
					oprot.WriteString(_iter46);
					relics[_iter46].Write(oprot);
				}
				oprot.WriteMapEnd();
			}
			oprot.WriteFieldEnd();
		}
		if (towers != null && __isset.towers) {
			field.Name = "towers";
			field.Type = TType.Map;
			field.ID = 12;
			oprot.WriteFieldBegin(field);
			{
				// ForceSide keys go out as I32, matching the cast Read performs on the way back
				// in.
				oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, towers.Count));
				foreach (ForceSide _iter47 in towers.Keys)
				{
					oprot.WriteI32((int)_iter47);
					towers[_iter47].Write(oprot);
				}
				oprot.WriteMapEnd();
			}
			oprot.WriteFieldEnd();
		}
		if (activeConsumables != null && __isset.activeConsumables) {
			field.Name = "activeConsumables";
			field.Type = TType.List;
			field.ID = 14;
			oprot.WriteFieldBegin(field);
			{
				// The list header takes the array Length. A null element would fail at its Write
				// call, since each element writes itself.
				oprot.WriteListBegin(new TList(TType.Struct, activeConsumables.Length));
				foreach (ActiveConsumable _iter48 in activeConsumables)
				{
					_iter48.Write(oprot);
				}
				oprot.WriteListEnd();
			}
			oprot.WriteFieldEnd();
		}
		if (enemiesCollection != null && __isset.enemiesCollection) {
			field.Name = "enemiesCollection";
			field.Type = TType.List;
			field.ID = 15;
			oprot.WriteFieldBegin(field);
			{
				oprot.WriteListBegin(new TList(TType.String, enemiesCollection.Length));
				foreach (string _iter49 in enemiesCollection)
				{
					oprot.WriteString(_iter49);
				}
				oprot.WriteListEnd();
			}
			oprot.WriteFieldEnd();
		}
		if (achievements != null && __isset.achievements) {
			field.Name = "achievements";
			field.Type = TType.Map;
			field.ID = 16;
			oprot.WriteFieldBegin(field);
			{
				oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, achievements.Count));
				foreach (string _iter50 in achievements.Keys)
				{
					oprot.WriteString(_iter50);
					achievements[_iter50].Write(oprot);
				}
				oprot.WriteMapEnd();
			}
			oprot.WriteFieldEnd();
		}
		if (missionRatings != null && __isset.missionRatings) {
			field.Name = "missionRatings";
			field.Type = TType.Map;
			field.ID = 17;
			oprot.WriteFieldBegin(field);
			{
				oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, missionRatings.Count));
				foreach (string _iter51 in missionRatings.Keys)
				{
					oprot.WriteString(_iter51);
					missionRatings[_iter51].Write(oprot);
				}
				oprot.WriteMapEnd();
			}
			oprot.WriteFieldEnd();
		}
		if (purchases != null && __isset.purchases) {
			field.Name = "purchases";
			field.Type = TType.Map;
			field.ID = 18;
			oprot.WriteFieldBegin(field);
			{
				oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, purchases.Count));
				foreach (string _iter52 in purchases.Keys)
				{
					oprot.WriteString(_iter52);
					purchases[_iter52].Write(oprot);
				}
				oprot.WriteMapEnd();
			}
			oprot.WriteFieldEnd();
		}
		if (tutorialsViewed != null && __isset.tutorialsViewed) {
			field.Name = "tutorialsViewed";
			field.Type = TType.List;
			field.ID = 19;
			oprot.WriteFieldBegin(field);
			{
				oprot.WriteListBegin(new TList(TType.String, tutorialsViewed.Length));
				foreach (string _iter53 in tutorialsViewed)
				{
					oprot.WriteString(_iter53);
				}
				oprot.WriteListEnd();
			}
			oprot.WriteFieldEnd();
		}
		if (promoCodesRedeemed != null && __isset.promoCodesRedeemed) {
			field.Name = "promoCodesRedeemed";
			field.Type = TType.List;
			field.ID = 20;
			oprot.WriteFieldBegin(field);
			{
				oprot.WriteListBegin(new TList(TType.String, promoCodesRedeemed.Length));
				foreach (string _iter54 in promoCodesRedeemed)
				{
					oprot.WriteString(_iter54);
				}
				oprot.WriteListEnd();
			}
			oprot.WriteFieldEnd();
		}
		if (challengeEventUserData != null && __isset.challengeEventUserData) {
			field.Name = "challengeEventUserData";
			field.Type = TType.Struct;
			field.ID = 21;
			oprot.WriteFieldBegin(field);
			challengeEventUserData.Write(oprot);
			oprot.WriteFieldEnd();
		}
		if (arenaEventUserData != null && __isset.arenaEventUserData) {
			field.Name = "arenaEventUserData";
			field.Type = TType.Struct;
			field.ID = 22;
			oprot.WriteFieldBegin(field);
			arenaEventUserData.Write(oprot);
			oprot.WriteFieldEnd();
		}
		// The Stop marker is what ends Read's loop on the other side.
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}						   

    /// <summary>
    /// Requires basicUserData to be set. Everything built on currentSide therefore depends on field
    /// 1 having been read.
    /// </summary>
    public ForceSide realCurrentSide { get { return basicUserData.currentForceSide; } }
    public ForceSide currentSide
    {
        get
        {
            // Until the tutorial is done, the side is LIGHT_SIDE regardless of the override or the
            // stored side.
            if( !TutorialState.IsDone )
            {
                return ForceSide.LIGHT_SIDE;
            }
            // A non-NONE override wins; otherwise the stored side is used.
            return fakeCurrentSide != ForceSide.NONE ? fakeCurrentSide : realCurrentSide;
        }
        set
        {
            fakeCurrentSide = value;
            // Passing NONE clears the override, and the UI is switched back to the stored side in
            // the same step.
            ForceSideUIController.SetSide( ( value != ForceSide.NONE ) ? value : realCurrentSide );    
        }
    }

    /// <summary>
    /// Read from basicUserData, so it requires field 1.
    /// </summary>
    public int heroSlots { get { return basicUserData.heroSlots;} }
	/// <summary>
	/// Asks the current ClientDataModel whether the FIRSTWIN feature is enabled; the profile's own
	/// data is not consulted.
	/// </summary>
	public bool IsFirstWinEnable { get { return ClientDataModel.current.IsFeatureEnabled(FeatureType.FIRSTWIN); } }
	/// <summary>
	/// Positive while firstWinTs lies ahead of the server time. For example, firstWinTs 1000 with
	/// ServerTs 940 gives 60.
	/// </summary>
	public float FirstWinDeltaTime { get { return basicUserData.firstWinTs - TimeUtility.ServerTs; } }
    public SocialData socialData
    {
        get { return _socialData; }
        // Stores first and then notifies, so handlers reading this profile see the new value.
        set
        {
            _socialData = value;
            if( onSocialDataUpdated != null )
            {
                onSocialDataUpdated( _socialData );
            }
        }
    }
    /// <summary>
    /// False when socialData is null or facebookId is null or empty.
    /// </summary>
    public bool IsLoggedWithFacebook { get { return socialData != null && !string.IsNullOrEmpty(socialData.facebookId); } }
    public bool HasFacebookFriendsAccess { get { return socialData != null && socialData.hasFacebookFriendsAccess; } }
    /// <summary>
    /// Returns null at each missing level: no friends data, no entry for worldId, or no pictures.
    /// An empty pictures array also becomes null, so callers never receive a zero-length array.
    /// </summary>
    public FriendPicture[] GetPlayingFriendsByWorldId(string worldId) 
    {
    	if (playingFriends == null || playingFriends.worlds == null)
    	{
    		return null;
    	}
    	
    	WorldFriends worldFriends = playingFriends.worlds.TryGetValue(worldId);
    	if (worldFriends == null)
    	{
    		return null;
    	}
    	
    	if (worldFriends.pictures == null || worldFriends.pictures.Length == 0)
    	{
    		return null;
    	}
    	
    	return worldFriends.pictures;	
    }
    /// <summary>
    /// Currencies are keyed by the enum member's name as a string. The KnownCurrency-based
    /// accessors here require currencies to be non-null.
    /// </summary>
    public int softCurrencyAmount					{ get { return currencies.TryGetValue( KnownCurrency.softCurrency.ToString() );  } }

	/// <summary>
	/// Client-only value; it is neither read nor written by the Thrift methods.
	/// </summary>
	private int	_hardCurrentyAmount;
	public int hardCurrentyAmount					{ 
		get { return _hardCurrentyAmount;} 
		set { _hardCurrentyAmount = value; if (onHardCurrencyChanged != null) onHardCurrencyChanged(_hardCurrentyAmount);}
	}
	
    /// <summary>
    /// Facebook login takes precedence. Without it, basicUserData.isGuest picks GUEST, and
    /// everything else counts as EMAIL.
    /// </summary>
    public AccountType accountType               	{ get { return IsLoggedWithFacebook ? AccountType.FACEBOOK : basicUserData.isGuest ? AccountType.GUEST : AccountType.EMAIL; } }
    public int missionEnergy                        { get { return currencies.TryGetValue( KnownCurrency.playingEnergy.ToString() ); } }
	/// <summary>
	/// Sum of the free and paid ticket balances of the current event. With no current event, both
	/// parts give 0 and so does the sum.
	/// </summary>
	public int	eventEnergy							{ get{ return freeTicketsAmount + premiumTicketsAmount; } }
	public int	freeTicketsAmount					
	{ 
		get
		{ 
			// Event tickets live in the same currencies map, under currency IDs supplied by the
			// current event rather than a KnownCurrency name.
			SWTDEventDM currentEvent = SWTDEventManager.instance.currentEvent;
			return currentEvent != null ? currencies.TryGetValue(currentEvent.free_CurrencyId) : 0;
		} 
	}

	public int	premiumTicketsAmount				
	{ 
		get
		{ 
			SWTDEventDM currentEvent = SWTDEventManager.instance.currentEvent;
			return currentEvent != null ? currencies.TryGetValue(currentEvent.paid_CurrencyId) : 0;
		}
	}
	
    /// <summary>
    /// Rank is derived from basicUserData.rankPoints by AchievementUtils on each access, not
    /// stored.
    /// </summary>
    public int userRank 				            { get { return AchievementUtils.UserRank(basicUserData.rankPoints); } }
    public int epBoostAmount { get { return currencies.TryGetValue( KnownCurrency.EPBoost.ToString() ); } }

    public Faction lastFactionPlayed
    {
        get
        {
            // Default faction by side: LIGHT_SIDE maps to REBELS, any other side (including NONE)
            // to EMPIRE. A last played mission then overrides it with its world's faction.
            Faction lastFaction = currentSide == ForceSide.LIGHT_SIDE ? Faction.REBELS : Faction.EMPIRE;
            MissionProgress lastMission = MissionUtils.GetLastMissionPlayed( currentSide );

            if( lastMission != null )
            {
                // The mission id must exist in missionsDM, or the dictionary lookup fails.
                lastFaction = ClientDataModel.current.missionsDM[ lastMission.id ].worldDM.faction;
            }

            return lastFaction;
        }
    }

    public bool IsInFrenzy
    {
        get
        {
            // False without challenge data. Otherwise it is true strictly before frenzyEndTs, so
            // it is already false at the end timestamp itself.
            return challengeEventUserData != null && TimeUtility.ServerTs < challengeEventUserData.frenzyEndTs;
        }
    }

    #region Internal methods

    /// <summary>
    /// Read, add, write back. A negative value subtracts, and nothing clamps the result at zero.
    /// </summary>
    public void AddMissionEnergy( int value = 1 ) 
	{
		int energy = missionEnergy + value;
		currencies[KnownCurrency.playingEnergy.ToString()] = energy;	
	}

    /// <summary>
    /// Adds only to the current event's free ticket currency. With no current event the call does
    /// nothing.
    /// </summary>
    public void AddEventEnergy(int value = 1)
	{
		SWTDEventDM currentEvent = SWTDEventManager.instance.currentEvent;
		if( currentEvent != null )
		{
			int energy = currencies.TryGetValue( currentEvent.free_CurrencyId ) + value;
			currencies[ currentEvent.free_CurrencyId ] = energy;
		}
	}

    public void AddSoftCurrency( int value = 1 )
    {
        // Same read-add-write pattern as the energy helpers, on the softCurrency key.
        int softCurrency = softCurrencyAmount + value;
        currencies[KnownCurrency.softCurrency.ToString()] = softCurrency;
    }

    public bool IsHeroInCurrentDeck( HeroInstance hero )
    {
        // Matches on the hero's instance id against the current deck's keys. Calling it may fill
        // cachedDeck as a side effect of reading currentDeck.
        return hero != null ? currentDeck.ContainsKey( hero.id ) : false; 
    }

    public bool CanParticipateInEvent()
    {
        // Uses the side of the profile held by UserProfileManager, not this instance. The side
        // selects which gate mission must be complete; NONE yields false.
        ForceSide side = UserProfileManager.instance.userProfile.currentSide;
        if( side == ForceSide.DARK_SIDE )
        {
            return MissionUtils.IsMissionComplete( SWTDEventManager.instance.missionGateDS );
        }
        else if( side == ForceSide.LIGHT_SIDE )
        {
            return MissionUtils.IsMissionComplete( SWTDEventManager.instance.missionGateLS );
        }

        return false;
    }
    
    /// <summary>
    /// Runs after Read to resolve references into ClientDataModel. Read must have filled relics,
    /// towers, heroes, decks, missions, achievements and currencies, because each step iterates
    /// them without null checks.
    /// </summary>
    public void PostRead()
    {
        Log.Info("UserProfile.PostRead +");

        // Relics go first because they drop instances with no relicDM. The tower and hero passes
        // then index relics by id, and every relicId they reference must still exist in relics.
        PostProcessRelics();
        PostProcessTowers();
        PostProcessHeroes();
        // Decks run after heroes because the instance maps take HeroInstance objects from heroes.
        PostProcessDecks();
        PostProcessActiveConsumables();
        PostProcessMissionProgress();
        PostProcessAchievements();

        // Hero stats need heroDM, which PostProcessHeroes sets. Tower stats rebuild every
        // TowerClassInfo's attacks and spawnHp maps.
        if( enableStatsCache )
        {
            CacheHeroStats( false );
            CacheTowerStats();
        }
        
        ReportingPostProcess();
        // Syncs the UI to the resolved side once all data is linked.
        ForceSideUIController.SetSide(currentSide);

        Log.Info("UserProfile.PostRead -");
    }

    /// <summary>
    /// Determines if the user can buy a limited gacha offer
    /// </summary>
    /// <returns><c>true</c> if has purchases left the specified gachaDM; otherwise, <c>false</c>.</returns>
    /// <param name="gachaDM">Gacha offer</param>
    /// <returns> true/false </returns>
    public bool HasPurchasesLeft( GachaOfferDM gachaDM )
    {
        // A limit of zero or less means unlimited, so the purchase history is not consulted.
        if( gachaDM.limitPerUser <= 0 ) return true;    // if infinite not check further
    
        Purchase purchase = null;

        // No purchase record means nothing was bought yet. For example, with limit 3: amount 2
        // gives true, amount 3 gives false. The purchases map must be non-null.
        return !purchases.TryGetValue( gachaDM.sKU, out purchase ) || purchase.amount < gachaDM.limitPerUser;
    }

    /// <summary>
    /// Determines if the user can buy a limited store offer
    /// </summary>
    /// <returns><c>true</c> if has purchases left the specified StoreOfferDM; otherwise, <c>false</c>.</returns>
    /// <param name="storeOfferDM">StoreOffer dm.</param>
    /// <returns> true/false </returns>
    public bool HasPurchasesLeft( StoreOfferDM storeOfferDM )
    {
        if( storeOfferDM.limitPerUser <= 0 ) return true;       // if infinite not check further
        
        Purchase purchase = null;
        
        // Same rule as the gacha overload, keyed by the store offer's SKU.
        return !purchases.TryGetValue( storeOfferDM.sKU, out purchase ) || purchase.amount < storeOfferDM.limitPerUser;
    }

    #endregion

    #region Internal post-processing
    
    /// <summary>
    /// Both the DARK_SIDE and LIGHT_SIDE entries must be present in towers, since each is read with
    /// the indexer. Every relic slot on each tower is marked equipped, owned by the tower's id and
    /// bound to that side.
    /// </summary>
    private void PostProcessTowers()
    {
        ForceSideTowers DSTowers = towers[ ForceSide.DARK_SIDE ];
        foreach(TowerClassInfo towerInfo in DSTowers.towers)
        {
            TowerDM towerDM = ClientDataModel.current.baseTowers[ towerInfo.id ];
            foreach(RelicEquipSlot relicEquip in towerInfo.relics)
            {
                // The relic is looked up in the profile held by UserProfileManager, and the relic
                // instance found there is the one that gets updated.
                RelicInstance relic = UserProfileManager.instance.userProfile.relics[ relicEquip.relicId ];
                
                relicEquip.relicDM          = ClientDataModel.current.relicsDM[ relic.relicId ];
                relic.equipped              = true;
                // Owner becomes an empty string when no base tower definition is found for the
                // class id.
                relic.owner                 = towerDM != null ? towerDM.id : String.Empty;
                relic.currentSide           = ForceSide.DARK_SIDE;
            }
        }

        ForceSideTowers LSTowers = towers[ ForceSide.LIGHT_SIDE ];
        foreach(TowerClassInfo towerInfo in LSTowers.towers)
        {
            TowerDM towerDM = ClientDataModel.current.baseTowers[ towerInfo.id ];
            foreach(RelicEquipSlot relicEquip in towerInfo.relics)
            {
                RelicInstance relic = UserProfileManager.instance.userProfile.relics[ relicEquip.relicId ];
                
                relicEquip.relicDM  = ClientDataModel.current.relicsDM[ relic.relicId ];
                relic.equipped      = true;
                relic.owner         = towerDM != null ? towerDM.id : String.Empty;
                relic.currentSide   = ForceSide.LIGHT_SIDE;
            }
        }
    }
    
    /// <summary>
    /// Links every relic instance to its definition and removes instances whose relicId has no
    /// definition, logging a warning for each.
    /// </summary>
    private void PostProcessRelics()
    {
        // Ids are collected first and removed after the loop, because removing entries while
        // enumerating the dictionary invalidates the enumerator.
        var idsToRemove = new List<string>();
        foreach( var item in relics )
        {
            item.Value.relicDM = ClientDataModel.current.relicsDM.TryGetValue( item.Value.relicId );
            
            if( item.Value.relicDM == null )
            {
                idsToRemove.Add( item.Key );
                Log.Warning( "Removing relic instance not defined in datamodel. RelicId: {0}", item.Value.relicId );
            }
        }
        
        foreach( string id in idsToRemove )
        {
            relics.Remove( id );     
        }
    }
    
    /// <summary>
    /// Attaches heroDM to each hero and marks the hero's equipped relics, giving them the hero's
    /// heroId as owner and the hero's side.
    /// </summary>
    private void PostProcessHeroes()
    {
        foreach( var hero in heroes )
        {
            hero.Value.heroDM = ClientDataModel.current.heroesDM.TryGetValue( hero.Value.heroId );
            // Heroes with no definition stay in heroes with heroDM null, and their relics are not
            // marked. CacheHeroStats later skips them as well.
            if( hero.Value.heroDM == null )
            {
                Log.Error( "Hero id: '{0}' does not exists in datamodel!", hero.Value.heroId );
                continue;
            }
                            
            foreach( RelicEquipSlot relicSlot in hero.Value.relics )
            {
                RelicInstance relic = UserProfileManager.instance.userProfile.relics[ relicSlot.relicId ];
                
                relicSlot.relicDM   = ClientDataModel.current.relicsDM[ relic.relicId ];
                relic.equipped      = true;
                relic.owner         = hero.Value.heroId;
                relic.currentSide   = hero.Value.heroDM.forceSide;
            }
        }
    }
    
    /// <summary>
    /// Rebuilds both side deck instance maps from scratch, so repeated calls don't accumulate
    /// entries.
    /// </summary>
    private void PostProcessDecks()
    {
        decks.lightSideDeckInstances    = new Dictionary<string, HeroInstance>();
        decks.darkSideDeckInstances     = new Dictionary<string, HeroInstance>();
        
        foreach( string id in decks.lightSide )
        {
            // Every deck id must be a key in heroes, and no id may appear twice in one side list,
            // or the indexer or Add fails.
            decks.lightSideDeckInstances.Add( id, heroes[ id ] );
        }
        
        foreach( string id in decks.darkSide )
        {
            decks.darkSideDeckInstances.Add( id, heroes[ id ] );
        }
    }
    
    private void PostProcessActiveConsumables()
    {
    }
    
    /// <summary>
    /// Copies each mission's force side from its datamodel definition. Unknown missions are logged
    /// and left as they are instead of being removed.
    /// </summary>
    private void PostProcessMissionProgress()
    {
        Dictionary<string,MissionProgress>.KeyCollection.Enumerator missionIdIt = missions.Keys.GetEnumerator();
        while( missionIdIt.MoveNext() )
        {
            if( !ClientDataModel.current.missionsDM.ContainsKey( missionIdIt.Current ) )
            {
                Log.Error( "User mission doesn't exists in current datamodel. MissionId: {0}", missionIdIt.Current );
                continue;
            }

            // Assigning a member of the stored MissionProgress doesn't change the dictionary's
            // keys, so the key enumerator stays valid.
            missions[ missionIdIt.Current ].forceSide = ClientDataModel.current.missionsDM[ missionIdIt.Current ].forceSide;    
        }
    }

    /// <summary>
    /// Links achievements that have a definition. Those without one keep their previous
    /// achievementDM silently.
    /// </summary>
    private void PostProcessAchievements()
    {
        foreach ( var achievement in achievements )
        {
            AchievementDM achievementDM;
            if( ClientDataModel.current.TryGetAchievement( achievement.Key, out achievementDM ) )
            {
                achievement.Value.achievementDM = achievementDM;
            }
        }
    }

    #endregion
    
    
    /// <summary>
    /// Marks every relic in the hero's slots as equipped by this hero and on its side. Relics no
    /// longer in the hero's slots are not touched here. The hero must have heroDM set.
    /// </summary>
    public void UpdateHeroEquipment( string heroInstanceId )
    {
        HeroInstance hero = heroes[ heroInstanceId ];
        
        foreach( RelicEquipSlot relicSlot in hero.relics )
        {
            RelicInstance relic = relics[ relicSlot.relicId ];
            
            relic.equipped      = true;
            relic.owner         = hero.heroId;
            relic.currentSide   = hero.heroDM.forceSide;
        }
    }
    
    /// <summary>
    /// Same marking as PostProcessTowers, but for a single side; NONE falls back to currentSide.
    /// </summary>
    public void UpdateTowerEquipment( ForceSide forceSide = ForceSide.NONE )
    {
        ForceSide sideToUse = ( forceSide != ForceSide.NONE ) ? forceSide : currentSide;
        foreach(TowerClassInfo towerInfo in towers[ sideToUse ].towers)
        {
            TowerDM towerDM = ClientDataModel.current.baseTowers[ towerInfo.id ];
            foreach(RelicEquipSlot relicEquip in towerInfo.relics)
            {
                RelicInstance relic = relics[ relicEquip.relicId ];

                relic.equipped      = true;
                relic.owner         = towerDM != null ? towerDM.id : String.Empty;
                // The relic side is the side whose towers are being updated.
                relic.currentSide   = sideToUse;
            }
        }
    }

    /// <summary>
    /// Casting the curve value to int truncates toward zero, so 60.9 becomes 60.
    /// </summary>
    public static int CalculateCurveValueInt( int minValue, int maxValue, int maxLevel, int level, float curveModifier )
    {
        return (int)CalculateCurveValueFloat( minValue, maxValue, maxLevel, level, curveModifier );
    }

    /// <summary>
    /// Interpolates from minValue at level 1 to maxValue at maxLevel. The curve modifier bends the
    /// shape: 0 gives a quadratic ease-in, and 1 gives a straight line. For example, min 10, max
    /// 110, maxLevel 11, level 6: range 100 and progress 0.5. With modifier 1 the result is
    /// 100*0.5*(0.5+0.5)+10 = 60; with modifier 0 it is 35; with modifier 2 it is 85.
    /// </summary>
    public static float CalculateCurveValueFloat( int minValue, int maxValue, int maxLevel, int level, float curveModifier )
    {
        float range     = maxValue - minValue;
        // maxLevel must be greater than 1, or the divisor is zero. Levels above maxLevel push
        // progress past 1 and the result past maxValue.
        float progress  = ( level - 1f ) / ( maxLevel - 1f );
        return range * progress * ( progress + curveModifier * ( 1f - progress ) ) + minValue;
    }

    /// <summary>
    /// Recomputes attack and hp for every hero from its level. It then points the cached deck
    /// entries at the current hero instances.
    /// </summary>
    public void CacheHeroStats( bool checkEliteHeroes = false )
    {
        foreach( HeroInstance hero in heroes.Values )
        {
            HeroDM heroDM = hero.heroDM;
            if( heroDM == null )
            {
                Log.Error( "Trying to calc stats for an hero that doesn't exists in current datamodel: {0}", hero.heroId );
                continue;
            }

            int level   = hero.level;
            // Hero attack and hp use the hero-wide max level and separate damage and HP curve
            // modifiers from entitiesControlVarsDM.
            hero.attack = CalculateCurveValueInt( heroDM.minDamage, heroDM.maxDamage, ClientDataModel.current.entitiesControlVarsDM.heroesMaxLevel, level, ClientDataModel.current.entitiesControlVarsDM.heroesDamageCurveMod );
            hero.hp     = CalculateCurveValueInt( heroDM.minBaseHP, heroDM.maxBaseHP, ClientDataModel.current.entitiesControlVarsDM.heroesMaxLevel, level, ClientDataModel.current.entitiesControlVarsDM.heroesHpCurveMod );

            ArenaEliteHeroDM eliteHeroDM;
            // Arena elite multipliers apply only when requested and only to heroes listed in
            // arenaEliteHeroesDM. The product is rounded up, so attack 60 with multiplier 1.25
            // becomes 75.
            if( checkEliteHeroes && ClientDataModel.current.arenaEliteHeroesDM.TryGetValue( heroDM.id, out eliteHeroDM ) )
            {
                hero.attack = Extensions.CeilToInt( hero.attack * eliteHeroDM.atkMultiplier );
                hero.hp     = Extensions.CeilToInt( hero.hp * eliteHeroDM.hpMultiplier );
            }
        }

        // Only ids that still exist in heroes are refreshed. Ids missing from heroes keep their
        // old entry in the cache.
        if( cachedDeck != null )
        {
            // Keys are copied to a list first, so writing into the dictionary doesn't modify the
            // collection being enumerated.
            foreach( string id in new List<string>( cachedDeck.Keys ) )
            {
                HeroInstance heroInstance;
                if( heroes.TryGetValue( id, out heroInstance ) )
                {
                    cachedDeck[ id ] = heroInstance;
                }
            }
        }

        if( cachedArenaDeck != null )
        {
            foreach( string id in new List<string>( cachedArenaDeck.Keys ) )
            {
                HeroInstance heroInstance;
                if( heroes.TryGetValue( id, out heroInstance ) )
                {
                    cachedArenaDeck[ id ] = heroInstance;
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds per-tower attack and spawn HP tables for every side. A positive debugLevel replaces
    /// each side's stored level.
    /// </summary>
    public void CacheTowerStats( int debugLevel = 0 )
    {
        List<TowerDM> allTowers = new List<TowerDM>( ClientDataModel.current.towersDM.Values );
        foreach( ForceSideTowers sideTowers in towers.Values )
        {
            int level = debugLevel <= 0 ? sideTowers.level : debugLevel;
            foreach( TowerClassInfo towerInfo in sideTowers.towers )
            {
                TowerClassInfo currentInfo  = towerInfo;
                // Every TowerDM whose towerClass equals this class info's id contributes an entry.
                List<TowerDM> classTowers   = allTowers.FindAll( item => item.towerClass == currentInfo.id );

                // New maps replace the old ones on each call, so stale tower ids don't survive a
                // recompute.
                towerInfo.attacks   = new Dictionary<string, int>();
                towerInfo.spawnHp   = new Dictionary<string, int>();

                foreach( TowerDM towerDM in classTowers )
                {
                    int attack  = CalculateCachedAttack( level, towerDM );
                    int spawnHp = CalculateCachedSpawnsHP( level, towerDM );
                    // Stored attack is per target, with a floor of 1 target. A spawner with curve
                    // 40 and 3 targets gets 120 from CalculateCachedAttack and stores 40. A
                    // non-spawner with curve 90 and 3 targets stores 90/3 = 30, using integer
                    // division.
                    towerInfo.attacks.Add( towerDM.id, attack / Mathf.Max( towerDM.targetsAmount, 1 ) );
                    towerInfo.spawnHp.Add( towerDM.id, spawnHp );
                }
            }
        }
    }

    /// <summary>
    /// Spawners take damage from their spawn entity's curve and multiply by the target count. Other
    /// towers use their own damage curve and tower-wide control values.
    /// </summary>
    public static int CalculateCachedAttack( int towerLevel, TowerDM towerDm )
    {
        int attack          = 0;
        // A zero or negative targetsAmount counts as one target.
        int targetsAmount   = towerDm.targetsAmount > 0 ? towerDm.targetsAmount : 1;
        if( towerDm.towerClass == TowerClass.SPAWNER )
        {
            SpawnEntityDM spawnDM = ClientDataModel.current.spawnsDM[ towerDm.spawnEntityId ];
            attack = CalculateCurveValueInt( spawnDM.minDamage, spawnDM.maxDamage, ClientDataModel.current.entitiesControlVarsDM.spawnsMaxLevel, towerLevel, ClientDataModel.current.entitiesControlVarsDM.spawnsDamageCurveMod ) * targetsAmount;
        }
        else
        {
            attack = CalculateCurveValueInt( towerDm.minDamage, towerDm.maxDamage, ClientDataModel.current.entitiesControlVarsDM.towersMaxLevel, towerLevel, ClientDataModel.current.entitiesControlVarsDM.towersDamageCurveMod );
        }
        return attack;
    }

    private void ReportingPostProcess()
    {
        // Hands the whole currencies map to the report gatherer.
        reportGatherer.AddActiveConsumables( currencies );
    }

    /// <summary>
    /// Only spawners have spawn HP; every other tower class gets 0.
    /// </summary>
    public static int CalculateCachedSpawnsHP( int towerLevel, TowerDM towerDm )
    {
        int spawnHp = 0;
        if( towerDm.towerClass == TowerClass.SPAWNER )
        {
            SpawnEntityDM spawnDM = ClientDataModel.current.spawnsDM[ towerDm.spawnEntityId ];
            // The HP curve is given entitiesControlVarsDM.spawnsMaxHpFactor as its maxLevel
            // argument, so spawn HP reaches maxBaseHP at that value.
            spawnHp = CalculateCurveValueInt( spawnDM.minBaseHP, spawnDM.maxBaseHP, ClientDataModel.current.entitiesControlVarsDM.spawnsMaxHpFactor, towerLevel, ClientDataModel.current.entitiesControlVarsDM.spawnsHpCurveMod );
        }
        else
        {
            spawnHp = 0;
        }
        return spawnHp;
    }
    
    //
    //
    // Cached List access
    //
    //

    public Dictionary<string, HeroInstance> currentDeck
    {
        // Picks the deck for the current side on first access and keeps returning that same
        // dictionary until cachedDeck is reset. If the side is neither DARK_SIDE nor LIGHT_SIDE
        // while the tutorial is done, nothing is cached and null is returned.
        get
        {
            if( cachedDeck == null )
            {
                if( currentSide == ForceSide.DARK_SIDE )
                {
                    cachedDeck = decks.darkSideDeckInstances;
                }
                else if( currentSide == ForceSide.LIGHT_SIDE || !TutorialState.IsDone)
                {
                    cachedDeck = decks.lightSideDeckInstances;
                }
            }

            return cachedDeck;
        }
    }
    
    public Dictionary<string, HeroInstance> currentArenaDeck
    {
        get
        {
            // Builds the arena deck instance maps on first access, creating any missing containers
            // along the way. Through the property setter this also flags arenaEventUserData for
            // Write.
            if( cachedArenaDeck == null )
            {
				if(arenaEventUserData == null)
				{
					arenaEventUserData = new ArenaEventBasicData();
				}
				
				if(arenaEventUserData.decks == null)
				{
					arenaEventUserData.decks = new HeroDecks();
				}
				
				if(arenaEventUserData.decks.lightSideDeckInstances == null)
				{
					arenaEventUserData.decks.lightSideDeckInstances = new Dictionary<string, HeroInstance>();
				}

				if(arenaEventUserData.decks.darkSideDeckInstances == null)
				{
					arenaEventUserData.decks.darkSideDeckInstances	= new Dictionary<string, HeroInstance>();
				}

				// Arena deck ids with no matching hero instance are skipped with a warning instead
				// of failing. The lightSide and darkSide id lists must be non-null.
				foreach( string id in arenaEventUserData.decks.lightSide )
				{
					HeroInstance instance = heroes.TryGetValue(id);
					
					if(instance != null)
					{
						arenaEventUserData.decks.lightSideDeckInstances.Add( id, heroes[ id ] );
					}
					else
					{
						Log.Warning("Hero instance not found in current hero list. Skipping arena hero lightSideInstance: {0}", id);
					}
				}
				
				foreach( string id in arenaEventUserData.decks.darkSide )
				{
					HeroInstance instance = heroes.TryGetValue(id);
					
					if(instance != null)
					{
						arenaEventUserData.decks.darkSideDeckInstances.Add( id, heroes[ id ] );
					}
					else
					{
						Log.Warning("Hero instance not found in current hero list. Skipping arena hero darkSideInstance: {0}", id);
					}
				}

				// Side choice follows the same rule as currentDeck.
				if( currentSide == ForceSide.DARK_SIDE )
                {
                    cachedArenaDeck = arenaEventUserData.decks.darkSideDeckInstances;
                }
                else if( currentSide == ForceSide.LIGHT_SIDE || !TutorialState.IsDone )
                {
                    cachedArenaDeck = arenaEventUserData.decks.lightSideDeckInstances;
                }
            }

            return cachedArenaDeck;
        }
    }
    
    /// <summary>
    /// Linear search of one side's towers for the first class info whose id matches. Returns null
    /// when the class is absent. The resolved side must be a key in towers.
    /// </summary>
    public TowerClassInfo GetTowerInfoByClass( TowerClass towerClass, ForceSide sideToUse = ForceSide.NONE )
    {
        // NONE means "use the current side".
        sideToUse = (sideToUse != ForceSide.NONE) ? sideToUse : currentSide;
        if( sideToUse == ForceSide.NONE && !TutorialState.IsDone )
        {
            sideToUse = ForceSide.LIGHT_SIDE;
        }
             
        ForceSideTowers forceSideTowers = towers[ sideToUse ];
        foreach( TowerClassInfo tower in forceSideTowers.towers )
        {
            if( tower.id == towerClass )
            {
                return tower;
            }
        }
        
        return null;
    }
    
    public List<RelicEquipSlot> GetTowerRelicByClass( TowerClass towerClass, ForceSide forceSideToUse = ForceSide.NONE )
    {
        TowerClassInfo towerInfo    = GetTowerInfoByClass( towerClass, forceSideToUse );
        // Returns a new list, so callers can change it without altering the tower's relic list.
        // The slot objects inside are still shared, and a missing tower class gives an empty list.
        return towerInfo != null ? new List<RelicEquipSlot>( towerInfo.relics ) : new List<RelicEquipSlot>();
    }

    /// <summary>
    /// Reading currentDeck here can fill cachedDeck. The call also requires basicUserData and
    /// currencies to be non-null.
    /// </summary>
    public override string ToString()
    {
        return string.Format( "[UserProfile: currentFaction={0}, heroSlots={1}, softCurrency={2}, currentDeck={3}, _id={4}, basicUserData={5}, currencies={6}, decks={7}, missions={8}, heroes={9}, relics={10}, towers={11}, activeConsumables={12}" + "enemyCollection={13}" + ", ]", currentSide, heroSlots, softCurrencyAmount, currentDeck, basicUserData._id, basicUserData, currencies, decks, missions, heroes, relics, towers, activeConsumables, enemiesCollection );
    }
}
