/*
 * Serializes a ClientDataModel into a Thrift protocol as one struct, writing its fields in
 * ascending field-ID order from 1 to 265. Most fields are maps from a string, int, enum or float
 * key to a nested struct. Each map entry is written as its key followed by a call to the value's
 * own Write, so the whole object graph streams depth-first through the same TProtocol. A few
 * fields hold a single nested struct instead. Fields wrapped in a null-and-isset check are left
 * off the wire when absent; all other fields are written unconditionally, so they must be non-null
 * before Write is called.
 */
using System;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public partial class ClientDataModel : TAbstractBase, TBase
{
    /// <summary>
    /// Write keeps strict bracket pairs on the protocol: one WriteStructBegin, a
    /// WriteFieldBegin/WriteFieldEnd pair per field, a WriteMapBegin/WriteMapEnd pair inside each
    /// map field, and finally WriteFieldStop and WriteStructEnd. Nothing is returned; the output is
    /// whatever the protocol's transport has accumulated. The method has no buffering or rollback
    /// of its own. If any nested Write throws, the transport is left holding a partly written
    /// struct that a reader cannot parse, and the caller has to discard that output.
    /// </summary>
    public void Write(TProtocol oprot) {
      // The name given to TStruct reaches WriteStructBegin, but the binary and compact protocols
      // write nothing for a struct name. Changing this string therefore leaves their output
      // unchanged.
      TStruct struc = new TStruct("ClientDataModel");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused for every field below. Each block sets Name, Type and ID
      // before calling WriteFieldBegin. A new block must assign all three, or values left from the
      // previous field would go into its header. The declared type must match what is then
      // written, because a reader uses it to decide how to parse or skip the value.
      TField field = new TField();
      field.Name = "infoDM";
      field.Type = TType.Struct;
      // Readers match fields by this ID. The binary and compact protocols carry the type and ID
      // but not the name. Changing an ID therefore breaks agreement with existing readers even if
      // the name stays the same, while renaming a field alone does not change the binary output.
      field.ID = 1;
      // In the binary protocol this header takes three bytes: one for the type code and two for
      // the ID 1 as a 16-bit integer. The name set above is not among them.
      oprot.WriteFieldBegin(field);
      // infoDM is written with no null check, so it must be assigned before Write runs. A null
      // reference here throws NullReferenceException after the field header has already gone out.
      // Its own Write emits a complete nested struct, including that struct's stop marker, between
      // this field's begin and end calls.
      infoDM.Write(oprot);
      oprot.WriteFieldEnd();
      // From field 2 on, most blocks change the shared TField to type Map. That declared type
      // tells a reader that a map header, not a struct body, comes next.
      field.Name = "enemiesDM";
      field.Type = TType.Map;
      field.ID = 2;
      // The field header goes out before the map header. The Map type declared above must
      // therefore be followed by WriteMapBegin; writing anything else here would put the reader
      // out of step for every later byte.
      oprot.WriteFieldBegin(field);
      {
        // The map header carries the key type, the value type and the entry count before any
        // entry. With String keys and Struct values, a reader expects exactly Count key/value
        // pairs to follow. Count is read once here, so the collection must not change while the
        // loop below runs; otherwise the number of entries written would disagree with the header.
        // An empty map still produces a header with count 0, then WriteMapEnd.
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, enemiesDM.Count));
        // Entries go out in the order the Keys collection enumerates them. A Thrift map carries no
        // ordering, so readers rebuild it by key and should not rely on this order. Each value is
        // fetched again through the indexer by key rather than taken from key/value pairs.
        foreach (string _iter5 in enemiesDM.Keys)
        {
          // The key comes first and its value directly after. This alternation is the only entry
          // framing inside the map, so a key without its value, or anything written between them,
          // shifts every later byte. In the binary protocol a key "ab" is a four-byte length 2
          // followed by its two UTF-8 bytes, six bytes in all.
          oprot.WriteString(_iter5);
          // Each value writes itself as a nested struct through the same protocol. A null value
          // stored under a key throws here, in the middle of the map, after earlier entries have
          // already been sent.
          enemiesDM[_iter5].Write(oprot);
        }
        // WriteMapEnd closes the container opened by WriteMapBegin. The binary protocol writes
        // nothing for it, because the header count already fixes the length. Protocols with
        // explicit closing tokens, such as the JSON protocol, need the call, so it must stay
        // paired.
        oprot.WriteMapEnd();
      }
      // WriteFieldEnd closes this field before the shared TField is reassigned for the next one.
      // It must come after WriteMapEnd, never before, so the brackets nest correctly.
      oprot.WriteFieldEnd();
      field.Name = "towersDM";
      field.Type = TType.Map;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      {
        // The header count and the loop both read towersDM. Keeping these two references, and the
        // indexer below, on the same collection is what makes the entry count agree with the
        // entries actually written.
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, towersDM.Count));
        foreach (string _iter6 in towersDM.Keys)
        {
          oprot.WriteString(_iter6);
          towersDM[_iter6].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "headquartersDM";
      field.Type = TType.Map;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      {
        // Worked size in the binary protocol: a headquartersDM map with two three-character ASCII
        // keys costs 3 bytes of field header and 6 bytes of map header (key type, value type and a
        // four-byte count of 2). Each key then adds 7 bytes (a four-byte length 3 plus three
        // bytes). The two nested struct bodies come on top of that.
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, headquartersDM.Count));
        foreach (string _iter7 in headquartersDM.Keys)
        {
          oprot.WriteString(_iter7);
          headquartersDM[_iter7].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      // Through field 15 the same string-keyed map block repeats, varying only in name, ID and
      // collection. A new block copied from one of these must update the name, the ID, the
      // collection in the TMap count, the loop collection and the indexer collection together. A
      // mismatch between the counted collection and the iterated one would break the map framing
      // for the reader.
      field.Name = "skillsDM";
      field.Type = TType.Map;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, skillsDM.Count));
        foreach (string _iter8 in skillsDM.Keys)
        {
          oprot.WriteString(_iter8);
          skillsDM[_iter8].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "effectsDM";
      field.Type = TType.Map;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, effectsDM.Count));
        foreach (string _iter9 in effectsDM.Keys)
        {
          oprot.WriteString(_iter9);
          effectsDM[_iter9].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "skillTriggersDM";
      field.Type = TType.Map;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, skillTriggersDM.Count));
        foreach (string _iter10 in skillTriggersDM.Keys)
        {
          oprot.WriteString(_iter10);
          skillTriggersDM[_iter10].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "skillScopesDM";
      field.Type = TType.Map;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, skillScopesDM.Count));
        foreach (string _iter11 in skillScopesDM.Keys)
        {
          oprot.WriteString(_iter11);
          skillScopesDM[_iter11].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      // ammountsDM is written with the same string-key framing and the same unconditional rule as
      // its neighbours. A null map here throws at Count after the field header for ID 9 is already
      // out.
      field.Name = "ammountsDM";
      field.Type = TType.Map;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, ammountsDM.Count));
        foreach (string _iter12 in ammountsDM.Keys)
        {
          oprot.WriteString(_iter12);
          ammountsDM[_iter12].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "assetDefsDM";
      field.Type = TType.Map;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, assetDefsDM.Count));
        foreach (string _iter13 in assetDefsDM.Keys)
        {
          oprot.WriteString(_iter13);
          assetDefsDM[_iter13].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "statusesDM";
      field.Type = TType.Map;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, statusesDM.Count));
        foreach (string _iter14 in statusesDM.Keys)
        {
          oprot.WriteString(_iter14);
          statusesDM[_iter14].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "collectionsAchievementDM";
      field.Type = TType.Map;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, collectionsAchievementDM.Count));
        foreach (string _iter15 in collectionsAchievementDM.Keys)
        {
          oprot.WriteString(_iter15);
          collectionsAchievementDM[_iter15].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      // Field 13 switches from the map pattern to a single nested struct. Its header type is
      // Struct and no map brackets surround the value. Like infoDM, this reference has no guard
      // and must be non-null.
      field.Name = "storeControlVariables";
      field.Type = TType.Struct;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      // The nested struct writes its own begin, fields, stop marker and end inside this field. To
      // the outer reader the whole body is the value of ID 13.
      storeControlVariables.Write(oprot);
      oprot.WriteFieldEnd();
      // After the struct field, currenciesDM returns to the map pattern. The shared TField's type
      // must be set back to Map, which this block does explicitly rather than relying on the
      // previous value.
      field.Name = "currenciesDM";
      field.Type = TType.Map;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, currenciesDM.Count));
        foreach (string _iter16 in currenciesDM.Keys)
        {
          oprot.WriteString(_iter16);
          currenciesDM[_iter16].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "consumablesDM";
      field.Type = TType.Map;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, consumablesDM.Count));
        foreach (string _iter17 in consumablesDM.Keys)
        {
          oprot.WriteString(_iter17);
          consumablesDM[_iter17].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "relicRaritiesDM";
      field.Type = TType.Map;
      field.ID = 16;
      oprot.WriteFieldBegin(field);
      {
        // This map declares I32 keys because its keys are RelicRarity enum values. Each key is
        // cast to its integer before WriteI32, so a member whose underlying value is 2 goes out as
        // the 32-bit integer 2. The enum's numeric values are therefore part of the wire format:
        // renumbering members changes what readers decode, while renaming them does not.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, relicRaritiesDM.Count));
        foreach (RelicRarity _iter18 in relicRaritiesDM.Keys)
        {
          // The cast is needed because WriteI32 takes an int. Only the number reaches the wire,
          // not the enum type. The TMap key type declared above must stay I32 to match this call.
          oprot.WriteI32((int)_iter18);
          // The value is looked up with the enum key itself, not the cast integer. The dictionary
          // lookup and the written key therefore stay tied to the same entry.
          relicRaritiesDM[_iter18].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "binaryVersionsDM";
      field.Type = TType.Map;
      field.ID = 17;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, binaryVersionsDM.Count));
        foreach (string _iter19 in binaryVersionsDM.Keys)
        {
          oprot.WriteString(_iter19);
          binaryVersionsDM[_iter19].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "timersDM";
      field.Type = TType.Map;
      field.ID = 18;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, timersDM.Count));
        foreach (string _iter20 in timersDM.Keys)
        {
          oprot.WriteString(_iter20);
          timersDM[_iter20].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "featuresDM";
      field.Type = TType.Map;
      field.ID = 19;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, featuresDM.Count));
        foreach (string _iter21 in featuresDM.Keys)
        {
          oprot.WriteString(_iter21);
          featuresDM[_iter21].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "missionsDM";
      field.Type = TType.Map;
      field.ID = 20;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, missionsDM.Count));
        foreach (string _iter22 in missionsDM.Keys)
        {
          oprot.WriteString(_iter22);
          missionsDM[_iter22].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "wavesDM";
      field.Type = TType.Map;
      field.ID = 21;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, wavesDM.Count));
        foreach (string _iter23 in wavesDM.Keys)
        {
          oprot.WriteString(_iter23);
          wavesDM[_iter23].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "subWavesDM";
      field.Type = TType.Map;
      field.ID = 22;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, subWavesDM.Count));
        foreach (string _iter24 in subWavesDM.Keys)
        {
          oprot.WriteString(_iter24);
          subWavesDM[_iter24].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "enemyGroupsDM";
      field.Type = TType.Map;
      field.ID = 23;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, enemyGroupsDM.Count));
        foreach (string _iter25 in enemyGroupsDM.Keys)
        {
          oprot.WriteString(_iter25);
          enemyGroupsDM[_iter25].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "spawnsDM";
      field.Type = TType.Map;
      field.ID = 24;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, spawnsDM.Count));
        foreach (string _iter26 in spawnsDM.Keys)
        {
          oprot.WriteString(_iter26);
          spawnsDM[_iter26].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "heroesDM";
      field.Type = TType.Map;
      field.ID = 25;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, heroesDM.Count));
        foreach (string _iter27 in heroesDM.Keys)
        {
          oprot.WriteString(_iter27);
          heroesDM[_iter27].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "missionRewardsDM";
      field.Type = TType.Map;
      field.ID = 26;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, missionRewardsDM.Count));
        foreach (string _iter28 in missionRewardsDM.Keys)
        {
          oprot.WriteString(_iter28);
          missionRewardsDM[_iter28].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "worldsDM";
      field.Type = TType.Map;
      field.ID = 27;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, worldsDM.Count));
        foreach (string _iter29 in worldsDM.Keys)
        {
          oprot.WriteString(_iter29);
          worldsDM[_iter29].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "heroesLevelCapDM";
      field.Type = TType.Map;
      field.ID = 28;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, heroesLevelCapDM.Count));
        foreach (string _iter30 in heroesLevelCapDM.Keys)
        {
          oprot.WriteString(_iter30);
          heroesLevelCapDM[_iter30].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "waveDialogsDM";
      field.Type = TType.Map;
      field.ID = 29;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, waveDialogsDM.Count));
        foreach (string _iter31 in waveDialogsDM.Keys)
        {
          oprot.WriteString(_iter31);
          waveDialogsDM[_iter31].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "hHpRelicDM";
      field.Type = TType.Map;
      field.ID = 30;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, hHpRelicDM.Count));
        foreach (string _iter32 in hHpRelicDM.Keys)
        {
          oprot.WriteString(_iter32);
          hHpRelicDM[_iter32].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "hMSpeedRelicDM";
      field.Type = TType.Map;
      field.ID = 31;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, hMSpeedRelicDM.Count));
        foreach (string _iter33 in hMSpeedRelicDM.Keys)
        {
          oprot.WriteString(_iter33);
          hMSpeedRelicDM[_iter33].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "hASpeedRelicDM";
      field.Type = TType.Map;
      field.ID = 32;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, hASpeedRelicDM.Count));
        foreach (string _iter34 in hASpeedRelicDM.Keys)
        {
          oprot.WriteString(_iter34);
          hASpeedRelicDM[_iter34].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "hArmorRelicDM";
      field.Type = TType.Map;
      field.ID = 33;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, hArmorRelicDM.Count));
        foreach (string _iter35 in hArmorRelicDM.Keys)
        {
          oprot.WriteString(_iter35);
          hArmorRelicDM[_iter35].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "hDodgeRelicDM";
      field.Type = TType.Map;
      field.ID = 34;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, hDodgeRelicDM.Count));
        foreach (string _iter36 in hDodgeRelicDM.Keys)
        {
          oprot.WriteString(_iter36);
          hDodgeRelicDM[_iter36].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "hCChanceRelicDM";
      field.Type = TType.Map;
      field.ID = 35;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, hCChanceRelicDM.Count));
        foreach (string _iter37 in hCChanceRelicDM.Keys)
        {
          oprot.WriteString(_iter37);
          hCChanceRelicDM[_iter37].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "hTreasureRelicDM";
      field.Type = TType.Map;
      field.ID = 36;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, hTreasureRelicDM.Count));
        foreach (string _iter38 in hTreasureRelicDM.Keys)
        {
          oprot.WriteString(_iter38);
          hTreasureRelicDM[_iter38].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "tDamageRelicDM";
      field.Type = TType.Map;
      field.ID = 37;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, tDamageRelicDM.Count));
        foreach (string _iter39 in tDamageRelicDM.Keys)
        {
          oprot.WriteString(_iter39);
          tDamageRelicDM[_iter39].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "tASpeedRelicDM";
      field.Type = TType.Map;
      field.ID = 38;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, tASpeedRelicDM.Count));
        foreach (string _iter40 in tASpeedRelicDM.Keys)
        {
          oprot.WriteString(_iter40);
          tASpeedRelicDM[_iter40].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "tCChanceRelicDM";
      field.Type = TType.Map;
      field.ID = 39;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, tCChanceRelicDM.Count));
        foreach (string _iter41 in tCChanceRelicDM.Keys)
        {
          oprot.WriteString(_iter41);
          tCChanceRelicDM[_iter41].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "hDamageRelicDM";
      field.Type = TType.Map;
      // The ID jumps from 39 to 42 here. Field IDs need not be consecutive, only unique and
      // consistent with readers, and 40 and 41 are not written by this method. In the compact
      // protocol a jump of 3 still fits the one-byte short header, because it encodes ID deltas of
      // 1 to 15 alongside the type.
      field.ID = 42;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, hDamageRelicDM.Count));
        foreach (string _iter42 in hDamageRelicDM.Keys)
        {
          oprot.WriteString(_iter42);
          hDamageRelicDM[_iter42].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "heroesXPRequirementsDM";
      field.Type = TType.Map;
      // Fields 43 to 47 follow on consecutively. All of them are string-keyed maps written without
      // a guard, so each source collection must be non-null when Write is called.
      field.ID = 43;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, heroesXPRequirementsDM.Count));
        foreach (string _iter43 in heroesXPRequirementsDM.Keys)
        {
          oprot.WriteString(_iter43);
          heroesXPRequirementsDM[_iter43].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "towersXPRequirementsDM";
      field.Type = TType.Map;
      field.ID = 44;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, towersXPRequirementsDM.Count));
        foreach (string _iter44 in towersXPRequirementsDM.Keys)
        {
          oprot.WriteString(_iter44);
          towersXPRequirementsDM[_iter44].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "specialRewardsDM";
      field.Type = TType.Map;
      field.ID = 45;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, specialRewardsDM.Count));
        foreach (string _iter45 in specialRewardsDM.Keys)
        {
          oprot.WriteString(_iter45);
          specialRewardsDM[_iter45].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "tTreasureRelicDM";
      field.Type = TType.Map;
      field.ID = 46;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, tTreasureRelicDM.Count));
        foreach (string _iter46 in tTreasureRelicDM.Keys)
        {
          oprot.WriteString(_iter46);
          tTreasureRelicDM[_iter46].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "storeRewardsDM";
      field.Type = TType.Map;
      field.ID = 47;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, storeRewardsDM.Count));
        foreach (string _iter47 in storeRewardsDM.Keys)
        {
          oprot.WriteString(_iter47);
          storeRewardsDM[_iter47].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "interactiveElementsDM";
      field.Type = TType.Map;
      // The ID moves from 47 to 50, and then from 50 to 52 in the next block. Keeping every block
      // in ascending ID order, as this method does throughout, means a new field should go in at
      // the point matching its ID.
      field.ID = 50;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, interactiveElementsDM.Count));
        foreach (string _iter48 in interactiveElementsDM.Keys)
        {
          oprot.WriteString(_iter48);
          interactiveElementsDM[_iter48].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "softCurrencyStoreDM";
      field.Type = TType.Map;
      field.ID = 52;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, softCurrencyStoreDM.Count));
        foreach (string _iter49 in softCurrencyStoreDM.Keys)
        {
          oprot.WriteString(_iter49);
          softCurrencyStoreDM[_iter49].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "heroStoreDM";
      field.Type = TType.Map;
      field.ID = 53;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, heroStoreDM.Count));
        foreach (string _iter50 in heroStoreDM.Keys)
        {
          oprot.WriteString(_iter50);
          heroStoreDM[_iter50].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "energyStoreDM";
      field.Type = TType.Map;
      field.ID = 54;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, energyStoreDM.Count));
        foreach (string _iter51 in energyStoreDM.Keys)
        {
          oprot.WriteString(_iter51);
          energyStoreDM[_iter51].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "hardCurrencyStoreDM";
      field.Type = TType.Map;
      field.ID = 55;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, hardCurrencyStoreDM.Count));
        foreach (string _iter52 in hardCurrencyStoreDM.Keys)
        {
          oprot.WriteString(_iter52);
          hardCurrencyStoreDM[_iter52].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "consumableStoreDM1";
      field.Type = TType.Map;
      // Six parallel maps with suffixes 1 to 6 take IDs 60 to 65 in order. Each is a separate
      // field with its own header and count, so a reader sees six independent maps rather than one
      // list. An empty one still costs its field header and a zero-count map header.
      field.ID = 60;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, consumableStoreDM1.Count));
        foreach (string _iter53 in consumableStoreDM1.Keys)
        {
          oprot.WriteString(_iter53);
          consumableStoreDM1[_iter53].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "consumableStoreDM2";
      field.Type = TType.Map;
      field.ID = 61;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, consumableStoreDM2.Count));
        foreach (string _iter54 in consumableStoreDM2.Keys)
        {
          oprot.WriteString(_iter54);
          consumableStoreDM2[_iter54].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "consumableStoreDM3";
      field.Type = TType.Map;
      field.ID = 62;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, consumableStoreDM3.Count));
        foreach (string _iter55 in consumableStoreDM3.Keys)
        {
          oprot.WriteString(_iter55);
          consumableStoreDM3[_iter55].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "consumableStoreDM4";
      field.Type = TType.Map;
      field.ID = 63;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, consumableStoreDM4.Count));
        foreach (string _iter56 in consumableStoreDM4.Keys)
        {
          oprot.WriteString(_iter56);
          consumableStoreDM4[_iter56].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "consumableStoreDM5";
      field.Type = TType.Map;
      field.ID = 64;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, consumableStoreDM5.Count));
        foreach (string _iter57 in consumableStoreDM5.Keys)
        {
          oprot.WriteString(_iter57);
          consumableStoreDM5[_iter57].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "consumableStoreDM6";
      field.Type = TType.Map;
      field.ID = 65;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, consumableStoreDM6.Count));
        foreach (string _iter58 in consumableStoreDM6.Keys)
        {
          oprot.WriteString(_iter58);
          consumableStoreDM6[_iter58].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "localizationsDM";
      field.Type = TType.Map;
      // IDs 80 to 93 form a run of consecutive string-keyed maps whose names end in localization
      // variants. As everywhere else in this run, an empty map is written with count 0 rather than
      // skipped.
      field.ID = 80;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, localizationsDM.Count));
        foreach (string _iter59 in localizationsDM.Keys)
        {
          oprot.WriteString(_iter59);
          localizationsDM[_iter59].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "heroLocalizationsDM";
      field.Type = TType.Map;
      field.ID = 81;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, heroLocalizationsDM.Count));
        foreach (string _iter60 in heroLocalizationsDM.Keys)
        {
          oprot.WriteString(_iter60);
          heroLocalizationsDM[_iter60].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "explorationLocalizationDM";
      field.Type = TType.Map;
      field.ID = 82;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, explorationLocalizationDM.Count));
        foreach (string _iter61 in explorationLocalizationDM.Keys)
        {
          oprot.WriteString(_iter61);
          explorationLocalizationDM[_iter61].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "towerLocalizationDM";
      field.Type = TType.Map;
      field.ID = 83;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, towerLocalizationDM.Count));
        foreach (string _iter62 in towerLocalizationDM.Keys)
        {
          oprot.WriteString(_iter62);
          towerLocalizationDM[_iter62].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "enemyLocalizationDM";
      field.Type = TType.Map;
      field.ID = 84;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, enemyLocalizationDM.Count));
        foreach (string _iter63 in enemyLocalizationDM.Keys)
        {
          oprot.WriteString(_iter63);
          enemyLocalizationDM[_iter63].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "heroActiveSkillsLocalizationDM";
      field.Type = TType.Map;
      field.ID = 85;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, heroActiveSkillsLocalizationDM.Count));
        foreach (string _iter64 in heroActiveSkillsLocalizationDM.Keys)
        {
          oprot.WriteString(_iter64);
          heroActiveSkillsLocalizationDM[_iter64].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "heroPassiveSkillsLocalizationDM";
      field.Type = TType.Map;
      field.ID = 86;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, heroPassiveSkillsLocalizationDM.Count));
        foreach (string _iter65 in heroPassiveSkillsLocalizationDM.Keys)
        {
          oprot.WriteString(_iter65);
          heroPassiveSkillsLocalizationDM[_iter65].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "tutorialLocalizationsDM";
      field.Type = TType.Map;
      field.ID = 87;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, tutorialLocalizationsDM.Count));
        foreach (string _iter66 in tutorialLocalizationsDM.Keys)
        {
          oprot.WriteString(_iter66);
          tutorialLocalizationsDM[_iter66].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "postTutorialLocalizationsDM";
      field.Type = TType.Map;
      field.ID = 88;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, postTutorialLocalizationsDM.Count));
        foreach (string _iter67 in postTutorialLocalizationsDM.Keys)
        {
          oprot.WriteString(_iter67);
          postTutorialLocalizationsDM[_iter67].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "achievementLocalizationsDM";
      field.Type = TType.Map;
      field.ID = 89;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, achievementLocalizationsDM.Count));
        foreach (string _iter68 in achievementLocalizationsDM.Keys)
        {
          oprot.WriteString(_iter68);
          achievementLocalizationsDM[_iter68].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "retentionLocalizationsDM";
      field.Type = TType.Map;
      field.ID = 90;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, retentionLocalizationsDM.Count));
        foreach (string _iter69 in retentionLocalizationsDM.Keys)
        {
          oprot.WriteString(_iter69);
          retentionLocalizationsDM[_iter69].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "storeLocalizationDM";
      field.Type = TType.Map;
      field.ID = 91;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, storeLocalizationDM.Count));
        foreach (string _iter70 in storeLocalizationDM.Keys)
        {
          oprot.WriteString(_iter70);
          storeLocalizationDM[_iter70].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "relicLocalizationsDM";
      field.Type = TType.Map;
      field.ID = 92;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, relicLocalizationsDM.Count));
        foreach (string _iter71 in relicLocalizationsDM.Keys)
        {
          oprot.WriteString(_iter71);
          relicLocalizationsDM[_iter71].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "synergyLocalizationsDM";
      field.Type = TType.Map;
      field.ID = 93;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, synergyLocalizationsDM.Count));
        foreach (string _iter72 in synergyLocalizationsDM.Keys)
        {
          oprot.WriteString(_iter72);
          synergyLocalizationsDM[_iter72].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "damageTypeSkillsDM";
      field.Type = TType.Map;
      // The ID jumps from 93 to 95. damageTypeSkillsDM and the following map keep the ascending
      // order that a compact-protocol writer encodes most compactly when gaps stay under 16.
      field.ID = 95;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, damageTypeSkillsDM.Count));
        foreach (string _iter73 in damageTypeSkillsDM.Keys)
        {
          oprot.WriteString(_iter73);
          damageTypeSkillsDM[_iter73].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "missionDifficultiesDM";
      field.Type = TType.Map;
      field.ID = 96;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, missionDifficultiesDM.Count));
        foreach (string _iter74 in missionDifficultiesDM.Keys)
        {
          oprot.WriteString(_iter74);
          missionDifficultiesDM[_iter74].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      // Field 97 is another unguarded single struct. Its type is set back to Struct here because
      // the previous block left the shared TField set to Map.
      field.Name = "entitiesControlVarsDM";
      field.Type = TType.Struct;
      field.ID = 97;
      oprot.WriteFieldBegin(field);
      // A null entitiesControlVarsDM throws after the field header for ID 97 has been written,
      // leaving a field with no body.
      entitiesControlVarsDM.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "generalConfigDM";
      field.Type = TType.Struct;
      field.ID = 98;
      oprot.WriteFieldBegin(field);
      // generalConfigDM at ID 98 follows the same single-struct framing directly after 97. Its
      // nested Write runs only after entitiesControlVarsDM's field has been closed.
      generalConfigDM.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "assetBundlesDM";
      field.Type = TType.Map;
      field.ID = 99;
      oprot.WriteFieldBegin(field);
      {
        // Here the keys are plain ints, so the header declares I32 and WriteI32 takes each key
        // without a cast. Negative keys and zero are written as they are, because WriteI32 covers
        // the full signed 32-bit range.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, assetBundlesDM.Count));
        foreach (int _iter75 in assetBundlesDM.Keys)
        {
          // The int key written here is the same value used to index the map on the next line. A
          // reader rebuilding the map recovers the exact keys.
          oprot.WriteI32(_iter75);
          assetBundlesDM[_iter75].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "missionsControlVarsDM";
      field.Type = TType.Struct;
      field.ID = 100;
      oprot.WriteFieldBegin(field);
      // missionsControlVarsDM sits at ID 100 between two map fields. It is a required-style single
      // struct: no guard, and its nested Write emits its own stop marker and end.
      missionsControlVarsDM.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "debrisCostsDM";
      field.Type = TType.Map;
      field.ID = 101;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, debrisCostsDM.Count));
        foreach (string _iter76 in debrisCostsDM.Keys)
        {
          oprot.WriteString(_iter76);
          debrisCostsDM[_iter76].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "debrisEntitiesDM";
      field.Type = TType.Map;
      field.ID = 102;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, debrisEntitiesDM.Count));
        foreach (string _iter77 in debrisEntitiesDM.Keys)
        {
          oprot.WriteString(_iter77);
          debrisEntitiesDM[_iter77].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      // promotionsDM is the first optional field. It is written only when the reference is
      // non-null and its isset flag is true. The null test keeps a null map from being
      // dereferenced even if its flag is set, and a non-null map with a cleared flag is left out
      // too. When skipped, nothing at all is emitted for ID 103, not even an empty map, so a
      // reader sees the field as absent rather than empty.
      if (promotionsDM != null && __isset.promotionsDM) {
        field.Name = "promotionsDM";
        field.Type = TType.Map;
        field.ID = 103;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, promotionsDM.Count));
          foreach (string _iter78 in promotionsDM.Keys)
          {
            oprot.WriteString(_iter78);
            // Inside the guard, the entry loop is identical to the unguarded fields. The guard
            // checks only the map reference, so a null value stored under one of its keys still
            // throws here.
            promotionsDM[_iter78].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // heroSynergyDM returns to unconditional writing right after the optional block. Whether a
      // field is guarded is decided per block, not by position, so check for a surrounding if
      // before copying or moving a block.
      field.Name = "heroSynergyDM";
      field.Type = TType.Map;
      field.ID = 104;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, heroSynergyDM.Count));
        foreach (string _iter79 in heroSynergyDM.Keys)
        {
          oprot.WriteString(_iter79);
          heroSynergyDM[_iter79].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "planetSynergyDM";
      field.Type = TType.Map;
      field.ID = 105;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, planetSynergyDM.Count));
        foreach (string _iter80 in planetSynergyDM.Keys)
        {
          oprot.WriteString(_iter80);
          planetSynergyDM[_iter80].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "missionLivesPointsMultipliersDM";
      field.Type = TType.Map;
      field.ID = 106;
      oprot.WriteFieldBegin(field);
      {
        // This map declares Double keys while the keys themselves are floats. Each float widens
        // implicitly to double in WriteDouble, so the wire carries eight-byte doubles. Widening
        // keeps the float's stored value exactly: 0.5f goes out as 0.5, but 0.1f goes out as about
        // 0.100000001490116, because 0.1 was never stored exactly as a float. A reader that
        // narrows back to float recovers the original key.
        oprot.WriteMapBegin(new TMap(TType.Double, TType.Struct, missionLivesPointsMultipliersDM.Count));
        foreach (float _iter81 in missionLivesPointsMultipliersDM.Keys)
        {
          // The implicit float-to-double conversion needs no cast in C#. The indexer on the next
          // line still uses the original float key, so the lookup is unaffected by the widening.
          oprot.WriteDouble(_iter81);
          missionLivesPointsMultipliersDM[_iter81].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "pointsMultipliersDM";
      field.Type = TType.Map;
      field.ID = 107;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, pointsMultipliersDM.Count));
        foreach (string _iter82 in pointsMultipliersDM.Keys)
        {
          oprot.WriteString(_iter82);
          pointsMultipliersDM[_iter82].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "passiveItemsDM";
      field.Type = TType.Map;
      // The ID jumps from 107 to 110, and then to 118 in the next block. IDs 108, 109 and 111 to
      // 117 are not written by this method.
      field.ID = 110;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, passiveItemsDM.Count));
        foreach (string _iter83 in passiveItemsDM.Keys)
        {
          oprot.WriteString(_iter83);
          passiveItemsDM[_iter83].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "achievementCategoryDM";
      field.Type = TType.Map;
      field.ID = 118;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, achievementCategoryDM.Count));
        foreach (string _iter84 in achievementCategoryDM.Keys)
        {
          oprot.WriteString(_iter84);
          achievementCategoryDM[_iter84].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "rankPointsByTrophyDM";
      field.Type = TType.Map;
      field.ID = 119;
      oprot.WriteFieldBegin(field);
      {
        // A second enum-keyed map uses the same integer scheme as relicRaritiesDM, here with
        // TrophyType keys. Each member's underlying number becomes the I32 key on the wire, so
        // renumbering TrophyType changes this field's encoding.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, rankPointsByTrophyDM.Count));
        foreach (TrophyType _iter85 in rankPointsByTrophyDM.Keys)
        {
          oprot.WriteI32((int)_iter85);
          rankPointsByTrophyDM[_iter85].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "achievementsRewardsDM";
      field.Type = TType.Map;
      field.ID = 120;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, achievementsRewardsDM.Count));
        foreach (string _iter86 in achievementsRewardsDM.Keys)
        {
          oprot.WriteString(_iter86);
          achievementsRewardsDM[_iter86].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "killAchievementsDM";
      field.Type = TType.Map;
      field.ID = 121;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, killAchievementsDM.Count));
        foreach (string _iter87 in killAchievementsDM.Keys)
        {
          oprot.WriteString(_iter87);
          killAchievementsDM[_iter87].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "heroLevelAchievementsDM";
      field.Type = TType.Map;
      field.ID = 122;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, heroLevelAchievementsDM.Count));
        foreach (string _iter88 in heroLevelAchievementsDM.Keys)
        {
          oprot.WriteString(_iter88);
          heroLevelAchievementsDM[_iter88].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "heroEvolutionLevelAchievementsDM";
      field.Type = TType.Map;
      field.ID = 123;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, heroEvolutionLevelAchievementsDM.Count));
        foreach (string _iter89 in heroEvolutionLevelAchievementsDM.Keys)
        {
          oprot.WriteString(_iter89);
          heroEvolutionLevelAchievementsDM[_iter89].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "towerLevelAchievementsDM";
      field.Type = TType.Map;
      field.ID = 124;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, towerLevelAchievementsDM.Count));
        foreach (string _iter90 in towerLevelAchievementsDM.Keys)
        {
          oprot.WriteString(_iter90);
          towerLevelAchievementsDM[_iter90].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "missionProgressAchievementsDM";
      field.Type = TType.Map;
      field.ID = 125;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, missionProgressAchievementsDM.Count));
        foreach (string _iter91 in missionProgressAchievementsDM.Keys)
        {
          oprot.WriteString(_iter91);
          missionProgressAchievementsDM[_iter91].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "differentMissionsAchievementsDM";
      field.Type = TType.Map;
      field.ID = 126;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, differentMissionsAchievementsDM.Count));
        foreach (string _iter92 in differentMissionsAchievementsDM.Keys)
        {
          oprot.WriteString(_iter92);
          differentMissionsAchievementsDM[_iter92].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "energyAchievementsDM";
      field.Type = TType.Map;
      field.ID = 127;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, energyAchievementsDM.Count));
        foreach (string _iter93 in energyAchievementsDM.Keys)
        {
          oprot.WriteString(_iter93);
          energyAchievementsDM[_iter93].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "loginAchievementsDM";
      field.Type = TType.Map;
      field.ID = 128;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, loginAchievementsDM.Count));
        foreach (string _iter94 in loginAchievementsDM.Keys)
        {
          oprot.WriteString(_iter94);
          loginAchievementsDM[_iter94].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "softCurrencyAchievementsDM";
      field.Type = TType.Map;
      field.ID = 129;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, softCurrencyAchievementsDM.Count));
        foreach (string _iter95 in softCurrencyAchievementsDM.Keys)
        {
          oprot.WriteString(_iter95);
          softCurrencyAchievementsDM[_iter95].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "actionsAchievementsDM";
      field.Type = TType.Map;
      field.ID = 130;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, actionsAchievementsDM.Count));
        foreach (string _iter96 in actionsAchievementsDM.Keys)
        {
          oprot.WriteString(_iter96);
          actionsAchievementsDM[_iter96].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "usedItemsAchievementsDM";
      field.Type = TType.Map;
      field.ID = 131;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, usedItemsAchievementsDM.Count));
        foreach (string _iter97 in usedItemsAchievementsDM.Keys)
        {
          oprot.WriteString(_iter97);
          usedItemsAchievementsDM[_iter97].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "towerUpgradeAchievementDM";
      field.Type = TType.Map;
      field.ID = 132;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, towerUpgradeAchievementDM.Count));
        foreach (string _iter98 in towerUpgradeAchievementDM.Keys)
        {
          oprot.WriteString(_iter98);
          towerUpgradeAchievementDM[_iter98].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "towerPlacementAchievementDM";
      field.Type = TType.Map;
      field.ID = 133;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, towerPlacementAchievementDM.Count));
        foreach (string _iter99 in towerPlacementAchievementDM.Keys)
        {
          oprot.WriteString(_iter99);
          towerPlacementAchievementDM[_iter99].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "usedBoostersAchievementsDM";
      field.Type = TType.Map;
      field.ID = 134;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, usedBoostersAchievementsDM.Count));
        foreach (string _iter100 in usedBoostersAchievementsDM.Keys)
        {
          oprot.WriteString(_iter100);
          usedBoostersAchievementsDM[_iter100].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "compositeAchievementsDM";
      field.Type = TType.Map;
      field.ID = 135;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, compositeAchievementsDM.Count));
        foreach (string _iter101 in compositeAchievementsDM.Keys)
        {
          oprot.WriteString(_iter101);
          compositeAchievementsDM[_iter101].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "playerRankAchievementDM";
      field.Type = TType.Map;
      field.ID = 136;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, playerRankAchievementDM.Count));
        foreach (string _iter102 in playerRankAchievementDM.Keys)
        {
          oprot.WriteString(_iter102);
          playerRankAchievementDM[_iter102].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "towersUnlockedByMissionDM";
      field.Type = TType.Map;
      // The ID jumps from 136 to 147. In the compact protocol a jump of 11 still uses the short
      // delta header; only jumps over 15, or any non-increasing ID, force the longer form with the
      // full ID.
      field.ID = 147;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, towersUnlockedByMissionDM.Count));
        foreach (string _iter103 in towersUnlockedByMissionDM.Keys)
        {
          oprot.WriteString(_iter103);
          towersUnlockedByMissionDM[_iter103].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "missionBalanceDM";
      field.Type = TType.Map;
      field.ID = 148;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, missionBalanceDM.Count));
        foreach (string _iter104 in missionBalanceDM.Keys)
        {
          oprot.WriteString(_iter104);
          missionBalanceDM[_iter104].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "retentionMessageDM";
      field.Type = TType.Map;
      field.ID = 149;
      oprot.WriteFieldBegin(field);
      {
        // retentionMessageDM is keyed by plain ints, like assetBundlesDM. The I32 key type in the
        // header and the WriteI32 call below must change together if the key type ever changes.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, retentionMessageDM.Count));
        foreach (int _iter105 in retentionMessageDM.Keys)
        {
          oprot.WriteI32(_iter105);
          retentionMessageDM[_iter105].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "retentionRewardsDM";
      field.Type = TType.Map;
      field.ID = 150;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, retentionRewardsDM.Count));
        foreach (string _iter106 in retentionRewardsDM.Keys)
        {
          oprot.WriteString(_iter106);
          retentionRewardsDM[_iter106].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "ascPacksDM";
      field.Type = TType.Map;
      field.ID = 151;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, ascPacksDM.Count));
        foreach (string _iter107 in ascPacksDM.Keys)
        {
          oprot.WriteString(_iter107);
          ascPacksDM[_iter107].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "dynamicTutorialLocalizationsDM";
      field.Type = TType.Map;
      // The ID jumps from 151 to 160 for the dynamic tutorial maps. As before, unguarded maps here
      // are written even when empty.
      field.ID = 160;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, dynamicTutorialLocalizationsDM.Count));
        foreach (string _iter108 in dynamicTutorialLocalizationsDM.Keys)
        {
          oprot.WriteString(_iter108);
          dynamicTutorialLocalizationsDM[_iter108].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "dynamicTutorialsDM";
      field.Type = TType.Map;
      field.ID = 161;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, dynamicTutorialsDM.Count));
        foreach (string _iter109 in dynamicTutorialsDM.Keys)
        {
          oprot.WriteString(_iter109);
          dynamicTutorialsDM[_iter109].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "soundAssetsDM";
      field.Type = TType.Map;
      field.ID = 162;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, soundAssetsDM.Count));
        foreach (string _iter110 in soundAssetsDM.Keys)
        {
          oprot.WriteString(_iter110);
          soundAssetsDM[_iter110].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "attackSoundsDM";
      field.Type = TType.Map;
      field.ID = 163;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, attackSoundsDM.Count));
        foreach (string _iter111 in attackSoundsDM.Keys)
        {
          oprot.WriteString(_iter111);
          attackSoundsDM[_iter111].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "ftupStoreDM";
      field.Type = TType.Map;
      field.ID = 164;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, ftupStoreDM.Count));
        foreach (string _iter112 in ftupStoreDM.Keys)
        {
          oprot.WriteString(_iter112);
          ftupStoreDM[_iter112].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "generalSoundsDM";
      field.Type = TType.Map;
      field.ID = 165;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, generalSoundsDM.Count));
        foreach (string _iter113 in generalSoundsDM.Keys)
        {
          oprot.WriteString(_iter113);
          generalSoundsDM[_iter113].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "softCurrencyBaseRewardsDM";
      field.Type = TType.Map;
      field.ID = 166;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, softCurrencyBaseRewardsDM.Count));
        foreach (string _iter114 in softCurrencyBaseRewardsDM.Keys)
        {
          oprot.WriteString(_iter114);
          softCurrencyBaseRewardsDM[_iter114].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "rouletteRewardsDM";
      field.Type = TType.Map;
      field.ID = 167;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, rouletteRewardsDM.Count));
        foreach (string _iter115 in rouletteRewardsDM.Keys)
        {
          oprot.WriteString(_iter115);
          rouletteRewardsDM[_iter115].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      // promoCodesDM uses the optional guard at ID 168. Clearing its isset flag drops the field
      // from the output even when the map holds entries, so code that fills this map must also set
      // the flag for it to be sent.
      if (promoCodesDM != null && __isset.promoCodesDM) {
        field.Name = "promoCodesDM";
        field.Type = TType.Map;
        field.ID = 168;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, promoCodesDM.Count));
          foreach (string _iter116 in promoCodesDM.Keys)
          {
            oprot.WriteString(_iter116);
            promoCodesDM[_iter116].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // ftupMessagesDM is both optional and int-keyed. The guard decides whether the field appears
      // at all, and the I32 key encoding applies only once it does; the two rules are independent.
      if (ftupMessagesDM != null && __isset.ftupMessagesDM) {
        field.Name = "ftupMessagesDM";
        field.Type = TType.Map;
        field.ID = 170;
        oprot.WriteFieldBegin(field);
        {
          // Count is read inside the guard, after the null test, so this dereference cannot see a
          // null map.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, ftupMessagesDM.Count));
          foreach (int _iter117 in ftupMessagesDM.Keys)
          {
            oprot.WriteI32(_iter117);
            ftupMessagesDM[_iter117].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      field.Name = "gachaSetsDM";
      field.Type = TType.Map;
      field.ID = 171;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, gachaSetsDM.Count));
        foreach (string _iter118 in gachaSetsDM.Keys)
        {
          oprot.WriteString(_iter118);
          gachaSetsDM[_iter118].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "gachaRewardsDM";
      field.Type = TType.Map;
      field.ID = 172;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, gachaRewardsDM.Count));
        foreach (string _iter119 in gachaRewardsDM.Keys)
        {
          oprot.WriteString(_iter119);
          gachaRewardsDM[_iter119].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      // From ID 200 onward most fields are guarded by the same null-and-isset test. A few
      // unguarded blocks sit between them, and those stay mandatory.
      if (eventsDM != null && __isset.eventsDM) {
        field.Name = "eventsDM";
        field.Type = TType.Map;
        // Worked encoding for the compact protocol: the previous field was 172, so the delta to
        // 200 is 28. That is above 15 and too large for the one-byte short header, so this header
        // goes out as a type byte followed by the full ID. In the binary protocol, every field
        // header is three bytes regardless of the gap.
        field.ID = 200;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, eventsDM.Count));
          foreach (string _iter120 in eventsDM.Keys)
          {
            oprot.WriteString(_iter120);
            eventsDM[_iter120].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (boardsDM != null && __isset.boardsDM) {
        field.Name = "boardsDM";
        field.Type = TType.Map;
        field.ID = 201;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, boardsDM.Count));
          foreach (string _iter121 in boardsDM.Keys)
          {
            oprot.WriteString(_iter121);
            boardsDM[_iter121].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (challengesDM != null && __isset.challengesDM) {
        field.Name = "challengesDM";
        field.Type = TType.Map;
        field.ID = 202;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, challengesDM.Count));
          foreach (string _iter122 in challengesDM.Keys)
          {
            oprot.WriteString(_iter122);
            challengesDM[_iter122].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (eventScreensDM != null && __isset.eventScreensDM) {
        field.Name = "eventScreensDM";
        field.Type = TType.Map;
        field.ID = 203;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, eventScreensDM.Count));
          foreach (string _iter123 in eventScreensDM.Keys)
          {
            oprot.WriteString(_iter123);
            eventScreensDM[_iter123].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Between optional fields, ID 205 is written unconditionally. eventCurrencyStoreDM must
      // therefore be non-null even when the surrounding optional event fields are absent.
      field.Name = "eventCurrencyStoreDM";
      field.Type = TType.Map;
      field.ID = 205;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, eventCurrencyStoreDM.Count));
        foreach (string _iter124 in eventCurrencyStoreDM.Keys)
        {
          oprot.WriteString(_iter124);
          eventCurrencyStoreDM[_iter124].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      if (lockedTowerSpotsChallengeTypesDM != null && __isset.lockedTowerSpotsChallengeTypesDM) {
        field.Name = "lockedTowerSpotsChallengeTypesDM";
        field.Type = TType.Map;
        field.ID = 206;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, lockedTowerSpotsChallengeTypesDM.Count));
          foreach (string _iter125 in lockedTowerSpotsChallengeTypesDM.Keys)
          {
            oprot.WriteString(_iter125);
            lockedTowerSpotsChallengeTypesDM[_iter125].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (initialScrapsChallengeTypesDM != null && __isset.initialScrapsChallengeTypesDM) {
        field.Name = "initialScrapsChallengeTypesDM";
        field.Type = TType.Map;
        field.ID = 207;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, initialScrapsChallengeTypesDM.Count));
          foreach (string _iter126 in initialScrapsChallengeTypesDM.Keys)
          {
            oprot.WriteString(_iter126);
            initialScrapsChallengeTypesDM[_iter126].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (allowedTowersChallengeTypesDM != null && __isset.allowedTowersChallengeTypesDM) {
        field.Name = "allowedTowersChallengeTypesDM";
        field.Type = TType.Map;
        field.ID = 208;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, allowedTowersChallengeTypesDM.Count));
          foreach (string _iter127 in allowedTowersChallengeTypesDM.Keys)
          {
            oprot.WriteString(_iter127);
            allowedTowersChallengeTypesDM[_iter127].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (defensePointsChallengeTypesDM != null && __isset.defensePointsChallengeTypesDM) {
        field.Name = "defensePointsChallengeTypesDM";
        field.Type = TType.Map;
        field.ID = 209;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, defensePointsChallengeTypesDM.Count));
          foreach (string _iter128 in defensePointsChallengeTypesDM.Keys)
          {
            oprot.WriteString(_iter128);
            defensePointsChallengeTypesDM[_iter128].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (noHeroesChallengeTypesDM != null && __isset.noHeroesChallengeTypesDM) {
        field.Name = "noHeroesChallengeTypesDM";
        field.Type = TType.Map;
        field.ID = 210;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, noHeroesChallengeTypesDM.Count));
          foreach (string _iter129 in noHeroesChallengeTypesDM.Keys)
          {
            oprot.WriteString(_iter129);
            noHeroesChallengeTypesDM[_iter129].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (noConsumablesChallengeTypesDM != null && __isset.noConsumablesChallengeTypesDM) {
        field.Name = "noConsumablesChallengeTypesDM";
        field.Type = TType.Map;
        field.ID = 211;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, noConsumablesChallengeTypesDM.Count));
          foreach (string _iter130 in noConsumablesChallengeTypesDM.Keys)
          {
            oprot.WriteString(_iter130);
            noConsumablesChallengeTypesDM[_iter130].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (eventDaysDM != null && __isset.eventDaysDM) {
        field.Name = "eventDaysDM";
        field.Type = TType.Map;
        field.ID = 212;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, eventDaysDM.Count));
          foreach (string _iter131 in eventDaysDM.Keys)
          {
            oprot.WriteString(_iter131);
            eventDaysDM[_iter131].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // An optional single struct uses the same guard as the optional maps. When present, its
      // Write emits a full nested struct; when absent, ID 213 is left out entirely.
      if (eventSpecialWavesDM != null && __isset.eventSpecialWavesDM) {
        field.Name = "eventSpecialWavesDM";
        field.Type = TType.Struct;
        field.ID = 213;
        oprot.WriteFieldBegin(field);
        eventSpecialWavesDM.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // eventControlVarsDM at ID 214 is guarded independently of eventSpecialWavesDM. Either can
      // appear without the other, and a reader must accept any combination.
      if (eventControlVarsDM != null && __isset.eventControlVarsDM) {
        field.Name = "eventControlVarsDM";
        field.Type = TType.Struct;
        field.ID = 214;
        oprot.WriteFieldBegin(field);
        eventControlVarsDM.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (eventRewardSetDM != null && __isset.eventRewardSetDM) {
        field.Name = "eventRewardSetDM";
        field.Type = TType.Map;
        field.ID = 216;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, eventRewardSetDM.Count));
          foreach (string _iter132 in eventRewardSetDM.Keys)
          {
            oprot.WriteString(_iter132);
            eventRewardSetDM[_iter132].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // rewardsGeneralConfigDM at ID 217 is another optional single struct. Its body is written by
      // its own Write only after both the reference and its isset flag pass.
      if (rewardsGeneralConfigDM != null && __isset.rewardsGeneralConfigDM) {
        field.Name = "rewardsGeneralConfigDM";
        field.Type = TType.Struct;
        field.ID = 217;
        oprot.WriteFieldBegin(field);
        rewardsGeneralConfigDM.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (generalAssetsDM != null && __isset.generalAssetsDM) {
        field.Name = "generalAssetsDM";
        field.Type = TType.Map;
        field.ID = 218;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, generalAssetsDM.Count));
          foreach (string _iter133 in generalAssetsDM.Keys)
          {
            oprot.WriteString(_iter133);
            generalAssetsDM[_iter133].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (preBuiltEntitiesDM != null && __isset.preBuiltEntitiesDM) {
        field.Name = "preBuiltEntitiesDM";
        field.Type = TType.Map;
        field.ID = 219;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, preBuiltEntitiesDM.Count));
          foreach (string _iter134 in preBuiltEntitiesDM.Keys)
          {
            oprot.WriteString(_iter134);
            preBuiltEntitiesDM[_iter134].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (planetaryStarsAchievementDM != null && __isset.planetaryStarsAchievementDM) {
        field.Name = "planetaryStarsAchievementDM";
        field.Type = TType.Map;
        // The ID jumps from 219 to 221. planetaryStarsAchievementDM is optional, so the output may
        // also lack 221 and jump straight from an earlier field to 222.
        field.ID = 221;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, planetaryStarsAchievementDM.Count));
          foreach (string _iter135 in planetaryStarsAchievementDM.Keys)
          {
            oprot.WriteString(_iter135);
            planetaryStarsAchievementDM[_iter135].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // howToPlayEventPagesDM and the next map are unguarded although they sit among optional
      // event fields. A null map at ID 222 or 223 throws once its field header is out.
      field.Name = "howToPlayEventPagesDM";
      field.Type = TType.Map;
      field.ID = 222;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, howToPlayEventPagesDM.Count));
        foreach (string _iter136 in howToPlayEventPagesDM.Keys)
        {
          oprot.WriteString(_iter136);
          howToPlayEventPagesDM[_iter136].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "howToPlayLocalizationsDM";
      field.Type = TType.Map;
      field.ID = 223;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, howToPlayLocalizationsDM.Count));
        foreach (string _iter137 in howToPlayLocalizationsDM.Keys)
        {
          oprot.WriteString(_iter137);
          howToPlayLocalizationsDM[_iter137].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      if (eventPointsRewardDM != null && __isset.eventPointsRewardDM) {
        field.Name = "eventPointsRewardDM";
        field.Type = TType.Map;
        field.ID = 224;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, eventPointsRewardDM.Count));
          foreach (string _iter138 in eventPointsRewardDM.Keys)
          {
            oprot.WriteString(_iter138);
            eventPointsRewardDM[_iter138].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (eventDayBracketRewardsDM != null && __isset.eventDayBracketRewardsDM) {
        field.Name = "eventDayBracketRewardsDM";
        field.Type = TType.Map;
        field.ID = 225;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, eventDayBracketRewardsDM.Count));
          foreach (string _iter139 in eventDayBracketRewardsDM.Keys)
          {
            oprot.WriteString(_iter139);
            eventDayBracketRewardsDM[_iter139].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (howToPlayFirstTimeHelpPagesDM != null && __isset.howToPlayFirstTimeHelpPagesDM) {
        field.Name = "howToPlayFirstTimeHelpPagesDM";
        field.Type = TType.Map;
        field.ID = 226;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, howToPlayFirstTimeHelpPagesDM.Count));
          foreach (string _iter140 in howToPlayFirstTimeHelpPagesDM.Keys)
          {
            oprot.WriteString(_iter140);
            howToPlayFirstTimeHelpPagesDM[_iter140].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (eventUILocalizationsDM != null && __isset.eventUILocalizationsDM) {
        field.Name = "eventUILocalizationsDM";
        field.Type = TType.Map;
        field.ID = 227;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, eventUILocalizationsDM.Count));
          foreach (string _iter141 in eventUILocalizationsDM.Keys)
          {
            oprot.WriteString(_iter141);
            eventUILocalizationsDM[_iter141].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      field.Name = "eventRouletteRewardSetsDM";
      field.Type = TType.Map;
      field.ID = 228;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, eventRouletteRewardSetsDM.Count));
        foreach (string _iter142 in eventRouletteRewardSetsDM.Keys)
        {
          oprot.WriteString(_iter142);
          eventRouletteRewardSetsDM[_iter142].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "eventPointsDifficultyMultipliersDM";
      field.Type = TType.Map;
      field.ID = 229;
      oprot.WriteFieldBegin(field);
      {
        // This unguarded map uses int keys. Its I32 header and WriteI32 calls mirror
        // assetBundlesDM, and an empty map still produces its header and a zero count.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, eventPointsDifficultyMultipliersDM.Count));
        foreach (int _iter143 in eventPointsDifficultyMultipliersDM.Keys)
        {
          oprot.WriteI32(_iter143);
          eventPointsDifficultyMultipliersDM[_iter143].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      // bracketPromotionsDM is optional and keyed by the Bracket enum. Each key goes out as its
      // underlying integer through the cast below.
      if (bracketPromotionsDM != null && __isset.bracketPromotionsDM) {
        field.Name = "bracketPromotionsDM";
        field.Type = TType.Map;
        field.ID = 230;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, bracketPromotionsDM.Count));
          foreach (Bracket _iter144 in bracketPromotionsDM.Keys)
          {
            oprot.WriteI32((int)_iter144);
            bracketPromotionsDM[_iter144].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // eventGroupMakingDM uses the same Bracket keys as the previous field, with its own guard
      // and header. The two maps may differ in which brackets they contain, since each writes only
      // its own keys.
      if (eventGroupMakingDM != null && __isset.eventGroupMakingDM) {
        field.Name = "eventGroupMakingDM";
        field.Type = TType.Map;
        field.ID = 231;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, eventGroupMakingDM.Count));
          foreach (Bracket _iter145 in eventGroupMakingDM.Keys)
          {
            oprot.WriteI32((int)_iter145);
            eventGroupMakingDM[_iter145].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (arenasDM != null && __isset.arenasDM) {
        field.Name = "arenasDM";
        field.Type = TType.Map;
        field.ID = 232;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, arenasDM.Count));
          foreach (string _iter146 in arenasDM.Keys)
          {
            oprot.WriteString(_iter146);
            arenasDM[_iter146].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // eliteEPMultiplierDM is optional with plain int keys, so no cast is needed. When its guard
      // fails, ID 233 is absent and the next field written may be 238.
      if (eliteEPMultiplierDM != null && __isset.eliteEPMultiplierDM) {
        field.Name = "eliteEPMultiplierDM";
        field.Type = TType.Map;
        field.ID = 233;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, eliteEPMultiplierDM.Count));
          foreach (int _iter147 in eliteEPMultiplierDM.Keys)
          {
            oprot.WriteI32(_iter147);
            eliteEPMultiplierDM[_iter147].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (arenaEventsDM != null && __isset.arenaEventsDM) {
        field.Name = "arenaEventsDM";
        field.Type = TType.Map;
        // The ID jumps from 233 to 238. As with the other gaps, 234 to 237 are not written by this
        // method, and the ascending order is kept.
        field.ID = 238;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, arenaEventsDM.Count));
          foreach (string _iter148 in arenaEventsDM.Keys)
          {
            oprot.WriteString(_iter148);
            arenaEventsDM[_iter148].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (arenaEventDaysDM != null && __isset.arenaEventDaysDM) {
        field.Name = "arenaEventDaysDM";
        field.Type = TType.Map;
        field.ID = 239;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, arenaEventDaysDM.Count));
          foreach (string _iter149 in arenaEventDaysDM.Keys)
          {
            oprot.WriteString(_iter149);
            arenaEventDaysDM[_iter149].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // arenaControlVarsDM is an optional single struct at ID 240. Its Struct type is set
      // explicitly because the block before it left the shared TField set to Map.
      if (arenaControlVarsDM != null && __isset.arenaControlVarsDM) {
        field.Name = "arenaControlVarsDM";
        field.Type = TType.Struct;
        field.ID = 240;
        oprot.WriteFieldBegin(field);
        arenaControlVarsDM.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (towerSetupsDM != null && __isset.towerSetupsDM) {
        field.Name = "towerSetupsDM";
        field.Type = TType.Map;
        field.ID = 241;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, towerSetupsDM.Count));
          foreach (string _iter150 in towerSetupsDM.Keys)
          {
            oprot.WriteString(_iter150);
            towerSetupsDM[_iter150].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (arenaEnemyEventPointsDM != null && __isset.arenaEnemyEventPointsDM) {
        field.Name = "arenaEnemyEventPointsDM";
        field.Type = TType.Map;
        field.ID = 242;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, arenaEnemyEventPointsDM.Count));
          foreach (string _iter151 in arenaEnemyEventPointsDM.Keys)
          {
            oprot.WriteString(_iter151);
            arenaEnemyEventPointsDM[_iter151].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (eventPointsBoostDM != null && __isset.eventPointsBoostDM) {
        field.Name = "eventPointsBoostDM";
        field.Type = TType.Map;
        field.ID = 243;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, eventPointsBoostDM.Count));
          foreach (string _iter152 in eventPointsBoostDM.Keys)
          {
            oprot.WriteString(_iter152);
            eventPointsBoostDM[_iter152].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (arenaTop100RewardsDM != null && __isset.arenaTop100RewardsDM) {
        field.Name = "arenaTop100RewardsDM";
        field.Type = TType.Map;
        field.ID = 244;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, arenaTop100RewardsDM.Count));
          foreach (string _iter153 in arenaTop100RewardsDM.Keys)
          {
            oprot.WriteString(_iter153);
            arenaTop100RewardsDM[_iter153].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (arenaWaveConfigsDM != null && __isset.arenaWaveConfigsDM) {
        field.Name = "arenaWaveConfigsDM";
        field.Type = TType.Map;
        field.ID = 245;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, arenaWaveConfigsDM.Count));
          foreach (string _iter154 in arenaWaveConfigsDM.Keys)
          {
            oprot.WriteString(_iter154);
            arenaWaveConfigsDM[_iter154].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (arenaEnemyGroupsDM != null && __isset.arenaEnemyGroupsDM) {
        field.Name = "arenaEnemyGroupsDM";
        field.Type = TType.Map;
        field.ID = 246;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, arenaEnemyGroupsDM.Count));
          foreach (string _iter155 in arenaEnemyGroupsDM.Keys)
          {
            oprot.WriteString(_iter155);
            arenaEnemyGroupsDM[_iter155].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (arenaEnemyGroupModifiersDM != null && __isset.arenaEnemyGroupModifiersDM) {
        field.Name = "arenaEnemyGroupModifiersDM";
        field.Type = TType.Map;
        field.ID = 247;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, arenaEnemyGroupModifiersDM.Count));
          foreach (string _iter156 in arenaEnemyGroupModifiersDM.Keys)
          {
            oprot.WriteString(_iter156);
            arenaEnemyGroupModifiersDM[_iter156].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (arenaEnemyFrenzyPointsDM != null && __isset.arenaEnemyFrenzyPointsDM) {
        field.Name = "arenaEnemyFrenzyPointsDM";
        field.Type = TType.Map;
        field.ID = 248;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, arenaEnemyFrenzyPointsDM.Count));
          foreach (string _iter157 in arenaEnemyFrenzyPointsDM.Keys)
          {
            oprot.WriteString(_iter157);
            arenaEnemyFrenzyPointsDM[_iter157].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (arenaPowerUpsDM != null && __isset.arenaPowerUpsDM) {
        field.Name = "arenaPowerUpsDM";
        field.Type = TType.Map;
        field.ID = 249;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, arenaPowerUpsDM.Count));
          foreach (string _iter158 in arenaPowerUpsDM.Keys)
          {
            oprot.WriteString(_iter158);
            arenaPowerUpsDM[_iter158].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (arenaLocalizationsDM != null && __isset.arenaLocalizationsDM) {
        field.Name = "arenaLocalizationsDM";
        field.Type = TType.Map;
        field.ID = 250;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, arenaLocalizationsDM.Count));
          foreach (string _iter159 in arenaLocalizationsDM.Keys)
          {
            oprot.WriteString(_iter159);
            arenaLocalizationsDM[_iter159].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (scenarioFeaturesConfigsDM != null && __isset.scenarioFeaturesConfigsDM) {
        field.Name = "scenarioFeaturesConfigsDM";
        field.Type = TType.Map;
        field.ID = 251;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, scenarioFeaturesConfigsDM.Count));
          foreach (string _iter160 in scenarioFeaturesConfigsDM.Keys)
          {
            oprot.WriteString(_iter160);
            scenarioFeaturesConfigsDM[_iter160].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // eventArenaSpecialWavesDM at ID 252 follows the optional single-struct pattern. Its nested
      // Write runs only after both parts of the guard pass.
      if (eventArenaSpecialWavesDM != null && __isset.eventArenaSpecialWavesDM) {
        field.Name = "eventArenaSpecialWavesDM";
        field.Type = TType.Struct;
        field.ID = 252;
        oprot.WriteFieldBegin(field);
        eventArenaSpecialWavesDM.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (arenaEliteHeroesDM != null && __isset.arenaEliteHeroesDM) {
        field.Name = "arenaEliteHeroesDM";
        field.Type = TType.Map;
        field.ID = 253;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, arenaEliteHeroesDM.Count));
          foreach (string _iter161 in arenaEliteHeroesDM.Keys)
          {
            oprot.WriteString(_iter161);
            arenaEliteHeroesDM[_iter161].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // IDs 254 and 255 are unguarded maps among optional arena fields. Both collections must be
      // non-null whenever Write is called.
      field.Name = "arenaHowToPlayEventPagesDM";
      field.Type = TType.Map;
      field.ID = 254;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, arenaHowToPlayEventPagesDM.Count));
        foreach (string _iter162 in arenaHowToPlayEventPagesDM.Keys)
        {
          oprot.WriteString(_iter162);
          arenaHowToPlayEventPagesDM[_iter162].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "arenaHowToPlayFirstTimeHelpPagesDM";
      field.Type = TType.Map;
      field.ID = 255;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, arenaHowToPlayFirstTimeHelpPagesDM.Count));
        foreach (string _iter163 in arenaHowToPlayFirstTimeHelpPagesDM.Keys)
        {
          oprot.WriteString(_iter163);
          arenaHowToPlayFirstTimeHelpPagesDM[_iter163].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      // arenaEventScreensDM returns to the optional pattern at ID 256. A set flag on a null map
      // still skips the field, because the null test comes first and short-circuits.
      if (arenaEventScreensDM != null && __isset.arenaEventScreensDM) {
        field.Name = "arenaEventScreensDM";
        field.Type = TType.Map;
        field.ID = 256;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, arenaEventScreensDM.Count));
          foreach (string _iter164 in arenaEventScreensDM.Keys)
          {
            oprot.WriteString(_iter164);
            arenaEventScreensDM[_iter164].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (entitiesMovementSpeedModsDM != null && __isset.entitiesMovementSpeedModsDM) {
        field.Name = "entitiesMovementSpeedModsDM";
        field.Type = TType.Map;
        field.ID = 257;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, entitiesMovementSpeedModsDM.Count));
          foreach (string _iter165 in entitiesMovementSpeedModsDM.Keys)
          {
            oprot.WriteString(_iter165);
            entitiesMovementSpeedModsDM[_iter165].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (arenaRewardSetDM != null && __isset.arenaRewardSetDM) {
        field.Name = "arenaRewardSetDM";
        field.Type = TType.Map;
        field.ID = 258;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, arenaRewardSetDM.Count));
          foreach (string _iter166 in arenaRewardSetDM.Keys)
          {
            oprot.WriteString(_iter166);
            arenaRewardSetDM[_iter166].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (arenaPointsRewardDM != null && __isset.arenaPointsRewardDM) {
        field.Name = "arenaPointsRewardDM";
        field.Type = TType.Map;
        field.ID = 259;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, arenaPointsRewardDM.Count));
          foreach (string _iter167 in arenaPointsRewardDM.Keys)
          {
            oprot.WriteString(_iter167);
            arenaPointsRewardDM[_iter167].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (arenaDayBracketRewardsDM != null && __isset.arenaDayBracketRewardsDM) {
        field.Name = "arenaDayBracketRewardsDM";
        field.Type = TType.Map;
        field.ID = 260;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, arenaDayBracketRewardsDM.Count));
          foreach (string _iter168 in arenaDayBracketRewardsDM.Keys)
          {
            oprot.WriteString(_iter168);
            arenaDayBracketRewardsDM[_iter168].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (arenaRouletteRewardSetsDM != null && __isset.arenaRouletteRewardSetsDM) {
        field.Name = "arenaRouletteRewardSetsDM";
        field.Type = TType.Map;
        field.ID = 261;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, arenaRouletteRewardSetsDM.Count));
          foreach (string _iter169 in arenaRouletteRewardSetsDM.Keys)
          {
            oprot.WriteString(_iter169);
            arenaRouletteRewardSetsDM[_iter169].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // IDs 262 to 265 are unguarded string-keyed maps written consecutively, so every one of them
      // needs a non-null collection.
      field.Name = "fastLevelUpStepsDM";
      field.Type = TType.Map;
      field.ID = 262;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, fastLevelUpStepsDM.Count));
        foreach (string _iter170 in fastLevelUpStepsDM.Keys)
        {
          oprot.WriteString(_iter170);
          fastLevelUpStepsDM[_iter170].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "fastLevelUpBaseCostDM";
      field.Type = TType.Map;
      field.ID = 263;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, fastLevelUpBaseCostDM.Count));
        foreach (string _iter171 in fastLevelUpBaseCostDM.Keys)
        {
          oprot.WriteString(_iter171);
          fastLevelUpBaseCostDM[_iter171].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "fastLevelUpSetupDM";
      field.Type = TType.Map;
      field.ID = 264;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, fastLevelUpSetupDM.Count));
        foreach (string _iter172 in fastLevelUpSetupDM.Keys)
        {
          oprot.WriteString(_iter172);
          fastLevelUpSetupDM[_iter172].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      // challengeEliteHeroesDM at ID 265 is the last field written. Any later field must be added
      // after this block and before the stop marker below, with an ID above 265 to keep the order
      // ascending.
      field.Name = "challengeEliteHeroesDM";
      field.Type = TType.Map;
      field.ID = 265;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, challengeEliteHeroesDM.Count));
        foreach (string _iter173 in challengeEliteHeroesDM.Keys)
        {
          oprot.WriteString(_iter173);
          challengeEliteHeroesDM[_iter173].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      // WriteFieldStop writes the marker telling a reader that no more fields follow; both the
      // binary and the compact protocol use a single zero byte. Without it, a reader would try to
      // parse the next bytes as another field header. It must come after the last field and before
      // WriteStructEnd.
      oprot.WriteFieldStop();
      // WriteStructEnd closes the bracket opened by WriteStructBegin. Protocols that keep
      // per-struct state rely on this pairing. When this struct is itself nested inside another,
      // the outer writer continues from this point.
      oprot.WriteStructEnd();
    }
}
