using Thrift.Protocol;

public partial class ServerDataModel
{
  /// <summary>
  /// Writes every table that is set, with the field IDs and wire types that Read expects.
  /// </summary>
  public void Write(TProtocol oprot) {
    // The binary and compact protocols identify fields by ID, not by name. Renaming a member
    // leaves the output unchanged, but changing an ID alters what a reader receives.
    TStruct struc = new TStruct("ServerDataModel");
    oprot.WriteStructBegin(struc);
    // One TField is reused for every table. Each block sets Name, Type and ID before
    // WriteFieldBegin, so nothing carries over from the block before. New blocks must do the same.
    TField field = new TField();
    // Every table is optional, and a null member is left out of the output entirely rather than
    // written as an empty value. This struct-typed field is framed as field 1 around the nested
    // struct's own Write.
    if (infoDM != null) {
      field.Name = "infoDM";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // The nested Write emits its own struct begin, fields and stop marker. This block adds only
      // the field header and end around it.
      infoDM.Write(oprot);
      oprot.WriteFieldEnd();
    }
    // This block is the pattern for every map table that follows. The header carries key type,
    // value type and entry count, and each key is written immediately before its value.
    if (enemiesDM != null) {
      field.Name = "enemiesDM";
      // A reader following the pattern in ScenarioFeaturesConfigDM.Read skips a field whose type
      // does not match. Type here and the TMap header below must stay in step with what Read
      // expects for this ID.
      field.Type = TType.Map;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        // The count goes into the header before any entry is written. The map must not change
        // while the loop runs, or the announced count and the entries that follow disagree.
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, enemiesDM.Count));
        foreach (string _iter in enemiesDM.Keys)
        {
          oprot.WriteString(_iter);
          // Every value must be non-null. A null value throws on its Write call after its key is
          // already written, which leaves the output cut off mid-entry.
          enemiesDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      // The nesting order is field begin, map begin, entries, map end, field end. Swapping the two
      // end calls breaks the framing for every later field.
      oprot.WriteFieldEnd();
    }
    if (towersDM != null) {
      field.Name = "towersDM";
      field.Type = TType.Map;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, towersDM.Count));
        foreach (string _iter in towersDM.Keys)
        {
          oprot.WriteString(_iter);
          towersDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // Unlike the tables around it, skillsDM needs both a non-null value and its __isset flag. A
    // map assigned without setting the flag is not written.
    if (skillsDM != null && __isset.skillsDM) {
      field.Name = "skillsDM";
      field.Type = TType.Map;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, skillsDM.Count));
        foreach (string _iter in skillsDM.Keys)
        {
          oprot.WriteString(_iter);
          skillsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (heroesDM != null) {
      field.Name = "heroesDM";
      field.Type = TType.Map;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, heroesDM.Count));
        foreach (string _iter in heroesDM.Keys)
        {
          oprot.WriteString(_iter);
          heroesDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (currenciesDM != null) {
      field.Name = "currenciesDM";
      field.Type = TType.Map;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, currenciesDM.Count));
        foreach (string _iter in currenciesDM.Keys)
        {
          oprot.WriteString(_iter);
          currenciesDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (consumablesDM != null) {
      field.Name = "consumablesDM";
      field.Type = TType.Map;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, consumablesDM.Count));
        foreach (string _iter in consumablesDM.Keys)
        {
          oprot.WriteString(_iter);
          consumablesDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (localizationsDM != null) {
      field.Name = "localizationsDM";
      field.Type = TType.Map;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, localizationsDM.Count));
        foreach (string _iter in localizationsDM.Keys)
        {
          oprot.WriteString(_iter);
          localizationsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (binaryVersionsDM != null) {
      field.Name = "binaryVersionsDM";
      field.Type = TType.Map;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, binaryVersionsDM.Count));
        foreach (string _iter in binaryVersionsDM.Keys)
        {
          oprot.WriteString(_iter);
          binaryVersionsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (timersDM != null) {
      field.Name = "timersDM";
      field.Type = TType.Map;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, timersDM.Count));
        foreach (string _iter in timersDM.Keys)
        {
          oprot.WriteString(_iter);
          timersDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (featuresDM != null) {
      field.Name = "featuresDM";
      field.Type = TType.Map;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, featuresDM.Count));
        foreach (string _iter in featuresDM.Keys)
        {
          oprot.WriteString(_iter);
          featuresDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (missionsDM != null) {
      field.Name = "missionsDM";
      field.Type = TType.Map;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, missionsDM.Count));
        foreach (string _iter in missionsDM.Keys)
        {
          oprot.WriteString(_iter);
          missionsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (wavesDM != null) {
      field.Name = "wavesDM";
      field.Type = TType.Map;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, wavesDM.Count));
        foreach (string _iter in wavesDM.Keys)
        {
          oprot.WriteString(_iter);
          wavesDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (subWavesDM != null) {
      field.Name = "subWavesDM";
      field.Type = TType.Map;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, subWavesDM.Count));
        foreach (string _iter in subWavesDM.Keys)
        {
          oprot.WriteString(_iter);
          subWavesDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (enemyGroupsDM != null) {
      field.Name = "enemyGroupsDM";
      field.Type = TType.Map;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, enemyGroupsDM.Count));
        foreach (string _iter in enemyGroupsDM.Keys)
        {
          oprot.WriteString(_iter);
          enemyGroupsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // IDs jump from 15 to 18, and no block here writes 16 or 17. A reader matches on the ID, so
    // reusing either number would hand it data it filed under that number.
    if (hDamageRelicDM != null) {
      field.Name = "hDamageRelicDM";
      field.Type = TType.Map;
      field.ID = 18;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, hDamageRelicDM.Count));
        foreach (string _iter in hDamageRelicDM.Keys)
        {
          oprot.WriteString(_iter);
          hDamageRelicDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // The h-prefixed relic tables take the consecutive IDs 18 to 25, all string-keyed and written
    // on a null check alone.
    if (hHpRelicDM != null) {
      field.Name = "hHpRelicDM";
      field.Type = TType.Map;
      field.ID = 19;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, hHpRelicDM.Count));
        foreach (string _iter in hHpRelicDM.Keys)
        {
          oprot.WriteString(_iter);
          hHpRelicDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (hMSpeedRelicDM != null) {
      field.Name = "hMSpeedRelicDM";
      field.Type = TType.Map;
      field.ID = 20;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, hMSpeedRelicDM.Count));
        foreach (string _iter in hMSpeedRelicDM.Keys)
        {
          oprot.WriteString(_iter);
          hMSpeedRelicDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (hASpeedRelicDM != null) {
      field.Name = "hASpeedRelicDM";
      field.Type = TType.Map;
      field.ID = 21;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, hASpeedRelicDM.Count));
        foreach (string _iter in hASpeedRelicDM.Keys)
        {
          oprot.WriteString(_iter);
          hASpeedRelicDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (hArmorRelicDM != null) {
      field.Name = "hArmorRelicDM";
      field.Type = TType.Map;
      field.ID = 22;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, hArmorRelicDM.Count));
        foreach (string _iter in hArmorRelicDM.Keys)
        {
          oprot.WriteString(_iter);
          hArmorRelicDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (hDodgeRelicDM != null) {
      field.Name = "hDodgeRelicDM";
      field.Type = TType.Map;
      field.ID = 23;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, hDodgeRelicDM.Count));
        foreach (string _iter in hDodgeRelicDM.Keys)
        {
          oprot.WriteString(_iter);
          hDodgeRelicDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (hCChanceRelicDM != null) {
      field.Name = "hCChanceRelicDM";
      field.Type = TType.Map;
      field.ID = 24;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, hCChanceRelicDM.Count));
        foreach (string _iter in hCChanceRelicDM.Keys)
        {
          oprot.WriteString(_iter);
          hCChanceRelicDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (hTreasureRelicDM != null) {
      field.Name = "hTreasureRelicDM";
      field.Type = TType.Map;
      field.ID = 25;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, hTreasureRelicDM.Count));
        foreach (string _iter in hTreasureRelicDM.Keys)
        {
          oprot.WriteString(_iter);
          hTreasureRelicDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // The t-prefixed relic tables start at 26 and run to 28. Their treasure counterpart,
    // tTreasureRelicDM, is written much later under ID 100.
    if (tDamageRelicDM != null) {
      field.Name = "tDamageRelicDM";
      field.Type = TType.Map;
      field.ID = 26;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, tDamageRelicDM.Count));
        foreach (string _iter in tDamageRelicDM.Keys)
        {
          oprot.WriteString(_iter);
          tDamageRelicDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (tASpeedRelicDM != null) {
      field.Name = "tASpeedRelicDM";
      field.Type = TType.Map;
      field.ID = 27;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, tASpeedRelicDM.Count));
        foreach (string _iter in tASpeedRelicDM.Keys)
        {
          oprot.WriteString(_iter);
          tASpeedRelicDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (tCChanceRelicDM != null) {
      field.Name = "tCChanceRelicDM";
      field.Type = TType.Map;
      field.ID = 28;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, tCChanceRelicDM.Count));
        foreach (string _iter in tCChanceRelicDM.Keys)
        {
          oprot.WriteString(_iter);
          tCChanceRelicDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // IDs 29 and 30 are skipped between tCChanceRelicDM and heroesXPRequirementsDM.
    if (heroesXPRequirementsDM != null) {
      field.Name = "heroesXPRequirementsDM";
      field.Type = TType.Map;
      field.ID = 31;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, heroesXPRequirementsDM.Count));
        foreach (string _iter in heroesXPRequirementsDM.Keys)
        {
          oprot.WriteString(_iter);
          heroesXPRequirementsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (towersXPRequirementsDM != null) {
      field.Name = "towersXPRequirementsDM";
      field.Type = TType.Map;
      field.ID = 32;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, towersXPRequirementsDM.Count));
        foreach (string _iter in towersXPRequirementsDM.Keys)
        {
          oprot.WriteString(_iter);
          towersXPRequirementsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (spawnsDM != null) {
      field.Name = "spawnsDM";
      field.Type = TType.Map;
      field.ID = 33;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, spawnsDM.Count));
        foreach (string _iter in spawnsDM.Keys)
        {
          oprot.WriteString(_iter);
          spawnsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // This is a struct-typed field, not a map. Type must stay TType.Struct because the value
    // writes a whole nested struct with its own stop marker.
    if (storeControlVariables != null) {
      field.Name = "storeControlVariables";
      field.Type = TType.Struct;
      field.ID = 34;
      oprot.WriteFieldBegin(field);
      storeControlVariables.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (specialRewardsDM != null) {
      field.Name = "specialRewardsDM";
      field.Type = TType.Map;
      field.ID = 35;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, specialRewardsDM.Count));
        foreach (string _iter in specialRewardsDM.Keys)
        {
          oprot.WriteString(_iter);
          specialRewardsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (worldsDM != null) {
      field.Name = "worldsDM";
      field.Type = TType.Map;
      field.ID = 36;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, worldsDM.Count));
        foreach (string _iter in worldsDM.Keys)
        {
          oprot.WriteString(_iter);
          worldsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (storeRewardsDM != null) {
      field.Name = "storeRewardsDM";
      field.Type = TType.Map;
      field.ID = 37;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, storeRewardsDM.Count));
        foreach (string _iter in storeRewardsDM.Keys)
        {
          oprot.WriteString(_iter);
          storeRewardsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // RelicRarity keys go out as I32. A reader has to turn the integer back into the enum, so
    // renumbering RelicRarity members changes which entry a stored key lands on.
    if (relicRaritiesDM != null) {
      field.Name = "relicRaritiesDM";
      field.Type = TType.Map;
      field.ID = 38;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, relicRaritiesDM.Count));
        foreach (RelicRarity _iter in relicRaritiesDM.Keys)
        {
          // WriteI32 takes an int, hence the cast. The enum's underlying number is written, never
          // its name.
          oprot.WriteI32((int)_iter);
          relicRaritiesDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (ascPacksDM != null) {
      field.Name = "ascPacksDM";
      field.Type = TType.Map;
      field.ID = 39;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, ascPacksDM.Count));
        foreach (string _iter in ascPacksDM.Keys)
        {
          oprot.WriteString(_iter);
          ascPacksDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // After 39 the next ID is 70; nothing here writes 40 through 69.
    if (heroLocalizationsDM != null) {
      field.Name = "heroLocalizationsDM";
      field.Type = TType.Map;
      field.ID = 70;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, heroLocalizationsDM.Count));
        foreach (string _iter in heroLocalizationsDM.Keys)
        {
          oprot.WriteString(_iter);
          heroLocalizationsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (relicLocalizationsDM != null) {
      field.Name = "relicLocalizationsDM";
      field.Type = TType.Map;
      field.ID = 71;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, relicLocalizationsDM.Count));
        foreach (string _iter in relicLocalizationsDM.Keys)
        {
          oprot.WriteString(_iter);
          relicLocalizationsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // IDs jump from 71 to 90.
    if (retentionLocalizationsDM != null) {
      field.Name = "retentionLocalizationsDM";
      field.Type = TType.Map;
      field.ID = 90;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, retentionLocalizationsDM.Count));
        foreach (string _iter in retentionLocalizationsDM.Keys)
        {
          oprot.WriteString(_iter);
          retentionLocalizationsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // IDs jump from 90 to 96.
    if (missionDifficultiesDM != null) {
      field.Name = "missionDifficultiesDM";
      field.Type = TType.Map;
      field.ID = 96;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, missionDifficultiesDM.Count));
        foreach (string _iter in missionDifficultiesDM.Keys)
        {
          oprot.WriteString(_iter);
          missionDifficultiesDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // If entitiesControlVarsDM is null, field 97 is absent altogether rather than written as an
    // empty struct.
    if (entitiesControlVarsDM != null) {
      field.Name = "entitiesControlVarsDM";
      field.Type = TType.Struct;
      field.ID = 97;
      oprot.WriteFieldBegin(field);
      entitiesControlVarsDM.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (generalConfigDM != null) {
      field.Name = "generalConfigDM";
      field.Type = TType.Struct;
      field.ID = 98;
      oprot.WriteFieldBegin(field);
      generalConfigDM.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (assetBundlesDM != null) {
      field.Name = "assetBundlesDM";
      field.Type = TType.Map;
      field.ID = 99;
      oprot.WriteFieldBegin(field);
      {
        // Plain int keys need no cast. The header key type must stay I32 to match the WriteI32
        // calls in the loop.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, assetBundlesDM.Count));
        foreach (int _iter in assetBundlesDM.Keys)
        {
          oprot.WriteI32(_iter);
          assetBundlesDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // tTreasureRelicDM sits at ID 100, not next to the other t-prefixed relics at 26 to 28. Moving
    // it to join them would change its ID.
    if (tTreasureRelicDM != null) {
      field.Name = "tTreasureRelicDM";
      field.Type = TType.Map;
      field.ID = 100;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, tTreasureRelicDM.Count));
        foreach (string _iter in tTreasureRelicDM.Keys)
        {
          oprot.WriteString(_iter);
          tTreasureRelicDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // relicsDropDifficultyPassDM is keyed by int, like assetBundlesDM at 99, and needs no cast.
    if (relicsDropDifficultyPassDM != null) {
      field.Name = "relicsDropDifficultyPassDM";
      field.Type = TType.Map;
      field.ID = 101;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, relicsDropDifficultyPassDM.Count));
        foreach (int _iter in relicsDropDifficultyPassDM.Keys)
        {
          oprot.WriteI32(_iter);
          relicsDropDifficultyPassDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // IDs 102 to 104 are all enum-keyed and cast to int before writing. The enums are RelicType,
    // HeroRelicType and TowerRelicType, so renumbering any of them changes the keys sent.
    if (relicDropRateByTypeDM != null) {
      field.Name = "relicDropRateByTypeDM";
      field.Type = TType.Map;
      field.ID = 102;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, relicDropRateByTypeDM.Count));
        foreach (RelicType _iter in relicDropRateByTypeDM.Keys)
        {
          oprot.WriteI32((int)_iter);
          relicDropRateByTypeDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (heroRelicDropRateDM != null) {
      field.Name = "heroRelicDropRateDM";
      field.Type = TType.Map;
      field.ID = 103;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, heroRelicDropRateDM.Count));
        foreach (HeroRelicType _iter in heroRelicDropRateDM.Keys)
        {
          oprot.WriteI32((int)_iter);
          heroRelicDropRateDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (towerRelicDropRateDM != null) {
      field.Name = "towerRelicDropRateDM";
      field.Type = TType.Map;
      field.ID = 104;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, towerRelicDropRateDM.Count));
        foreach (TowerRelicType _iter in towerRelicDropRateDM.Keys)
        {
          oprot.WriteI32((int)_iter);
          towerRelicDropRateDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (missionLivesPointsMultipliersDM != null) {
      field.Name = "missionLivesPointsMultipliersDM";
      field.Type = TType.Map;
      field.ID = 105;
      oprot.WriteFieldBegin(field);
      {
        // This is the only double-keyed table. The keys are float in memory but declared Double in
        // the header, so the header and the WriteDouble below must change together.
        oprot.WriteMapBegin(new TMap(TType.Double, TType.Struct, missionLivesPointsMultipliersDM.Count));
        foreach (float _iter in missionLivesPointsMultipliersDM.Keys)
        {
          // Widening float to double is exact. A reader that narrows back to float gets the same
          // key, and two distinct float keys never collide after widening.
          oprot.WriteDouble((double)_iter);
          missionLivesPointsMultipliersDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // Struct-typed like storeControlVariables and generalConfigDM, and written only when non-null.
    if (missionsControlVarsDM != null) {
      field.Name = "missionsControlVarsDM";
      field.Type = TType.Struct;
      field.ID = 106;
      oprot.WriteFieldBegin(field);
      missionsControlVarsDM.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (headquartersDM != null) {
      field.Name = "headquartersDM";
      field.Type = TType.Map;
      field.ID = 107;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, headquartersDM.Count));
        foreach (string _iter in headquartersDM.Keys)
        {
          oprot.WriteString(_iter);
          headquartersDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // pushMessagesDM is an array written as a Thrift list of structs, not a map. There are no
    // keys, and elements keep their array order.
    if (pushMessagesDM != null) {
      field.Name = "pushMessagesDM";
      field.Type = TType.List;
      field.ID = 108;
      oprot.WriteFieldBegin(field);
      {
        // The array's Length is the element count. An empty array still produces field 108 with
        // zero elements.
        oprot.WriteListBegin(new TList(TType.Struct, pushMessagesDM.Length));
        foreach (PushMessagesDM _iter in pushMessagesDM)
        {
          // Each element must be non-null. A null element throws after the list header has already
          // announced it.
          _iter.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (effectsDM != null) {
      field.Name = "effectsDM";
      field.Type = TType.Map;
      field.ID = 109;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, effectsDM.Count));
        foreach (string _iter in effectsDM.Keys)
        {
          oprot.WriteString(_iter);
          effectsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (skillTriggersDM != null) {
      field.Name = "skillTriggersDM";
      field.Type = TType.Map;
      field.ID = 110;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, skillTriggersDM.Count));
        foreach (string _iter in skillTriggersDM.Keys)
        {
          oprot.WriteString(_iter);
          skillTriggersDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (skillScopesDM != null) {
      field.Name = "skillScopesDM";
      field.Type = TType.Map;
      field.ID = 111;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, skillScopesDM.Count));
        foreach (string _iter in skillScopesDM.Keys)
        {
          oprot.WriteString(_iter);
          skillScopesDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (ammountsDM != null) {
      field.Name = "ammountsDM";
      field.Type = TType.Map;
      field.ID = 112;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, ammountsDM.Count));
        foreach (string _iter in ammountsDM.Keys)
        {
          oprot.WriteString(_iter);
          ammountsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (assetDefsDM != null) {
      field.Name = "assetDefsDM";
      field.Type = TType.Map;
      field.ID = 113;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, assetDefsDM.Count));
        foreach (string _iter in assetDefsDM.Keys)
        {
          oprot.WriteString(_iter);
          assetDefsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (rankPointsByTrophyDM != null) {
      field.Name = "rankPointsByTrophyDM";
      field.Type = TType.Map;
      field.ID = 114;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, rankPointsByTrophyDM.Count));
        // TrophyType keys are cast to int, so the wire key is the enum's number.
        foreach (TrophyType _iter in rankPointsByTrophyDM.Keys)
        {
          oprot.WriteI32((int)_iter);
          rankPointsByTrophyDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (killAchievementsDM != null) {
      field.Name = "killAchievementsDM";
      field.Type = TType.Map;
      field.ID = 115;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, killAchievementsDM.Count));
        foreach (string _iter in killAchievementsDM.Keys)
        {
          oprot.WriteString(_iter);
          killAchievementsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (heroLevelAchievementsDM != null) {
      field.Name = "heroLevelAchievementsDM";
      field.Type = TType.Map;
      field.ID = 116;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, heroLevelAchievementsDM.Count));
        foreach (string _iter in heroLevelAchievementsDM.Keys)
        {
          oprot.WriteString(_iter);
          heroLevelAchievementsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (towerLevelAchievementsDM != null) {
      field.Name = "towerLevelAchievementsDM";
      field.Type = TType.Map;
      field.ID = 117;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, towerLevelAchievementsDM.Count));
        foreach (string _iter in towerLevelAchievementsDM.Keys)
        {
          oprot.WriteString(_iter);
          towerLevelAchievementsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (missionProgressAchievementsDM != null) {
      field.Name = "missionProgressAchievementsDM";
      field.Type = TType.Map;
      field.ID = 118;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, missionProgressAchievementsDM.Count));
        foreach (string _iter in missionProgressAchievementsDM.Keys)
        {
          oprot.WriteString(_iter);
          missionProgressAchievementsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (compositeAchievementsDM != null) {
      field.Name = "compositeAchievementsDM";
      field.Type = TType.Map;
      field.ID = 119;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, compositeAchievementsDM.Count));
        foreach (string _iter in compositeAchievementsDM.Keys)
        {
          oprot.WriteString(_iter);
          compositeAchievementsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // ID 120 is skipped between compositeAchievementsDM and usedItemsAchievementsDM.
    if (usedItemsAchievementsDM != null) {
      field.Name = "usedItemsAchievementsDM";
      field.Type = TType.Map;
      field.ID = 121;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, usedItemsAchievementsDM.Count));
        foreach (string _iter in usedItemsAchievementsDM.Keys)
        {
          oprot.WriteString(_iter);
          usedItemsAchievementsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (usedBoostersAchievementsDM != null) {
      field.Name = "usedBoostersAchievementsDM";
      field.Type = TType.Map;
      field.ID = 122;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, usedBoostersAchievementsDM.Count));
        foreach (string _iter in usedBoostersAchievementsDM.Keys)
        {
          oprot.WriteString(_iter);
          usedBoostersAchievementsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (achievementsRewardsDM != null) {
      field.Name = "achievementsRewardsDM";
      field.Type = TType.Map;
      field.ID = 123;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, achievementsRewardsDM.Count));
        foreach (string _iter in achievementsRewardsDM.Keys)
        {
          oprot.WriteString(_iter);
          achievementsRewardsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // ID 124 is skipped before softCurrencyStoreDM.
    if (softCurrencyStoreDM != null) {
      field.Name = "softCurrencyStoreDM";
      field.Type = TType.Map;
      field.ID = 125;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, softCurrencyStoreDM.Count));
        foreach (string _iter in softCurrencyStoreDM.Keys)
        {
          oprot.WriteString(_iter);
          softCurrencyStoreDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (heroStoreDM != null) {
      field.Name = "heroStoreDM";
      field.Type = TType.Map;
      field.ID = 126;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, heroStoreDM.Count));
        foreach (string _iter in heroStoreDM.Keys)
        {
          oprot.WriteString(_iter);
          heroStoreDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (energyStoreDM != null) {
      field.Name = "energyStoreDM";
      field.Type = TType.Map;
      field.ID = 127;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, energyStoreDM.Count));
        foreach (string _iter in energyStoreDM.Keys)
        {
          oprot.WriteString(_iter);
          energyStoreDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (passiveItemsDM != null) {
      field.Name = "passiveItemsDM";
      field.Type = TType.Map;
      field.ID = 128;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, passiveItemsDM.Count));
        foreach (string _iter in passiveItemsDM.Keys)
        {
          oprot.WriteString(_iter);
          passiveItemsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (heroEvolutionLevelAchievementsDM != null) {
      field.Name = "heroEvolutionLevelAchievementsDM";
      field.Type = TType.Map;
      field.ID = 129;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, heroEvolutionLevelAchievementsDM.Count));
        foreach (string _iter in heroEvolutionLevelAchievementsDM.Keys)
        {
          oprot.WriteString(_iter);
          heroEvolutionLevelAchievementsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (gachaSetsDM != null) {
      field.Name = "gachaSetsDM";
      field.Type = TType.Map;
      field.ID = 130;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, gachaSetsDM.Count));
        foreach (string _iter in gachaSetsDM.Keys)
        {
          oprot.WriteString(_iter);
          gachaSetsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // Like pushMessagesDM, sourceByBoxesDM is an array sent as a list of structs. A null element
    // throws after the header is written.
    if (sourceByBoxesDM != null) {
      field.Name = "sourceByBoxesDM";
      field.Type = TType.List;
      field.ID = 131;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, sourceByBoxesDM.Length));
        foreach (SourceByBoxDM _iter in sourceByBoxesDM)
        {
          _iter.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    // gbl001DM, gbl002DM, gbd001DM and gbd002DM take the consecutive IDs 132 to 135, all with
    // string keys.
    if (gbl001DM != null) {
      field.Name = "gbl001DM";
      field.Type = TType.Map;
      field.ID = 132;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, gbl001DM.Count));
        foreach (string _iter in gbl001DM.Keys)
        {
          oprot.WriteString(_iter);
          gbl001DM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (gbl002DM != null) {
      field.Name = "gbl002DM";
      field.Type = TType.Map;
      field.ID = 133;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, gbl002DM.Count));
        foreach (string _iter in gbl002DM.Keys)
        {
          oprot.WriteString(_iter);
          gbl002DM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (gbd001DM != null) {
      field.Name = "gbd001DM";
      field.Type = TType.Map;
      field.ID = 134;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, gbd001DM.Count));
        foreach (string _iter in gbd001DM.Keys)
        {
          oprot.WriteString(_iter);
          gbd001DM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (gbd002DM != null) {
      field.Name = "gbd002DM";
      field.Type = TType.Map;
      field.ID = 135;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, gbd002DM.Count));
        foreach (string _iter in gbd002DM.Keys)
        {
          oprot.WriteString(_iter);
          gbd002DM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (energyAchievementsDM != null) {
      field.Name = "energyAchievementsDM";
      field.Type = TType.Map;
      field.ID = 136;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, energyAchievementsDM.Count));
        foreach (string _iter in energyAchievementsDM.Keys)
        {
          oprot.WriteString(_iter);
          energyAchievementsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (differentMissionsAchievementsDM != null) {
      field.Name = "differentMissionsAchievementsDM";
      field.Type = TType.Map;
      field.ID = 137;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, differentMissionsAchievementsDM.Count));
        foreach (string _iter in differentMissionsAchievementsDM.Keys)
        {
          oprot.WriteString(_iter);
          differentMissionsAchievementsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (actionsAchievementsDM != null) {
      field.Name = "actionsAchievementsDM";
      field.Type = TType.Map;
      field.ID = 138;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, actionsAchievementsDM.Count));
        foreach (string _iter in actionsAchievementsDM.Keys)
        {
          oprot.WriteString(_iter);
          actionsAchievementsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (loginAchievementsDM != null) {
      field.Name = "loginAchievementsDM";
      field.Type = TType.Map;
      field.ID = 139;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, loginAchievementsDM.Count));
        foreach (string _iter in loginAchievementsDM.Keys)
        {
          oprot.WriteString(_iter);
          loginAchievementsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (softCurrencyAchievementsDM != null) {
      field.Name = "softCurrencyAchievementsDM";
      field.Type = TType.Map;
      field.ID = 140;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, softCurrencyAchievementsDM.Count));
        foreach (string _iter in softCurrencyAchievementsDM.Keys)
        {
          oprot.WriteString(_iter);
          softCurrencyAchievementsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // consumableStoreDM1 to consumableStoreDM5 take 141 to 145, but consumableStoreDM6 is at 170.
    // The numeral in the name does not give the ID.
    if (consumableStoreDM1 != null) {
      field.Name = "consumableStoreDM1";
      field.Type = TType.Map;
      field.ID = 141;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, consumableStoreDM1.Count));
        foreach (string _iter in consumableStoreDM1.Keys)
        {
          oprot.WriteString(_iter);
          consumableStoreDM1[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (consumableStoreDM2 != null) {
      field.Name = "consumableStoreDM2";
      field.Type = TType.Map;
      field.ID = 142;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, consumableStoreDM2.Count));
        foreach (string _iter in consumableStoreDM2.Keys)
        {
          oprot.WriteString(_iter);
          consumableStoreDM2[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (consumableStoreDM3 != null) {
      field.Name = "consumableStoreDM3";
      field.Type = TType.Map;
      field.ID = 143;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, consumableStoreDM3.Count));
        foreach (string _iter in consumableStoreDM3.Keys)
        {
          oprot.WriteString(_iter);
          consumableStoreDM3[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (consumableStoreDM4 != null) {
      field.Name = "consumableStoreDM4";
      field.Type = TType.Map;
      field.ID = 144;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, consumableStoreDM4.Count));
        foreach (string _iter in consumableStoreDM4.Keys)
        {
          oprot.WriteString(_iter);
          consumableStoreDM4[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (consumableStoreDM5 != null) {
      field.Name = "consumableStoreDM5";
      field.Type = TType.Map;
      field.ID = 145;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, consumableStoreDM5.Count));
        foreach (string _iter in consumableStoreDM5.Keys)
        {
          oprot.WriteString(_iter);
          consumableStoreDM5[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (towerUpgradeAchievementDM != null) {
      field.Name = "towerUpgradeAchievementDM";
      field.Type = TType.Map;
      field.ID = 146;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, towerUpgradeAchievementDM.Count));
        foreach (string _iter in towerUpgradeAchievementDM.Keys)
        {
          oprot.WriteString(_iter);
          towerUpgradeAchievementDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (towerPlacementAchievementDM != null) {
      field.Name = "towerPlacementAchievementDM";
      field.Type = TType.Map;
      field.ID = 147;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, towerPlacementAchievementDM.Count));
        foreach (string _iter in towerPlacementAchievementDM.Keys)
        {
          oprot.WriteString(_iter);
          towerPlacementAchievementDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // retentionMessageDM is int-keyed, while retentionLocalizationsDM at 90 uses string keys. The
    // two headers are not interchangeable.
    if (retentionMessageDM != null) {
      field.Name = "retentionMessageDM";
      field.Type = TType.Map;
      field.ID = 148;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, retentionMessageDM.Count));
        foreach (int _iter in retentionMessageDM.Keys)
        {
          oprot.WriteI32(_iter);
          retentionMessageDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (collectionsAchievementDM != null) {
      field.Name = "collectionsAchievementDM";
      field.Type = TType.Map;
      field.ID = 149;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, collectionsAchievementDM.Count));
        foreach (string _iter in collectionsAchievementDM.Keys)
        {
          oprot.WriteString(_iter);
          collectionsAchievementDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (towersUnlockedByMissionDM != null) {
      field.Name = "towersUnlockedByMissionDM";
      field.Type = TType.Map;
      field.ID = 150;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, towersUnlockedByMissionDM.Count));
        foreach (string _iter in towersUnlockedByMissionDM.Keys)
        {
          oprot.WriteString(_iter);
          towersUnlockedByMissionDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (missionBalanceDM != null) {
      field.Name = "missionBalanceDM";
      field.Type = TType.Map;
      field.ID = 151;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, missionBalanceDM.Count));
        foreach (string _iter in missionBalanceDM.Keys)
        {
          oprot.WriteString(_iter);
          missionBalanceDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // xpMultiplierDM and softCurrencyMultiplierDM at 152 and 153 both use int keys written with
    // WriteI32.
    if (xpMultiplierDM != null) {
      field.Name = "xpMultiplierDM";
      field.Type = TType.Map;
      field.ID = 152;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, xpMultiplierDM.Count));
        foreach (int _iter in xpMultiplierDM.Keys)
        {
          oprot.WriteI32(_iter);
          xpMultiplierDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (softCurrencyMultiplierDM != null) {
      field.Name = "softCurrencyMultiplierDM";
      field.Type = TType.Map;
      field.ID = 153;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, softCurrencyMultiplierDM.Count));
        foreach (int _iter in softCurrencyMultiplierDM.Keys)
        {
          oprot.WriteI32(_iter);
          softCurrencyMultiplierDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (retentionRewardsDM != null) {
      field.Name = "retentionRewardsDM";
      field.Type = TType.Map;
      field.ID = 154;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, retentionRewardsDM.Count));
        foreach (string _iter in retentionRewardsDM.Keys)
        {
          oprot.WriteString(_iter);
          retentionRewardsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (heroesLevelCapDM != null) {
      field.Name = "heroesLevelCapDM";
      field.Type = TType.Map;
      field.ID = 155;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, heroesLevelCapDM.Count));
        foreach (string _iter in heroesLevelCapDM.Keys)
        {
          oprot.WriteString(_iter);
          heroesLevelCapDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (batchRewardListsDM != null) {
      field.Name = "batchRewardListsDM";
      field.Type = TType.Map;
      field.ID = 156;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, batchRewardListsDM.Count));
        foreach (string _iter in batchRewardListsDM.Keys)
        {
          oprot.WriteString(_iter);
          batchRewardListsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (batchRewardsDM != null) {
      field.Name = "batchRewardsDM";
      field.Type = TType.Map;
      field.ID = 157;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, batchRewardsDM.Count));
        foreach (string _iter in batchRewardsDM.Keys)
        {
          oprot.WriteString(_iter);
          batchRewardsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // gblts1DM and gbdts1DM take 158 and 159, string-keyed and gated on null alone.
    if (gblts1DM != null) {
      field.Name = "gblts1DM";
      field.Type = TType.Map;
      field.ID = 158;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, gblts1DM.Count));
        foreach (string _iter in gblts1DM.Keys)
        {
          oprot.WriteString(_iter);
          gblts1DM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (gbdts1DM != null) {
      field.Name = "gbdts1DM";
      field.Type = TType.Map;
      field.ID = 159;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, gbdts1DM.Count));
        foreach (string _iter in gbdts1DM.Keys)
        {
          oprot.WriteString(_iter);
          gbdts1DM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (dynamicTutorialLocalizationsDM != null) {
      field.Name = "dynamicTutorialLocalizationsDM";
      field.Type = TType.Map;
      field.ID = 160;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, dynamicTutorialLocalizationsDM.Count));
        foreach (string _iter in dynamicTutorialLocalizationsDM.Keys)
        {
          oprot.WriteString(_iter);
          dynamicTutorialLocalizationsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (dynamicTutorialsDM != null) {
      field.Name = "dynamicTutorialsDM";
      field.Type = TType.Map;
      field.ID = 161;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, dynamicTutorialsDM.Count));
        foreach (string _iter in dynamicTutorialsDM.Keys)
        {
          oprot.WriteString(_iter);
          dynamicTutorialsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (playerRankAchievementDM != null) {
      field.Name = "playerRankAchievementDM";
      field.Type = TType.Map;
      field.ID = 162;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, playerRankAchievementDM.Count));
        foreach (string _iter in playerRankAchievementDM.Keys)
        {
          oprot.WriteString(_iter);
          playerRankAchievementDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (pointsMultipliersDM != null) {
      field.Name = "pointsMultipliersDM";
      field.Type = TType.Map;
      field.ID = 163;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, pointsMultipliersDM.Count));
        foreach (string _iter in pointsMultipliersDM.Keys)
        {
          oprot.WriteString(_iter);
          pointsMultipliersDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (ftupStoreDM != null) {
      field.Name = "ftupStoreDM";
      field.Type = TType.Map;
      field.ID = 164;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, ftupStoreDM.Count));
        foreach (string _iter in ftupStoreDM.Keys)
        {
          oprot.WriteString(_iter);
          ftupStoreDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (softCurrencyBaseRewardsDM != null) {
      field.Name = "softCurrencyBaseRewardsDM";
      field.Type = TType.Map;
      field.ID = 165;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, softCurrencyBaseRewardsDM.Count));
        foreach (string _iter in softCurrencyBaseRewardsDM.Keys)
        {
          oprot.WriteString(_iter);
          softCurrencyBaseRewardsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (rouletteRewardsDM != null) {
      field.Name = "rouletteRewardsDM";
      field.Type = TType.Map;
      field.ID = 166;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, rouletteRewardsDM.Count));
        foreach (string _iter in rouletteRewardsDM.Keys)
        {
          oprot.WriteString(_iter);
          rouletteRewardsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // ID 167 is skipped. promoCodesDM also needs its __isset flag, so a non-null map without the
    // flag is left out.
    if (promoCodesDM != null && __isset.promoCodesDM) {
      field.Name = "promoCodesDM";
      field.Type = TType.Map;
      field.ID = 168;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, promoCodesDM.Count));
        foreach (string _iter in promoCodesDM.Keys)
        {
          oprot.WriteString(_iter);
          promoCodesDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // ID 169 is skipped. consumableStoreDM6 is gated on null alone, like the other consumable
    // stores.
    if (consumableStoreDM6 != null) {
      field.Name = "consumableStoreDM6";
      field.Type = TType.Map;
      field.ID = 170;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, consumableStoreDM6.Count));
        foreach (string _iter in consumableStoreDM6.Keys)
        {
          oprot.WriteString(_iter);
          consumableStoreDM6[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // IDs jump from 170 to 200. From here to 256 most tables need both a non-null value and the
    // matching __isset flag. A caller filling one in must set the flag too, or the table is not
    // written.
    if (eventsDM != null && __isset.eventsDM) {
      field.Name = "eventsDM";
      field.Type = TType.Map;
      field.ID = 200;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, eventsDM.Count));
        foreach (string _iter in eventsDM.Keys)
        {
          oprot.WriteString(_iter);
          eventsDM[_iter].Write(oprot);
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
        foreach (string _iter in boardsDM.Keys)
        {
          oprot.WriteString(_iter);
          boardsDM[_iter].Write(oprot);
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
        foreach (string _iter in challengesDM.Keys)
        {
          oprot.WriteString(_iter);
          challengesDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (eventCurrencyStoreDM != null) {
      field.Name = "eventCurrencyStoreDM";
      field.Type = TType.Map;
      field.ID = 203;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, eventCurrencyStoreDM.Count));
        foreach (string _iter in eventCurrencyStoreDM.Keys)
        {
          oprot.WriteString(_iter);
          eventCurrencyStoreDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (antiCheatTowerLevelDM != null) {
      field.Name = "antiCheatTowerLevelDM";
      field.Type = TType.Map;
      field.ID = 204;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, antiCheatTowerLevelDM.Count));
        foreach (string _iter in antiCheatTowerLevelDM.Keys)
        {
          oprot.WriteString(_iter);
          antiCheatTowerLevelDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (noHeroesChallengeTypesDM != null && __isset.noHeroesChallengeTypesDM) {
      field.Name = "noHeroesChallengeTypesDM";
      field.Type = TType.Map;
      field.ID = 205;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, noHeroesChallengeTypesDM.Count));
        foreach (string _iter in noHeroesChallengeTypesDM.Keys)
        {
          oprot.WriteString(_iter);
          noHeroesChallengeTypesDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (lockedTowerSpotsChallengeTypesDM != null && __isset.lockedTowerSpotsChallengeTypesDM) {
      field.Name = "lockedTowerSpotsChallengeTypesDM";
      field.Type = TType.Map;
      field.ID = 206;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, lockedTowerSpotsChallengeTypesDM.Count));
        foreach (string _iter in lockedTowerSpotsChallengeTypesDM.Keys)
        {
          oprot.WriteString(_iter);
          lockedTowerSpotsChallengeTypesDM[_iter].Write(oprot);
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
        foreach (string _iter in initialScrapsChallengeTypesDM.Keys)
        {
          oprot.WriteString(_iter);
          initialScrapsChallengeTypesDM[_iter].Write(oprot);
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
        foreach (string _iter in allowedTowersChallengeTypesDM.Keys)
        {
          oprot.WriteString(_iter);
          allowedTowersChallengeTypesDM[_iter].Write(oprot);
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
        foreach (string _iter in defensePointsChallengeTypesDM.Keys)
        {
          oprot.WriteString(_iter);
          defensePointsChallengeTypesDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (noConsumablesChallengeTypesDM != null && __isset.noConsumablesChallengeTypesDM) {
      field.Name = "noConsumablesChallengeTypesDM";
      field.Type = TType.Map;
      field.ID = 210;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, noConsumablesChallengeTypesDM.Count));
        foreach (string _iter in noConsumablesChallengeTypesDM.Keys)
        {
          oprot.WriteString(_iter);
          noConsumablesChallengeTypesDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (eventDaysDM != null && __isset.eventDaysDM) {
      field.Name = "eventDaysDM";
      field.Type = TType.Map;
      field.ID = 211;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, eventDaysDM.Count));
        foreach (string _iter in eventDaysDM.Keys)
        {
          oprot.WriteString(_iter);
          eventDaysDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // This struct-typed field is gated on __isset as well as null, the same as
    // eventArenaSpecialWavesDM at 249.
    if (eventSpecialWavesDM != null && __isset.eventSpecialWavesDM) {
      field.Name = "eventSpecialWavesDM";
      field.Type = TType.Struct;
      field.ID = 212;
      oprot.WriteFieldBegin(field);
      eventSpecialWavesDM.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (eventRewardSetDM != null && __isset.eventRewardSetDM) {
      field.Name = "eventRewardSetDM";
      field.Type = TType.Map;
      field.ID = 213;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, eventRewardSetDM.Count));
        foreach (string _iter in eventRewardSetDM.Keys)
        {
          oprot.WriteString(_iter);
          eventRewardSetDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // ID 214 is skipped between eventRewardSetDM and eventDayBracketRewardsDM.
    if (eventDayBracketRewardsDM != null && __isset.eventDayBracketRewardsDM) {
      field.Name = "eventDayBracketRewardsDM";
      field.Type = TType.Map;
      field.ID = 215;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, eventDayBracketRewardsDM.Count));
        foreach (string _iter in eventDayBracketRewardsDM.Keys)
        {
          oprot.WriteString(_iter);
          eventDayBracketRewardsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // ID 216 is skipped. This and the next two fields are single structs, not maps, each gated on
    // its own __isset flag.
    if (rewardsGeneralConfigDM != null && __isset.rewardsGeneralConfigDM) {
      field.Name = "rewardsGeneralConfigDM";
      field.Type = TType.Struct;
      field.ID = 217;
      oprot.WriteFieldBegin(field);
      rewardsGeneralConfigDM.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (eventControlVarsDM != null && __isset.eventControlVarsDM) {
      field.Name = "eventControlVarsDM";
      field.Type = TType.Struct;
      field.ID = 218;
      oprot.WriteFieldBegin(field);
      eventControlVarsDM.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (firstDayGroupingConfigDM != null && __isset.firstDayGroupingConfigDM) {
      field.Name = "firstDayGroupingConfigDM";
      field.Type = TType.Struct;
      field.ID = 219;
      oprot.WriteFieldBegin(field);
      firstDayGroupingConfigDM.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (eventPointsRewardDM != null && __isset.eventPointsRewardDM) {
      field.Name = "eventPointsRewardDM";
      field.Type = TType.Map;
      field.ID = 220;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, eventPointsRewardDM.Count));
        foreach (string _iter in eventPointsRewardDM.Keys)
        {
          oprot.WriteString(_iter);
          eventPointsRewardDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // preBuiltEntitiesDM at 221 needs its __isset flag as well as a non-null value.
    if (preBuiltEntitiesDM != null && __isset.preBuiltEntitiesDM) {
      field.Name = "preBuiltEntitiesDM";
      field.Type = TType.Map;
      field.ID = 221;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, preBuiltEntitiesDM.Count));
        foreach (string _iter in preBuiltEntitiesDM.Keys)
        {
          oprot.WriteString(_iter);
          preBuiltEntitiesDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // eventRouletteRewardsDM breaks the run of flag-gated event tables and is written whenever it
    // is non-null.
    if (eventRouletteRewardsDM != null) {
      field.Name = "eventRouletteRewardsDM";
      field.Type = TType.Map;
      field.ID = 222;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, eventRouletteRewardsDM.Count));
        foreach (string _iter in eventRouletteRewardsDM.Keys)
        {
          oprot.WriteString(_iter);
          eventRouletteRewardsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // planetaryStarsAchievementDM is the only achievement table here gated on __isset. The
    // achievement tables between 115 and 162 check null alone.
    if (planetaryStarsAchievementDM != null && __isset.planetaryStarsAchievementDM) {
      field.Name = "planetaryStarsAchievementDM";
      field.Type = TType.Map;
      field.ID = 223;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, planetaryStarsAchievementDM.Count));
        foreach (string _iter in planetaryStarsAchievementDM.Keys)
        {
          oprot.WriteString(_iter);
          planetaryStarsAchievementDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (notFirstDayClassificationDM != null && __isset.notFirstDayClassificationDM) {
      field.Name = "notFirstDayClassificationDM";
      field.Type = TType.Map;
      field.ID = 224;
      oprot.WriteFieldBegin(field);
      {
        // UserClassification keys are cast to int, so the number each member carries is what the
        // reader sees.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, notFirstDayClassificationDM.Count));
        foreach (UserClassification _iter in notFirstDayClassificationDM.Keys)
        {
          oprot.WriteI32((int)_iter);
          notFirstDayClassificationDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // Bracket enum keys, cast to int. Bracket also keys bracketPromotionsDM at 230 and
    // eventGroupMakingDM at 233, so renumbering Bracket shifts the keys of all three tables.
    if (notFirstDayGroupingLogicDM != null && __isset.notFirstDayGroupingLogicDM) {
      field.Name = "notFirstDayGroupingLogicDM";
      field.Type = TType.Map;
      field.ID = 225;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, notFirstDayGroupingLogicDM.Count));
        foreach (Bracket _iter in notFirstDayGroupingLogicDM.Keys)
        {
          oprot.WriteI32((int)_iter);
          notFirstDayGroupingLogicDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (eventDailyGiveawaysDM != null && __isset.eventDailyGiveawaysDM) {
      field.Name = "eventDailyGiveawaysDM";
      field.Type = TType.Map;
      field.ID = 226;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, eventDailyGiveawaysDM.Count));
        foreach (string _iter in eventDailyGiveawaysDM.Keys)
        {
          oprot.WriteString(_iter);
          eventDailyGiveawaysDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // eventRouletteRewardSetsDM at 227 and eventPointsDifficultyMultipliersDM at 228 are written
    // on a null check alone, unlike the flag-gated tables around them.
    if (eventRouletteRewardSetsDM != null) {
      field.Name = "eventRouletteRewardSetsDM";
      field.Type = TType.Map;
      field.ID = 227;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, eventRouletteRewardSetsDM.Count));
        foreach (string _iter in eventRouletteRewardSetsDM.Keys)
        {
          oprot.WriteString(_iter);
          eventRouletteRewardSetsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (eventPointsDifficultyMultipliersDM != null) {
      field.Name = "eventPointsDifficultyMultipliersDM";
      field.Type = TType.Map;
      field.ID = 228;
      oprot.WriteFieldBegin(field);
      {
        // Int keys go out unchanged; only the enum-keyed tables need a cast.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, eventPointsDifficultyMultipliersDM.Count));
        foreach (int _iter in eventPointsDifficultyMultipliersDM.Keys)
        {
          oprot.WriteI32(_iter);
          eventPointsDifficultyMultipliersDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (gachaRewardsDM != null && __isset.gachaRewardsDM) {
      field.Name = "gachaRewardsDM";
      field.Type = TType.Map;
      field.ID = 229;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, gachaRewardsDM.Count));
        foreach (string _iter in gachaRewardsDM.Keys)
        {
          oprot.WriteString(_iter);
          gachaRewardsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (bracketPromotionsDM != null && __isset.bracketPromotionsDM) {
      field.Name = "bracketPromotionsDM";
      field.Type = TType.Map;
      field.ID = 230;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, bracketPromotionsDM.Count));
        foreach (Bracket _iter in bracketPromotionsDM.Keys)
        {
          oprot.WriteI32((int)_iter);
          bracketPromotionsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // newRouletteRewardsDM and newRouletteRewardSetsDM at 231 and 232 need no __isset flag.
    if (newRouletteRewardsDM != null) {
      field.Name = "newRouletteRewardsDM";
      field.Type = TType.Map;
      field.ID = 231;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, newRouletteRewardsDM.Count));
        foreach (string _iter in newRouletteRewardsDM.Keys)
        {
          oprot.WriteString(_iter);
          newRouletteRewardsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (newRouletteRewardSetsDM != null) {
      field.Name = "newRouletteRewardSetsDM";
      field.Type = TType.Map;
      field.ID = 232;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, newRouletteRewardSetsDM.Count));
        foreach (string _iter in newRouletteRewardSetsDM.Keys)
        {
          oprot.WriteString(_iter);
          newRouletteRewardSetsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (eventGroupMakingDM != null && __isset.eventGroupMakingDM) {
      field.Name = "eventGroupMakingDM";
      field.Type = TType.Map;
      field.ID = 233;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, eventGroupMakingDM.Count));
        foreach (Bracket _iter in eventGroupMakingDM.Keys)
        {
          oprot.WriteI32((int)_iter);
          eventGroupMakingDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // IDs 234 to 237 are skipped. The arena tables from 238 on are gated on __isset, except
    // arenaRouletteRewardsDM.
    if (arenaEventsDM != null && __isset.arenaEventsDM) {
      field.Name = "arenaEventsDM";
      field.Type = TType.Map;
      field.ID = 238;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, arenaEventsDM.Count));
        foreach (string _iter in arenaEventsDM.Keys)
        {
          oprot.WriteString(_iter);
          arenaEventsDM[_iter].Write(oprot);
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
        foreach (string _iter in arenaEventDaysDM.Keys)
        {
          oprot.WriteString(_iter);
          arenaEventDaysDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // A single struct, framed as field 240 and written only when both non-null and flagged.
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
        foreach (string _iter in towerSetupsDM.Keys)
        {
          oprot.WriteString(_iter);
          towerSetupsDM[_iter].Write(oprot);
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
        foreach (string _iter in arenaEnemyEventPointsDM.Keys)
        {
          oprot.WriteString(_iter);
          arenaEnemyEventPointsDM[_iter].Write(oprot);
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
        foreach (string _iter in eventPointsBoostDM.Keys)
        {
          oprot.WriteString(_iter);
          eventPointsBoostDM[_iter].Write(oprot);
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
        foreach (string _iter in arenaTop100RewardsDM.Keys)
        {
          oprot.WriteString(_iter);
          arenaTop100RewardsDM[_iter].Write(oprot);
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
        foreach (string _iter in arenaWaveConfigsDM.Keys)
        {
          oprot.WriteString(_iter);
          arenaWaveConfigsDM[_iter].Write(oprot);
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
        foreach (string _iter in arenaEnemyGroupsDM.Keys)
        {
          oprot.WriteString(_iter);
          arenaEnemyGroupsDM[_iter].Write(oprot);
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
        foreach (string _iter in arenaEnemyGroupModifiersDM.Keys)
        {
          oprot.WriteString(_iter);
          arenaEnemyGroupModifiersDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // arenaRouletteRewardsDM is written whenever it is non-null, unlike its flag-gated arena
    // neighbours.
    if (arenaRouletteRewardsDM != null) {
      field.Name = "arenaRouletteRewardsDM";
      field.Type = TType.Map;
      field.ID = 248;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, arenaRouletteRewardsDM.Count));
        foreach (string _iter in arenaRouletteRewardsDM.Keys)
        {
          oprot.WriteString(_iter);
          arenaRouletteRewardsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (eventArenaSpecialWavesDM != null && __isset.eventArenaSpecialWavesDM) {
      field.Name = "eventArenaSpecialWavesDM";
      field.Type = TType.Struct;
      field.ID = 249;
      oprot.WriteFieldBegin(field);
      eventArenaSpecialWavesDM.Write(oprot);
      oprot.WriteFieldEnd();
    }
    // Int-keyed and gated on __isset. It is the only int-keyed table that needs the flag.
    if (eliteEPMultiplierDM != null && __isset.eliteEPMultiplierDM) {
      field.Name = "eliteEPMultiplierDM";
      field.Type = TType.Map;
      field.ID = 250;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, eliteEPMultiplierDM.Count));
        foreach (int _iter in eliteEPMultiplierDM.Keys)
        {
          oprot.WriteI32(_iter);
          eliteEPMultiplierDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (arenaRewardSetDM != null && __isset.arenaRewardSetDM) {
      field.Name = "arenaRewardSetDM";
      field.Type = TType.Map;
      field.ID = 251;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, arenaRewardSetDM.Count));
        foreach (string _iter in arenaRewardSetDM.Keys)
        {
          oprot.WriteString(_iter);
          arenaRewardSetDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (arenaPointsRewardDM != null && __isset.arenaPointsRewardDM) {
      field.Name = "arenaPointsRewardDM";
      field.Type = TType.Map;
      field.ID = 252;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, arenaPointsRewardDM.Count));
        foreach (string _iter in arenaPointsRewardDM.Keys)
        {
          oprot.WriteString(_iter);
          arenaPointsRewardDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (arenaDayBracketRewardsDM != null && __isset.arenaDayBracketRewardsDM) {
      field.Name = "arenaDayBracketRewardsDM";
      field.Type = TType.Map;
      field.ID = 253;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, arenaDayBracketRewardsDM.Count));
        foreach (string _iter in arenaDayBracketRewardsDM.Keys)
        {
          oprot.WriteString(_iter);
          arenaDayBracketRewardsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (arenaRouletteRewardSetsDM != null && __isset.arenaRouletteRewardSetsDM) {
      field.Name = "arenaRouletteRewardSetsDM";
      field.Type = TType.Map;
      field.ID = 254;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, arenaRouletteRewardSetsDM.Count));
        foreach (string _iter in arenaRouletteRewardSetsDM.Keys)
        {
          oprot.WriteString(_iter);
          arenaRouletteRewardSetsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (arenaDailyGiveawaysDM != null && __isset.arenaDailyGiveawaysDM) {
      field.Name = "arenaDailyGiveawaysDM";
      field.Type = TType.Map;
      field.ID = 255;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, arenaDailyGiveawaysDM.Count));
        foreach (string _iter in arenaDailyGiveawaysDM.Keys)
        {
          oprot.WriteString(_iter);
          arenaDailyGiveawaysDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // arenaEliteHeroesDM at 256 is the last table gated on __isset. From 257 on, non-null alone is
    // enough, including challengeEliteHeroesDM at 260.
    if (arenaEliteHeroesDM != null && __isset.arenaEliteHeroesDM) {
      field.Name = "arenaEliteHeroesDM";
      field.Type = TType.Map;
      field.ID = 256;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, arenaEliteHeroesDM.Count));
        foreach (string _iter in arenaEliteHeroesDM.Keys)
        {
          oprot.WriteString(_iter);
          arenaEliteHeroesDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (fastLevelUpStepsDM != null) {
      field.Name = "fastLevelUpStepsDM";
      field.Type = TType.Map;
      field.ID = 257;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, fastLevelUpStepsDM.Count));
        foreach (string _iter in fastLevelUpStepsDM.Keys)
        {
          oprot.WriteString(_iter);
          fastLevelUpStepsDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (fastLevelUpBaseCostDM != null) {
      field.Name = "fastLevelUpBaseCostDM";
      field.Type = TType.Map;
      field.ID = 258;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, fastLevelUpBaseCostDM.Count));
        foreach (string _iter in fastLevelUpBaseCostDM.Keys)
        {
          oprot.WriteString(_iter);
          fastLevelUpBaseCostDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (fastLevelUpSetupDM != null) {
      field.Name = "fastLevelUpSetupDM";
      field.Type = TType.Map;
      field.ID = 259;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, fastLevelUpSetupDM.Count));
        foreach (string _iter in fastLevelUpSetupDM.Keys)
        {
          oprot.WriteString(_iter);
          fastLevelUpSetupDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (challengeEliteHeroesDM != null) {
      field.Name = "challengeEliteHeroesDM";
      field.Type = TType.Map;
      field.ID = 260;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, challengeEliteHeroesDM.Count));
        foreach (string _iter in challengeEliteHeroesDM.Keys)
        {
          oprot.WriteString(_iter);
          challengeEliteHeroesDM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // gbd101DM is written before gbl101DM, at 261 and 262, the reverse of the earlier gbl-then-gbd
    // ordering of IDs.
    if (gbd101DM != null) {
      field.Name = "gbd101DM";
      field.Type = TType.Map;
      field.ID = 261;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, gbd101DM.Count));
        foreach (string _iter in gbd101DM.Keys)
        {
          oprot.WriteString(_iter);
          gbd101DM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (gbl101DM != null) {
      field.Name = "gbl101DM";
      field.Type = TType.Map;
      field.ID = 262;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, gbl101DM.Count));
        foreach (string _iter in gbl101DM.Keys)
        {
          oprot.WriteString(_iter);
          gbl101DM[_iter].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // The stop marker ends the struct, and a reader loops over fields until it meets one, as
    // ScenarioFeaturesConfigDM.Read breaks on TType.Stop. It must come after the last block and
    // before WriteStructEnd.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }
}
