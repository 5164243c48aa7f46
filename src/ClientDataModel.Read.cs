/*
 * Rebuilds a ClientDataModel from a Thrift protocol stream. It walks field headers until the stop
 * marker and dispatches on each field's numeric ID. Most IDs carry a map, which is read into a
 * freshly created Dictionary keyed by string, int, float or an enum. Every map value is a nested
 * struct that reads itself from the same protocol, and a handful of IDs carry a single nested
 * struct instead. Every read advances one shared protocol cursor, so the begin/end calls, the
 * key-then-value order and the skipping of unmatched fields must stay in step with the stream.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;


public partial class ClientDataModel : TAbstractBase, TBase
{
  /// <summary>
  /// Fills this instance in place rather than returning a new object, so callers read into an
  /// object they already hold. The protocol must be positioned at the start of a ClientDataModel
  /// struct, and on return it sits just past that struct's end, ready for whatever the caller reads
  /// next. Fields whose IDs never appear in the stream keep the values they had before the call. An
  /// exception from the protocol or from a nested Read leaves the object holding whatever had been
  /// assigned up to that point.
  /// </summary>
  public void Read (TProtocol iprot)
  {
    // Holds only the header of the field being handled. It is overwritten on each pass of the loop
    // and never stored on the object, so nothing records which fields actually arrived once the
    // call returns.
    TField field;
    // Opens the struct context and is matched by ReadStructEnd after the loop. The two calls must
    // stay paired so that protocols which track nesting see balanced begin and end calls.
    iprot.ReadStructBegin();
    // The loop has no count. It ends only when a Stop header arrives or when a read throws, so a
    // stream cut off before its Stop marker surfaces as an exception from the protocol rather than
    // as a quiet return.
    while (true)
    {
      // Each header yields a wire type and a numeric ID. Dispatch below looks only at those two
      // values, so a field's schema name plays no part in matching.
      field = iprot.ReadFieldBegin();
      // Stop ends the struct. The break comes before ReadFieldEnd, because a Stop header has no
      // field body and no field end to consume.
      if (field.Type == TType.Stop) { 
        break;
      }
      // Fields are matched by ID, not by position, so they may arrive in any order and any subset
      // of them may be present. An ID that repeats is handled again, and its second value replaces
      // the first. IDs with no case fall through to default and are skipped.
      switch (field.ID)
      {
        case 1:
          // Field 1 is the only place infoDM is set here. Accepting it only when the wire type is
          // Struct keeps DataModelInfo.Read from parsing bytes that have some other shape.
          if (field.Type == TType.Struct) {
            // A new DataModelInfo is built each time field 1 arrives, so the previous reference is
            // dropped rather than merged into. Any other code still holding the old object keeps
            // seeing the old data.
            infoDM = new DataModelInfo();
            infoDM.Read(iprot);
          } else { 
            // Skip consumes the whole value of the mismatched field, however deeply it is nested,
            // so that the next ReadFieldBegin lands on a real header. Without it, the loop would
            // read the value's bytes as a field header. infoDM is left untouched in this branch.
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          // Field 2 is the first of the map fields, and the shape here repeats for nearly every
          // case below. Only the outer wire type is checked; the element types carried in the map
          // header are not compared. Each entry is read as a string key followed by an EnemyDM
          // struct.
          if (field.Type == TType.Map) {
            {
              // ReadMapBegin returns the header whose Count drives the loop. For a map of three
              // enemies the loop runs three times and reads exactly three key/value pairs, leaving
              // the cursor at the point where ReadMapEnd is expected.
              TMap _map0 = iprot.ReadMapBegin();
              // The new dictionary is assigned to the field before any entry is read. If a nested
              // Read throws part way through, enemiesDM holds the entries read so far rather than
              // its old contents. A second field 2 in the same stream replaces the first
              // dictionary instead of extending it.
              enemiesDM = new Dictionary<string, EnemyDM>();
              // With a Count of zero the loop body never runs, and enemiesDM ends up as an empty
              // dictionary, not null. A negative Count behaves the same way, because the bound is
              // checked before the first pass.
              for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
              {
                string _key2;
                EnemyDM _val3;
                // The key must be read before the value, because the stream stores each pair as
                // key then value. Swapping these two reads would parse the struct's bytes as a
                // string length.
                _key2 = iprot.ReadString();
                // A fresh EnemyDM is created for each entry, so no two keys share one value
                // object, and changing one enemy's entry later does not touch another's.
                _val3 = new EnemyDM();
                // The nested Read consumes the whole EnemyDM struct, including its own stop
                // marker, so when it returns the cursor rests on the next key or on the end of the
                // map.
                _val3.Read(iprot);
                // Assigning through the indexer rather than Add means a repeated key overwrites
                // silently. Entries ("a", x) then ("a", y) leave one entry, "a" mapped to y, and
                // the dictionary then holds fewer items than Count said.
                enemiesDM[_key2] = _val3;
              }
              // Closes the map context opened by ReadMapBegin. The pair must stay balanced for
              // protocols that track nested containers.
              iprot.ReadMapEnd();
            }
          } else { 
            // Reached when field 2 arrives with a wire type other than Map, for example a list.
            // The value is skipped, and enemiesDM keeps what it held before the call, which may be
            // the dictionary from an earlier read.
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Map) {
            {
              TMap _map4 = iprot.ReadMapBegin();
              // Field 3 fills towersDM with the same sequence as field 2: read the key, build the
              // value, store it. The two dictionaries are read independently, and nothing here
              // checks that their keys relate to each other.
              towersDM = new Dictionary<string, TowerDM>();
              for( int _i5 = 0; _i5 < _map4.Count; ++_i5)
              {
                string _key6;
                TowerDM _val7;
                _key6 = iprot.ReadString();
                _val7 = new TowerDM();
                _val7.Read(iprot);
                towersDM[_key6] = _val7;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Map) {
            {
              TMap _map8 = iprot.ReadMapBegin();
              // Field 4 stores HeadQuartersEntityDM values by string key. Because the dictionary
              // is rebuilt from scratch, entries that were present in an earlier read but are
              // absent now do not survive.
              headquartersDM = new Dictionary<string, HeadQuartersEntityDM>();
              for( int _i9 = 0; _i9 < _map8.Count; ++_i9)
              {
                string _key10;
                HeadQuartersEntityDM _val11;
                _key10 = iprot.ReadString();
                _val11 = new HeadQuartersEntityDM();
                _val11.Read(iprot);
                headquartersDM[_key10] = _val11;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.Map) {
            {
              TMap _map12 = iprot.ReadMapBegin();
              // Fields 5 to 8 fill skillsDM, effectsDM, skillTriggersDM and skillScopesDM as four
              // separate dictionaries. No lookups between them happen while reading, so a key in
              // one of them need not exist in any other.
              skillsDM = new Dictionary<string, SkillDM>();
              for( int _i13 = 0; _i13 < _map12.Count; ++_i13)
              {
                string _key14;
                SkillDM _val15;
                _key14 = iprot.ReadString();
                _val15 = new SkillDM();
                _val15.Read(iprot);
                skillsDM[_key14] = _val15;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.Map) {
            {
              TMap _map16 = iprot.ReadMapBegin();
              effectsDM = new Dictionary<string, EffectDM>();
              for( int _i17 = 0; _i17 < _map16.Count; ++_i17)
              {
                string _key18;
                EffectDM _val19;
                _key18 = iprot.ReadString();
                _val19 = new EffectDM();
                _val19.Read(iprot);
                effectsDM[_key18] = _val19;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.Map) {
            {
              TMap _map20 = iprot.ReadMapBegin();
              // SkillTriggerDM values are read one after another in stream order. Because the
              // dictionary is unordered by contract, callers should not rely on enumeration
              // following that order.
              skillTriggersDM = new Dictionary<string, SkillTriggerDM>();
              for( int _i21 = 0; _i21 < _map20.Count; ++_i21)
              {
                string _key22;
                SkillTriggerDM _val23;
                _key22 = iprot.ReadString();
                _val23 = new SkillTriggerDM();
                _val23.Read(iprot);
                skillTriggersDM[_key22] = _val23;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.Map) {
            {
              TMap _map24 = iprot.ReadMapBegin();
              skillScopesDM = new Dictionary<string, SkillScopeDM>();
              for( int _i25 = 0; _i25 < _map24.Count; ++_i25)
              {
                string _key26;
                SkillScopeDM _val27;
                _key26 = iprot.ReadString();
                _val27 = new SkillScopeDM();
                _val27.Read(iprot);
                skillScopesDM[_key26] = _val27;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.Map) {
            {
              TMap _map28 = iprot.ReadMapBegin();
              // Field 9 is stored under the field name ammountsDM with AmountDM values. Other code
              // reaches these entries through that exact name.
              ammountsDM = new Dictionary<string, AmountDM>();
              for( int _i29 = 0; _i29 < _map28.Count; ++_i29)
              {
                string _key30;
                AmountDM _val31;
                _key30 = iprot.ReadString();
                _val31 = new AmountDM();
                _val31.Read(iprot);
                ammountsDM[_key30] = _val31;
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
              TMap _map32 = iprot.ReadMapBegin();
              // Field 10 keys AssetDefDM by string, while the asset bundles under field 99 are
              // keyed by int. The two dictionaries are filled separately and are never
              // cross-checked.
              assetDefsDM = new Dictionary<string, AssetDefDM>();
              for( int _i33 = 0; _i33 < _map32.Count; ++_i33)
              {
                string _key34;
                AssetDefDM _val35;
                _key34 = iprot.ReadString();
                _val35 = new AssetDefDM();
                _val35.Read(iprot);
                assetDefsDM[_key34] = _val35;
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
              TMap _map36 = iprot.ReadMapBegin();
              statusesDM = new Dictionary<string, StatusDM>();
              for( int _i37 = 0; _i37 < _map36.Count; ++_i37)
              {
                string _key38;
                StatusDM _val39;
                _key38 = iprot.ReadString();
                _val39 = new StatusDM();
                _val39.Read(iprot);
                statusesDM[_key38] = _val39;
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
              TMap _map40 = iprot.ReadMapBegin();
              // CollectionsAchievementDM entries under field 12 are kept apart from the
              // achievement dictionaries of fields 121 to 136. Each kind has its own value type
              // and its own table.
              collectionsAchievementDM = new Dictionary<string, CollectionsAchievementDM>();
              for( int _i41 = 0; _i41 < _map40.Count; ++_i41)
              {
                string _key42;
                CollectionsAchievementDM _val43;
                _key42 = iprot.ReadString();
                _val43 = new CollectionsAchievementDM();
                _val43.Read(iprot);
                collectionsAchievementDM[_key42] = _val43;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 13:
          // Field 13 is a single struct, not a map, so storeControlVariables receives one
          // StoreControlVariablesDM read directly from the stream. Like the other struct fields,
          // it is replaced wholesale whenever the field appears.
          if (field.Type == TType.Struct) {
            // As with the map fields, the new object is assigned before its Read runs. A failure
            // inside StoreControlVariablesDM.Read therefore leaves a partly filled object in the
            // field rather than the previous one.
            storeControlVariables = new StoreControlVariablesDM();
            storeControlVariables.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 14:
          if (field.Type == TType.Map) {
            {
              TMap _map44 = iprot.ReadMapBegin();
              // Field 14 follows the string-keyed map pattern with CurrencyDM values. An empty map
              // still replaces whatever currencies were held before with an empty dictionary.
              currenciesDM = new Dictionary<string, CurrencyDM>();
              for( int _i45 = 0; _i45 < _map44.Count; ++_i45)
              {
                string _key46;
                CurrencyDM _val47;
                _key46 = iprot.ReadString();
                _val47 = new CurrencyDM();
                _val47.Read(iprot);
                currenciesDM[_key46] = _val47;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 15:
          if (field.Type == TType.Map) {
            {
              TMap _map48 = iprot.ReadMapBegin();
              consumablesDM = new Dictionary<string, ConsumableDM>();
              for( int _i49 = 0; _i49 < _map48.Count; ++_i49)
              {
                string _key50;
                ConsumableDM _val51;
                _key50 = iprot.ReadString();
                _val51 = new ConsumableDM();
                _val51.Read(iprot);
                consumablesDM[_key50] = _val51;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 16:
          if (field.Type == TType.Map) {
            {
              TMap _map52 = iprot.ReadMapBegin();
              // Field 16 is keyed by RelicRarity rather than by string. Its keys are read as
              // 32-bit integers and cast to the enum.
              relicRaritiesDM = new Dictionary<RelicRarity, RelicRarityDM>();
              for( int _i53 = 0; _i53 < _map52.Count; ++_i53)
              {
                RelicRarity _key54;
                RelicRarityDM _val55;
                // The cast does no range check. A wire value that names no RelicRarity member, say
                // 7 if no member has that value, still becomes (RelicRarity)7 and is stored, so
                // code that switches on these keys must allow for unnamed values.
                _key54 = (RelicRarity)iprot.ReadI32();
                _val55 = new RelicRarityDM();
                _val55.Read(iprot);
                relicRaritiesDM[_key54] = _val55;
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
              TMap _map56 = iprot.ReadMapBegin();
              // Field 17 keys BinaryVersionDM by string. Replacing the dictionary on each read
              // means a stream carrying fewer versions than before also shrinks this table.
              binaryVersionsDM = new Dictionary<string, BinaryVersionDM>();
              for( int _i57 = 0; _i57 < _map56.Count; ++_i57)
              {
                string _key58;
                BinaryVersionDM _val59;
                _key58 = iprot.ReadString();
                _val59 = new BinaryVersionDM();
                _val59.Read(iprot);
                binaryVersionsDM[_key58] = _val59;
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
              TMap _map60 = iprot.ReadMapBegin();
              timersDM = new Dictionary<string, TimerDM>();
              for( int _i61 = 0; _i61 < _map60.Count; ++_i61)
              {
                string _key62;
                TimerDM _val63;
                _key62 = iprot.ReadString();
                _val63 = new TimerDM();
                _val63.Read(iprot);
                timersDM[_key62] = _val63;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 19:
          if (field.Type == TType.Map) {
            {
              TMap _map64 = iprot.ReadMapBegin();
              featuresDM = new Dictionary<string, FeatureDM>();
              for( int _i65 = 0; _i65 < _map64.Count; ++_i65)
              {
                string _key66;
                FeatureDM _val67;
                _key66 = iprot.ReadString();
                _val67 = new FeatureDM();
                _val67.Read(iprot);
                featuresDM[_key66] = _val67;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 20:
          if (field.Type == TType.Map) {
            {
              TMap _map68 = iprot.ReadMapBegin();
              // Missions under field 20, waves under 21, sub-waves under 22, enemy groups under 23
              // and spawns under 24 each go into their own dictionary. The switch imposes no order
              // among them, and no entry is resolved against another while reading.
              missionsDM = new Dictionary<string, MissionDM>();
              for( int _i69 = 0; _i69 < _map68.Count; ++_i69)
              {
                string _key70;
                MissionDM _val71;
                _key70 = iprot.ReadString();
                _val71 = new MissionDM();
                _val71.Read(iprot);
                missionsDM[_key70] = _val71;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 21:
          if (field.Type == TType.Map) {
            {
              TMap _map72 = iprot.ReadMapBegin();
              wavesDM = new Dictionary<string, WaveDM>();
              for( int _i73 = 0; _i73 < _map72.Count; ++_i73)
              {
                string _key74;
                WaveDM _val75;
                _key74 = iprot.ReadString();
                _val75 = new WaveDM();
                _val75.Read(iprot);
                wavesDM[_key74] = _val75;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 22:
          if (field.Type == TType.Map) {
            {
              TMap _map76 = iprot.ReadMapBegin();
              // The value type here is SubwaveDM, spelled differently from the field name
              // subWavesDM. Code must use the field name to reach the entries and the type name to
              // build them.
              subWavesDM = new Dictionary<string, SubwaveDM>();
              for( int _i77 = 0; _i77 < _map76.Count; ++_i77)
              {
                string _key78;
                SubwaveDM _val79;
                _key78 = iprot.ReadString();
                _val79 = new SubwaveDM();
                _val79.Read(iprot);
                subWavesDM[_key78] = _val79;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 23:
          if (field.Type == TType.Map) {
            {
              TMap _map80 = iprot.ReadMapBegin();
              enemyGroupsDM = new Dictionary<string, EnemyGroupDM>();
              for( int _i81 = 0; _i81 < _map80.Count; ++_i81)
              {
                string _key82;
                EnemyGroupDM _val83;
                _key82 = iprot.ReadString();
                _val83 = new EnemyGroupDM();
                _val83.Read(iprot);
                enemyGroupsDM[_key82] = _val83;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 24:
          if (field.Type == TType.Map) {
            {
              TMap _map84 = iprot.ReadMapBegin();
              spawnsDM = new Dictionary<string, SpawnEntityDM>();
              for( int _i85 = 0; _i85 < _map84.Count; ++_i85)
              {
                string _key86;
                SpawnEntityDM _val87;
                _key86 = iprot.ReadString();
                _val87 = new SpawnEntityDM();
                _val87.Read(iprot);
                spawnsDM[_key86] = _val87;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 25:
          if (field.Type == TType.Map) {
            {
              TMap _map88 = iprot.ReadMapBegin();
              // Field 25 fills heroesDM. Hero-related tables such as level caps under field 28, XP
              // requirements under field 43 and synergies under field 104 are separate fields and
              // are read only when their own IDs arrive.
              heroesDM = new Dictionary<string, HeroDM>();
              for( int _i89 = 0; _i89 < _map88.Count; ++_i89)
              {
                string _key90;
                HeroDM _val91;
                _key90 = iprot.ReadString();
                _val91 = new HeroDM();
                _val91.Read(iprot);
                heroesDM[_key90] = _val91;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 26:
          if (field.Type == TType.Map) {
            {
              TMap _map92 = iprot.ReadMapBegin();
              // RewardSetDM is the value type of fields 26, 45, 47, 120, 150, 172, 216, 228, 258
              // and 261. Each of those fields builds its own dictionary with its own instances, so
              // the same key under two of them maps to two unrelated objects.
              missionRewardsDM = new Dictionary<string, RewardSetDM>();
              for( int _i93 = 0; _i93 < _map92.Count; ++_i93)
              {
                string _key94;
                RewardSetDM _val95;
                _key94 = iprot.ReadString();
                _val95 = new RewardSetDM();
                _val95.Read(iprot);
                missionRewardsDM[_key94] = _val95;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 27:
          if (field.Type == TType.Map) {
            {
              TMap _map96 = iprot.ReadMapBegin();
              worldsDM = new Dictionary<string, WorldDM>();
              for( int _i97 = 0; _i97 < _map96.Count; ++_i97)
              {
                string _key98;
                WorldDM _val99;
                _key98 = iprot.ReadString();
                _val99 = new WorldDM();
                _val99.Read(iprot);
                worldsDM[_key98] = _val99;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 28:
          if (field.Type == TType.Map) {
            {
              TMap _map100 = iprot.ReadMapBegin();
              // Field 28 stores HeroesLevelCapDM by string key. The caps are not applied to
              // heroesDM here; the two tables simply sit side by side after the read.
              heroesLevelCapDM = new Dictionary<string, HeroesLevelCapDM>();
              for( int _i101 = 0; _i101 < _map100.Count; ++_i101)
              {
                string _key102;
                HeroesLevelCapDM _val103;
                _key102 = iprot.ReadString();
                _val103 = new HeroesLevelCapDM();
                _val103.Read(iprot);
                heroesLevelCapDM[_key102] = _val103;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 29:
          if (field.Type == TType.Map) {
            {
              TMap _map104 = iprot.ReadMapBegin();
              // WaveDialogDM entries under field 29 are keyed independently of wavesDM under field
              // 21, so a dialog key is not checked against any wave key.
              waveDialogsDM = new Dictionary<string, WaveDialogDM>();
              for( int _i105 = 0; _i105 < _map104.Count; ++_i105)
              {
                string _key106;
                WaveDialogDM _val107;
                _key106 = iprot.ReadString();
                _val107 = new WaveDialogDM();
                _val107.Read(iprot);
                waveDialogsDM[_key106] = _val107;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 30:
          if (field.Type == TType.Map) {
            {
              TMap _map108 = iprot.ReadMapBegin();
              // Fields 30 to 39, 42 and 46 all hold RelicDM values, with one dictionary per field.
              // They are told apart only by field ID: a RelicDM sent under field 31 lands in
              // hMSpeedRelicDM, since nothing inside the value is inspected here.
              hHpRelicDM = new Dictionary<string, RelicDM>();
              for( int _i109 = 0; _i109 < _map108.Count; ++_i109)
              {
                string _key110;
                RelicDM _val111;
                _key110 = iprot.ReadString();
                _val111 = new RelicDM();
                _val111.Read(iprot);
                hHpRelicDM[_key110] = _val111;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 31:
          if (field.Type == TType.Map) {
            {
              TMap _map112 = iprot.ReadMapBegin();
              // Field 31 builds its own RelicDM instances, so even if the same key and contents
              // appear under field 30, hMSpeedRelicDM and hHpRelicDM end up holding distinct
              // objects.
              hMSpeedRelicDM = new Dictionary<string, RelicDM>();
              for( int _i113 = 0; _i113 < _map112.Count; ++_i113)
              {
                string _key114;
                RelicDM _val115;
                _key114 = iprot.ReadString();
                _val115 = new RelicDM();
                _val115.Read(iprot);
                hMSpeedRelicDM[_key114] = _val115;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 32:
          if (field.Type == TType.Map) {
            {
              TMap _map116 = iprot.ReadMapBegin();
              hASpeedRelicDM = new Dictionary<string, RelicDM>();
              for( int _i117 = 0; _i117 < _map116.Count; ++_i117)
              {
                string _key118;
                RelicDM _val119;
                _key118 = iprot.ReadString();
                _val119 = new RelicDM();
                _val119.Read(iprot);
                hASpeedRelicDM[_key118] = _val119;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 33:
          if (field.Type == TType.Map) {
            {
              TMap _map120 = iprot.ReadMapBegin();
              hArmorRelicDM = new Dictionary<string, RelicDM>();
              for( int _i121 = 0; _i121 < _map120.Count; ++_i121)
              {
                string _key122;
                RelicDM _val123;
                _key122 = iprot.ReadString();
                _val123 = new RelicDM();
                _val123.Read(iprot);
                hArmorRelicDM[_key122] = _val123;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 34:
          if (field.Type == TType.Map) {
            {
              TMap _map124 = iprot.ReadMapBegin();
              hDodgeRelicDM = new Dictionary<string, RelicDM>();
              for( int _i125 = 0; _i125 < _map124.Count; ++_i125)
              {
                string _key126;
                RelicDM _val127;
                _key126 = iprot.ReadString();
                _val127 = new RelicDM();
                _val127.Read(iprot);
                hDodgeRelicDM[_key126] = _val127;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 35:
          if (field.Type == TType.Map) {
            {
              TMap _map128 = iprot.ReadMapBegin();
              hCChanceRelicDM = new Dictionary<string, RelicDM>();
              for( int _i129 = 0; _i129 < _map128.Count; ++_i129)
              {
                string _key130;
                RelicDM _val131;
                _key130 = iprot.ReadString();
                _val131 = new RelicDM();
                _val131.Read(iprot);
                hCChanceRelicDM[_key130] = _val131;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 36:
          if (field.Type == TType.Map) {
            {
              TMap _map132 = iprot.ReadMapBegin();
              hTreasureRelicDM = new Dictionary<string, RelicDM>();
              for( int _i133 = 0; _i133 < _map132.Count; ++_i133)
              {
                string _key134;
                RelicDM _val135;
                _key134 = iprot.ReadString();
                _val135 = new RelicDM();
                _val135.Read(iprot);
                hTreasureRelicDM[_key134] = _val135;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 37:
          if (field.Type == TType.Map) {
            {
              TMap _map136 = iprot.ReadMapBegin();
              // Field 37 begins the t-prefixed relic tables, which run through field 39 and resume
              // at field 46. The split between h- and t-prefixed fields is purely by ID here.
              tDamageRelicDM = new Dictionary<string, RelicDM>();
              for( int _i137 = 0; _i137 < _map136.Count; ++_i137)
              {
                string _key138;
                RelicDM _val139;
                _key138 = iprot.ReadString();
                _val139 = new RelicDM();
                _val139.Read(iprot);
                tDamageRelicDM[_key138] = _val139;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 38:
          if (field.Type == TType.Map) {
            {
              TMap _map140 = iprot.ReadMapBegin();
              tASpeedRelicDM = new Dictionary<string, RelicDM>();
              for( int _i141 = 0; _i141 < _map140.Count; ++_i141)
              {
                string _key142;
                RelicDM _val143;
                _key142 = iprot.ReadString();
                _val143 = new RelicDM();
                _val143.Read(iprot);
                tASpeedRelicDM[_key142] = _val143;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 39:
          if (field.Type == TType.Map) {
            {
              TMap _map144 = iprot.ReadMapBegin();
              tCChanceRelicDM = new Dictionary<string, RelicDM>();
              for( int _i145 = 0; _i145 < _map144.Count; ++_i145)
              {
                string _key146;
                RelicDM _val147;
                _key146 = iprot.ReadString();
                _val147 = new RelicDM();
                _val147.Read(iprot);
                tCChanceRelicDM[_key146] = _val147;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // IDs 40 and 41 have no case, so if they appear they go to default and are skipped. Field
        // 42 follows the RelicDM pattern of fields 30 to 39 and fills hDamageRelicDM.
        case 42:
          if (field.Type == TType.Map) {
            {
              TMap _map148 = iprot.ReadMapBegin();
              hDamageRelicDM = new Dictionary<string, RelicDM>();
              for( int _i149 = 0; _i149 < _map148.Count; ++_i149)
              {
                string _key150;
                RelicDM _val151;
                _key150 = iprot.ReadString();
                _val151 = new RelicDM();
                _val151.Read(iprot);
                hDamageRelicDM[_key150] = _val151;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 43:
          if (field.Type == TType.Map) {
            {
              TMap _map152 = iprot.ReadMapBegin();
              // Fields 43 and 44 hold XP requirement tables in separate dictionaries with
              // different value types, HeroXPRequirementDM and TowerXPRequirementDM. Neither field
              // can be read into the other's dictionary.
              heroesXPRequirementsDM = new Dictionary<string, HeroXPRequirementDM>();
              for( int _i153 = 0; _i153 < _map152.Count; ++_i153)
              {
                string _key154;
                HeroXPRequirementDM _val155;
                _key154 = iprot.ReadString();
                _val155 = new HeroXPRequirementDM();
                _val155.Read(iprot);
                heroesXPRequirementsDM[_key154] = _val155;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 44:
          if (field.Type == TType.Map) {
            {
              TMap _map156 = iprot.ReadMapBegin();
              towersXPRequirementsDM = new Dictionary<string, TowerXPRequirementDM>();
              for( int _i157 = 0; _i157 < _map156.Count; ++_i157)
              {
                string _key158;
                TowerXPRequirementDM _val159;
                _key158 = iprot.ReadString();
                _val159 = new TowerXPRequirementDM();
                _val159.Read(iprot);
                towersXPRequirementsDM[_key158] = _val159;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 45:
          if (field.Type == TType.Map) {
            {
              TMap _map160 = iprot.ReadMapBegin();
              specialRewardsDM = new Dictionary<string, RewardSetDM>();
              for( int _i161 = 0; _i161 < _map160.Count; ++_i161)
              {
                string _key162;
                RewardSetDM _val163;
                _key162 = iprot.ReadString();
                _val163 = new RewardSetDM();
                _val163.Read(iprot);
                specialRewardsDM[_key162] = _val163;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 46:
          if (field.Type == TType.Map) {
            {
              TMap _map164 = iprot.ReadMapBegin();
              // Field 46 is the last RelicDM dictionary, tTreasureRelicDM. Its place after field
              // 45 in the switch has no effect on when it may arrive in the stream.
              tTreasureRelicDM = new Dictionary<string, RelicDM>();
              for( int _i165 = 0; _i165 < _map164.Count; ++_i165)
              {
                string _key166;
                RelicDM _val167;
                _key166 = iprot.ReadString();
                _val167 = new RelicDM();
                _val167.Read(iprot);
                tTreasureRelicDM[_key166] = _val167;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 47:
          if (field.Type == TType.Map) {
            {
              TMap _map168 = iprot.ReadMapBegin();
              // Field 47 fills storeRewardsDM. IDs 48 and 49 after it have no case and are skipped
              // if sent.
              storeRewardsDM = new Dictionary<string, RewardSetDM>();
              for( int _i169 = 0; _i169 < _map168.Count; ++_i169)
              {
                string _key170;
                RewardSetDM _val171;
                _key170 = iprot.ReadString();
                _val171 = new RewardSetDM();
                _val171.Read(iprot);
                storeRewardsDM[_key170] = _val171;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 50:
          if (field.Type == TType.Map) {
            {
              TMap _map172 = iprot.ReadMapBegin();
              // Field 50 fills interactiveElementsDM. ID 51 has no case, and the next handled ID
              // is 52.
              interactiveElementsDM = new Dictionary<string, InteractiveElementDM>();
              for( int _i173 = 0; _i173 < _map172.Count; ++_i173)
              {
                string _key174;
                InteractiveElementDM _val175;
                _key174 = iprot.ReadString();
                _val175 = new InteractiveElementDM();
                _val175.Read(iprot);
                interactiveElementsDM[_key174] = _val175;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 52:
          if (field.Type == TType.Map) {
            {
              TMap _map176 = iprot.ReadMapBegin();
              // StoreOfferDM is the value type for fields 52, 54, 60 to 65 and 205. Each of these
              // fields still gets its own dictionary.
              softCurrencyStoreDM = new Dictionary<string, StoreOfferDM>();
              for( int _i177 = 0; _i177 < _map176.Count; ++_i177)
              {
                string _key178;
                StoreOfferDM _val179;
                _key178 = iprot.ReadString();
                _val179 = new StoreOfferDM();
                _val179.Read(iprot);
                softCurrencyStoreDM[_key178] = _val179;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 53:
          if (field.Type == TType.Map) {
            {
              TMap _map180 = iprot.ReadMapBegin();
              // Field 53 stores GachaOfferDM values under heroStoreDM. That type differs from the
              // StoreOfferDM entries of its neighbours, fields 52 and 54, so the two kinds of
              // offer never share a dictionary.
              heroStoreDM = new Dictionary<string, GachaOfferDM>();
              for( int _i181 = 0; _i181 < _map180.Count; ++_i181)
              {
                string _key182;
                GachaOfferDM _val183;
                _key182 = iprot.ReadString();
                _val183 = new GachaOfferDM();
                _val183.Read(iprot);
                heroStoreDM[_key182] = _val183;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 54:
          if (field.Type == TType.Map) {
            {
              TMap _map184 = iprot.ReadMapBegin();
              energyStoreDM = new Dictionary<string, StoreOfferDM>();
              for( int _i185 = 0; _i185 < _map184.Count; ++_i185)
              {
                string _key186;
                StoreOfferDM _val187;
                _key186 = iprot.ReadString();
                _val187 = new StoreOfferDM();
                _val187.Read(iprot);
                energyStoreDM[_key186] = _val187;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 55:
          if (field.Type == TType.Map) {
            {
              TMap _map188 = iprot.ReadMapBegin();
              // Field 55 uses a third offer type, HardCurrencyOfferDM. Whichever of fields 52 to
              // 55 is missing from the stream keeps its earlier value.
              hardCurrencyStoreDM = new Dictionary<string, HardCurrencyOfferDM>();
              for( int _i189 = 0; _i189 < _map188.Count; ++_i189)
              {
                string _key190;
                HardCurrencyOfferDM _val191;
                _key190 = iprot.ReadString();
                _val191 = new HardCurrencyOfferDM();
                _val191.Read(iprot);
                hardCurrencyStoreDM[_key190] = _val191;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 60:
          if (field.Type == TType.Map) {
            {
              TMap _map192 = iprot.ReadMapBegin();
              // IDs 56 to 59 are not handled. Fields 60 to 65 fill six numbered dictionaries,
              // consumableStoreDM1 to consumableStoreDM6, all with StoreOfferDM values. The digit
              // in each name is the field ID minus 59; for example, field 62 goes to
              // consumableStoreDM3.
              consumableStoreDM1 = new Dictionary<string, StoreOfferDM>();
              for( int _i193 = 0; _i193 < _map192.Count; ++_i193)
              {
                string _key194;
                StoreOfferDM _val195;
                _key194 = iprot.ReadString();
                _val195 = new StoreOfferDM();
                _val195.Read(iprot);
                consumableStoreDM1[_key194] = _val195;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 61:
          if (field.Type == TType.Map) {
            {
              TMap _map196 = iprot.ReadMapBegin();
              consumableStoreDM2 = new Dictionary<string, StoreOfferDM>();
              for( int _i197 = 0; _i197 < _map196.Count; ++_i197)
              {
                string _key198;
                StoreOfferDM _val199;
                _key198 = iprot.ReadString();
                _val199 = new StoreOfferDM();
                _val199.Read(iprot);
                consumableStoreDM2[_key198] = _val199;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 62:
          if (field.Type == TType.Map) {
            {
              TMap _map200 = iprot.ReadMapBegin();
              consumableStoreDM3 = new Dictionary<string, StoreOfferDM>();
              for( int _i201 = 0; _i201 < _map200.Count; ++_i201)
              {
                string _key202;
                StoreOfferDM _val203;
                _key202 = iprot.ReadString();
                _val203 = new StoreOfferDM();
                _val203.Read(iprot);
                consumableStoreDM3[_key202] = _val203;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 63:
          if (field.Type == TType.Map) {
            {
              TMap _map204 = iprot.ReadMapBegin();
              consumableStoreDM4 = new Dictionary<string, StoreOfferDM>();
              for( int _i205 = 0; _i205 < _map204.Count; ++_i205)
              {
                string _key206;
                StoreOfferDM _val207;
                _key206 = iprot.ReadString();
                _val207 = new StoreOfferDM();
                _val207.Read(iprot);
                consumableStoreDM4[_key206] = _val207;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 64:
          if (field.Type == TType.Map) {
            {
              TMap _map208 = iprot.ReadMapBegin();
              consumableStoreDM5 = new Dictionary<string, StoreOfferDM>();
              for( int _i209 = 0; _i209 < _map208.Count; ++_i209)
              {
                string _key210;
                StoreOfferDM _val211;
                _key210 = iprot.ReadString();
                _val211 = new StoreOfferDM();
                _val211.Read(iprot);
                consumableStoreDM5[_key210] = _val211;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 65:
          if (field.Type == TType.Map) {
            {
              TMap _map212 = iprot.ReadMapBegin();
              // Field 65 is the last numbered consumable store. Sending only fields 60 and 65
              // replaces consumableStoreDM1 and consumableStoreDM6 and leaves the four in between
              // as they were.
              consumableStoreDM6 = new Dictionary<string, StoreOfferDM>();
              for( int _i213 = 0; _i213 < _map212.Count; ++_i213)
              {
                string _key214;
                StoreOfferDM _val215;
                _key214 = iprot.ReadString();
                _val215 = new StoreOfferDM();
                _val215.Read(iprot);
                consumableStoreDM6[_key214] = _val215;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 80:
          if (field.Type == TType.Map) {
            {
              TMap _map216 = iprot.ReadMapBegin();
              // IDs 66 to 79 are skipped if present. Fields 80 to 93 are all LocalizationDM
              // dictionaries split by topic. A key looked up in the wrong one is simply not found,
              // because no merged table is built here.
              localizationsDM = new Dictionary<string, LocalizationDM>();
              for( int _i217 = 0; _i217 < _map216.Count; ++_i217)
              {
                string _key218;
                LocalizationDM _val219;
                _key218 = iprot.ReadString();
                _val219 = new LocalizationDM();
                _val219.Read(iprot);
                localizationsDM[_key218] = _val219;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 81:
          if (field.Type == TType.Map) {
            {
              TMap _map220 = iprot.ReadMapBegin();
              heroLocalizationsDM = new Dictionary<string, LocalizationDM>();
              for( int _i221 = 0; _i221 < _map220.Count; ++_i221)
              {
                string _key222;
                LocalizationDM _val223;
                _key222 = iprot.ReadString();
                _val223 = new LocalizationDM();
                _val223.Read(iprot);
                heroLocalizationsDM[_key222] = _val223;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 82:
          if (field.Type == TType.Map) {
            {
              TMap _map224 = iprot.ReadMapBegin();
              // Field 82 stores explorationLocalizationDM. Its name is singular, unlike several of
              // its neighbours, so code must match each field name exactly.
              explorationLocalizationDM = new Dictionary<string, LocalizationDM>();
              for( int _i225 = 0; _i225 < _map224.Count; ++_i225)
              {
                string _key226;
                LocalizationDM _val227;
                _key226 = iprot.ReadString();
                _val227 = new LocalizationDM();
                _val227.Read(iprot);
                explorationLocalizationDM[_key226] = _val227;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 83:
          if (field.Type == TType.Map) {
            {
              TMap _map228 = iprot.ReadMapBegin();
              towerLocalizationDM = new Dictionary<string, LocalizationDM>();
              for( int _i229 = 0; _i229 < _map228.Count; ++_i229)
              {
                string _key230;
                LocalizationDM _val231;
                _key230 = iprot.ReadString();
                _val231 = new LocalizationDM();
                _val231.Read(iprot);
                towerLocalizationDM[_key230] = _val231;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 84:
          if (field.Type == TType.Map) {
            {
              TMap _map232 = iprot.ReadMapBegin();
              enemyLocalizationDM = new Dictionary<string, LocalizationDM>();
              for( int _i233 = 0; _i233 < _map232.Count; ++_i233)
              {
                string _key234;
                LocalizationDM _val235;
                _key234 = iprot.ReadString();
                _val235 = new LocalizationDM();
                _val235.Read(iprot);
                enemyLocalizationDM[_key234] = _val235;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 85:
          if (field.Type == TType.Map) {
            {
              TMap _map236 = iprot.ReadMapBegin();
              heroActiveSkillsLocalizationDM = new Dictionary<string, LocalizationDM>();
              for( int _i237 = 0; _i237 < _map236.Count; ++_i237)
              {
                string _key238;
                LocalizationDM _val239;
                _key238 = iprot.ReadString();
                _val239 = new LocalizationDM();
                _val239.Read(iprot);
                heroActiveSkillsLocalizationDM[_key238] = _val239;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 86:
          if (field.Type == TType.Map) {
            {
              TMap _map240 = iprot.ReadMapBegin();
              heroPassiveSkillsLocalizationDM = new Dictionary<string, LocalizationDM>();
              for( int _i241 = 0; _i241 < _map240.Count; ++_i241)
              {
                string _key242;
                LocalizationDM _val243;
                _key242 = iprot.ReadString();
                _val243 = new LocalizationDM();
                _val243.Read(iprot);
                heroPassiveSkillsLocalizationDM[_key242] = _val243;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 87:
          if (field.Type == TType.Map) {
            {
              TMap _map244 = iprot.ReadMapBegin();
              tutorialLocalizationsDM = new Dictionary<string, LocalizationDM>();
              for( int _i245 = 0; _i245 < _map244.Count; ++_i245)
              {
                string _key246;
                LocalizationDM _val247;
                _key246 = iprot.ReadString();
                _val247 = new LocalizationDM();
                _val247.Read(iprot);
                tutorialLocalizationsDM[_key246] = _val247;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 88:
          if (field.Type == TType.Map) {
            {
              TMap _map248 = iprot.ReadMapBegin();
              // Field 88 is kept apart from the tutorial strings of field 87. The same key may
              // carry different text in each, and neither overrides the other.
              postTutorialLocalizationsDM = new Dictionary<string, LocalizationDM>();
              for( int _i249 = 0; _i249 < _map248.Count; ++_i249)
              {
                string _key250;
                LocalizationDM _val251;
                _key250 = iprot.ReadString();
                _val251 = new LocalizationDM();
                _val251.Read(iprot);
                postTutorialLocalizationsDM[_key250] = _val251;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 89:
          if (field.Type == TType.Map) {
            {
              TMap _map252 = iprot.ReadMapBegin();
              achievementLocalizationsDM = new Dictionary<string, LocalizationDM>();
              for( int _i253 = 0; _i253 < _map252.Count; ++_i253)
              {
                string _key254;
                LocalizationDM _val255;
                _key254 = iprot.ReadString();
                _val255 = new LocalizationDM();
                _val255.Read(iprot);
                achievementLocalizationsDM[_key254] = _val255;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 90:
          if (field.Type == TType.Map) {
            {
              TMap _map256 = iprot.ReadMapBegin();
              retentionLocalizationsDM = new Dictionary<string, LocalizationDM>();
              for( int _i257 = 0; _i257 < _map256.Count; ++_i257)
              {
                string _key258;
                LocalizationDM _val259;
                _key258 = iprot.ReadString();
                _val259 = new LocalizationDM();
                _val259.Read(iprot);
                retentionLocalizationsDM[_key258] = _val259;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 91:
          if (field.Type == TType.Map) {
            {
              TMap _map260 = iprot.ReadMapBegin();
              storeLocalizationDM = new Dictionary<string, LocalizationDM>();
              for( int _i261 = 0; _i261 < _map260.Count; ++_i261)
              {
                string _key262;
                LocalizationDM _val263;
                _key262 = iprot.ReadString();
                _val263 = new LocalizationDM();
                _val263.Read(iprot);
                storeLocalizationDM[_key262] = _val263;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 92:
          if (field.Type == TType.Map) {
            {
              TMap _map264 = iprot.ReadMapBegin();
              // Field 92 holds relic localizations, which are separate from the RelicDM tables of
              // fields 30 to 46. Relic keys are not matched against them here.
              relicLocalizationsDM = new Dictionary<string, LocalizationDM>();
              for( int _i265 = 0; _i265 < _map264.Count; ++_i265)
              {
                string _key266;
                LocalizationDM _val267;
                _key266 = iprot.ReadString();
                _val267 = new LocalizationDM();
                _val267.Read(iprot);
                relicLocalizationsDM[_key266] = _val267;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 93:
          if (field.Type == TType.Map) {
            {
              TMap _map268 = iprot.ReadMapBegin();
              synergyLocalizationsDM = new Dictionary<string, LocalizationDM>();
              for( int _i269 = 0; _i269 < _map268.Count; ++_i269)
              {
                string _key270;
                LocalizationDM _val271;
                _key270 = iprot.ReadString();
                _val271 = new LocalizationDM();
                _val271.Read(iprot);
                synergyLocalizationsDM[_key270] = _val271;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 95:
          if (field.Type == TType.Map) {
            {
              TMap _map272 = iprot.ReadMapBegin();
              // ID 94 has no case and is skipped. Field 95 fills damageTypeSkillsDM, which is
              // separate from skillsDM under field 5.
              damageTypeSkillsDM = new Dictionary<string, DamageTypeSkillDM>();
              for( int _i273 = 0; _i273 < _map272.Count; ++_i273)
              {
                string _key274;
                DamageTypeSkillDM _val275;
                _key274 = iprot.ReadString();
                _val275 = new DamageTypeSkillDM();
                _val275.Read(iprot);
                damageTypeSkillsDM[_key274] = _val275;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 96:
          if (field.Type == TType.Map) {
            {
              TMap _map276 = iprot.ReadMapBegin();
              missionDifficultiesDM = new Dictionary<string, MissionDifficultyDM>();
              for( int _i277 = 0; _i277 < _map276.Count; ++_i277)
              {
                string _key278;
                MissionDifficultyDM _val279;
                _key278 = iprot.ReadString();
                _val279 = new MissionDifficultyDM();
                _val279.Read(iprot);
                missionDifficultiesDM[_key278] = _val279;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 97:
          if (field.Type == TType.Struct) {
            // Fields 97, 98 and 100 are single control or config structs. Like field 13, a struct
            // field that arrives twice is read twice, and only the second object remains.
            entitiesControlVarsDM = new EntitiesControlVarsDM();
            entitiesControlVarsDM.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 98:
          if (field.Type == TType.Struct) {
            // generalConfigDM is set only when field 98 arrives with wire type Struct. A
            // mismatched type leaves the earlier config in place.
            generalConfigDM = new GeneralConfigDM();
            generalConfigDM.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 99:
          if (field.Type == TType.Map) {
            {
              TMap _map280 = iprot.ReadMapBegin();
              // Field 99 is keyed by int, read with ReadI32, so any 32-bit value, negative ones
              // included, is accepted as a key. A lookup by the string form of a number will not
              // find it.
              assetBundlesDM = new Dictionary<int, AssetBundleDM>();
              for( int _i281 = 0; _i281 < _map280.Count; ++_i281)
              {
                int _key282;
                AssetBundleDM _val283;
                _key282 = iprot.ReadI32();
                _val283 = new AssetBundleDM();
                _val283.Read(iprot);
                assetBundlesDM[_key282] = _val283;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 100:
          if (field.Type == TType.Struct) {
            // Field 100 comes after the int-keyed map of field 99 and reads one
            // MissionsControlVarsDM. It follows the same replace-on-arrival rule as the other
            // struct fields.
            missionsControlVarsDM = new MissionsControlVarsDM();
            missionsControlVarsDM.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 101:
          if (field.Type == TType.Map) {
            {
              TMap _map284 = iprot.ReadMapBegin();
              // Fields 101 and 102 hold debris costs and debris entities in two dictionaries with
              // different value types. They are filled independently.
              debrisCostsDM = new Dictionary<string, DebrisCostsDM>();
              for( int _i285 = 0; _i285 < _map284.Count; ++_i285)
              {
                string _key286;
                DebrisCostsDM _val287;
                _key286 = iprot.ReadString();
                _val287 = new DebrisCostsDM();
                _val287.Read(iprot);
                debrisCostsDM[_key286] = _val287;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 102:
          if (field.Type == TType.Map) {
            {
              TMap _map288 = iprot.ReadMapBegin();
              debrisEntitiesDM = new Dictionary<string, DebrisEntityDM>();
              for( int _i289 = 0; _i289 < _map288.Count; ++_i289)
              {
                string _key290;
                DebrisEntityDM _val291;
                _key290 = iprot.ReadString();
                _val291 = new DebrisEntityDM();
                _val291.Read(iprot);
                debrisEntitiesDM[_key290] = _val291;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 103:
          if (field.Type == TType.Map) {
            {
              TMap _map292 = iprot.ReadMapBegin();
              promotionsDM = new Dictionary<string, PromotionDM>();
              for( int _i293 = 0; _i293 < _map292.Count; ++_i293)
              {
                string _key294;
                PromotionDM _val295;
                _key294 = iprot.ReadString();
                _val295 = new PromotionDM();
                _val295.Read(iprot);
                promotionsDM[_key294] = _val295;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 104:
          if (field.Type == TType.Map) {
            {
              TMap _map296 = iprot.ReadMapBegin();
              // Fields 104 and 105 keep hero synergies and planet synergies apart. Their localized
              // text lives separately under field 93.
              heroSynergyDM = new Dictionary<string, HeroSynergyDM>();
              for( int _i297 = 0; _i297 < _map296.Count; ++_i297)
              {
                string _key298;
                HeroSynergyDM _val299;
                _key298 = iprot.ReadString();
                _val299 = new HeroSynergyDM();
                _val299.Read(iprot);
                heroSynergyDM[_key298] = _val299;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 105:
          if (field.Type == TType.Map) {
            {
              TMap _map300 = iprot.ReadMapBegin();
              planetSynergyDM = new Dictionary<string, PlanetSynergyDM>();
              for( int _i301 = 0; _i301 < _map300.Count; ++_i301)
              {
                string _key302;
                PlanetSynergyDM _val303;
                _key302 = iprot.ReadString();
                _val303 = new PlanetSynergyDM();
                _val303.Read(iprot);
                planetSynergyDM[_key302] = _val303;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 106:
          if (field.Type == TType.Map) {
            {
              TMap _map304 = iprot.ReadMapBegin();
              // Field 106 is the one map keyed by float. Each key arrives as a double and is
              // narrowed to float, which rounds it: 0.1 as a double becomes 0.1f, and two doubles
              // that differ only beyond float precision, such as 0.1 and 0.10000000001, become the
              // same key, so the later entry overwrites the earlier one.
              missionLivesPointsMultipliersDM = new Dictionary<float, MissionLivesPointsMultipliersDM>();
              for( int _i305 = 0; _i305 < _map304.Count; ++_i305)
              {
                float _key306;
                MissionLivesPointsMultipliersDM _val307;
                // Lookups must use exactly the same float value. Casting the double 0.1 to float
                // gives 0.1f and matches, but a float computed another way, such as 0.3f - 0.2f,
                // may differ in its last bit and miss the entry.
                _key306 = (float)iprot.ReadDouble();
                _val307 = new MissionLivesPointsMultipliersDM();
                _val307.Read(iprot);
                missionLivesPointsMultipliersDM[_key306] = _val307;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 107:
          if (field.Type == TType.Map) {
            {
              TMap _map308 = iprot.ReadMapBegin();
              // Field 107 returns to string keys. Its PointsMultiplierDM values are kept apart
              // from the float-keyed multipliers of field 106.
              pointsMultipliersDM = new Dictionary<string, PointsMultiplierDM>();
              for( int _i309 = 0; _i309 < _map308.Count; ++_i309)
              {
                string _key310;
                PointsMultiplierDM _val311;
                _key310 = iprot.ReadString();
                _val311 = new PointsMultiplierDM();
                _val311.Read(iprot);
                pointsMultipliersDM[_key310] = _val311;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 110:
          if (field.Type == TType.Map) {
            {
              TMap _map312 = iprot.ReadMapBegin();
              // IDs 108 and 109 are not handled, and neither are IDs 111 to 117 that follow. Field
              // 110 fills passiveItemsDM.
              passiveItemsDM = new Dictionary<string, PassiveItemDM>();
              for( int _i313 = 0; _i313 < _map312.Count; ++_i313)
              {
                string _key314;
                PassiveItemDM _val315;
                _key314 = iprot.ReadString();
                _val315 = new PassiveItemDM();
                _val315.Read(iprot);
                passiveItemsDM[_key314] = _val315;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 118:
          if (field.Type == TType.Map) {
            {
              TMap _map316 = iprot.ReadMapBegin();
              // Values here are AchievementCategory structs, created and read the same way as the
              // DM-suffixed types elsewhere. The field itself is named achievementCategoryDM.
              achievementCategoryDM = new Dictionary<string, AchievementCategory>();
              for( int _i317 = 0; _i317 < _map316.Count; ++_i317)
              {
                string _key318;
                AchievementCategory _val319;
                _key318 = iprot.ReadString();
                _val319 = new AchievementCategory();
                _val319.Read(iprot);
                achievementCategoryDM[_key318] = _val319;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 119:
          if (field.Type == TType.Map) {
            {
              TMap _map320 = iprot.ReadMapBegin();
              rankPointsByTrophyDM = new Dictionary<TrophyType, RankPointsByTrophyDM>();
              for( int _i321 = 0; _i321 < _map320.Count; ++_i321)
              {
                TrophyType _key322;
                RankPointsByTrophyDM _val323;
                // Field 119 is keyed by TrophyType cast from ReadI32. As with RelicRarity under
                // field 16, the cast does no range check, so out-of-range values are stored as
                // they are.
                _key322 = (TrophyType)iprot.ReadI32();
                _val323 = new RankPointsByTrophyDM();
                _val323.Read(iprot);
                rankPointsByTrophyDM[_key322] = _val323;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 120:
          if (field.Type == TType.Map) {
            {
              TMap _map324 = iprot.ReadMapBegin();
              // Achievement reward sets under field 120 are a RewardSetDM table of their own. The
              // achievement definitions in fields 121 to 136 are not linked to them while reading.
              achievementsRewardsDM = new Dictionary<string, RewardSetDM>();
              for( int _i325 = 0; _i325 < _map324.Count; ++_i325)
              {
                string _key326;
                RewardSetDM _val327;
                _key326 = iprot.ReadString();
                _val327 = new RewardSetDM();
                _val327.Read(iprot);
                achievementsRewardsDM[_key326] = _val327;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 121:
          if (field.Type == TType.Map) {
            {
              TMap _map328 = iprot.ReadMapBegin();
              // Fields 121 to 136 each hold one kind of achievement, with its own dictionary and
              // value type. An achievement key that appears under two of them yields two
              // independent entries.
              killAchievementsDM = new Dictionary<string, KillAchievementDM>();
              for( int _i329 = 0; _i329 < _map328.Count; ++_i329)
              {
                string _key330;
                KillAchievementDM _val331;
                _key330 = iprot.ReadString();
                _val331 = new KillAchievementDM();
                _val331.Read(iprot);
                killAchievementsDM[_key330] = _val331;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 122:
          if (field.Type == TType.Map) {
            {
              TMap _map332 = iprot.ReadMapBegin();
              heroLevelAchievementsDM = new Dictionary<string, HeroLevelAchievementDM>();
              for( int _i333 = 0; _i333 < _map332.Count; ++_i333)
              {
                string _key334;
                HeroLevelAchievementDM _val335;
                _key334 = iprot.ReadString();
                _val335 = new HeroLevelAchievementDM();
                _val335.Read(iprot);
                heroLevelAchievementsDM[_key334] = _val335;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 123:
          if (field.Type == TType.Map) {
            {
              TMap _map336 = iprot.ReadMapBegin();
              heroEvolutionLevelAchievementsDM = new Dictionary<string, HeroEvolutionLevelAchievementDM>();
              for( int _i337 = 0; _i337 < _map336.Count; ++_i337)
              {
                string _key338;
                HeroEvolutionLevelAchievementDM _val339;
                _key338 = iprot.ReadString();
                _val339 = new HeroEvolutionLevelAchievementDM();
                _val339.Read(iprot);
                heroEvolutionLevelAchievementsDM[_key338] = _val339;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 124:
          if (field.Type == TType.Map) {
            {
              TMap _map340 = iprot.ReadMapBegin();
              towerLevelAchievementsDM = new Dictionary<string, TowerLevelAchievementDM>();
              for( int _i341 = 0; _i341 < _map340.Count; ++_i341)
              {
                string _key342;
                TowerLevelAchievementDM _val343;
                _key342 = iprot.ReadString();
                _val343 = new TowerLevelAchievementDM();
                _val343.Read(iprot);
                towerLevelAchievementsDM[_key342] = _val343;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 125:
          if (field.Type == TType.Map) {
            {
              TMap _map344 = iprot.ReadMapBegin();
              missionProgressAchievementsDM = new Dictionary<string, MissionProgressAchievementDM>();
              for( int _i345 = 0; _i345 < _map344.Count; ++_i345)
              {
                string _key346;
                MissionProgressAchievementDM _val347;
                _key346 = iprot.ReadString();
                _val347 = new MissionProgressAchievementDM();
                _val347.Read(iprot);
                missionProgressAchievementsDM[_key346] = _val347;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 126:
          if (field.Type == TType.Map) {
            {
              TMap _map348 = iprot.ReadMapBegin();
              differentMissionsAchievementsDM = new Dictionary<string, DifferentMissionsAchievementDM>();
              for( int _i349 = 0; _i349 < _map348.Count; ++_i349)
              {
                string _key350;
                DifferentMissionsAchievementDM _val351;
                _key350 = iprot.ReadString();
                _val351 = new DifferentMissionsAchievementDM();
                _val351.Read(iprot);
                differentMissionsAchievementsDM[_key350] = _val351;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 127:
          if (field.Type == TType.Map) {
            {
              TMap _map352 = iprot.ReadMapBegin();
              energyAchievementsDM = new Dictionary<string, EnergyAchievementDM>();
              for( int _i353 = 0; _i353 < _map352.Count; ++_i353)
              {
                string _key354;
                EnergyAchievementDM _val355;
                _key354 = iprot.ReadString();
                _val355 = new EnergyAchievementDM();
                _val355.Read(iprot);
                energyAchievementsDM[_key354] = _val355;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 128:
          if (field.Type == TType.Map) {
            {
              TMap _map356 = iprot.ReadMapBegin();
              loginAchievementsDM = new Dictionary<string, LoginAchievementDM>();
              for( int _i357 = 0; _i357 < _map356.Count; ++_i357)
              {
                string _key358;
                LoginAchievementDM _val359;
                _key358 = iprot.ReadString();
                _val359 = new LoginAchievementDM();
                _val359.Read(iprot);
                loginAchievementsDM[_key358] = _val359;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 129:
          if (field.Type == TType.Map) {
            {
              TMap _map360 = iprot.ReadMapBegin();
              softCurrencyAchievementsDM = new Dictionary<string, SoftCurrencyAchievementDM>();
              for( int _i361 = 0; _i361 < _map360.Count; ++_i361)
              {
                string _key362;
                SoftCurrencyAchievementDM _val363;
                _key362 = iprot.ReadString();
                _val363 = new SoftCurrencyAchievementDM();
                _val363.Read(iprot);
                softCurrencyAchievementsDM[_key362] = _val363;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 130:
          if (field.Type == TType.Map) {
            {
              TMap _map364 = iprot.ReadMapBegin();
              actionsAchievementsDM = new Dictionary<string, ActionsAchievementDM>();
              for( int _i365 = 0; _i365 < _map364.Count; ++_i365)
              {
                string _key366;
                ActionsAchievementDM _val367;
                _key366 = iprot.ReadString();
                _val367 = new ActionsAchievementDM();
                _val367.Read(iprot);
                actionsAchievementsDM[_key366] = _val367;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 131:
          if (field.Type == TType.Map) {
            {
              TMap _map368 = iprot.ReadMapBegin();
              usedItemsAchievementsDM = new Dictionary<string, UsedItemsAchievementDM>();
              for( int _i369 = 0; _i369 < _map368.Count; ++_i369)
              {
                string _key370;
                UsedItemsAchievementDM _val371;
                _key370 = iprot.ReadString();
                _val371 = new UsedItemsAchievementDM();
                _val371.Read(iprot);
                usedItemsAchievementsDM[_key370] = _val371;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 132:
          if (field.Type == TType.Map) {
            {
              TMap _map372 = iprot.ReadMapBegin();
              // Field 132 names its dictionary towerUpgradeAchievementDM, in the singular, unlike
              // most neighbours such as killAchievementsDM. The field name as written is what
              // callers must use.
              towerUpgradeAchievementDM = new Dictionary<string, TowerUpgradeAchievementDM>();
              for( int _i373 = 0; _i373 < _map372.Count; ++_i373)
              {
                string _key374;
                TowerUpgradeAchievementDM _val375;
                _key374 = iprot.ReadString();
                _val375 = new TowerUpgradeAchievementDM();
                _val375.Read(iprot);
                towerUpgradeAchievementDM[_key374] = _val375;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 133:
          if (field.Type == TType.Map) {
            {
              TMap _map376 = iprot.ReadMapBegin();
              towerPlacementAchievementDM = new Dictionary<string, TowerPlacementAchievementDM>();
              for( int _i377 = 0; _i377 < _map376.Count; ++_i377)
              {
                string _key378;
                TowerPlacementAchievementDM _val379;
                _key378 = iprot.ReadString();
                _val379 = new TowerPlacementAchievementDM();
                _val379.Read(iprot);
                towerPlacementAchievementDM[_key378] = _val379;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 134:
          if (field.Type == TType.Map) {
            {
              TMap _map380 = iprot.ReadMapBegin();
              usedBoostersAchievementsDM = new Dictionary<string, UsedBoostersAchievementDM>();
              for( int _i381 = 0; _i381 < _map380.Count; ++_i381)
              {
                string _key382;
                UsedBoostersAchievementDM _val383;
                _key382 = iprot.ReadString();
                _val383 = new UsedBoostersAchievementDM();
                _val383.Read(iprot);
                usedBoostersAchievementsDM[_key382] = _val383;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 135:
          if (field.Type == TType.Map) {
            {
              TMap _map384 = iprot.ReadMapBegin();
              // CompositeAchievementDM entries are stored like any other value here. Whatever
              // other achievements they refer to are not resolved or checked at read time.
              compositeAchievementsDM = new Dictionary<string, CompositeAchievementDM>();
              for( int _i385 = 0; _i385 < _map384.Count; ++_i385)
              {
                string _key386;
                CompositeAchievementDM _val387;
                _key386 = iprot.ReadString();
                _val387 = new CompositeAchievementDM();
                _val387.Read(iprot);
                compositeAchievementsDM[_key386] = _val387;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 136:
          if (field.Type == TType.Map) {
            {
              TMap _map388 = iprot.ReadMapBegin();
              playerRankAchievementDM = new Dictionary<string, PlayerRankAchievementDM>();
              for( int _i389 = 0; _i389 < _map388.Count; ++_i389)
              {
                string _key390;
                PlayerRankAchievementDM _val391;
                _key390 = iprot.ReadString();
                _val391 = new PlayerRankAchievementDM();
                _val391.Read(iprot);
                playerRankAchievementDM[_key390] = _val391;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 147:
          if (field.Type == TType.Map) {
            {
              TMap _map392 = iprot.ReadMapBegin();
              // IDs 137 to 146 have no case and are skipped. Field 147 fills
              // towersUnlockedByMissionDM by string key.
              towersUnlockedByMissionDM = new Dictionary<string, TowersUnlockedByMissionDM>();
              for( int _i393 = 0; _i393 < _map392.Count; ++_i393)
              {
                string _key394;
                TowersUnlockedByMissionDM _val395;
                _key394 = iprot.ReadString();
                _val395 = new TowersUnlockedByMissionDM();
                _val395.Read(iprot);
                towersUnlockedByMissionDM[_key394] = _val395;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 148:
          if (field.Type == TType.Map) {
            {
              TMap _map396 = iprot.ReadMapBegin();
              missionBalanceDM = new Dictionary<string, MissionBalanceDM>();
              for( int _i397 = 0; _i397 < _map396.Count; ++_i397)
              {
                string _key398;
                MissionBalanceDM _val399;
                _key398 = iprot.ReadString();
                _val399 = new MissionBalanceDM();
                _val399.Read(iprot);
                missionBalanceDM[_key398] = _val399;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 149:
          if (field.Type == TType.Map) {
            {
              TMap _map400 = iprot.ReadMapBegin();
              // Field 149 is keyed by int, like fields 99, 170, 229 and 233. Its keys come
              // straight from ReadI32 with no range applied.
              retentionMessageDM = new Dictionary<int, RetentionMessageDM>();
              for( int _i401 = 0; _i401 < _map400.Count; ++_i401)
              {
                int _key402;
                RetentionMessageDM _val403;
                _key402 = iprot.ReadI32();
                _val403 = new RetentionMessageDM();
                _val403.Read(iprot);
                retentionMessageDM[_key402] = _val403;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 150:
          if (field.Type == TType.Map) {
            {
              TMap _map404 = iprot.ReadMapBegin();
              retentionRewardsDM = new Dictionary<string, RewardSetDM>();
              for( int _i405 = 0; _i405 < _map404.Count; ++_i405)
              {
                string _key406;
                RewardSetDM _val407;
                _key406 = iprot.ReadString();
                _val407 = new RewardSetDM();
                _val407.Read(iprot);
                retentionRewardsDM[_key406] = _val407;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 151:
          if (field.Type == TType.Map) {
            {
              TMap _map408 = iprot.ReadMapBegin();
              // Field 151 fills ascPacksDM by string key with AscPackDM values. IDs 152 to 159
              // after it have no case.
              ascPacksDM = new Dictionary<string, AscPackDM>();
              for( int _i409 = 0; _i409 < _map408.Count; ++_i409)
              {
                string _key410;
                AscPackDM _val411;
                _key410 = iprot.ReadString();
                _val411 = new AscPackDM();
                _val411.Read(iprot);
                ascPacksDM[_key410] = _val411;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 160:
          if (field.Type == TType.Map) {
            {
              TMap _map412 = iprot.ReadMapBegin();
              // Field 160 is another LocalizationDM dictionary, outside the block of fields 80 to
              // 93. Its strings stay separate from tutorialLocalizationsDM under field 87.
              dynamicTutorialLocalizationsDM = new Dictionary<string, LocalizationDM>();
              for( int _i413 = 0; _i413 < _map412.Count; ++_i413)
              {
                string _key414;
                LocalizationDM _val415;
                _key414 = iprot.ReadString();
                _val415 = new LocalizationDM();
                _val415.Read(iprot);
                dynamicTutorialLocalizationsDM[_key414] = _val415;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 161:
          if (field.Type == TType.Map) {
            {
              TMap _map416 = iprot.ReadMapBegin();
              dynamicTutorialsDM = new Dictionary<string, DynamicTutorialsDM>();
              for( int _i417 = 0; _i417 < _map416.Count; ++_i417)
              {
                string _key418;
                DynamicTutorialsDM _val419;
                _key418 = iprot.ReadString();
                _val419 = new DynamicTutorialsDM();
                _val419.Read(iprot);
                dynamicTutorialsDM[_key418] = _val419;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 162:
          if (field.Type == TType.Map) {
            {
              TMap _map420 = iprot.ReadMapBegin();
              // Fields 162, 163 and 165 hold sound data in three dictionaries with different value
              // types: SoundAssetDM, AttackSoundDM and GeneralSoundDM. Field 164, an offer table,
              // sits between them in ID order only.
              soundAssetsDM = new Dictionary<string, SoundAssetDM>();
              for( int _i421 = 0; _i421 < _map420.Count; ++_i421)
              {
                string _key422;
                SoundAssetDM _val423;
                _key422 = iprot.ReadString();
                _val423 = new SoundAssetDM();
                _val423.Read(iprot);
                soundAssetsDM[_key422] = _val423;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 163:
          if (field.Type == TType.Map) {
            {
              TMap _map424 = iprot.ReadMapBegin();
              attackSoundsDM = new Dictionary<string, AttackSoundDM>();
              for( int _i425 = 0; _i425 < _map424.Count; ++_i425)
              {
                string _key426;
                AttackSoundDM _val427;
                _key426 = iprot.ReadString();
                _val427 = new AttackSoundDM();
                _val427.Read(iprot);
                attackSoundsDM[_key426] = _val427;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 164:
          if (field.Type == TType.Map) {
            {
              TMap _map428 = iprot.ReadMapBegin();
              // Field 164 stores FTUPStoreOfferDM, a value type distinct from the StoreOfferDM
              // tables, under ftupStoreDM.
              ftupStoreDM = new Dictionary<string, FTUPStoreOfferDM>();
              for( int _i429 = 0; _i429 < _map428.Count; ++_i429)
              {
                string _key430;
                FTUPStoreOfferDM _val431;
                _key430 = iprot.ReadString();
                _val431 = new FTUPStoreOfferDM();
                _val431.Read(iprot);
                ftupStoreDM[_key430] = _val431;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 165:
          if (field.Type == TType.Map) {
            {
              TMap _map432 = iprot.ReadMapBegin();
              generalSoundsDM = new Dictionary<string, GeneralSoundDM>();
              for( int _i433 = 0; _i433 < _map432.Count; ++_i433)
              {
                string _key434;
                GeneralSoundDM _val435;
                _key434 = iprot.ReadString();
                _val435 = new GeneralSoundDM();
                _val435.Read(iprot);
                generalSoundsDM[_key434] = _val435;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 166:
          if (field.Type == TType.Map) {
            {
              TMap _map436 = iprot.ReadMapBegin();
              softCurrencyBaseRewardsDM = new Dictionary<string, SoftCurrencyBaseRewardDM>();
              for( int _i437 = 0; _i437 < _map436.Count; ++_i437)
              {
                string _key438;
                SoftCurrencyBaseRewardDM _val439;
                _key438 = iprot.ReadString();
                _val439 = new SoftCurrencyBaseRewardDM();
                _val439.Read(iprot);
                softCurrencyBaseRewardsDM[_key438] = _val439;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 167:
          if (field.Type == TType.Map) {
            {
              TMap _map440 = iprot.ReadMapBegin();
              rouletteRewardsDM = new Dictionary<string, RouletteRewardDM>();
              for( int _i441 = 0; _i441 < _map440.Count; ++_i441)
              {
                string _key442;
                RouletteRewardDM _val443;
                _key442 = iprot.ReadString();
                _val443 = new RouletteRewardDM();
                _val443.Read(iprot);
                rouletteRewardsDM[_key442] = _val443;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 168:
          if (field.Type == TType.Map) {
            {
              TMap _map444 = iprot.ReadMapBegin();
              // Field 168 fills promoCodesDM with string keys. Keys are compared with the
              // dictionary's default comparer, so lookups are case-sensitive.
              promoCodesDM = new Dictionary<string, PromoCodeDM>();
              for( int _i445 = 0; _i445 < _map444.Count; ++_i445)
              {
                string _key446;
                PromoCodeDM _val447;
                _key446 = iprot.ReadString();
                _val447 = new PromoCodeDM();
                _val447.Read(iprot);
                promoCodesDM[_key446] = _val447;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 170:
          if (field.Type == TType.Map) {
            {
              TMap _map448 = iprot.ReadMapBegin();
              // ID 169 has no case. Field 170 keys FTUPMessageDM by int read with ReadI32, the
              // same pattern as field 149.
              ftupMessagesDM = new Dictionary<int, FTUPMessageDM>();
              for( int _i449 = 0; _i449 < _map448.Count; ++_i449)
              {
                int _key450;
                FTUPMessageDM _val451;
                _key450 = iprot.ReadI32();
                _val451 = new FTUPMessageDM();
                _val451.Read(iprot);
                ftupMessagesDM[_key450] = _val451;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 171:
          if (field.Type == TType.Map) {
            {
              TMap _map452 = iprot.ReadMapBegin();
              gachaSetsDM = new Dictionary<string, GachaSetDM>();
              for( int _i453 = 0; _i453 < _map452.Count; ++_i453)
              {
                string _key454;
                GachaSetDM _val455;
                _key454 = iprot.ReadString();
                _val455 = new GachaSetDM();
                _val455.Read(iprot);
                gachaSetsDM[_key454] = _val455;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 172:
          if (field.Type == TType.Map) {
            {
              TMap _map456 = iprot.ReadMapBegin();
              // Field 172 is the last RewardSetDM table before the event block. IDs 173 to 199
              // have no case and are skipped if sent.
              gachaRewardsDM = new Dictionary<string, RewardSetDM>();
              for( int _i457 = 0; _i457 < _map456.Count; ++_i457)
              {
                string _key458;
                RewardSetDM _val459;
                _key458 = iprot.ReadString();
                _val459 = new RewardSetDM();
                _val459.Read(iprot);
                gachaRewardsDM[_key458] = _val459;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 200:
          if (field.Type == TType.Map) {
            {
              TMap _map460 = iprot.ReadMapBegin();
              // SWTDEventDM is read here into eventsDM and again under field 238 into
              // arenaEventsDM. The two dictionaries are separate, so an event key present in both
              // gives two objects.
              eventsDM = new Dictionary<string, SWTDEventDM>();
              for( int _i461 = 0; _i461 < _map460.Count; ++_i461)
              {
                string _key462;
                SWTDEventDM _val463;
                _key462 = iprot.ReadString();
                _val463 = new SWTDEventDM();
                _val463.Read(iprot);
                eventsDM[_key462] = _val463;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 201:
          if (field.Type == TType.Map) {
            {
              TMap _map464 = iprot.ReadMapBegin();
              boardsDM = new Dictionary<string, BoardDM>();
              for( int _i465 = 0; _i465 < _map464.Count; ++_i465)
              {
                string _key466;
                BoardDM _val467;
                _key466 = iprot.ReadString();
                _val467 = new BoardDM();
                _val467.Read(iprot);
                boardsDM[_key466] = _val467;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 202:
          if (field.Type == TType.Map) {
            {
              TMap _map468 = iprot.ReadMapBegin();
              challengesDM = new Dictionary<string, ChallengeDM>();
              for( int _i469 = 0; _i469 < _map468.Count; ++_i469)
              {
                string _key470;
                ChallengeDM _val471;
                _key470 = iprot.ReadString();
                _val471 = new ChallengeDM();
                _val471.Read(iprot);
                challengesDM[_key470] = _val471;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 203:
          if (field.Type == TType.Map) {
            {
              TMap _map472 = iprot.ReadMapBegin();
              // AssetScreenDM is the value type for field 203 and for field 218, generalAssetsDM.
              // Field 256 uses the distinct type AssetScreen2DM.
              eventScreensDM = new Dictionary<string, AssetScreenDM>();
              for( int _i473 = 0; _i473 < _map472.Count; ++_i473)
              {
                string _key474;
                AssetScreenDM _val475;
                _key474 = iprot.ReadString();
                _val475 = new AssetScreenDM();
                _val475.Read(iprot);
                eventScreensDM[_key474] = _val475;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 205:
          if (field.Type == TType.Map) {
            {
              TMap _map476 = iprot.ReadMapBegin();
              // ID 204 has no case. Field 205 fills eventCurrencyStoreDM with StoreOfferDM values,
              // the same shape as the stores under fields 52 and 54.
              eventCurrencyStoreDM = new Dictionary<string, StoreOfferDM>();
              for( int _i477 = 0; _i477 < _map476.Count; ++_i477)
              {
                string _key478;
                StoreOfferDM _val479;
                _key478 = iprot.ReadString();
                _val479 = new StoreOfferDM();
                _val479.Read(iprot);
                eventCurrencyStoreDM[_key478] = _val479;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 206:
          if (field.Type == TType.Map) {
            {
              TMap _map480 = iprot.ReadMapBegin();
              // Fields 206 to 211 each hold one challenge type with its own value type. The Map
              // type check cannot tell these fields apart, so only the ID decides which struct
              // Read is used for the values.
              lockedTowerSpotsChallengeTypesDM = new Dictionary<string, LockedTowerSpotsChallengeTypeDM>();
              for( int _i481 = 0; _i481 < _map480.Count; ++_i481)
              {
                string _key482;
                LockedTowerSpotsChallengeTypeDM _val483;
                _key482 = iprot.ReadString();
                _val483 = new LockedTowerSpotsChallengeTypeDM();
                _val483.Read(iprot);
                lockedTowerSpotsChallengeTypesDM[_key482] = _val483;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 207:
          if (field.Type == TType.Map) {
            {
              TMap _map484 = iprot.ReadMapBegin();
              initialScrapsChallengeTypesDM = new Dictionary<string, InitialScrapsChallengeTypeDM>();
              for( int _i485 = 0; _i485 < _map484.Count; ++_i485)
              {
                string _key486;
                InitialScrapsChallengeTypeDM _val487;
                _key486 = iprot.ReadString();
                _val487 = new InitialScrapsChallengeTypeDM();
                _val487.Read(iprot);
                initialScrapsChallengeTypesDM[_key486] = _val487;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 208:
          if (field.Type == TType.Map) {
            {
              TMap _map488 = iprot.ReadMapBegin();
              allowedTowersChallengeTypesDM = new Dictionary<string, AllowedTowersChallengeTypeDM>();
              for( int _i489 = 0; _i489 < _map488.Count; ++_i489)
              {
                string _key490;
                AllowedTowersChallengeTypeDM _val491;
                _key490 = iprot.ReadString();
                _val491 = new AllowedTowersChallengeTypeDM();
                _val491.Read(iprot);
                allowedTowersChallengeTypesDM[_key490] = _val491;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 209:
          if (field.Type == TType.Map) {
            {
              TMap _map492 = iprot.ReadMapBegin();
              defensePointsChallengeTypesDM = new Dictionary<string, DefensePointsChallengeTypeDM>();
              for( int _i493 = 0; _i493 < _map492.Count; ++_i493)
              {
                string _key494;
                DefensePointsChallengeTypeDM _val495;
                _key494 = iprot.ReadString();
                _val495 = new DefensePointsChallengeTypeDM();
                _val495.Read(iprot);
                defensePointsChallengeTypesDM[_key494] = _val495;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 210:
          if (field.Type == TType.Map) {
            {
              TMap _map496 = iprot.ReadMapBegin();
              noHeroesChallengeTypesDM = new Dictionary<string, NoHeroesChallengeTypeDM>();
              for( int _i497 = 0; _i497 < _map496.Count; ++_i497)
              {
                string _key498;
                NoHeroesChallengeTypeDM _val499;
                _key498 = iprot.ReadString();
                _val499 = new NoHeroesChallengeTypeDM();
                _val499.Read(iprot);
                noHeroesChallengeTypesDM[_key498] = _val499;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 211:
          if (field.Type == TType.Map) {
            {
              TMap _map500 = iprot.ReadMapBegin();
              noConsumablesChallengeTypesDM = new Dictionary<string, NoConsumablesChallengeTypeDM>();
              for( int _i501 = 0; _i501 < _map500.Count; ++_i501)
              {
                string _key502;
                NoConsumablesChallengeTypeDM _val503;
                _key502 = iprot.ReadString();
                _val503 = new NoConsumablesChallengeTypeDM();
                _val503.Read(iprot);
                noConsumablesChallengeTypesDM[_key502] = _val503;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 212:
          if (field.Type == TType.Map) {
            {
              TMap _map504 = iprot.ReadMapBegin();
              // EventDayDM values appear here under field 212 and again under field 239 for arena
              // event days. The two dictionaries are filled independently.
              eventDaysDM = new Dictionary<string, EventDayDM>();
              for( int _i505 = 0; _i505 < _map504.Count; ++_i505)
              {
                string _key506;
                EventDayDM _val507;
                _key506 = iprot.ReadString();
                _val507 = new EventDayDM();
                _val507.Read(iprot);
                eventDaysDM[_key506] = _val507;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 213:
          if (field.Type == TType.Struct) {
            // Field 213 reads a single EventSpecialWaveDM into a field whose name,
            // eventSpecialWavesDM, is plural; there is still only one struct per read.
            eventSpecialWavesDM = new EventSpecialWaveDM();
            eventSpecialWavesDM.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 214:
          if (field.Type == TType.Struct) {
            // Field 214 is a single EventControlVarsDM, replaced whole when the field arrives. ID
            // 215 has no case.
            eventControlVarsDM = new EventControlVarsDM();
            eventControlVarsDM.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 216:
          if (field.Type == TType.Map) {
            {
              TMap _map508 = iprot.ReadMapBegin();
              eventRewardSetDM = new Dictionary<string, RewardSetDM>();
              for( int _i509 = 0; _i509 < _map508.Count; ++_i509)
              {
                string _key510;
                RewardSetDM _val511;
                _key510 = iprot.ReadString();
                _val511 = new RewardSetDM();
                _val511.Read(iprot);
                eventRewardSetDM[_key510] = _val511;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 217:
          if (field.Type == TType.Struct) {
            // Field 217 reads one RewardsGeneralConfigDM. It does not affect how the RewardSetDM
            // dictionaries are read.
            rewardsGeneralConfigDM = new RewardsGeneralConfigDM();
            rewardsGeneralConfigDM.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 218:
          if (field.Type == TType.Map) {
            {
              TMap _map512 = iprot.ReadMapBegin();
              generalAssetsDM = new Dictionary<string, AssetScreenDM>();
              for( int _i513 = 0; _i513 < _map512.Count; ++_i513)
              {
                string _key514;
                AssetScreenDM _val515;
                _key514 = iprot.ReadString();
                _val515 = new AssetScreenDM();
                _val515.Read(iprot);
                generalAssetsDM[_key514] = _val515;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 219:
          if (field.Type == TType.Map) {
            {
              TMap _map516 = iprot.ReadMapBegin();
              // Field 219 fills preBuiltEntitiesDM. ID 220 has no case, and the next handled ID is
              // 221.
              preBuiltEntitiesDM = new Dictionary<string, PreBuiltEntityDM>();
              for( int _i517 = 0; _i517 < _map516.Count; ++_i517)
              {
                string _key518;
                PreBuiltEntityDM _val519;
                _key518 = iprot.ReadString();
                _val519 = new PreBuiltEntityDM();
                _val519.Read(iprot);
                preBuiltEntitiesDM[_key518] = _val519;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 221:
          if (field.Type == TType.Map) {
            {
              TMap _map520 = iprot.ReadMapBegin();
              planetaryStarsAchievementDM = new Dictionary<string, PlanetaryStarsAchievementDM>();
              for( int _i521 = 0; _i521 < _map520.Count; ++_i521)
              {
                string _key522;
                PlanetaryStarsAchievementDM _val523;
                _key522 = iprot.ReadString();
                _val523 = new PlanetaryStarsAchievementDM();
                _val523.Read(iprot);
                planetaryStarsAchievementDM[_key522] = _val523;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 222:
          if (field.Type == TType.Map) {
            {
              TMap _map524 = iprot.ReadMapBegin();
              // HowToPlayEventPageDM values are read here for field 222 and again for field 254
              // into arenaHowToPlayEventPagesDM.
              howToPlayEventPagesDM = new Dictionary<string, HowToPlayEventPageDM>();
              for( int _i525 = 0; _i525 < _map524.Count; ++_i525)
              {
                string _key526;
                HowToPlayEventPageDM _val527;
                _key526 = iprot.ReadString();
                _val527 = new HowToPlayEventPageDM();
                _val527.Read(iprot);
                howToPlayEventPagesDM[_key526] = _val527;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 223:
          if (field.Type == TType.Map) {
            {
              TMap _map528 = iprot.ReadMapBegin();
              howToPlayLocalizationsDM = new Dictionary<string, LocalizationDM>();
              for( int _i529 = 0; _i529 < _map528.Count; ++_i529)
              {
                string _key530;
                LocalizationDM _val531;
                _key530 = iprot.ReadString();
                _val531 = new LocalizationDM();
                _val531.Read(iprot);
                howToPlayLocalizationsDM[_key530] = _val531;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 224:
          if (field.Type == TType.Map) {
            {
              TMap _map532 = iprot.ReadMapBegin();
              // EventPointsRewardDM is shared by field 224 and field 259, arenaPointsRewardDM.
              // Each field fills its own dictionary.
              eventPointsRewardDM = new Dictionary<string, EventPointsRewardDM>();
              for( int _i533 = 0; _i533 < _map532.Count; ++_i533)
              {
                string _key534;
                EventPointsRewardDM _val535;
                _key534 = iprot.ReadString();
                _val535 = new EventPointsRewardDM();
                _val535.Read(iprot);
                eventPointsRewardDM[_key534] = _val535;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 225:
          if (field.Type == TType.Map) {
            {
              TMap _map536 = iprot.ReadMapBegin();
              // EventDayBracketRewardsDM is the value type here and for field 260,
              // arenaDayBracketRewardsDM.
              eventDayBracketRewardsDM = new Dictionary<string, EventDayBracketRewardsDM>();
              for( int _i537 = 0; _i537 < _map536.Count; ++_i537)
              {
                string _key538;
                EventDayBracketRewardsDM _val539;
                _key538 = iprot.ReadString();
                _val539 = new EventDayBracketRewardsDM();
                _val539.Read(iprot);
                eventDayBracketRewardsDM[_key538] = _val539;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 226:
          if (field.Type == TType.Map) {
            {
              TMap _map540 = iprot.ReadMapBegin();
              // HowToPlayFirstTimeHelpPageDM serves field 226 and field 255. Replacing one of
              // these dictionaries never touches the other.
              howToPlayFirstTimeHelpPagesDM = new Dictionary<string, HowToPlayFirstTimeHelpPageDM>();
              for( int _i541 = 0; _i541 < _map540.Count; ++_i541)
              {
                string _key542;
                HowToPlayFirstTimeHelpPageDM _val543;
                _key542 = iprot.ReadString();
                _val543 = new HowToPlayFirstTimeHelpPageDM();
                _val543.Read(iprot);
                howToPlayFirstTimeHelpPagesDM[_key542] = _val543;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 227:
          if (field.Type == TType.Map) {
            {
              TMap _map544 = iprot.ReadMapBegin();
              eventUILocalizationsDM = new Dictionary<string, LocalizationDM>();
              for( int _i545 = 0; _i545 < _map544.Count; ++_i545)
              {
                string _key546;
                LocalizationDM _val547;
                _key546 = iprot.ReadString();
                _val547 = new LocalizationDM();
                _val547.Read(iprot);
                eventUILocalizationsDM[_key546] = _val547;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 228:
          if (field.Type == TType.Map) {
            {
              TMap _map548 = iprot.ReadMapBegin();
              eventRouletteRewardSetsDM = new Dictionary<string, RewardSetDM>();
              for( int _i549 = 0; _i549 < _map548.Count; ++_i549)
              {
                string _key550;
                RewardSetDM _val551;
                _key550 = iprot.ReadString();
                _val551 = new RewardSetDM();
                _val551.Read(iprot);
                eventRouletteRewardSetsDM[_key550] = _val551;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 229:
          if (field.Type == TType.Map) {
            {
              TMap _map552 = iprot.ReadMapBegin();
              // Field 229 is keyed by int from ReadI32. A stream that sends difficulty 2 twice
              // keeps only the second EventPointsDifficultyMultiplierDM for key 2.
              eventPointsDifficultyMultipliersDM = new Dictionary<int, EventPointsDifficultyMultiplierDM>();
              for( int _i553 = 0; _i553 < _map552.Count; ++_i553)
              {
                int _key554;
                EventPointsDifficultyMultiplierDM _val555;
                _key554 = iprot.ReadI32();
                _val555 = new EventPointsDifficultyMultiplierDM();
                _val555.Read(iprot);
                eventPointsDifficultyMultipliersDM[_key554] = _val555;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 230:
          if (field.Type == TType.Map) {
            {
              TMap _map556 = iprot.ReadMapBegin();
              // Fields 230 and 231 are both keyed by Bracket, cast from ReadI32 with no range
              // check. The same bracket value can appear in each, giving it one BracketPromotionDM
              // and one EventGroupMakingDM.
              bracketPromotionsDM = new Dictionary<Bracket, BracketPromotionDM>();
              for( int _i557 = 0; _i557 < _map556.Count; ++_i557)
              {
                Bracket _key558;
                BracketPromotionDM _val559;
                _key558 = (Bracket)iprot.ReadI32();
                _val559 = new BracketPromotionDM();
                _val559.Read(iprot);
                bracketPromotionsDM[_key558] = _val559;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 231:
          if (field.Type == TType.Map) {
            {
              TMap _map560 = iprot.ReadMapBegin();
              eventGroupMakingDM = new Dictionary<Bracket, EventGroupMakingDM>();
              for( int _i561 = 0; _i561 < _map560.Count; ++_i561)
              {
                Bracket _key562;
                EventGroupMakingDM _val563;
                _key562 = (Bracket)iprot.ReadI32();
                _val563 = new EventGroupMakingDM();
                _val563.Read(iprot);
                eventGroupMakingDM[_key562] = _val563;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 232:
          if (field.Type == TType.Map) {
            {
              TMap _map564 = iprot.ReadMapBegin();
              arenasDM = new Dictionary<string, ArenaDM>();
              for( int _i565 = 0; _i565 < _map564.Count; ++_i565)
              {
                string _key566;
                ArenaDM _val567;
                _key566 = iprot.ReadString();
                _val567 = new ArenaDM();
                _val567.Read(iprot);
                arenasDM[_key566] = _val567;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 233:
          if (field.Type == TType.Map) {
            {
              TMap _map568 = iprot.ReadMapBegin();
              // Field 233 is the last int-keyed map. IDs 234 to 237 after it have no case and are
              // skipped.
              eliteEPMultiplierDM = new Dictionary<int, EliteEPMultiplierDM>();
              for( int _i569 = 0; _i569 < _map568.Count; ++_i569)
              {
                int _key570;
                EliteEPMultiplierDM _val571;
                _key570 = iprot.ReadI32();
                _val571 = new EliteEPMultiplierDM();
                _val571.Read(iprot);
                eliteEPMultiplierDM[_key570] = _val571;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 238:
          if (field.Type == TType.Map) {
            {
              TMap _map572 = iprot.ReadMapBegin();
              // Field 238 starts the arena block, which runs through field 265. Arena events reuse
              // the SWTDEventDM type from field 200.
              arenaEventsDM = new Dictionary<string, SWTDEventDM>();
              for( int _i573 = 0; _i573 < _map572.Count; ++_i573)
              {
                string _key574;
                SWTDEventDM _val575;
                _key574 = iprot.ReadString();
                _val575 = new SWTDEventDM();
                _val575.Read(iprot);
                arenaEventsDM[_key574] = _val575;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 239:
          if (field.Type == TType.Map) {
            {
              TMap _map576 = iprot.ReadMapBegin();
              arenaEventDaysDM = new Dictionary<string, EventDayDM>();
              for( int _i577 = 0; _i577 < _map576.Count; ++_i577)
              {
                string _key578;
                EventDayDM _val579;
                _key578 = iprot.ReadString();
                _val579 = new EventDayDM();
                _val579.Read(iprot);
                arenaEventDaysDM[_key578] = _val579;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 240:
          if (field.Type == TType.Struct) {
            // Field 240 reads a single ArenaControlVarsDM. It is separate from eventControlVarsDM
            // under field 214, and each is replaced only by its own ID.
            arenaControlVarsDM = new ArenaControlVarsDM();
            arenaControlVarsDM.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 241:
          if (field.Type == TType.Map) {
            {
              TMap _map580 = iprot.ReadMapBegin();
              // Field 241 fills towerSetupsDM by string key. No tower key is checked against
              // towersDM under field 3.
              towerSetupsDM = new Dictionary<string, TowerSetupDM>();
              for( int _i581 = 0; _i581 < _map580.Count; ++_i581)
              {
                string _key582;
                TowerSetupDM _val583;
                _key582 = iprot.ReadString();
                _val583 = new TowerSetupDM();
                _val583.Read(iprot);
                towerSetupsDM[_key582] = _val583;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 242:
          if (field.Type == TType.Map) {
            {
              TMap _map584 = iprot.ReadMapBegin();
              arenaEnemyEventPointsDM = new Dictionary<string, ArenaEnemyEventPointsDM>();
              for( int _i585 = 0; _i585 < _map584.Count; ++_i585)
              {
                string _key586;
                ArenaEnemyEventPointsDM _val587;
                _key586 = iprot.ReadString();
                _val587 = new ArenaEnemyEventPointsDM();
                _val587.Read(iprot);
                arenaEnemyEventPointsDM[_key586] = _val587;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 243:
          if (field.Type == TType.Map) {
            {
              TMap _map588 = iprot.ReadMapBegin();
              eventPointsBoostDM = new Dictionary<string, EventPointsBoostDM>();
              for( int _i589 = 0; _i589 < _map588.Count; ++_i589)
              {
                string _key590;
                EventPointsBoostDM _val591;
                _key590 = iprot.ReadString();
                _val591 = new EventPointsBoostDM();
                _val591.Read(iprot);
                eventPointsBoostDM[_key590] = _val591;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 244:
          if (field.Type == TType.Map) {
            {
              TMap _map592 = iprot.ReadMapBegin();
              arenaTop100RewardsDM = new Dictionary<string, ArenaTop100RewardDM>();
              for( int _i593 = 0; _i593 < _map592.Count; ++_i593)
              {
                string _key594;
                ArenaTop100RewardDM _val595;
                _key594 = iprot.ReadString();
                _val595 = new ArenaTop100RewardDM();
                _val595.Read(iprot);
                arenaTop100RewardsDM[_key594] = _val595;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 245:
          if (field.Type == TType.Map) {
            {
              TMap _map596 = iprot.ReadMapBegin();
              arenaWaveConfigsDM = new Dictionary<string, ArenaWaveDM>();
              for( int _i597 = 0; _i597 < _map596.Count; ++_i597)
              {
                string _key598;
                ArenaWaveDM _val599;
                _key598 = iprot.ReadString();
                _val599 = new ArenaWaveDM();
                _val599.Read(iprot);
                arenaWaveConfigsDM[_key598] = _val599;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 246:
          if (field.Type == TType.Map) {
            {
              TMap _map600 = iprot.ReadMapBegin();
              arenaEnemyGroupsDM = new Dictionary<string, ArenaEnemyGroupDM>();
              for( int _i601 = 0; _i601 < _map600.Count; ++_i601)
              {
                string _key602;
                ArenaEnemyGroupDM _val603;
                _key602 = iprot.ReadString();
                _val603 = new ArenaEnemyGroupDM();
                _val603.Read(iprot);
                arenaEnemyGroupsDM[_key602] = _val603;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 247:
          if (field.Type == TType.Map) {
            {
              TMap _map604 = iprot.ReadMapBegin();
              // Arena enemy groups under field 246 and their modifiers under field 247 are
              // separate dictionaries, and no modifier is applied to a group while reading.
              arenaEnemyGroupModifiersDM = new Dictionary<string, ArenaEnemyGroupModifierDM>();
              for( int _i605 = 0; _i605 < _map604.Count; ++_i605)
              {
                string _key606;
                ArenaEnemyGroupModifierDM _val607;
                _key606 = iprot.ReadString();
                _val607 = new ArenaEnemyGroupModifierDM();
                _val607.Read(iprot);
                arenaEnemyGroupModifiersDM[_key606] = _val607;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 248:
          if (field.Type == TType.Map) {
            {
              TMap _map608 = iprot.ReadMapBegin();
              arenaEnemyFrenzyPointsDM = new Dictionary<string, ArenaEnemyFrenzyPointsDM>();
              for( int _i609 = 0; _i609 < _map608.Count; ++_i609)
              {
                string _key610;
                ArenaEnemyFrenzyPointsDM _val611;
                _key610 = iprot.ReadString();
                _val611 = new ArenaEnemyFrenzyPointsDM();
                _val611.Read(iprot);
                arenaEnemyFrenzyPointsDM[_key610] = _val611;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 249:
          if (field.Type == TType.Map) {
            {
              TMap _map612 = iprot.ReadMapBegin();
              arenaPowerUpsDM = new Dictionary<string, ArenaPowerUpDM>();
              for( int _i613 = 0; _i613 < _map612.Count; ++_i613)
              {
                string _key614;
                ArenaPowerUpDM _val615;
                _key614 = iprot.ReadString();
                _val615 = new ArenaPowerUpDM();
                _val615.Read(iprot);
                arenaPowerUpsDM[_key614] = _val615;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 250:
          if (field.Type == TType.Map) {
            {
              TMap _map616 = iprot.ReadMapBegin();
              // Field 250 holds arena localizations, another LocalizationDM table kept apart from
              // the other localization fields.
              arenaLocalizationsDM = new Dictionary<string, LocalizationDM>();
              for( int _i617 = 0; _i617 < _map616.Count; ++_i617)
              {
                string _key618;
                LocalizationDM _val619;
                _key618 = iprot.ReadString();
                _val619 = new LocalizationDM();
                _val619.Read(iprot);
                arenaLocalizationsDM[_key618] = _val619;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 251:
          if (field.Type == TType.Map) {
            {
              TMap _map620 = iprot.ReadMapBegin();
              scenarioFeaturesConfigsDM = new Dictionary<string, ScenarioFeaturesConfigDM>();
              for( int _i621 = 0; _i621 < _map620.Count; ++_i621)
              {
                string _key622;
                ScenarioFeaturesConfigDM _val623;
                _key622 = iprot.ReadString();
                _val623 = new ScenarioFeaturesConfigDM();
                _val623.Read(iprot);
                scenarioFeaturesConfigsDM[_key622] = _val623;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 252:
          if (field.Type == TType.Struct) {
            // Field 252 reads one ArenaEventSpecialWaveDM, a different type from the
            // EventSpecialWaveDM of field 213.
            eventArenaSpecialWavesDM = new ArenaEventSpecialWaveDM();
            eventArenaSpecialWavesDM.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 253:
          if (field.Type == TType.Map) {
            {
              TMap _map624 = iprot.ReadMapBegin();
              arenaEliteHeroesDM = new Dictionary<string, ArenaEliteHeroDM>();
              for( int _i625 = 0; _i625 < _map624.Count; ++_i625)
              {
                string _key626;
                ArenaEliteHeroDM _val627;
                _key626 = iprot.ReadString();
                _val627 = new ArenaEliteHeroDM();
                _val627.Read(iprot);
                arenaEliteHeroesDM[_key626] = _val627;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 254:
          if (field.Type == TType.Map) {
            {
              TMap _map628 = iprot.ReadMapBegin();
              arenaHowToPlayEventPagesDM = new Dictionary<string, HowToPlayEventPageDM>();
              for( int _i629 = 0; _i629 < _map628.Count; ++_i629)
              {
                string _key630;
                HowToPlayEventPageDM _val631;
                _key630 = iprot.ReadString();
                _val631 = new HowToPlayEventPageDM();
                _val631.Read(iprot);
                arenaHowToPlayEventPagesDM[_key630] = _val631;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 255:
          if (field.Type == TType.Map) {
            {
              TMap _map632 = iprot.ReadMapBegin();
              arenaHowToPlayFirstTimeHelpPagesDM = new Dictionary<string, HowToPlayFirstTimeHelpPageDM>();
              for( int _i633 = 0; _i633 < _map632.Count; ++_i633)
              {
                string _key634;
                HowToPlayFirstTimeHelpPageDM _val635;
                _key634 = iprot.ReadString();
                _val635 = new HowToPlayFirstTimeHelpPageDM();
                _val635.Read(iprot);
                arenaHowToPlayFirstTimeHelpPagesDM[_key634] = _val635;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 256:
          if (field.Type == TType.Map) {
            {
              TMap _map636 = iprot.ReadMapBegin();
              // Field 256 uses AssetScreen2DM rather than the AssetScreenDM of fields 203 and 218,
              // so arena event screens are parsed with a different struct layout.
              arenaEventScreensDM = new Dictionary<string, AssetScreen2DM>();
              for( int _i637 = 0; _i637 < _map636.Count; ++_i637)
              {
                string _key638;
                AssetScreen2DM _val639;
                _key638 = iprot.ReadString();
                _val639 = new AssetScreen2DM();
                _val639.Read(iprot);
                arenaEventScreensDM[_key638] = _val639;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 257:
          if (field.Type == TType.Map) {
            {
              TMap _map640 = iprot.ReadMapBegin();
              // Field 257 stores ArenaEntitiesMovementSpeedModDM under
              // entitiesMovementSpeedModsDM. The field name carries no arena prefix, but the value
              // type does.
              entitiesMovementSpeedModsDM = new Dictionary<string, ArenaEntitiesMovementSpeedModDM>();
              for( int _i641 = 0; _i641 < _map640.Count; ++_i641)
              {
                string _key642;
                ArenaEntitiesMovementSpeedModDM _val643;
                _key642 = iprot.ReadString();
                _val643 = new ArenaEntitiesMovementSpeedModDM();
                _val643.Read(iprot);
                entitiesMovementSpeedModsDM[_key642] = _val643;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 258:
          if (field.Type == TType.Map) {
            {
              TMap _map644 = iprot.ReadMapBegin();
              arenaRewardSetDM = new Dictionary<string, RewardSetDM>();
              for( int _i645 = 0; _i645 < _map644.Count; ++_i645)
              {
                string _key646;
                RewardSetDM _val647;
                _key646 = iprot.ReadString();
                _val647 = new RewardSetDM();
                _val647.Read(iprot);
                arenaRewardSetDM[_key646] = _val647;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 259:
          if (field.Type == TType.Map) {
            {
              TMap _map648 = iprot.ReadMapBegin();
              arenaPointsRewardDM = new Dictionary<string, EventPointsRewardDM>();
              for( int _i649 = 0; _i649 < _map648.Count; ++_i649)
              {
                string _key650;
                EventPointsRewardDM _val651;
                _key650 = iprot.ReadString();
                _val651 = new EventPointsRewardDM();
                _val651.Read(iprot);
                arenaPointsRewardDM[_key650] = _val651;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 260:
          if (field.Type == TType.Map) {
            {
              TMap _map652 = iprot.ReadMapBegin();
              arenaDayBracketRewardsDM = new Dictionary<string, EventDayBracketRewardsDM>();
              for( int _i653 = 0; _i653 < _map652.Count; ++_i653)
              {
                string _key654;
                EventDayBracketRewardsDM _val655;
                _key654 = iprot.ReadString();
                _val655 = new EventDayBracketRewardsDM();
                _val655.Read(iprot);
                arenaDayBracketRewardsDM[_key654] = _val655;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 261:
          if (field.Type == TType.Map) {
            {
              TMap _map656 = iprot.ReadMapBegin();
              arenaRouletteRewardSetsDM = new Dictionary<string, RewardSetDM>();
              for( int _i657 = 0; _i657 < _map656.Count; ++_i657)
              {
                string _key658;
                RewardSetDM _val659;
                _key658 = iprot.ReadString();
                _val659 = new RewardSetDM();
                _val659.Read(iprot);
                arenaRouletteRewardSetsDM[_key658] = _val659;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 262:
          if (field.Type == TType.Map) {
            {
              TMap _map660 = iprot.ReadMapBegin();
              // Fields 262 to 264 hold fast level-up steps, base costs and setup in three separate
              // dictionaries with distinct value types.
              fastLevelUpStepsDM = new Dictionary<string, FastLevelUpStepsDM>();
              for( int _i661 = 0; _i661 < _map660.Count; ++_i661)
              {
                string _key662;
                FastLevelUpStepsDM _val663;
                _key662 = iprot.ReadString();
                _val663 = new FastLevelUpStepsDM();
                _val663.Read(iprot);
                fastLevelUpStepsDM[_key662] = _val663;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 263:
          if (field.Type == TType.Map) {
            {
              TMap _map664 = iprot.ReadMapBegin();
              fastLevelUpBaseCostDM = new Dictionary<string, FastLevelUpBaseCostDM>();
              for( int _i665 = 0; _i665 < _map664.Count; ++_i665)
              {
                string _key666;
                FastLevelUpBaseCostDM _val667;
                _key666 = iprot.ReadString();
                _val667 = new FastLevelUpBaseCostDM();
                _val667.Read(iprot);
                fastLevelUpBaseCostDM[_key666] = _val667;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 264:
          if (field.Type == TType.Map) {
            {
              TMap _map668 = iprot.ReadMapBegin();
              fastLevelUpSetupDM = new Dictionary<string, FastLevelUpSetupDM>();
              for( int _i669 = 0; _i669 < _map668.Count; ++_i669)
              {
                string _key670;
                FastLevelUpSetupDM _val671;
                _key670 = iprot.ReadString();
                _val671 = new FastLevelUpSetupDM();
                _val671.Read(iprot);
                fastLevelUpSetupDM[_key670] = _val671;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 265:
          if (field.Type == TType.Map) {
            {
              TMap _map672 = iprot.ReadMapBegin();
              // Field 265 is the highest ID handled. Anything above it goes to default.
              challengeEliteHeroesDM = new Dictionary<string, ChallengeEliteHeroDM>();
              for( int _i673 = 0; _i673 < _map672.Count; ++_i673)
              {
                string _key674;
                ChallengeEliteHeroDM _val675;
                _key674 = iprot.ReadString();
                _val675 = new ChallengeEliteHeroDM();
                _val675.Read(iprot);
                challengeEliteHeroesDM[_key674] = _val675;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          // Every ID without a case is skipped by its wire type: the gaps noted above, IDs above
          // 265, and zero or negative IDs. This lets the reader get past fields it has no member
          // for. The skip still walks the whole value, so a large unknown field costs about as
          // much to pass over as to parse.
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // Runs after every handled or skipped field, but not after Stop. It keeps the protocol's
      // field context balanced before the next header is read.
      iprot.ReadFieldEnd();
    }
    // Closes the struct opened by ReadStructBegin. After it, the cursor is past this
    // ClientDataModel, and the caller can go on reading whatever follows in the stream.
    iprot.ReadStructEnd();
  }

}
