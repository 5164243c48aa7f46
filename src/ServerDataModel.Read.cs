/*
 * Deserializes a ServerDataModel from a Thrift protocol stream. Read walks the struct's fields one
 * at a time and matches each field ID to a member. It fills that member from the wire as a single
 * nested struct, a dictionary of nested structs, or an array of nested structs. Every nested value
 * is a fresh instance whose own Read runs on the same protocol, so the whole object graph is
 * consumed in one pass from one shared stream position. Fields with an unknown ID, or with a wire
 * type other than the expected one, are skipped without being stored, which keeps the reader
 * aligned until the Stop marker ends the struct.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public partial class ServerDataModel : TAbstractBase, TBase {
  /// <summary>
  /// Fills this instance from iprot, which must be positioned at the start of a ServerDataModel
  /// struct. Members whose field does not appear in the stream are not touched, so reading into an
  /// already populated object mixes old and new values. Members whose field does appear are
  /// replaced, not merged: every case assigns a brand new struct, dictionary or array before
  /// filling it. Exceptions from the protocol or from nested Read calls propagate unchanged, and
  /// whatever was assigned before the failure stays in place.
  /// </summary>
  public void Read (TProtocol iprot)
  {
    // Header of the field currently being read. Only its Type and ID are consulted, to choose
    // between stopping, storing and skipping.
    TField field;
    // Opens the struct on the protocol. It is paired with the single ReadStructEnd after the loop,
    // so both calls run exactly once per Read, outside the per-field loop.
    iprot.ReadStructBegin();
    // One iteration per field header. The only normal exit is the Stop check below; otherwise the
    // loop ends only when a protocol or nested Read call throws.
    while (true)
    {
      // Each iteration reads exactly one header, then exactly one value (stored or skipped), then
      // the field end. This leaves the stream at the next header when the loop repeats.
      field = iprot.ReadFieldBegin();
      // Stop is tested before the switch because a Stop header has no value after it. Sending it
      // to a case or to Skip would read bytes that belong to whatever follows this struct.
      if (field.Type == TType.Stop) { 
        break;
      }
      // Dispatch is by numeric field ID, so each case label must equal the ID the writer used for
      // that member. The IDs are sparse, and any ID without a case goes to default. Every case
      // checks the wire type before reading, because a value of another type under a known ID
      // cannot be decoded as that member's type.
      switch (field.ID)
      {
        // Field 1 is one of the single-struct members. Like fields 34, 97, 98, 106, 212, 217, 218,
        // 219, 240 and 249, it is accepted only with wire type Struct.
        case 1:
          if (field.Type == TType.Struct) {
            // The new DataModelInfo is assigned before its Read runs. If that nested Read throws,
            // infoDM already refers to the partly filled instance rather than to the value it held
            // before.
            infoDM = new DataModelInfo();
            // The nested Read consumes the inner struct up to and including its own Stop and
            // struct end. That leaves iprot exactly where this field's ReadFieldEnd expects it.
            infoDM.Read(iprot);
          } else { 
            // Skip consumes one value of the given wire type, including anything nested inside it,
            // so the stream stays aligned even though nothing is stored. infoDM keeps whatever it
            // held before this Read.
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 2 fills enemiesDM, a dictionary from string keys to EnemyDM values. Every other
        // map case below has the same shape and differs only in target member, key reader and
        // value type.
        case 2:
          if (field.Type == TType.Map) {
            {
              // Only Count from the map header drives the loop; the key and value types in the
              // header are not consulted. With a Count of 3, the loop reads string, EnemyDM,
              // string, EnemyDM, string, EnemyDM.
              TMap _map38 = iprot.ReadMapBegin();
              // The member is replaced before any entry is read. A Count of 0 therefore yields an
              // empty dictionary rather than null, and entries left by an earlier Read are
              // dropped.
              this.enemiesDM = new Dictionary<string, EnemyDM>();
              // A negative Count makes this condition false on the first test, so no entries are
              // read and enemiesDM stays empty.
              for( int _i39 = 0; _i39 < _map38.Count; ++_i39)
              {
                string _key40;
                EnemyDM _val41;
                // Each map entry is laid out key first, so the key must be read before the value.
                // Reversing these two reads would decode every following byte as the wrong thing.
                _key40 = iprot.ReadString();
                // A new EnemyDM is created for every entry, so no two keys ever share one value
                // instance.
                _val41 = new EnemyDM();
                // EnemyDM.Read must consume exactly one struct. If it consumed more or less, the
                // next ReadString would start at the wrong byte and every later key and value
                // would be misread.
                _val41.Read(iprot);
                // The indexer overwrites instead of throwing on a duplicate key, unlike Add. If
                // the stream repeats a key, the later value wins, and the dictionary ends with
                // fewer entries than Count: 3 entries with one key repeated leave 2.
                this.enemiesDM[_key40] = _val41;
              }
              // Closes the map only after all Count entries have been read, so the protocol's
              // begin and end calls for this container stay paired.
              iprot.ReadMapEnd();
            }
          } else { 
            // A field 2 sent as anything but a map is consumed and discarded, and enemiesDM keeps
            // its prior value.
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 3 fills towersDM with TowerDM values keyed by string. As in field 2, the member is
        // replaced before reading, so it never holds entries from two separate reads.
        case 3:
          if (field.Type == TType.Map) {
            {
              TMap _map42 = iprot.ReadMapBegin();
              this.towersDM = new Dictionary<string, TowerDM>();
              for( int _i43 = 0; _i43 < _map42.Count; ++_i43)
              {
                string _key44;
                TowerDM _val45;
                _key44 = iprot.ReadString();
                _val45 = new TowerDM();
                _val45.Read(iprot);
                // An entry is stored only after its TowerDM has been read in full. If TowerDM.Read
                // throws, the half-read value is never placed in towersDM, which keeps only the
                // entries completed before the failure.
                this.towersDM[_key44] = _val45;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 4 fills skillsDM with SkillDM values. If field 4 arrives as a list or struct
        // instead of a map, the else branch skips it and skillsDM is left as it was.
        case 4:
          if (field.Type == TType.Map) {
            {
              TMap _map46 = iprot.ReadMapBegin();
              this.skillsDM = new Dictionary<string, SkillDM>();
              for( int _i47 = 0; _i47 < _map46.Count; ++_i47)
              {
                string _key48;
                SkillDM _val49;
                _key48 = iprot.ReadString();
                _val49 = new SkillDM();
                _val49.Read(iprot);
                this.skillsDM[_key48] = _val49;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 5 fills heroesDM, keyed by string with HeroDM values. All HeroDM.Read calls run
        // inside this loop, so an exception stops the map part way and leaves only the earlier
        // heroes present.
        case 5:
          if (field.Type == TType.Map) {
            {
              TMap _map50 = iprot.ReadMapBegin();
              this.heroesDM = new Dictionary<string, HeroDM>();
              for( int _i51 = 0; _i51 < _map50.Count; ++_i51)
              {
                string _key52;
                HeroDM _val53;
                _key52 = iprot.ReadString();
                _val53 = new HeroDM();
                _val53.Read(iprot);
                this.heroesDM[_key52] = _val53;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 6 fills currenciesDM with CurrencyDM values. The key read and the value read share
        // iprot, so each call advances the same stream position the next call starts from.
        case 6:
          if (field.Type == TType.Map) {
            {
              TMap _map54 = iprot.ReadMapBegin();
              this.currenciesDM = new Dictionary<string, CurrencyDM>();
              for( int _i55 = 0; _i55 < _map54.Count; ++_i55)
              {
                string _key56;
                CurrencyDM _val57;
                _key56 = iprot.ReadString();
                _val57 = new CurrencyDM();
                _val57.Read(iprot);
                this.currenciesDM[_key56] = _val57;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 7 fills consumablesDM with ConsumableDM values keyed by string. An empty map on
        // the wire still replaces any previous dictionary with an empty one.
        case 7:
          if (field.Type == TType.Map) {
            {
              TMap _map58 = iprot.ReadMapBegin();
              this.consumablesDM = new Dictionary<string, ConsumableDM>();
              for( int _i59 = 0; _i59 < _map58.Count; ++_i59)
              {
                string _key60;
                ConsumableDM _val61;
                _key60 = iprot.ReadString();
                _val61 = new ConsumableDM();
                _val61.Read(iprot);
                this.consumablesDM[_key60] = _val61;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 8 fills localizationsDM. LocalizationDM is also the value type of fields 70, 71,
        // 90 and 160, but each field gets its own dictionary, so the same key in two of them names
        // two separate entries.
        case 8:
          if (field.Type == TType.Map) {
            {
              TMap _map62 = iprot.ReadMapBegin();
              this.localizationsDM = new Dictionary<string, LocalizationDM>();
              for( int _i63 = 0; _i63 < _map62.Count; ++_i63)
              {
                string _key64;
                LocalizationDM _val65;
                _key64 = iprot.ReadString();
                _val65 = new LocalizationDM();
                _val65.Read(iprot);
                this.localizationsDM[_key64] = _val65;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 9 fills binaryVersionsDM with BinaryVersionDM values keyed by string. Repeated
        // keys resolve last-wins through the indexer, as in every map case here.
        case 9:
          if (field.Type == TType.Map) {
            {
              TMap _map66 = iprot.ReadMapBegin();
              this.binaryVersionsDM = new Dictionary<string, BinaryVersionDM>();
              for( int _i67 = 0; _i67 < _map66.Count; ++_i67)
              {
                string _key68;
                BinaryVersionDM _val69;
                _key68 = iprot.ReadString();
                _val69 = new BinaryVersionDM();
                _val69.Read(iprot);
                this.binaryVersionsDM[_key68] = _val69;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 10 fills timersDM with TimerDM values. The wire type must be Map; any other type
        // for ID 10 is skipped whole.
        case 10:
          if (field.Type == TType.Map) {
            {
              TMap _map70 = iprot.ReadMapBegin();
              this.timersDM = new Dictionary<string, TimerDM>();
              for( int _i71 = 0; _i71 < _map70.Count; ++_i71)
              {
                string _key72;
                TimerDM _val73;
                _key72 = iprot.ReadString();
                _val73 = new TimerDM();
                _val73.Read(iprot);
                this.timersDM[_key72] = _val73;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 11 fills featuresDM with FeatureDM values keyed by string. Because the dictionary
        // is created before the loop, a failure during this field still leaves featuresDM
        // non-null.
        case 11:
          if (field.Type == TType.Map) {
            {
              TMap _map74 = iprot.ReadMapBegin();
              this.featuresDM = new Dictionary<string, FeatureDM>();
              for( int _i75 = 0; _i75 < _map74.Count; ++_i75)
              {
                string _key76;
                FeatureDM _val77;
                _key76 = iprot.ReadString();
                _val77 = new FeatureDM();
                _val77.Read(iprot);
                this.featuresDM[_key76] = _val77;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 12 fills missionsDM with MissionDM values keyed by string.
        case 12:
          if (field.Type == TType.Map) {
            {
              TMap _map78 = iprot.ReadMapBegin();
              this.missionsDM = new Dictionary<string, MissionDM>();
              for( int _i79 = 0; _i79 < _map78.Count; ++_i79)
              {
                string _key80;
                MissionDM _val81;
                _key80 = iprot.ReadString();
                _val81 = new MissionDM();
                _val81.Read(iprot);
                this.missionsDM[_key80] = _val81;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 13 fills wavesDM with WaveDM values. Each WaveDM is read completely, including any
        // containers nested inside it, before the next key is read.
        case 13:
          if (field.Type == TType.Map) {
            {
              TMap _map82 = iprot.ReadMapBegin();
              this.wavesDM = new Dictionary<string, WaveDM>();
              for( int _i83 = 0; _i83 < _map82.Count; ++_i83)
              {
                string _key84;
                WaveDM _val85;
                _key84 = iprot.ReadString();
                _val85 = new WaveDM();
                _val85.Read(iprot);
                this.wavesDM[_key84] = _val85;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 14 fills subWavesDM with SubwaveDM values keyed by string.
        case 14:
          if (field.Type == TType.Map) {
            {
              TMap _map86 = iprot.ReadMapBegin();
              this.subWavesDM = new Dictionary<string, SubwaveDM>();
              for( int _i87 = 0; _i87 < _map86.Count; ++_i87)
              {
                string _key88;
                SubwaveDM _val89;
                _key88 = iprot.ReadString();
                _val89 = new SubwaveDM();
                _val89.Read(iprot);
                this.subWavesDM[_key88] = _val89;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 15 fills enemyGroupsDM with EnemyGroupDM values. The case that follows is 18; an
        // ID between them has no case here and goes to default.
        case 15:
          if (field.Type == TType.Map) {
            {
              TMap _map90 = iprot.ReadMapBegin();
              this.enemyGroupsDM = new Dictionary<string, EnemyGroupDM>();
              for( int _i91 = 0; _i91 < _map90.Count; ++_i91)
              {
                string _key92;
                EnemyGroupDM _val93;
                _key92 = iprot.ReadString();
                _val93 = new EnemyGroupDM();
                _val93.Read(iprot);
                this.enemyGroupsDM[_key92] = _val93;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Fields 18 through 28, and field 100, each fill a separate string-keyed dictionary of
        // RelicDM values. The cases are identical apart from the target member, so a relic sent
        // under ID 19 never lands in the dictionary for ID 18. Field 18 targets hDamageRelicDM.
        case 18:
          if (field.Type == TType.Map) {
            {
              TMap _map94 = iprot.ReadMapBegin();
              this.hDamageRelicDM = new Dictionary<string, RelicDM>();
              for( int _i95 = 0; _i95 < _map94.Count; ++_i95)
              {
                string _key96;
                RelicDM _val97;
                _key96 = iprot.ReadString();
                _val97 = new RelicDM();
                _val97.Read(iprot);
                this.hDamageRelicDM[_key96] = _val97;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 19 targets hHpRelicDM, with the same RelicDM value type and string keys as field
        // 18. It is replaced independently of the other relic dictionaries.
        case 19:
          if (field.Type == TType.Map) {
            {
              TMap _map98 = iprot.ReadMapBegin();
              this.hHpRelicDM = new Dictionary<string, RelicDM>();
              for( int _i99 = 0; _i99 < _map98.Count; ++_i99)
              {
                string _key100;
                RelicDM _val101;
                _key100 = iprot.ReadString();
                _val101 = new RelicDM();
                _val101.Read(iprot);
                this.hHpRelicDM[_key100] = _val101;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 20 targets hMSpeedRelicDM. Only this dictionary is reset when field 20 arrives;
        // the other RelicDM dictionaries keep their contents.
        case 20:
          if (field.Type == TType.Map) {
            {
              TMap _map102 = iprot.ReadMapBegin();
              this.hMSpeedRelicDM = new Dictionary<string, RelicDM>();
              for( int _i103 = 0; _i103 < _map102.Count; ++_i103)
              {
                string _key104;
                RelicDM _val105;
                _key104 = iprot.ReadString();
                _val105 = new RelicDM();
                _val105.Read(iprot);
                this.hMSpeedRelicDM[_key104] = _val105;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 21 targets hASpeedRelicDM with RelicDM values keyed by string.
        case 21:
          if (field.Type == TType.Map) {
            {
              TMap _map106 = iprot.ReadMapBegin();
              this.hASpeedRelicDM = new Dictionary<string, RelicDM>();
              for( int _i107 = 0; _i107 < _map106.Count; ++_i107)
              {
                string _key108;
                RelicDM _val109;
                _key108 = iprot.ReadString();
                _val109 = new RelicDM();
                _val109.Read(iprot);
                this.hASpeedRelicDM[_key108] = _val109;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 22 targets hArmorRelicDM. A Count of 0 leaves it as an empty dictionary.
        case 22:
          if (field.Type == TType.Map) {
            {
              TMap _map110 = iprot.ReadMapBegin();
              this.hArmorRelicDM = new Dictionary<string, RelicDM>();
              for( int _i111 = 0; _i111 < _map110.Count; ++_i111)
              {
                string _key112;
                RelicDM _val113;
                _key112 = iprot.ReadString();
                _val113 = new RelicDM();
                _val113.Read(iprot);
                this.hArmorRelicDM[_key112] = _val113;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 23 targets hDodgeRelicDM with RelicDM values.
        case 23:
          if (field.Type == TType.Map) {
            {
              TMap _map114 = iprot.ReadMapBegin();
              this.hDodgeRelicDM = new Dictionary<string, RelicDM>();
              for( int _i115 = 0; _i115 < _map114.Count; ++_i115)
              {
                string _key116;
                RelicDM _val117;
                _key116 = iprot.ReadString();
                _val117 = new RelicDM();
                _val117.Read(iprot);
                this.hDodgeRelicDM[_key116] = _val117;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 24 targets hCChanceRelicDM. A duplicate key within this map overwrites the earlier
        // RelicDM.
        case 24:
          if (field.Type == TType.Map) {
            {
              TMap _map118 = iprot.ReadMapBegin();
              this.hCChanceRelicDM = new Dictionary<string, RelicDM>();
              for( int _i119 = 0; _i119 < _map118.Count; ++_i119)
              {
                string _key120;
                RelicDM _val121;
                _key120 = iprot.ReadString();
                _val121 = new RelicDM();
                _val121.Read(iprot);
                this.hCChanceRelicDM[_key120] = _val121;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 25 targets hTreasureRelicDM with RelicDM values keyed by string.
        case 25:
          if (field.Type == TType.Map) {
            {
              TMap _map122 = iprot.ReadMapBegin();
              this.hTreasureRelicDM = new Dictionary<string, RelicDM>();
              for( int _i123 = 0; _i123 < _map122.Count; ++_i123)
              {
                string _key124;
                RelicDM _val125;
                _key124 = iprot.ReadString();
                _val125 = new RelicDM();
                _val125.Read(iprot);
                this.hTreasureRelicDM[_key124] = _val125;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 26 targets tDamageRelicDM, the first of the relic dictionaries whose names begin
        // with t; it is read exactly like fields 18 to 25.
        case 26:
          if (field.Type == TType.Map) {
            {
              TMap _map126 = iprot.ReadMapBegin();
              this.tDamageRelicDM = new Dictionary<string, RelicDM>();
              for( int _i127 = 0; _i127 < _map126.Count; ++_i127)
              {
                string _key128;
                RelicDM _val129;
                _key128 = iprot.ReadString();
                _val129 = new RelicDM();
                _val129.Read(iprot);
                this.tDamageRelicDM[_key128] = _val129;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 27 targets tASpeedRelicDM with RelicDM values.
        case 27:
          if (field.Type == TType.Map) {
            {
              TMap _map130 = iprot.ReadMapBegin();
              this.tASpeedRelicDM = new Dictionary<string, RelicDM>();
              for( int _i131 = 0; _i131 < _map130.Count; ++_i131)
              {
                string _key132;
                RelicDM _val133;
                _key132 = iprot.ReadString();
                _val133 = new RelicDM();
                _val133.Read(iprot);
                this.tASpeedRelicDM[_key132] = _val133;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 28 targets tCChanceRelicDM. The last member of this group, tTreasureRelicDM, is
        // read under ID 100 further down.
        case 28:
          if (field.Type == TType.Map) {
            {
              TMap _map134 = iprot.ReadMapBegin();
              this.tCChanceRelicDM = new Dictionary<string, RelicDM>();
              for( int _i135 = 0; _i135 < _map134.Count; ++_i135)
              {
                string _key136;
                RelicDM _val137;
                _key136 = iprot.ReadString();
                _val137 = new RelicDM();
                _val137.Read(iprot);
                this.tCChanceRelicDM[_key136] = _val137;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 31 fills heroesXPRequirementsDM with HeroXPRequirementDM values keyed by string.
        case 31:
          if (field.Type == TType.Map) {
            {
              TMap _map138 = iprot.ReadMapBegin();
              this.heroesXPRequirementsDM = new Dictionary<string, HeroXPRequirementDM>();
              for( int _i139 = 0; _i139 < _map138.Count; ++_i139)
              {
                string _key140;
                HeroXPRequirementDM _val141;
                _key140 = iprot.ReadString();
                _val141 = new HeroXPRequirementDM();
                _val141.Read(iprot);
                this.heroesXPRequirementsDM[_key140] = _val141;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 32 fills towersXPRequirementsDM with TowerXPRequirementDM values. It mirrors field
        // 31 but has its own value type.
        case 32:
          if (field.Type == TType.Map) {
            {
              TMap _map142 = iprot.ReadMapBegin();
              this.towersXPRequirementsDM = new Dictionary<string, TowerXPRequirementDM>();
              for( int _i143 = 0; _i143 < _map142.Count; ++_i143)
              {
                string _key144;
                TowerXPRequirementDM _val145;
                _key144 = iprot.ReadString();
                _val145 = new TowerXPRequirementDM();
                _val145.Read(iprot);
                this.towersXPRequirementsDM[_key144] = _val145;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 33 fills spawnsDM with SpawnEntityDM values keyed by string.
        case 33:
          if (field.Type == TType.Map) {
            {
              TMap _map146 = iprot.ReadMapBegin();
              this.spawnsDM = new Dictionary<string, SpawnEntityDM>();
              for( int _i147 = 0; _i147 < _map146.Count; ++_i147)
              {
                string _key148;
                SpawnEntityDM _val149;
                _key148 = iprot.ReadString();
                _val149 = new SpawnEntityDM();
                _val149.Read(iprot);
                this.spawnsDM[_key148] = _val149;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 34 is a single struct, storeControlVariables. A wire type other than Struct is
        // skipped and the member keeps its earlier value.
        case 34:
          if (field.Type == TType.Struct) {
            // The new StoreControlVariablesDM is assigned before it is read, so a failure in its
            // Read leaves the partial instance in storeControlVariables.
            storeControlVariables = new StoreControlVariablesDM();
            storeControlVariables.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 35 fills specialRewardsDM with RewardSetDM values. RewardSetDM is shared as the
        // value type of fields 35, 37, 123, 154, 157, 213, 227, 229, 232, 251 and 254, each stored
        // in its own dictionary.
        case 35:
          if (field.Type == TType.Map) {
            {
              TMap _map150 = iprot.ReadMapBegin();
              this.specialRewardsDM = new Dictionary<string, RewardSetDM>();
              for( int _i151 = 0; _i151 < _map150.Count; ++_i151)
              {
                string _key152;
                RewardSetDM _val153;
                _key152 = iprot.ReadString();
                _val153 = new RewardSetDM();
                _val153.Read(iprot);
                this.specialRewardsDM[_key152] = _val153;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 36 fills worldsDM with WorldDM values keyed by string.
        case 36:
          if (field.Type == TType.Map) {
            {
              TMap _map154 = iprot.ReadMapBegin();
              this.worldsDM = new Dictionary<string, WorldDM>();
              for( int _i155 = 0; _i155 < _map154.Count; ++_i155)
              {
                string _key156;
                WorldDM _val157;
                _key156 = iprot.ReadString();
                _val157 = new WorldDM();
                _val157.Read(iprot);
                this.worldsDM[_key156] = _val157;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 37 fills storeRewardsDM with RewardSetDM values. This is a separate dictionary
        // from specialRewardsDM, even though both hold RewardSetDM.
        case 37:
          if (field.Type == TType.Map) {
            {
              TMap _map158 = iprot.ReadMapBegin();
              this.storeRewardsDM = new Dictionary<string, RewardSetDM>();
              for( int _i159 = 0; _i159 < _map158.Count; ++_i159)
              {
                string _key160;
                RewardSetDM _val161;
                _key160 = iprot.ReadString();
                _val161 = new RewardSetDM();
                _val161.Read(iprot);
                this.storeRewardsDM[_key160] = _val161;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 38 is the first map here with an enum key: relicRaritiesDM maps RelicRarity to
        // RelicRarityDM.
        case 38:
          if (field.Type == TType.Map) {
            {
              TMap _map162 = iprot.ReadMapBegin();
              this.relicRaritiesDM = new Dictionary<RelicRarity, RelicRarityDM>();
              for( int _i163 = 0; _i163 < _map162.Count; ++_i163)
              {
                RelicRarity _key164;
                RelicRarityDM _val165;
                // The key arrives as a 32-bit integer and is cast to RelicRarity. A C# enum cast
                // does not check whether the value is a named member, so an integer with no
                // matching RelicRarity name still becomes a key.
                _key164 = (RelicRarity)iprot.ReadI32();
                _val165 = new RelicRarityDM();
                _val165.Read(iprot);
                this.relicRaritiesDM[_key164] = _val165;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 39 fills ascPacksDM with AscPackDM values keyed by string. The next case jumps to
        // 70, so IDs from 40 to 69 all reach default.
        case 39:
          if (field.Type == TType.Map) {
            {
              TMap _map166 = iprot.ReadMapBegin();
              this.ascPacksDM = new Dictionary<string, AscPackDM>();
              for( int _i167 = 0; _i167 < _map166.Count; ++_i167)
              {
                string _key168;
                AscPackDM _val169;
                _key168 = iprot.ReadString();
                _val169 = new AscPackDM();
                _val169.Read(iprot);
                this.ascPacksDM[_key168] = _val169;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 70 fills heroLocalizationsDM with LocalizationDM values, stored apart from the
        // field 8 localizations.
        case 70:
          if (field.Type == TType.Map) {
            {
              TMap _map170 = iprot.ReadMapBegin();
              this.heroLocalizationsDM = new Dictionary<string, LocalizationDM>();
              for( int _i171 = 0; _i171 < _map170.Count; ++_i171)
              {
                string _key172;
                LocalizationDM _val173;
                _key172 = iprot.ReadString();
                _val173 = new LocalizationDM();
                _val173.Read(iprot);
                this.heroLocalizationsDM[_key172] = _val173;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 71 fills relicLocalizationsDM, another separate LocalizationDM dictionary keyed by
        // string.
        case 71:
          if (field.Type == TType.Map) {
            {
              TMap _map174 = iprot.ReadMapBegin();
              this.relicLocalizationsDM = new Dictionary<string, LocalizationDM>();
              for( int _i175 = 0; _i175 < _map174.Count; ++_i175)
              {
                string _key176;
                LocalizationDM _val177;
                _key176 = iprot.ReadString();
                _val177 = new LocalizationDM();
                _val177.Read(iprot);
                this.relicLocalizationsDM[_key176] = _val177;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 90 fills retentionLocalizationsDM with LocalizationDM values.
        case 90:
          if (field.Type == TType.Map) {
            {
              TMap _map178 = iprot.ReadMapBegin();
              this.retentionLocalizationsDM = new Dictionary<string, LocalizationDM>();
              for( int _i179 = 0; _i179 < _map178.Count; ++_i179)
              {
                string _key180;
                LocalizationDM _val181;
                _key180 = iprot.ReadString();
                _val181 = new LocalizationDM();
                _val181.Read(iprot);
                this.retentionLocalizationsDM[_key180] = _val181;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 96 fills missionDifficultiesDM with MissionDifficultyDM values keyed by string.
        case 96:
          if (field.Type == TType.Map) {
            {
              TMap _map182 = iprot.ReadMapBegin();
              this.missionDifficultiesDM = new Dictionary<string, MissionDifficultyDM>();
              for( int _i183 = 0; _i183 < _map182.Count; ++_i183)
              {
                string _key184;
                MissionDifficultyDM _val185;
                _key184 = iprot.ReadString();
                _val185 = new MissionDifficultyDM();
                _val185.Read(iprot);
                this.missionDifficultiesDM[_key184] = _val185;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 97 is the single struct entitiesControlVarsDM. It is created fresh on every Read
        // that carries field 97, never reused.
        case 97:
          if (field.Type == TType.Struct) {
            entitiesControlVarsDM = new EntitiesControlVarsDM();
            entitiesControlVarsDM.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 98 is the single struct generalConfigDM. As with the other single-struct fields,
        // it is assigned before its Read completes.
        case 98:
          if (field.Type == TType.Struct) {
            generalConfigDM = new GeneralConfigDM();
            generalConfigDM.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 99 fills assetBundlesDM, whose keys are plain ints rather than strings.
        case 99:
          if (field.Type == TType.Map) {
            {
              TMap _map186 = iprot.ReadMapBegin();
              this.assetBundlesDM = new Dictionary<int, AssetBundleDM>();
              for( int _i187 = 0; _i187 < _map186.Count; ++_i187)
              {
                int _key188;
                AssetBundleDM _val189;
                // The key is read with ReadI32, so the map's key bytes are consumed as a 32-bit
                // integer. Any integer value, including 0 or a negative one, is a valid key.
                _key188 = iprot.ReadI32();
                _val189 = new AssetBundleDM();
                _val189.Read(iprot);
                this.assetBundlesDM[_key188] = _val189;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 100 fills tTreasureRelicDM, the last of the RelicDM dictionaries. It sits far from
        // fields 18 to 28 in ID order but is read the same way.
        case 100:
          if (field.Type == TType.Map) {
            {
              TMap _map190 = iprot.ReadMapBegin();
              this.tTreasureRelicDM = new Dictionary<string, RelicDM>();
              for( int _i191 = 0; _i191 < _map190.Count; ++_i191)
              {
                string _key192;
                RelicDM _val193;
                _key192 = iprot.ReadString();
                _val193 = new RelicDM();
                _val193.Read(iprot);
                this.tTreasureRelicDM[_key192] = _val193;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 101 fills relicsDropDifficultyPassDM, keyed by int with RelicsDropDifficultyPassDM
        // values. Two entries with the same integer key collapse into one, and the later value
        // wins.
        case 101:
          if (field.Type == TType.Map) {
            {
              TMap _map194 = iprot.ReadMapBegin();
              this.relicsDropDifficultyPassDM = new Dictionary<int, RelicsDropDifficultyPassDM>();
              for( int _i195 = 0; _i195 < _map194.Count; ++_i195)
              {
                int _key196;
                RelicsDropDifficultyPassDM _val197;
                _key196 = iprot.ReadI32();
                _val197 = new RelicsDropDifficultyPassDM();
                _val197.Read(iprot);
                this.relicsDropDifficultyPassDM[_key196] = _val197;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 102 fills relicDropRateByTypeDM, keyed by the RelicType enum.
        case 102:
          if (field.Type == TType.Map) {
            {
              TMap _map198 = iprot.ReadMapBegin();
              this.relicDropRateByTypeDM = new Dictionary<RelicType, RelicDropRateByTypeDM>();
              for( int _i199 = 0; _i199 < _map198.Count; ++_i199)
              {
                RelicType _key200;
                RelicDropRateByTypeDM _val201;
                // As with RelicRarity, the cast from the integer read keeps any value, named in
                // RelicType or not.
                _key200 = (RelicType)iprot.ReadI32();
                _val201 = new RelicDropRateByTypeDM();
                _val201.Read(iprot);
                this.relicDropRateByTypeDM[_key200] = _val201;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 103 fills heroRelicDropRateDM, keyed by HeroRelicType cast from a 32-bit integer.
        case 103:
          if (field.Type == TType.Map) {
            {
              TMap _map202 = iprot.ReadMapBegin();
              this.heroRelicDropRateDM = new Dictionary<HeroRelicType, HeroRelicDropRateDM>();
              for( int _i203 = 0; _i203 < _map202.Count; ++_i203)
              {
                HeroRelicType _key204;
                HeroRelicDropRateDM _val205;
                _key204 = (HeroRelicType)iprot.ReadI32();
                _val205 = new HeroRelicDropRateDM();
                _val205.Read(iprot);
                this.heroRelicDropRateDM[_key204] = _val205;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 104 fills towerRelicDropRateDM, keyed by TowerRelicType cast from a 32-bit
        // integer.
        case 104:
          if (field.Type == TType.Map) {
            {
              TMap _map206 = iprot.ReadMapBegin();
              this.towerRelicDropRateDM = new Dictionary<TowerRelicType, TowerRelicDropRateDM>();
              for( int _i207 = 0; _i207 < _map206.Count; ++_i207)
              {
                TowerRelicType _key208;
                TowerRelicDropRateDM _val209;
                _key208 = (TowerRelicType)iprot.ReadI32();
                _val209 = new TowerRelicDropRateDM();
                _val209.Read(iprot);
                this.towerRelicDropRateDM[_key208] = _val209;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 105 fills missionLivesPointsMultipliersDM, the only map here with a float key.
        case 105:
          if (field.Type == TType.Map) {
            {
              TMap _map210 = iprot.ReadMapBegin();
              this.missionLivesPointsMultipliersDM = new Dictionary<float, MissionLivesPointsMultipliersDM>();
              for( int _i211 = 0; _i211 < _map210.Count; ++_i211)
              {
                float _key212;
                MissionLivesPointsMultipliersDM _val213;
                // The key is read as a double and narrowed to float. Distinct doubles can round to
                // the same float: 0.1 and 0.10000000000000002 both become 0.1f, so the second
                // entry overwrites the first. A double beyond the float range, such as 1e39,
                // becomes positive infinity.
                _key212 = (float)iprot.ReadDouble();
                _val213 = new MissionLivesPointsMultipliersDM();
                _val213.Read(iprot);
                this.missionLivesPointsMultipliersDM[_key212] = _val213;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 106 is the single struct missionsControlVarsDM.
        case 106:
          if (field.Type == TType.Struct) {
            missionsControlVarsDM = new MissionsControlVarsDM();
            missionsControlVarsDM.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 107 fills headquartersDM with HeadQuartersEntityDM values keyed by string.
        case 107:
          if (field.Type == TType.Map) {
            {
              TMap _map214 = iprot.ReadMapBegin();
              this.headquartersDM = new Dictionary<string, HeadQuartersEntityDM>();
              for( int _i215 = 0; _i215 < _map214.Count; ++_i215)
              {
                string _key216;
                HeadQuartersEntityDM _val217;
                _key216 = iprot.ReadString();
                _val217 = new HeadQuartersEntityDM();
                _val217.Read(iprot);
                this.headquartersDM[_key216] = _val217;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 108 is a list, not a map: the wire type must be List, and the values go into a
        // PushMessagesDM array.
        case 108:
          if (field.Type == TType.List) {
            {
              TList _list218 = iprot.ReadListBegin();
              // The array length is fixed from the list header before any element is read. A Count
              // of 0 gives an empty array, and a negative Count makes this allocation throw
              // OverflowException.
              this.pushMessagesDM = new PushMessagesDM[_list218.Count];
              // Each slot receives a new instance, which is stored in the array and then read in
              // place through the assignment expression. Index i holds the i-th element in stream
              // order. If a Read throws, later slots stay null.
              for( int _i219 = 0; _i219 < _list218.Count; ++_i219)
              {
                ((PushMessagesDM)(this.pushMessagesDM[_i219] = new PushMessagesDM())).Read(iprot);
              }
              // Closes the list after all Count elements, keeping the list's begin and end calls
              // paired.
              iprot.ReadListEnd();
            }
          } else { 
            // A field 108 that is not a list is skipped, and pushMessagesDM keeps its previous
            // array.
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 109 fills effectsDM with EffectDM values keyed by string.
        case 109:
          if (field.Type == TType.Map) {
            {
              TMap _map220 = iprot.ReadMapBegin();
              this.effectsDM = new Dictionary<string, EffectDM>();
              for( int _i221 = 0; _i221 < _map220.Count; ++_i221)
              {
                string _key222;
                EffectDM _val223;
                _key222 = iprot.ReadString();
                _val223 = new EffectDM();
                _val223.Read(iprot);
                this.effectsDM[_key222] = _val223;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 110 fills skillTriggersDM with SkillTriggerDM values.
        case 110:
          if (field.Type == TType.Map) {
            {
              TMap _map224 = iprot.ReadMapBegin();
              this.skillTriggersDM = new Dictionary<string, SkillTriggerDM>();
              for( int _i225 = 0; _i225 < _map224.Count; ++_i225)
              {
                string _key226;
                SkillTriggerDM _val227;
                _key226 = iprot.ReadString();
                _val227 = new SkillTriggerDM();
                _val227.Read(iprot);
                this.skillTriggersDM[_key226] = _val227;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 111 fills skillScopesDM with SkillScopeDM values keyed by string.
        case 111:
          if (field.Type == TType.Map) {
            {
              TMap _map228 = iprot.ReadMapBegin();
              this.skillScopesDM = new Dictionary<string, SkillScopeDM>();
              for( int _i229 = 0; _i229 < _map228.Count; ++_i229)
              {
                string _key230;
                SkillScopeDM _val231;
                _key230 = iprot.ReadString();
                _val231 = new SkillScopeDM();
                _val231.Read(iprot);
                this.skillScopesDM[_key230] = _val231;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 112 fills ammountsDM with AmountDM values. The member name is used here exactly as
        // declared.
        case 112:
          if (field.Type == TType.Map) {
            {
              TMap _map232 = iprot.ReadMapBegin();
              this.ammountsDM = new Dictionary<string, AmountDM>();
              for( int _i233 = 0; _i233 < _map232.Count; ++_i233)
              {
                string _key234;
                AmountDM _val235;
                _key234 = iprot.ReadString();
                _val235 = new AmountDM();
                _val235.Read(iprot);
                this.ammountsDM[_key234] = _val235;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 113 fills assetDefsDM with AssetDefDM values keyed by string.
        case 113:
          if (field.Type == TType.Map) {
            {
              TMap _map236 = iprot.ReadMapBegin();
              this.assetDefsDM = new Dictionary<string, AssetDefDM>();
              for( int _i237 = 0; _i237 < _map236.Count; ++_i237)
              {
                string _key238;
                AssetDefDM _val239;
                _key238 = iprot.ReadString();
                _val239 = new AssetDefDM();
                _val239.Read(iprot);
                this.assetDefsDM[_key238] = _val239;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 114 fills rankPointsByTrophyDM, keyed by TrophyType cast from a 32-bit integer.
        case 114:
          if (field.Type == TType.Map) {
            {
              TMap _map240 = iprot.ReadMapBegin();
              this.rankPointsByTrophyDM = new Dictionary<TrophyType, RankPointsByTrophyDM>();
              for( int _i241 = 0; _i241 < _map240.Count; ++_i241)
              {
                TrophyType _key242;
                RankPointsByTrophyDM _val243;
                _key242 = (TrophyType)iprot.ReadI32();
                _val243 = new RankPointsByTrophyDM();
                _val243.Read(iprot);
                this.rankPointsByTrophyDM[_key242] = _val243;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 115 fills killAchievementsDM with KillAchievementDM values. It is the first of
        // several achievement dictionaries, each with its own value type.
        case 115:
          if (field.Type == TType.Map) {
            {
              TMap _map244 = iprot.ReadMapBegin();
              this.killAchievementsDM = new Dictionary<string, KillAchievementDM>();
              for( int _i245 = 0; _i245 < _map244.Count; ++_i245)
              {
                string _key246;
                KillAchievementDM _val247;
                _key246 = iprot.ReadString();
                _val247 = new KillAchievementDM();
                _val247.Read(iprot);
                this.killAchievementsDM[_key246] = _val247;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 116 fills heroLevelAchievementsDM with HeroLevelAchievementDM values keyed by
        // string.
        case 116:
          if (field.Type == TType.Map) {
            {
              TMap _map248 = iprot.ReadMapBegin();
              this.heroLevelAchievementsDM = new Dictionary<string, HeroLevelAchievementDM>();
              for( int _i249 = 0; _i249 < _map248.Count; ++_i249)
              {
                string _key250;
                HeroLevelAchievementDM _val251;
                _key250 = iprot.ReadString();
                _val251 = new HeroLevelAchievementDM();
                _val251.Read(iprot);
                this.heroLevelAchievementsDM[_key250] = _val251;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 117 fills towerLevelAchievementsDM with TowerLevelAchievementDM values.
        case 117:
          if (field.Type == TType.Map) {
            {
              TMap _map252 = iprot.ReadMapBegin();
              this.towerLevelAchievementsDM = new Dictionary<string, TowerLevelAchievementDM>();
              for( int _i253 = 0; _i253 < _map252.Count; ++_i253)
              {
                string _key254;
                TowerLevelAchievementDM _val255;
                _key254 = iprot.ReadString();
                _val255 = new TowerLevelAchievementDM();
                _val255.Read(iprot);
                this.towerLevelAchievementsDM[_key254] = _val255;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 118 fills missionProgressAchievementsDM with MissionProgressAchievementDM values
        // keyed by string.
        case 118:
          if (field.Type == TType.Map) {
            {
              TMap _map256 = iprot.ReadMapBegin();
              this.missionProgressAchievementsDM = new Dictionary<string, MissionProgressAchievementDM>();
              for( int _i257 = 0; _i257 < _map256.Count; ++_i257)
              {
                string _key258;
                MissionProgressAchievementDM _val259;
                _key258 = iprot.ReadString();
                _val259 = new MissionProgressAchievementDM();
                _val259.Read(iprot);
                this.missionProgressAchievementsDM[_key258] = _val259;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 119 fills compositeAchievementsDM with CompositeAchievementDM values. The next
        // case is 121, so ID 120 reaches default.
        case 119:
          if (field.Type == TType.Map) {
            {
              TMap _map260 = iprot.ReadMapBegin();
              this.compositeAchievementsDM = new Dictionary<string, CompositeAchievementDM>();
              for( int _i261 = 0; _i261 < _map260.Count; ++_i261)
              {
                string _key262;
                CompositeAchievementDM _val263;
                _key262 = iprot.ReadString();
                _val263 = new CompositeAchievementDM();
                _val263.Read(iprot);
                this.compositeAchievementsDM[_key262] = _val263;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 121 fills usedItemsAchievementsDM with UsedItemsAchievementDM values keyed by
        // string.
        case 121:
          if (field.Type == TType.Map) {
            {
              TMap _map264 = iprot.ReadMapBegin();
              this.usedItemsAchievementsDM = new Dictionary<string, UsedItemsAchievementDM>();
              for( int _i265 = 0; _i265 < _map264.Count; ++_i265)
              {
                string _key266;
                UsedItemsAchievementDM _val267;
                _key266 = iprot.ReadString();
                _val267 = new UsedItemsAchievementDM();
                _val267.Read(iprot);
                this.usedItemsAchievementsDM[_key266] = _val267;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 122 fills usedBoostersAchievementsDM with UsedBoostersAchievementDM values.
        case 122:
          if (field.Type == TType.Map) {
            {
              TMap _map268 = iprot.ReadMapBegin();
              this.usedBoostersAchievementsDM = new Dictionary<string, UsedBoostersAchievementDM>();
              for( int _i269 = 0; _i269 < _map268.Count; ++_i269)
              {
                string _key270;
                UsedBoostersAchievementDM _val271;
                _key270 = iprot.ReadString();
                _val271 = new UsedBoostersAchievementDM();
                _val271.Read(iprot);
                this.usedBoostersAchievementsDM[_key270] = _val271;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 123 fills achievementsRewardsDM with RewardSetDM values, kept apart from the other
        // RewardSetDM dictionaries.
        case 123:
          if (field.Type == TType.Map) {
            {
              TMap _map272 = iprot.ReadMapBegin();
              this.achievementsRewardsDM = new Dictionary<string, RewardSetDM>();
              for( int _i273 = 0; _i273 < _map272.Count; ++_i273)
              {
                string _key274;
                RewardSetDM _val275;
                _key274 = iprot.ReadString();
                _val275 = new RewardSetDM();
                _val275.Read(iprot);
                this.achievementsRewardsDM[_key274] = _val275;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 125 fills softCurrencyStoreDM with StoreOfferDM values. StoreOfferDM is also the
        // value type for fields 127, 141 to 145, 170 and 203, each in its own dictionary.
        case 125:
          if (field.Type == TType.Map) {
            {
              TMap _map276 = iprot.ReadMapBegin();
              this.softCurrencyStoreDM = new Dictionary<string, StoreOfferDM>();
              for( int _i277 = 0; _i277 < _map276.Count; ++_i277)
              {
                string _key278;
                StoreOfferDM _val279;
                _key278 = iprot.ReadString();
                _val279 = new StoreOfferDM();
                _val279.Read(iprot);
                this.softCurrencyStoreDM[_key278] = _val279;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 126 fills heroStoreDM. Its values are GachaOfferDM, not StoreOfferDM, so its
        // entries are decoded by a different nested Read.
        case 126:
          if (field.Type == TType.Map) {
            {
              TMap _map280 = iprot.ReadMapBegin();
              this.heroStoreDM = new Dictionary<string, GachaOfferDM>();
              for( int _i281 = 0; _i281 < _map280.Count; ++_i281)
              {
                string _key282;
                GachaOfferDM _val283;
                _key282 = iprot.ReadString();
                _val283 = new GachaOfferDM();
                _val283.Read(iprot);
                this.heroStoreDM[_key282] = _val283;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 127 fills energyStoreDM with StoreOfferDM values keyed by string.
        case 127:
          if (field.Type == TType.Map) {
            {
              TMap _map284 = iprot.ReadMapBegin();
              this.energyStoreDM = new Dictionary<string, StoreOfferDM>();
              for( int _i285 = 0; _i285 < _map284.Count; ++_i285)
              {
                string _key286;
                StoreOfferDM _val287;
                _key286 = iprot.ReadString();
                _val287 = new StoreOfferDM();
                _val287.Read(iprot);
                this.energyStoreDM[_key286] = _val287;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 128 fills passiveItemsDM with PassiveItemDM values.
        case 128:
          if (field.Type == TType.Map) {
            {
              TMap _map288 = iprot.ReadMapBegin();
              this.passiveItemsDM = new Dictionary<string, PassiveItemDM>();
              for( int _i289 = 0; _i289 < _map288.Count; ++_i289)
              {
                string _key290;
                PassiveItemDM _val291;
                _key290 = iprot.ReadString();
                _val291 = new PassiveItemDM();
                _val291.Read(iprot);
                this.passiveItemsDM[_key290] = _val291;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 129 fills heroEvolutionLevelAchievementsDM with HeroEvolutionLevelAchievementDM
        // values keyed by string.
        case 129:
          if (field.Type == TType.Map) {
            {
              TMap _map292 = iprot.ReadMapBegin();
              this.heroEvolutionLevelAchievementsDM = new Dictionary<string, HeroEvolutionLevelAchievementDM>();
              for( int _i293 = 0; _i293 < _map292.Count; ++_i293)
              {
                string _key294;
                HeroEvolutionLevelAchievementDM _val295;
                _key294 = iprot.ReadString();
                _val295 = new HeroEvolutionLevelAchievementDM();
                _val295.Read(iprot);
                this.heroEvolutionLevelAchievementsDM[_key294] = _val295;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 130 fills gachaSetsDM with GachaSetDM values.
        case 130:
          if (field.Type == TType.Map) {
            {
              TMap _map296 = iprot.ReadMapBegin();
              this.gachaSetsDM = new Dictionary<string, GachaSetDM>();
              for( int _i297 = 0; _i297 < _map296.Count; ++_i297)
              {
                string _key298;
                GachaSetDM _val299;
                _key298 = iprot.ReadString();
                _val299 = new GachaSetDM();
                _val299.Read(iprot);
                this.gachaSetsDM[_key298] = _val299;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 131 is the second list field. It fills the sourceByBoxesDM array with
        // SourceByBoxDM elements in stream order.
        case 131:
          if (field.Type == TType.List) {
            {
              TList _list300 = iprot.ReadListBegin();
              // The array is sized exactly to the list Count: a list of 4 gives indexes 0 to 3,
              // each filled by the loop below.
              this.sourceByBoxesDM = new SourceByBoxDM[_list300.Count];
              for( int _i301 = 0; _i301 < _list300.Count; ++_i301)
              {
                ((SourceByBoxDM)(this.sourceByBoxesDM[_i301] = new SourceByBoxDM())).Read(iprot);
              }
              // Ends the list only after every element's Read has returned.
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 132 fills gbl001DM with GachaBoxDM values. GachaBoxDM is the value type of fields
        // 132 to 135, 158, 159, 261 and 262, each in a separate dictionary.
        case 132:
          if (field.Type == TType.Map) {
            {
              TMap _map302 = iprot.ReadMapBegin();
              this.gbl001DM = new Dictionary<string, GachaBoxDM>();
              for( int _i303 = 0; _i303 < _map302.Count; ++_i303)
              {
                string _key304;
                GachaBoxDM _val305;
                _key304 = iprot.ReadString();
                _val305 = new GachaBoxDM();
                _val305.Read(iprot);
                this.gbl001DM[_key304] = _val305;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 133 fills gbl002DM with GachaBoxDM values keyed by string.
        case 133:
          if (field.Type == TType.Map) {
            {
              TMap _map306 = iprot.ReadMapBegin();
              this.gbl002DM = new Dictionary<string, GachaBoxDM>();
              for( int _i307 = 0; _i307 < _map306.Count; ++_i307)
              {
                string _key308;
                GachaBoxDM _val309;
                _key308 = iprot.ReadString();
                _val309 = new GachaBoxDM();
                _val309.Read(iprot);
                this.gbl002DM[_key308] = _val309;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 134 fills gbd001DM with GachaBoxDM values. It is independent of the gbl
        // dictionaries even when keys coincide.
        case 134:
          if (field.Type == TType.Map) {
            {
              TMap _map310 = iprot.ReadMapBegin();
              this.gbd001DM = new Dictionary<string, GachaBoxDM>();
              for( int _i311 = 0; _i311 < _map310.Count; ++_i311)
              {
                string _key312;
                GachaBoxDM _val313;
                _key312 = iprot.ReadString();
                _val313 = new GachaBoxDM();
                _val313.Read(iprot);
                this.gbd001DM[_key312] = _val313;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 135 fills gbd002DM with GachaBoxDM values keyed by string.
        case 135:
          if (field.Type == TType.Map) {
            {
              TMap _map314 = iprot.ReadMapBegin();
              this.gbd002DM = new Dictionary<string, GachaBoxDM>();
              for( int _i315 = 0; _i315 < _map314.Count; ++_i315)
              {
                string _key316;
                GachaBoxDM _val317;
                _key316 = iprot.ReadString();
                _val317 = new GachaBoxDM();
                _val317.Read(iprot);
                this.gbd002DM[_key316] = _val317;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 136 fills energyAchievementsDM with EnergyAchievementDM values.
        case 136:
          if (field.Type == TType.Map) {
            {
              TMap _map318 = iprot.ReadMapBegin();
              this.energyAchievementsDM = new Dictionary<string, EnergyAchievementDM>();
              for( int _i319 = 0; _i319 < _map318.Count; ++_i319)
              {
                string _key320;
                EnergyAchievementDM _val321;
                _key320 = iprot.ReadString();
                _val321 = new EnergyAchievementDM();
                _val321.Read(iprot);
                this.energyAchievementsDM[_key320] = _val321;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 137 fills differentMissionsAchievementsDM with DifferentMissionsAchievementDM
        // values keyed by string.
        case 137:
          if (field.Type == TType.Map) {
            {
              TMap _map322 = iprot.ReadMapBegin();
              this.differentMissionsAchievementsDM = new Dictionary<string, DifferentMissionsAchievementDM>();
              for( int _i323 = 0; _i323 < _map322.Count; ++_i323)
              {
                string _key324;
                DifferentMissionsAchievementDM _val325;
                _key324 = iprot.ReadString();
                _val325 = new DifferentMissionsAchievementDM();
                _val325.Read(iprot);
                this.differentMissionsAchievementsDM[_key324] = _val325;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 138 fills actionsAchievementsDM with ActionsAchievementDM values.
        case 138:
          if (field.Type == TType.Map) {
            {
              TMap _map326 = iprot.ReadMapBegin();
              this.actionsAchievementsDM = new Dictionary<string, ActionsAchievementDM>();
              for( int _i327 = 0; _i327 < _map326.Count; ++_i327)
              {
                string _key328;
                ActionsAchievementDM _val329;
                _key328 = iprot.ReadString();
                _val329 = new ActionsAchievementDM();
                _val329.Read(iprot);
                this.actionsAchievementsDM[_key328] = _val329;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 139 fills loginAchievementsDM with LoginAchievementDM values keyed by string.
        case 139:
          if (field.Type == TType.Map) {
            {
              TMap _map330 = iprot.ReadMapBegin();
              this.loginAchievementsDM = new Dictionary<string, LoginAchievementDM>();
              for( int _i331 = 0; _i331 < _map330.Count; ++_i331)
              {
                string _key332;
                LoginAchievementDM _val333;
                _key332 = iprot.ReadString();
                _val333 = new LoginAchievementDM();
                _val333.Read(iprot);
                this.loginAchievementsDM[_key332] = _val333;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 140 fills softCurrencyAchievementsDM with SoftCurrencyAchievementDM values.
        case 140:
          if (field.Type == TType.Map) {
            {
              TMap _map334 = iprot.ReadMapBegin();
              this.softCurrencyAchievementsDM = new Dictionary<string, SoftCurrencyAchievementDM>();
              for( int _i335 = 0; _i335 < _map334.Count; ++_i335)
              {
                string _key336;
                SoftCurrencyAchievementDM _val337;
                _key336 = iprot.ReadString();
                _val337 = new SoftCurrencyAchievementDM();
                _val337.Read(iprot);
                this.softCurrencyAchievementsDM[_key336] = _val337;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Fields 141 to 145 fill consumableStoreDM1 through consumableStoreDM5 in that order, all
        // with StoreOfferDM values. The ID alone decides which numbered store receives the map.
        case 141:
          if (field.Type == TType.Map) {
            {
              TMap _map338 = iprot.ReadMapBegin();
              this.consumableStoreDM1 = new Dictionary<string, StoreOfferDM>();
              for( int _i339 = 0; _i339 < _map338.Count; ++_i339)
              {
                string _key340;
                StoreOfferDM _val341;
                _key340 = iprot.ReadString();
                _val341 = new StoreOfferDM();
                _val341.Read(iprot);
                this.consumableStoreDM1[_key340] = _val341;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 142 fills consumableStoreDM2. Sending it replaces only this store, not the other
        // numbered ones.
        case 142:
          if (field.Type == TType.Map) {
            {
              TMap _map342 = iprot.ReadMapBegin();
              this.consumableStoreDM2 = new Dictionary<string, StoreOfferDM>();
              for( int _i343 = 0; _i343 < _map342.Count; ++_i343)
              {
                string _key344;
                StoreOfferDM _val345;
                _key344 = iprot.ReadString();
                _val345 = new StoreOfferDM();
                _val345.Read(iprot);
                this.consumableStoreDM2[_key344] = _val345;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 143 fills consumableStoreDM3 with StoreOfferDM values keyed by string.
        case 143:
          if (field.Type == TType.Map) {
            {
              TMap _map346 = iprot.ReadMapBegin();
              this.consumableStoreDM3 = new Dictionary<string, StoreOfferDM>();
              for( int _i347 = 0; _i347 < _map346.Count; ++_i347)
              {
                string _key348;
                StoreOfferDM _val349;
                _key348 = iprot.ReadString();
                _val349 = new StoreOfferDM();
                _val349.Read(iprot);
                this.consumableStoreDM3[_key348] = _val349;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 144 fills consumableStoreDM4 with StoreOfferDM values.
        case 144:
          if (field.Type == TType.Map) {
            {
              TMap _map350 = iprot.ReadMapBegin();
              this.consumableStoreDM4 = new Dictionary<string, StoreOfferDM>();
              for( int _i351 = 0; _i351 < _map350.Count; ++_i351)
              {
                string _key352;
                StoreOfferDM _val353;
                _key352 = iprot.ReadString();
                _val353 = new StoreOfferDM();
                _val353.Read(iprot);
                this.consumableStoreDM4[_key352] = _val353;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 145 fills consumableStoreDM5. The sixth numbered store is read under ID 170.
        case 145:
          if (field.Type == TType.Map) {
            {
              TMap _map354 = iprot.ReadMapBegin();
              this.consumableStoreDM5 = new Dictionary<string, StoreOfferDM>();
              for( int _i355 = 0; _i355 < _map354.Count; ++_i355)
              {
                string _key356;
                StoreOfferDM _val357;
                _key356 = iprot.ReadString();
                _val357 = new StoreOfferDM();
                _val357.Read(iprot);
                this.consumableStoreDM5[_key356] = _val357;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 146 fills towerUpgradeAchievementDM with TowerUpgradeAchievementDM values keyed by
        // string.
        case 146:
          if (field.Type == TType.Map) {
            {
              TMap _map358 = iprot.ReadMapBegin();
              this.towerUpgradeAchievementDM = new Dictionary<string, TowerUpgradeAchievementDM>();
              for( int _i359 = 0; _i359 < _map358.Count; ++_i359)
              {
                string _key360;
                TowerUpgradeAchievementDM _val361;
                _key360 = iprot.ReadString();
                _val361 = new TowerUpgradeAchievementDM();
                _val361.Read(iprot);
                this.towerUpgradeAchievementDM[_key360] = _val361;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 147 fills towerPlacementAchievementDM with TowerPlacementAchievementDM values.
        case 147:
          if (field.Type == TType.Map) {
            {
              TMap _map362 = iprot.ReadMapBegin();
              this.towerPlacementAchievementDM = new Dictionary<string, TowerPlacementAchievementDM>();
              for( int _i363 = 0; _i363 < _map362.Count; ++_i363)
              {
                string _key364;
                TowerPlacementAchievementDM _val365;
                _key364 = iprot.ReadString();
                _val365 = new TowerPlacementAchievementDM();
                _val365.Read(iprot);
                this.towerPlacementAchievementDM[_key364] = _val365;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 148 fills retentionMessageDM, keyed by int read with ReadI32.
        case 148:
          if (field.Type == TType.Map) {
            {
              TMap _map366 = iprot.ReadMapBegin();
              this.retentionMessageDM = new Dictionary<int, RetentionMessageDM>();
              for( int _i367 = 0; _i367 < _map366.Count; ++_i367)
              {
                int _key368;
                RetentionMessageDM _val369;
                _key368 = iprot.ReadI32();
                _val369 = new RetentionMessageDM();
                _val369.Read(iprot);
                this.retentionMessageDM[_key368] = _val369;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 149 fills collectionsAchievementDM with CollectionsAchievementDM values keyed by
        // string.
        case 149:
          if (field.Type == TType.Map) {
            {
              TMap _map370 = iprot.ReadMapBegin();
              this.collectionsAchievementDM = new Dictionary<string, CollectionsAchievementDM>();
              for( int _i371 = 0; _i371 < _map370.Count; ++_i371)
              {
                string _key372;
                CollectionsAchievementDM _val373;
                _key372 = iprot.ReadString();
                _val373 = new CollectionsAchievementDM();
                _val373.Read(iprot);
                this.collectionsAchievementDM[_key372] = _val373;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 150 fills towersUnlockedByMissionDM with TowersUnlockedByMissionDM values.
        case 150:
          if (field.Type == TType.Map) {
            {
              TMap _map374 = iprot.ReadMapBegin();
              this.towersUnlockedByMissionDM = new Dictionary<string, TowersUnlockedByMissionDM>();
              for( int _i375 = 0; _i375 < _map374.Count; ++_i375)
              {
                string _key376;
                TowersUnlockedByMissionDM _val377;
                _key376 = iprot.ReadString();
                _val377 = new TowersUnlockedByMissionDM();
                _val377.Read(iprot);
                this.towersUnlockedByMissionDM[_key376] = _val377;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 151 fills missionBalanceDM with MissionBalanceDM values keyed by string.
        case 151:
          if (field.Type == TType.Map) {
            {
              TMap _map378 = iprot.ReadMapBegin();
              this.missionBalanceDM = new Dictionary<string, MissionBalanceDM>();
              for( int _i379 = 0; _i379 < _map378.Count; ++_i379)
              {
                string _key380;
                MissionBalanceDM _val381;
                _key380 = iprot.ReadString();
                _val381 = new MissionBalanceDM();
                _val381.Read(iprot);
                this.missionBalanceDM[_key380] = _val381;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 152 fills xpMultiplierDM, keyed by int. Distinct integers stay distinct keys,
        // unlike the float keys of field 105.
        case 152:
          if (field.Type == TType.Map) {
            {
              TMap _map382 = iprot.ReadMapBegin();
              this.xpMultiplierDM = new Dictionary<int, XPMultiplierDM>();
              for( int _i383 = 0; _i383 < _map382.Count; ++_i383)
              {
                int _key384;
                XPMultiplierDM _val385;
                _key384 = iprot.ReadI32();
                _val385 = new XPMultiplierDM();
                _val385.Read(iprot);
                this.xpMultiplierDM[_key384] = _val385;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 153 fills softCurrencyMultiplierDM, also int-keyed, with SoftCurrencyMultiplierDM
        // values.
        case 153:
          if (field.Type == TType.Map) {
            {
              TMap _map386 = iprot.ReadMapBegin();
              this.softCurrencyMultiplierDM = new Dictionary<int, SoftCurrencyMultiplierDM>();
              for( int _i387 = 0; _i387 < _map386.Count; ++_i387)
              {
                int _key388;
                SoftCurrencyMultiplierDM _val389;
                _key388 = iprot.ReadI32();
                _val389 = new SoftCurrencyMultiplierDM();
                _val389.Read(iprot);
                this.softCurrencyMultiplierDM[_key388] = _val389;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 154 fills retentionRewardsDM with RewardSetDM values keyed by string.
        case 154:
          if (field.Type == TType.Map) {
            {
              TMap _map390 = iprot.ReadMapBegin();
              this.retentionRewardsDM = new Dictionary<string, RewardSetDM>();
              for( int _i391 = 0; _i391 < _map390.Count; ++_i391)
              {
                string _key392;
                RewardSetDM _val393;
                _key392 = iprot.ReadString();
                _val393 = new RewardSetDM();
                _val393.Read(iprot);
                this.retentionRewardsDM[_key392] = _val393;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 155 fills heroesLevelCapDM with HeroesLevelCapDM values.
        case 155:
          if (field.Type == TType.Map) {
            {
              TMap _map394 = iprot.ReadMapBegin();
              this.heroesLevelCapDM = new Dictionary<string, HeroesLevelCapDM>();
              for( int _i395 = 0; _i395 < _map394.Count; ++_i395)
              {
                string _key396;
                HeroesLevelCapDM _val397;
                _key396 = iprot.ReadString();
                _val397 = new HeroesLevelCapDM();
                _val397.Read(iprot);
                this.heroesLevelCapDM[_key396] = _val397;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 156 fills batchRewardListsDM with BatchRewardListDM values. Its companion field
        // 157 holds RewardSetDM values in a separate dictionary.
        case 156:
          if (field.Type == TType.Map) {
            {
              TMap _map398 = iprot.ReadMapBegin();
              this.batchRewardListsDM = new Dictionary<string, BatchRewardListDM>();
              for( int _i399 = 0; _i399 < _map398.Count; ++_i399)
              {
                string _key400;
                BatchRewardListDM _val401;
                _key400 = iprot.ReadString();
                _val401 = new BatchRewardListDM();
                _val401.Read(iprot);
                this.batchRewardListsDM[_key400] = _val401;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 157 fills batchRewardsDM with RewardSetDM values keyed by string.
        case 157:
          if (field.Type == TType.Map) {
            {
              TMap _map402 = iprot.ReadMapBegin();
              this.batchRewardsDM = new Dictionary<string, RewardSetDM>();
              for( int _i403 = 0; _i403 < _map402.Count; ++_i403)
              {
                string _key404;
                RewardSetDM _val405;
                _key404 = iprot.ReadString();
                _val405 = new RewardSetDM();
                _val405.Read(iprot);
                this.batchRewardsDM[_key404] = _val405;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 158 fills gblts1DM with GachaBoxDM values.
        case 158:
          if (field.Type == TType.Map) {
            {
              TMap _map406 = iprot.ReadMapBegin();
              this.gblts1DM = new Dictionary<string, GachaBoxDM>();
              for( int _i407 = 0; _i407 < _map406.Count; ++_i407)
              {
                string _key408;
                GachaBoxDM _val409;
                _key408 = iprot.ReadString();
                _val409 = new GachaBoxDM();
                _val409.Read(iprot);
                this.gblts1DM[_key408] = _val409;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 159 fills gbdts1DM with GachaBoxDM values keyed by string.
        case 159:
          if (field.Type == TType.Map) {
            {
              TMap _map410 = iprot.ReadMapBegin();
              this.gbdts1DM = new Dictionary<string, GachaBoxDM>();
              for( int _i411 = 0; _i411 < _map410.Count; ++_i411)
              {
                string _key412;
                GachaBoxDM _val413;
                _key412 = iprot.ReadString();
                _val413 = new GachaBoxDM();
                _val413.Read(iprot);
                this.gbdts1DM[_key412] = _val413;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 160 fills dynamicTutorialLocalizationsDM, the fifth separate LocalizationDM
        // dictionary.
        case 160:
          if (field.Type == TType.Map) {
            {
              TMap _map414 = iprot.ReadMapBegin();
              this.dynamicTutorialLocalizationsDM = new Dictionary<string, LocalizationDM>();
              for( int _i415 = 0; _i415 < _map414.Count; ++_i415)
              {
                string _key416;
                LocalizationDM _val417;
                _key416 = iprot.ReadString();
                _val417 = new LocalizationDM();
                _val417.Read(iprot);
                this.dynamicTutorialLocalizationsDM[_key416] = _val417;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 161 fills dynamicTutorialsDM with DynamicTutorialsDM values keyed by string.
        case 161:
          if (field.Type == TType.Map) {
            {
              TMap _map418 = iprot.ReadMapBegin();
              this.dynamicTutorialsDM = new Dictionary<string, DynamicTutorialsDM>();
              for( int _i419 = 0; _i419 < _map418.Count; ++_i419)
              {
                string _key420;
                DynamicTutorialsDM _val421;
                _key420 = iprot.ReadString();
                _val421 = new DynamicTutorialsDM();
                _val421.Read(iprot);
                this.dynamicTutorialsDM[_key420] = _val421;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 162 fills playerRankAchievementDM with PlayerRankAchievementDM values.
        case 162:
          if (field.Type == TType.Map) {
            {
              TMap _map422 = iprot.ReadMapBegin();
              this.playerRankAchievementDM = new Dictionary<string, PlayerRankAchievementDM>();
              for( int _i423 = 0; _i423 < _map422.Count; ++_i423)
              {
                string _key424;
                PlayerRankAchievementDM _val425;
                _key424 = iprot.ReadString();
                _val425 = new PlayerRankAchievementDM();
                _val425.Read(iprot);
                this.playerRankAchievementDM[_key424] = _val425;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 163 fills pointsMultipliersDM. It is string-keyed, unlike the int-keyed multiplier
        // maps of fields 152 and 153.
        case 163:
          if (field.Type == TType.Map) {
            {
              TMap _map426 = iprot.ReadMapBegin();
              this.pointsMultipliersDM = new Dictionary<string, PointsMultiplierDM>();
              for( int _i427 = 0; _i427 < _map426.Count; ++_i427)
              {
                string _key428;
                PointsMultiplierDM _val429;
                _key428 = iprot.ReadString();
                _val429 = new PointsMultiplierDM();
                _val429.Read(iprot);
                this.pointsMultipliersDM[_key428] = _val429;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 164 fills ftupStoreDM. Its values are FTUPStoreOfferDM, a different type from the
        // StoreOfferDM used by the other store fields.
        case 164:
          if (field.Type == TType.Map) {
            {
              TMap _map430 = iprot.ReadMapBegin();
              this.ftupStoreDM = new Dictionary<string, FTUPStoreOfferDM>();
              for( int _i431 = 0; _i431 < _map430.Count; ++_i431)
              {
                string _key432;
                FTUPStoreOfferDM _val433;
                _key432 = iprot.ReadString();
                _val433 = new FTUPStoreOfferDM();
                _val433.Read(iprot);
                this.ftupStoreDM[_key432] = _val433;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 165 fills softCurrencyBaseRewardsDM with SoftCurrencyBaseRewardDM values keyed by
        // string.
        case 165:
          if (field.Type == TType.Map) {
            {
              TMap _map434 = iprot.ReadMapBegin();
              this.softCurrencyBaseRewardsDM = new Dictionary<string, SoftCurrencyBaseRewardDM>();
              for( int _i435 = 0; _i435 < _map434.Count; ++_i435)
              {
                string _key436;
                SoftCurrencyBaseRewardDM _val437;
                _key436 = iprot.ReadString();
                _val437 = new SoftCurrencyBaseRewardDM();
                _val437.Read(iprot);
                this.softCurrencyBaseRewardsDM[_key436] = _val437;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 166 fills rouletteRewardsDM with RouletteRewardDM values. ID 167 has no case and
        // is skipped by default.
        case 166:
          if (field.Type == TType.Map) {
            {
              TMap _map438 = iprot.ReadMapBegin();
              this.rouletteRewardsDM = new Dictionary<string, RouletteRewardDM>();
              for( int _i439 = 0; _i439 < _map438.Count; ++_i439)
              {
                string _key440;
                RouletteRewardDM _val441;
                _key440 = iprot.ReadString();
                _val441 = new RouletteRewardDM();
                _val441.Read(iprot);
                this.rouletteRewardsDM[_key440] = _val441;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 168 fills promoCodesDM with PromoCodeDM values keyed by string.
        case 168:
          if (field.Type == TType.Map) {
            {
              TMap _map442 = iprot.ReadMapBegin();
              this.promoCodesDM = new Dictionary<string, PromoCodeDM>();
              for( int _i443 = 0; _i443 < _map442.Count; ++_i443)
              {
                string _key444;
                PromoCodeDM _val445;
                _key444 = iprot.ReadString();
                _val445 = new PromoCodeDM();
                _val445.Read(iprot);
                this.promoCodesDM[_key444] = _val445;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 170 fills consumableStoreDM6 with StoreOfferDM values, read the same way as fields
        // 141 to 145.
        case 170:
          if (field.Type == TType.Map) {
            {
              TMap _map446 = iprot.ReadMapBegin();
              this.consumableStoreDM6 = new Dictionary<string, StoreOfferDM>();
              for( int _i447 = 0; _i447 < _map446.Count; ++_i447)
              {
                string _key448;
                StoreOfferDM _val449;
                _key448 = iprot.ReadString();
                _val449 = new StoreOfferDM();
                _val449.Read(iprot);
                this.consumableStoreDM6[_key448] = _val449;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 200 fills eventsDM with SWTDEventDM values. Field 238 fills arenaEventsDM with the
        // same type, but in a separate dictionary.
        case 200:
          if (field.Type == TType.Map) {
            {
              TMap _map450 = iprot.ReadMapBegin();
              this.eventsDM = new Dictionary<string, SWTDEventDM>();
              for( int _i451 = 0; _i451 < _map450.Count; ++_i451)
              {
                string _key452;
                SWTDEventDM _val453;
                _key452 = iprot.ReadString();
                _val453 = new SWTDEventDM();
                _val453.Read(iprot);
                this.eventsDM[_key452] = _val453;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 201 fills boardsDM with BoardDM values keyed by string.
        case 201:
          if (field.Type == TType.Map) {
            {
              TMap _map454 = iprot.ReadMapBegin();
              this.boardsDM = new Dictionary<string, BoardDM>();
              for( int _i455 = 0; _i455 < _map454.Count; ++_i455)
              {
                string _key456;
                BoardDM _val457;
                _key456 = iprot.ReadString();
                _val457 = new BoardDM();
                _val457.Read(iprot);
                this.boardsDM[_key456] = _val457;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 202 fills challengesDM with ChallengeDM values.
        case 202:
          if (field.Type == TType.Map) {
            {
              TMap _map458 = iprot.ReadMapBegin();
              this.challengesDM = new Dictionary<string, ChallengeDM>();
              for( int _i459 = 0; _i459 < _map458.Count; ++_i459)
              {
                string _key460;
                ChallengeDM _val461;
                _key460 = iprot.ReadString();
                _val461 = new ChallengeDM();
                _val461.Read(iprot);
                this.challengesDM[_key460] = _val461;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 203 fills eventCurrencyStoreDM with StoreOfferDM values keyed by string.
        case 203:
          if (field.Type == TType.Map) {
            {
              TMap _map462 = iprot.ReadMapBegin();
              this.eventCurrencyStoreDM = new Dictionary<string, StoreOfferDM>();
              for( int _i463 = 0; _i463 < _map462.Count; ++_i463)
              {
                string _key464;
                StoreOfferDM _val465;
                _key464 = iprot.ReadString();
                _val465 = new StoreOfferDM();
                _val465.Read(iprot);
                this.eventCurrencyStoreDM[_key464] = _val465;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 204 fills antiCheatTowerLevelDM with AntiCheatTowerLevelDM values.
        case 204:
          if (field.Type == TType.Map) {
            {
              TMap _map466 = iprot.ReadMapBegin();
              this.antiCheatTowerLevelDM = new Dictionary<string, AntiCheatTowerLevelDM>();
              for( int _i467 = 0; _i467 < _map466.Count; ++_i467)
              {
                string _key468;
                AntiCheatTowerLevelDM _val469;
                _key468 = iprot.ReadString();
                _val469 = new AntiCheatTowerLevelDM();
                _val469.Read(iprot);
                this.antiCheatTowerLevelDM[_key468] = _val469;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Fields 205 to 210 each fill a dictionary of one challenge-type value type, keyed by
        // string. Field 205 fills noHeroesChallengeTypesDM.
        case 205:
          if (field.Type == TType.Map) {
            {
              TMap _map470 = iprot.ReadMapBegin();
              this.noHeroesChallengeTypesDM = new Dictionary<string, NoHeroesChallengeTypeDM>();
              for( int _i471 = 0; _i471 < _map470.Count; ++_i471)
              {
                string _key472;
                NoHeroesChallengeTypeDM _val473;
                _key472 = iprot.ReadString();
                _val473 = new NoHeroesChallengeTypeDM();
                _val473.Read(iprot);
                this.noHeroesChallengeTypesDM[_key472] = _val473;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 206 fills lockedTowerSpotsChallengeTypesDM with LockedTowerSpotsChallengeTypeDM
        // values.
        case 206:
          if (field.Type == TType.Map) {
            {
              TMap _map474 = iprot.ReadMapBegin();
              this.lockedTowerSpotsChallengeTypesDM = new Dictionary<string, LockedTowerSpotsChallengeTypeDM>();
              for( int _i475 = 0; _i475 < _map474.Count; ++_i475)
              {
                string _key476;
                LockedTowerSpotsChallengeTypeDM _val477;
                _key476 = iprot.ReadString();
                _val477 = new LockedTowerSpotsChallengeTypeDM();
                _val477.Read(iprot);
                this.lockedTowerSpotsChallengeTypesDM[_key476] = _val477;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 207 fills initialScrapsChallengeTypesDM with InitialScrapsChallengeTypeDM values.
        case 207:
          if (field.Type == TType.Map) {
            {
              TMap _map478 = iprot.ReadMapBegin();
              this.initialScrapsChallengeTypesDM = new Dictionary<string, InitialScrapsChallengeTypeDM>();
              for( int _i479 = 0; _i479 < _map478.Count; ++_i479)
              {
                string _key480;
                InitialScrapsChallengeTypeDM _val481;
                _key480 = iprot.ReadString();
                _val481 = new InitialScrapsChallengeTypeDM();
                _val481.Read(iprot);
                this.initialScrapsChallengeTypesDM[_key480] = _val481;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 208 fills allowedTowersChallengeTypesDM with AllowedTowersChallengeTypeDM values.
        case 208:
          if (field.Type == TType.Map) {
            {
              TMap _map482 = iprot.ReadMapBegin();
              this.allowedTowersChallengeTypesDM = new Dictionary<string, AllowedTowersChallengeTypeDM>();
              for( int _i483 = 0; _i483 < _map482.Count; ++_i483)
              {
                string _key484;
                AllowedTowersChallengeTypeDM _val485;
                _key484 = iprot.ReadString();
                _val485 = new AllowedTowersChallengeTypeDM();
                _val485.Read(iprot);
                this.allowedTowersChallengeTypesDM[_key484] = _val485;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 209 fills defensePointsChallengeTypesDM with DefensePointsChallengeTypeDM values.
        case 209:
          if (field.Type == TType.Map) {
            {
              TMap _map486 = iprot.ReadMapBegin();
              this.defensePointsChallengeTypesDM = new Dictionary<string, DefensePointsChallengeTypeDM>();
              for( int _i487 = 0; _i487 < _map486.Count; ++_i487)
              {
                string _key488;
                DefensePointsChallengeTypeDM _val489;
                _key488 = iprot.ReadString();
                _val489 = new DefensePointsChallengeTypeDM();
                _val489.Read(iprot);
                this.defensePointsChallengeTypesDM[_key488] = _val489;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 210 fills noConsumablesChallengeTypesDM, the last of the challenge-type
        // dictionaries.
        case 210:
          if (field.Type == TType.Map) {
            {
              TMap _map490 = iprot.ReadMapBegin();
              this.noConsumablesChallengeTypesDM = new Dictionary<string, NoConsumablesChallengeTypeDM>();
              for( int _i491 = 0; _i491 < _map490.Count; ++_i491)
              {
                string _key492;
                NoConsumablesChallengeTypeDM _val493;
                _key492 = iprot.ReadString();
                _val493 = new NoConsumablesChallengeTypeDM();
                _val493.Read(iprot);
                this.noConsumablesChallengeTypesDM[_key492] = _val493;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 211 fills eventDaysDM with EventDayDM values. Field 239 fills arenaEventDaysDM
        // with the same value type.
        case 211:
          if (field.Type == TType.Map) {
            {
              TMap _map494 = iprot.ReadMapBegin();
              this.eventDaysDM = new Dictionary<string, EventDayDM>();
              for( int _i495 = 0; _i495 < _map494.Count; ++_i495)
              {
                string _key496;
                EventDayDM _val497;
                _key496 = iprot.ReadString();
                _val497 = new EventDayDM();
                _val497.Read(iprot);
                this.eventDaysDM[_key496] = _val497;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 212 is a single struct of type EventSpecialWaveDM, stored in eventSpecialWavesDM.
        // It is read as one struct even though the member is not a collection.
        case 212:
          if (field.Type == TType.Struct) {
            eventSpecialWavesDM = new EventSpecialWaveDM();
            eventSpecialWavesDM.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 213 fills eventRewardSetDM, a string-keyed dictionary of RewardSetDM despite the
        // singular member name.
        case 213:
          if (field.Type == TType.Map) {
            {
              TMap _map498 = iprot.ReadMapBegin();
              this.eventRewardSetDM = new Dictionary<string, RewardSetDM>();
              for( int _i499 = 0; _i499 < _map498.Count; ++_i499)
              {
                string _key500;
                RewardSetDM _val501;
                _key500 = iprot.ReadString();
                _val501 = new RewardSetDM();
                _val501.Read(iprot);
                this.eventRewardSetDM[_key500] = _val501;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 215 fills eventDayBracketRewardsDM with EventDayBracketRewardsDM values. Field 253
        // fills arenaDayBracketRewardsDM with the same type.
        case 215:
          if (field.Type == TType.Map) {
            {
              TMap _map502 = iprot.ReadMapBegin();
              this.eventDayBracketRewardsDM = new Dictionary<string, EventDayBracketRewardsDM>();
              for( int _i503 = 0; _i503 < _map502.Count; ++_i503)
              {
                string _key504;
                EventDayBracketRewardsDM _val505;
                _key504 = iprot.ReadString();
                _val505 = new EventDayBracketRewardsDM();
                _val505.Read(iprot);
                this.eventDayBracketRewardsDM[_key504] = _val505;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 217 is the single struct rewardsGeneralConfigDM. ID 216 has no case and reaches
        // default.
        case 217:
          if (field.Type == TType.Struct) {
            rewardsGeneralConfigDM = new RewardsGeneralConfigDM();
            rewardsGeneralConfigDM.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 218 is the single struct eventControlVarsDM. A non-Struct wire type leaves the
        // member unchanged.
        case 218:
          if (field.Type == TType.Struct) {
            eventControlVarsDM = new EventControlVarsDM();
            eventControlVarsDM.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 219 is the single struct firstDayGroupingConfigDM, replaced by a fresh instance on
        // each read of this field.
        case 219:
          if (field.Type == TType.Struct) {
            firstDayGroupingConfigDM = new FirstDayGroupingConfigDM();
            firstDayGroupingConfigDM.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 220 fills eventPointsRewardDM with EventPointsRewardDM values keyed by string.
        // Field 252 fills arenaPointsRewardDM with the same type.
        case 220:
          if (field.Type == TType.Map) {
            {
              TMap _map506 = iprot.ReadMapBegin();
              this.eventPointsRewardDM = new Dictionary<string, EventPointsRewardDM>();
              for( int _i507 = 0; _i507 < _map506.Count; ++_i507)
              {
                string _key508;
                EventPointsRewardDM _val509;
                _key508 = iprot.ReadString();
                _val509 = new EventPointsRewardDM();
                _val509.Read(iprot);
                this.eventPointsRewardDM[_key508] = _val509;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 221 fills preBuiltEntitiesDM with PreBuiltEntityDM values.
        case 221:
          if (field.Type == TType.Map) {
            {
              TMap _map510 = iprot.ReadMapBegin();
              this.preBuiltEntitiesDM = new Dictionary<string, PreBuiltEntityDM>();
              for( int _i511 = 0; _i511 < _map510.Count; ++_i511)
              {
                string _key512;
                PreBuiltEntityDM _val513;
                _key512 = iprot.ReadString();
                _val513 = new PreBuiltEntityDM();
                _val513.Read(iprot);
                this.preBuiltEntitiesDM[_key512] = _val513;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 222 fills eventRouletteRewardsDM with EventRouletteRewardDM values keyed by
        // string.
        case 222:
          if (field.Type == TType.Map) {
            {
              TMap _map514 = iprot.ReadMapBegin();
              this.eventRouletteRewardsDM = new Dictionary<string, EventRouletteRewardDM>();
              for( int _i515 = 0; _i515 < _map514.Count; ++_i515)
              {
                string _key516;
                EventRouletteRewardDM _val517;
                _key516 = iprot.ReadString();
                _val517 = new EventRouletteRewardDM();
                _val517.Read(iprot);
                this.eventRouletteRewardsDM[_key516] = _val517;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 223 fills planetaryStarsAchievementDM with PlanetaryStarsAchievementDM values.
        case 223:
          if (field.Type == TType.Map) {
            {
              TMap _map518 = iprot.ReadMapBegin();
              this.planetaryStarsAchievementDM = new Dictionary<string, PlanetaryStarsAchievementDM>();
              for( int _i519 = 0; _i519 < _map518.Count; ++_i519)
              {
                string _key520;
                PlanetaryStarsAchievementDM _val521;
                _key520 = iprot.ReadString();
                _val521 = new PlanetaryStarsAchievementDM();
                _val521.Read(iprot);
                this.planetaryStarsAchievementDM[_key520] = _val521;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 224 fills notFirstDayClassificationDM, keyed by the UserClassification enum.
        case 224:
          if (field.Type == TType.Map) {
            {
              TMap _map522 = iprot.ReadMapBegin();
              this.notFirstDayClassificationDM = new Dictionary<UserClassification, NotFirstDayClassificationDM>();
              for( int _i523 = 0; _i523 < _map522.Count; ++_i523)
              {
                UserClassification _key524;
                NotFirstDayClassificationDM _val525;
                // The 32-bit key is cast to UserClassification without a range check, so every
                // integer read becomes a key.
                _key524 = (UserClassification)iprot.ReadI32();
                _val525 = new NotFirstDayClassificationDM();
                _val525.Read(iprot);
                this.notFirstDayClassificationDM[_key524] = _val525;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 225 fills notFirstDayGroupingLogicDM, keyed by Bracket. Bracket also keys fields
        // 230 and 233, in separate dictionaries.
        case 225:
          if (field.Type == TType.Map) {
            {
              TMap _map526 = iprot.ReadMapBegin();
              this.notFirstDayGroupingLogicDM = new Dictionary<Bracket, NotFirstDayGroupingLogicDM>();
              for( int _i527 = 0; _i527 < _map526.Count; ++_i527)
              {
                Bracket _key528;
                NotFirstDayGroupingLogicDM _val529;
                // The Bracket cast keeps the raw integer, so two entries carrying the same integer
                // collapse into one dictionary slot.
                _key528 = (Bracket)iprot.ReadI32();
                _val529 = new NotFirstDayGroupingLogicDM();
                _val529.Read(iprot);
                this.notFirstDayGroupingLogicDM[_key528] = _val529;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 226 fills eventDailyGiveawaysDM with EventDailyGiveawayDM values. Field 255 fills
        // arenaDailyGiveawaysDM with the same type.
        case 226:
          if (field.Type == TType.Map) {
            {
              TMap _map530 = iprot.ReadMapBegin();
              this.eventDailyGiveawaysDM = new Dictionary<string, EventDailyGiveawayDM>();
              for( int _i531 = 0; _i531 < _map530.Count; ++_i531)
              {
                string _key532;
                EventDailyGiveawayDM _val533;
                _key532 = iprot.ReadString();
                _val533 = new EventDailyGiveawayDM();
                _val533.Read(iprot);
                this.eventDailyGiveawaysDM[_key532] = _val533;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 227 fills eventRouletteRewardSetsDM with RewardSetDM values keyed by string.
        case 227:
          if (field.Type == TType.Map) {
            {
              TMap _map534 = iprot.ReadMapBegin();
              this.eventRouletteRewardSetsDM = new Dictionary<string, RewardSetDM>();
              for( int _i535 = 0; _i535 < _map534.Count; ++_i535)
              {
                string _key536;
                RewardSetDM _val537;
                _key536 = iprot.ReadString();
                _val537 = new RewardSetDM();
                _val537.Read(iprot);
                this.eventRouletteRewardSetsDM[_key536] = _val537;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 228 fills eventPointsDifficultyMultipliersDM, keyed by int read with ReadI32.
        case 228:
          if (field.Type == TType.Map) {
            {
              TMap _map538 = iprot.ReadMapBegin();
              this.eventPointsDifficultyMultipliersDM = new Dictionary<int, EventPointsDifficultyMultiplierDM>();
              for( int _i539 = 0; _i539 < _map538.Count; ++_i539)
              {
                int _key540;
                EventPointsDifficultyMultiplierDM _val541;
                _key540 = iprot.ReadI32();
                _val541 = new EventPointsDifficultyMultiplierDM();
                _val541.Read(iprot);
                this.eventPointsDifficultyMultipliersDM[_key540] = _val541;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 229 fills gachaRewardsDM with RewardSetDM values.
        case 229:
          if (field.Type == TType.Map) {
            {
              TMap _map542 = iprot.ReadMapBegin();
              this.gachaRewardsDM = new Dictionary<string, RewardSetDM>();
              for( int _i543 = 0; _i543 < _map542.Count; ++_i543)
              {
                string _key544;
                RewardSetDM _val545;
                _key544 = iprot.ReadString();
                _val545 = new RewardSetDM();
                _val545.Read(iprot);
                this.gachaRewardsDM[_key544] = _val545;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 230 fills bracketPromotionsDM, keyed by Bracket, with BracketPromotionDM values.
        case 230:
          if (field.Type == TType.Map) {
            {
              TMap _map546 = iprot.ReadMapBegin();
              this.bracketPromotionsDM = new Dictionary<Bracket, BracketPromotionDM>();
              for( int _i547 = 0; _i547 < _map546.Count; ++_i547)
              {
                Bracket _key548;
                BracketPromotionDM _val549;
                _key548 = (Bracket)iprot.ReadI32();
                _val549 = new BracketPromotionDM();
                _val549.Read(iprot);
                this.bracketPromotionsDM[_key548] = _val549;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 231 fills newRouletteRewardsDM with NewRouletteRewardDM values keyed by string.
        case 231:
          if (field.Type == TType.Map) {
            {
              TMap _map550 = iprot.ReadMapBegin();
              this.newRouletteRewardsDM = new Dictionary<string, NewRouletteRewardDM>();
              for( int _i551 = 0; _i551 < _map550.Count; ++_i551)
              {
                string _key552;
                NewRouletteRewardDM _val553;
                _key552 = iprot.ReadString();
                _val553 = new NewRouletteRewardDM();
                _val553.Read(iprot);
                this.newRouletteRewardsDM[_key552] = _val553;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 232 fills newRouletteRewardSetsDM with RewardSetDM values.
        case 232:
          if (field.Type == TType.Map) {
            {
              TMap _map554 = iprot.ReadMapBegin();
              this.newRouletteRewardSetsDM = new Dictionary<string, RewardSetDM>();
              for( int _i555 = 0; _i555 < _map554.Count; ++_i555)
              {
                string _key556;
                RewardSetDM _val557;
                _key556 = iprot.ReadString();
                _val557 = new RewardSetDM();
                _val557.Read(iprot);
                this.newRouletteRewardSetsDM[_key556] = _val557;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 233 fills eventGroupMakingDM, keyed by Bracket, with EventGroupMakingDM values.
        // IDs 234 to 237 have no case and reach default.
        case 233:
          if (field.Type == TType.Map) {
            {
              TMap _map558 = iprot.ReadMapBegin();
              this.eventGroupMakingDM = new Dictionary<Bracket, EventGroupMakingDM>();
              for( int _i559 = 0; _i559 < _map558.Count; ++_i559)
              {
                Bracket _key560;
                EventGroupMakingDM _val561;
                _key560 = (Bracket)iprot.ReadI32();
                _val561 = new EventGroupMakingDM();
                _val561.Read(iprot);
                this.eventGroupMakingDM[_key560] = _val561;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 238 fills arenaEventsDM with SWTDEventDM values, kept apart from the field 200
        // eventsDM.
        case 238:
          if (field.Type == TType.Map) {
            {
              TMap _map562 = iprot.ReadMapBegin();
              this.arenaEventsDM = new Dictionary<string, SWTDEventDM>();
              for( int _i563 = 0; _i563 < _map562.Count; ++_i563)
              {
                string _key564;
                SWTDEventDM _val565;
                _key564 = iprot.ReadString();
                _val565 = new SWTDEventDM();
                _val565.Read(iprot);
                this.arenaEventsDM[_key564] = _val565;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 239 fills arenaEventDaysDM with EventDayDM values keyed by string.
        case 239:
          if (field.Type == TType.Map) {
            {
              TMap _map566 = iprot.ReadMapBegin();
              this.arenaEventDaysDM = new Dictionary<string, EventDayDM>();
              for( int _i567 = 0; _i567 < _map566.Count; ++_i567)
              {
                string _key568;
                EventDayDM _val569;
                _key568 = iprot.ReadString();
                _val569 = new EventDayDM();
                _val569.Read(iprot);
                this.arenaEventDaysDM[_key568] = _val569;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 240 is the single struct arenaControlVarsDM.
        case 240:
          if (field.Type == TType.Struct) {
            arenaControlVarsDM = new ArenaControlVarsDM();
            arenaControlVarsDM.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 241 fills towerSetupsDM with TowerSetupDM values keyed by string.
        case 241:
          if (field.Type == TType.Map) {
            {
              TMap _map570 = iprot.ReadMapBegin();
              this.towerSetupsDM = new Dictionary<string, TowerSetupDM>();
              for( int _i571 = 0; _i571 < _map570.Count; ++_i571)
              {
                string _key572;
                TowerSetupDM _val573;
                _key572 = iprot.ReadString();
                _val573 = new TowerSetupDM();
                _val573.Read(iprot);
                this.towerSetupsDM[_key572] = _val573;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 242 fills arenaEnemyEventPointsDM with ArenaEnemyEventPointsDM values.
        case 242:
          if (field.Type == TType.Map) {
            {
              TMap _map574 = iprot.ReadMapBegin();
              this.arenaEnemyEventPointsDM = new Dictionary<string, ArenaEnemyEventPointsDM>();
              for( int _i575 = 0; _i575 < _map574.Count; ++_i575)
              {
                string _key576;
                ArenaEnemyEventPointsDM _val577;
                _key576 = iprot.ReadString();
                _val577 = new ArenaEnemyEventPointsDM();
                _val577.Read(iprot);
                this.arenaEnemyEventPointsDM[_key576] = _val577;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 243 fills eventPointsBoostDM with EventPointsBoostDM values keyed by string.
        case 243:
          if (field.Type == TType.Map) {
            {
              TMap _map578 = iprot.ReadMapBegin();
              this.eventPointsBoostDM = new Dictionary<string, EventPointsBoostDM>();
              for( int _i579 = 0; _i579 < _map578.Count; ++_i579)
              {
                string _key580;
                EventPointsBoostDM _val581;
                _key580 = iprot.ReadString();
                _val581 = new EventPointsBoostDM();
                _val581.Read(iprot);
                this.eventPointsBoostDM[_key580] = _val581;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 244 fills arenaTop100RewardsDM with ArenaTop100RewardDM values. Its keys are
        // whatever strings the stream carries.
        case 244:
          if (field.Type == TType.Map) {
            {
              TMap _map582 = iprot.ReadMapBegin();
              this.arenaTop100RewardsDM = new Dictionary<string, ArenaTop100RewardDM>();
              for( int _i583 = 0; _i583 < _map582.Count; ++_i583)
              {
                string _key584;
                ArenaTop100RewardDM _val585;
                _key584 = iprot.ReadString();
                _val585 = new ArenaTop100RewardDM();
                _val585.Read(iprot);
                this.arenaTop100RewardsDM[_key584] = _val585;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 245 fills arenaWaveConfigsDM with ArenaWaveDM values keyed by string.
        case 245:
          if (field.Type == TType.Map) {
            {
              TMap _map586 = iprot.ReadMapBegin();
              this.arenaWaveConfigsDM = new Dictionary<string, ArenaWaveDM>();
              for( int _i587 = 0; _i587 < _map586.Count; ++_i587)
              {
                string _key588;
                ArenaWaveDM _val589;
                _key588 = iprot.ReadString();
                _val589 = new ArenaWaveDM();
                _val589.Read(iprot);
                this.arenaWaveConfigsDM[_key588] = _val589;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 246 fills arenaEnemyGroupsDM with ArenaEnemyGroupDM values.
        case 246:
          if (field.Type == TType.Map) {
            {
              TMap _map590 = iprot.ReadMapBegin();
              this.arenaEnemyGroupsDM = new Dictionary<string, ArenaEnemyGroupDM>();
              for( int _i591 = 0; _i591 < _map590.Count; ++_i591)
              {
                string _key592;
                ArenaEnemyGroupDM _val593;
                _key592 = iprot.ReadString();
                _val593 = new ArenaEnemyGroupDM();
                _val593.Read(iprot);
                this.arenaEnemyGroupsDM[_key592] = _val593;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 247 fills arenaEnemyGroupModifiersDM with ArenaEnemyGroupModifierDM values keyed
        // by string.
        case 247:
          if (field.Type == TType.Map) {
            {
              TMap _map594 = iprot.ReadMapBegin();
              this.arenaEnemyGroupModifiersDM = new Dictionary<string, ArenaEnemyGroupModifierDM>();
              for( int _i595 = 0; _i595 < _map594.Count; ++_i595)
              {
                string _key596;
                ArenaEnemyGroupModifierDM _val597;
                _key596 = iprot.ReadString();
                _val597 = new ArenaEnemyGroupModifierDM();
                _val597.Read(iprot);
                this.arenaEnemyGroupModifiersDM[_key596] = _val597;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 248 fills arenaRouletteRewardsDM with ArenaRouletteRewardDM values.
        case 248:
          if (field.Type == TType.Map) {
            {
              TMap _map598 = iprot.ReadMapBegin();
              this.arenaRouletteRewardsDM = new Dictionary<string, ArenaRouletteRewardDM>();
              for( int _i599 = 0; _i599 < _map598.Count; ++_i599)
              {
                string _key600;
                ArenaRouletteRewardDM _val601;
                _key600 = iprot.ReadString();
                _val601 = new ArenaRouletteRewardDM();
                _val601.Read(iprot);
                this.arenaRouletteRewardsDM[_key600] = _val601;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 249 is the single struct eventArenaSpecialWavesDM, of type
        // ArenaEventSpecialWaveDM.
        case 249:
          if (field.Type == TType.Struct) {
            eventArenaSpecialWavesDM = new ArenaEventSpecialWaveDM();
            eventArenaSpecialWavesDM.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 250 fills eliteEPMultiplierDM, keyed by int, with EliteEPMultiplierDM values.
        case 250:
          if (field.Type == TType.Map) {
            {
              TMap _map602 = iprot.ReadMapBegin();
              this.eliteEPMultiplierDM = new Dictionary<int, EliteEPMultiplierDM>();
              for( int _i603 = 0; _i603 < _map602.Count; ++_i603)
              {
                int _key604;
                EliteEPMultiplierDM _val605;
                _key604 = iprot.ReadI32();
                _val605 = new EliteEPMultiplierDM();
                _val605.Read(iprot);
                this.eliteEPMultiplierDM[_key604] = _val605;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 251 fills arenaRewardSetDM with RewardSetDM values keyed by string.
        case 251:
          if (field.Type == TType.Map) {
            {
              TMap _map606 = iprot.ReadMapBegin();
              this.arenaRewardSetDM = new Dictionary<string, RewardSetDM>();
              for( int _i607 = 0; _i607 < _map606.Count; ++_i607)
              {
                string _key608;
                RewardSetDM _val609;
                _key608 = iprot.ReadString();
                _val609 = new RewardSetDM();
                _val609.Read(iprot);
                this.arenaRewardSetDM[_key608] = _val609;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 252 fills arenaPointsRewardDM with EventPointsRewardDM values, separate from field
        // 220.
        case 252:
          if (field.Type == TType.Map) {
            {
              TMap _map610 = iprot.ReadMapBegin();
              this.arenaPointsRewardDM = new Dictionary<string, EventPointsRewardDM>();
              for( int _i611 = 0; _i611 < _map610.Count; ++_i611)
              {
                string _key612;
                EventPointsRewardDM _val613;
                _key612 = iprot.ReadString();
                _val613 = new EventPointsRewardDM();
                _val613.Read(iprot);
                this.arenaPointsRewardDM[_key612] = _val613;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 253 fills arenaDayBracketRewardsDM with EventDayBracketRewardsDM values.
        case 253:
          if (field.Type == TType.Map) {
            {
              TMap _map614 = iprot.ReadMapBegin();
              this.arenaDayBracketRewardsDM = new Dictionary<string, EventDayBracketRewardsDM>();
              for( int _i615 = 0; _i615 < _map614.Count; ++_i615)
              {
                string _key616;
                EventDayBracketRewardsDM _val617;
                _key616 = iprot.ReadString();
                _val617 = new EventDayBracketRewardsDM();
                _val617.Read(iprot);
                this.arenaDayBracketRewardsDM[_key616] = _val617;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 254 fills arenaRouletteRewardSetsDM with RewardSetDM values keyed by string.
        case 254:
          if (field.Type == TType.Map) {
            {
              TMap _map618 = iprot.ReadMapBegin();
              this.arenaRouletteRewardSetsDM = new Dictionary<string, RewardSetDM>();
              for( int _i619 = 0; _i619 < _map618.Count; ++_i619)
              {
                string _key620;
                RewardSetDM _val621;
                _key620 = iprot.ReadString();
                _val621 = new RewardSetDM();
                _val621.Read(iprot);
                this.arenaRouletteRewardSetsDM[_key620] = _val621;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 255 fills arenaDailyGiveawaysDM with EventDailyGiveawayDM values, separate from
        // field 226.
        case 255:
          if (field.Type == TType.Map) {
            {
              TMap _map622 = iprot.ReadMapBegin();
              this.arenaDailyGiveawaysDM = new Dictionary<string, EventDailyGiveawayDM>();
              for( int _i623 = 0; _i623 < _map622.Count; ++_i623)
              {
                string _key624;
                EventDailyGiveawayDM _val625;
                _key624 = iprot.ReadString();
                _val625 = new EventDailyGiveawayDM();
                _val625.Read(iprot);
                this.arenaDailyGiveawaysDM[_key624] = _val625;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 256 fills arenaEliteHeroesDM with ArenaEliteHeroDM values keyed by string.
        case 256:
          if (field.Type == TType.Map) {
            {
              TMap _map626 = iprot.ReadMapBegin();
              this.arenaEliteHeroesDM = new Dictionary<string, ArenaEliteHeroDM>();
              for( int _i627 = 0; _i627 < _map626.Count; ++_i627)
              {
                string _key628;
                ArenaEliteHeroDM _val629;
                _key628 = iprot.ReadString();
                _val629 = new ArenaEliteHeroDM();
                _val629.Read(iprot);
                this.arenaEliteHeroesDM[_key628] = _val629;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 257 fills fastLevelUpStepsDM with FastLevelUpStepsDM values. Fields 257 to 259
        // each have their own value type.
        case 257:
          if (field.Type == TType.Map) {
            {
              TMap _map630 = iprot.ReadMapBegin();
              this.fastLevelUpStepsDM = new Dictionary<string, FastLevelUpStepsDM>();
              for( int _i631 = 0; _i631 < _map630.Count; ++_i631)
              {
                string _key632;
                FastLevelUpStepsDM _val633;
                _key632 = iprot.ReadString();
                _val633 = new FastLevelUpStepsDM();
                _val633.Read(iprot);
                this.fastLevelUpStepsDM[_key632] = _val633;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 258 fills fastLevelUpBaseCostDM with FastLevelUpBaseCostDM values keyed by string.
        case 258:
          if (field.Type == TType.Map) {
            {
              TMap _map634 = iprot.ReadMapBegin();
              this.fastLevelUpBaseCostDM = new Dictionary<string, FastLevelUpBaseCostDM>();
              for( int _i635 = 0; _i635 < _map634.Count; ++_i635)
              {
                string _key636;
                FastLevelUpBaseCostDM _val637;
                _key636 = iprot.ReadString();
                _val637 = new FastLevelUpBaseCostDM();
                _val637.Read(iprot);
                this.fastLevelUpBaseCostDM[_key636] = _val637;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 259 fills fastLevelUpSetupDM with FastLevelUpSetupDM values.
        case 259:
          if (field.Type == TType.Map) {
            {
              TMap _map638 = iprot.ReadMapBegin();
              this.fastLevelUpSetupDM = new Dictionary<string, FastLevelUpSetupDM>();
              for( int _i639 = 0; _i639 < _map638.Count; ++_i639)
              {
                string _key640;
                FastLevelUpSetupDM _val641;
                _key640 = iprot.ReadString();
                _val641 = new FastLevelUpSetupDM();
                _val641.Read(iprot);
                this.fastLevelUpSetupDM[_key640] = _val641;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 260 fills challengeEliteHeroesDM with ChallengeEliteHeroDM values keyed by string.
        case 260:
          if (field.Type == TType.Map) {
            {
              TMap _map642 = iprot.ReadMapBegin();
              this.challengeEliteHeroesDM = new Dictionary<string, ChallengeEliteHeroDM>();
              for( int _i643 = 0; _i643 < _map642.Count; ++_i643)
              {
                string _key644;
                ChallengeEliteHeroDM _val645;
                _key644 = iprot.ReadString();
                _val645 = new ChallengeEliteHeroDM();
                _val645.Read(iprot);
                this.challengeEliteHeroesDM[_key644] = _val645;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 261 fills gbd101DM with GachaBoxDM values.
        case 261:
          if (field.Type == TType.Map) {
            {
              TMap _map646 = iprot.ReadMapBegin();
              this.gbd101DM = new Dictionary<string, GachaBoxDM>();
              for( int _i647 = 0; _i647 < _map646.Count; ++_i647)
              {
                string _key648;
                GachaBoxDM _val649;
                _key648 = iprot.ReadString();
                _val649 = new GachaBoxDM();
                _val649.Read(iprot);
                this.gbd101DM[_key648] = _val649;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 262 fills gbl101DM with GachaBoxDM values and is the highest ID with a case.
        case 262:
          if (field.Type == TType.Map) {
            {
              TMap _map650 = iprot.ReadMapBegin();
              this.gbl101DM = new Dictionary<string, GachaBoxDM>();
              for( int _i651 = 0; _i651 < _map650.Count; ++_i651)
              {
                string _key652;
                GachaBoxDM _val653;
                _key652 = iprot.ReadString();
                _val653 = new GachaBoxDM();
                _val653.Read(iprot);
                this.gbl101DM[_key652] = _val653;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Any ID without a case lands here, whether it is above 262 or falls in a gap between the
        // listed IDs. Its value is consumed and discarded, so a stream carrying extra fields still
        // reads cleanly.
        default: 
          // Skip uses only the wire type, so even an unknown container or nested struct is
          // consumed in full before the field end is read.
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // Runs for every non-Stop field, whether it was stored or skipped, so each ReadFieldBegin
      // gets a matching end.
      iprot.ReadFieldEnd();
    }
    // Reached only after the Stop marker, this closes the struct opened at the top. The caller's
    // protocol is then positioned just past this ServerDataModel.
    iprot.ReadStructEnd();
  }

}
