/*
 * Carries the outcome of an arena event run as a Thrift struct with eight numbered fields, and
 * converts it to and from any TProtocol. Write emits all eight fields in ID order, each kill table
 * as three levels of nested Thrift maps, then a stop marker. Read loops over field headers until
 * that stop marker. It decodes each known ID whose wire type matches and skips everything else.
 * The two methods share only the public fields, so a caller fills them before Write and inspects
 * them after Read.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// Implements TBase so Thrift code can read and write it as a struct; [Serializable] also lets .NET
/// serialization handle its public fields.
/// </summary>
[Serializable]
public class ArenaCompleteRequest : TAbstractBase, TBase
{

    /// <summary>
    /// Field 1 on the wire, encoded as a Thrift string.
    /// </summary>
    public string eventId;

    /// <summary>
    /// Field 2, sent as the enum's integer value. Read casts any I32 back, so numbers outside the
    /// declared members pass through as undefined enum values.
    /// </summary>
    public MissionResult missionResult;

    /// <summary>
    /// Field 3: three levels of string keys ending in an int count. Write reads Count on it and on
    /// every nested dictionary directly, so none of them may be null when Write runs.
    /// </summary>
    public Dictionary<string, Dictionary<string, Dictionary<string, int>>> heroEnemyKills;

    /// <summary>
    /// Field 4, with the same three-level string-keyed shape and encoding as heroEnemyKills.
    /// </summary>
    public Dictionary<string, Dictionary<string, Dictionary<string, int>>> consumableKills;

    /// <summary>
    /// Field 5. It has the same outer two string levels, but the innermost level is keyed by
    /// ArenaEnemyTimerType, which goes on the wire as an I32 rather than a string.
    /// </summary>
    public Dictionary<string, Dictionary<string, Dictionary<ArenaEnemyTimerType, int>>> regularKills;

    /// <summary>
    /// Field 6, identical in shape and encoding to regularKills.
    /// </summary>
    public Dictionary<string, Dictionary<string, Dictionary<ArenaEnemyTimerType, int>>> frenzyKills;

    /// <summary>
    /// Field 7, a Thrift string that Read stores as-is with no numeric parsing.
    /// </summary>
    public string maxWaveReached;

    /// <summary>
    /// Field 8, a Thrift bool; it stays false when the field is absent from the input.
    /// </summary>
    public bool didStopSpecialWave;

    /// <summary>
    /// Leaves every reference field null and the enum and bool at their defaults. Such an instance
    /// cannot be written until the four maps are assigned.
    /// </summary>
    public ArenaCompleteRequest() {
    }

    /// <summary>
    /// Stores the given references without copying the dictionaries, so later changes the caller
    /// makes to them show up in the next Write.
    /// </summary>
    public ArenaCompleteRequest(string eventId, MissionResult missionResult, Dictionary<string, Dictionary<string, Dictionary<string, int>>> heroEnemyKills, Dictionary<string, Dictionary<string, Dictionary<string, int>>> consumableKills, Dictionary<string, Dictionary<string, Dictionary<ArenaEnemyTimerType, int>>> regularKills, Dictionary<string, Dictionary<string, Dictionary<ArenaEnemyTimerType, int>>> frenzyKills, string maxWaveReached, bool didStopSpecialWave) : this() {
        this.eventId = eventId;
        this.missionResult = missionResult;
        this.heroEnemyKills = heroEnemyKills;
        this.consumableKills = consumableKills;
        this.regularKills = regularKills;
        this.frenzyKills = frenzyKills;
        this.maxWaveReached = maxWaveReached;
        this.didStopSpecialWave = didStopSpecialWave;
    }

    /// <summary>
    /// Decodes fields in whatever order they arrive, dispatching on field ID. A field ID missing
    /// from the input leaves that member untouched, so reading into a reused instance keeps the
    /// earlier value for it.
    /// </summary>
    public void Read (TProtocol iprot)
    {
        // ReadStructBegin and ReadStructEnd bracket the loop so the protocol can consume any
        // struct framing it uses.
        iprot.ReadStructBegin();
        // Thrift structs carry no field count, so the only exit from this loop is the Stop header.
        while (true)
        {
            TField field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop) { 
                break;
            }
            switch (field.ID)
            {
                case 1:
                    // A known ID with an unexpected wire type is skipped rather than misread,
                    // which keeps the stream aligned for the next field header.
                    if (field.Type == TType.String) {
                        eventId = iprot.ReadString();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    // Field 2 arrives as a plain I32 and is cast to MissionResult with no range
                    // check.
                    if (field.Type == TType.I32) {
                        missionResult = (MissionResult)iprot.ReadI32();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.Map) {
                        {
                            // ReadMapBegin supplies the entry count, which presizes the dictionary
                            // and fixes how many key/value pairs the loop reads.
                            TMap _map373 = iprot.ReadMapBegin();
                            // Replaces any previous table outright; entries from an earlier value
                            // are not merged in.
                            heroEnemyKills = new Dictionary<string, Dictionary<string, Dictionary<string, int>>>(_map373.Count);
                            for(int _i374 = 0; _i374 < _map373.Count; ++_i374)
                            {
                                string _key375;
                                Dictionary<string, Dictionary<string, int>> _val376;
                                _key375 = iprot.ReadString();
                                {
                                    // Each value is itself a map with its own header and end
                                    // marker, and it is read completely before the outer loop
                                    // moves on.
                                    TMap _map377 = iprot.ReadMapBegin();
                                    _val376 = new Dictionary<string, Dictionary<string, int>>(_map377.Count);
                                    for(int _i378 = 0; _i378 < _map377.Count; ++_i378)
                                    {
                                        string _key379;
                                        Dictionary<string, int> _val380;
                                        _key379 = iprot.ReadString();
                                        {
                                            TMap _map381 = iprot.ReadMapBegin();
                                            _val380 = new Dictionary<string, int>(_map381.Count);
                                            for(int _i382 = 0; _i382 < _map381.Count; ++_i382)
                                            {
                                                string _key383;
                                                int _val384;
                                                _key383 = iprot.ReadString();
                                                _val384 = iprot.ReadI32();
                                                // Indexer assignment means a repeated key in the
                                                // input overwrites the earlier value instead of
                                                // throwing, as Add would.
                                                _val380[_key383] = _val384;
                                            }
                                            // Each ReadMapEnd closes the map opened by the
                                            // matching ReadMapBegin, innermost first, so the three
                                            // calls must mirror the three begins.
                                            iprot.ReadMapEnd();
                                        }
                                        _val376[_key379] = _val380;
                                    }
                                    iprot.ReadMapEnd();
                                }
                                // The outer entry is stored only after its whole nested value has
                                // been decoded.
                                heroEnemyKills[_key375] = _val376;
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
                            // Decoded exactly like field 3, but into consumableKills.
                            TMap _map385 = iprot.ReadMapBegin();
                            consumableKills = new Dictionary<string, Dictionary<string, Dictionary<string, int>>>(_map385.Count);
                            for(int _i386 = 0; _i386 < _map385.Count; ++_i386)
                            {
                                string _key387;
                                Dictionary<string, Dictionary<string, int>> _val388;
                                _key387 = iprot.ReadString();
                                {
                                    TMap _map389 = iprot.ReadMapBegin();
                                    _val388 = new Dictionary<string, Dictionary<string, int>>(_map389.Count);
                                    for(int _i390 = 0; _i390 < _map389.Count; ++_i390)
                                    {
                                        string _key391;
                                        Dictionary<string, int> _val392;
                                        _key391 = iprot.ReadString();
                                        {
                                            TMap _map393 = iprot.ReadMapBegin();
                                            _val392 = new Dictionary<string, int>(_map393.Count);
                                            for(int _i394 = 0; _i394 < _map393.Count; ++_i394)
                                            {
                                                string _key395;
                                                int _val396;
                                                _key395 = iprot.ReadString();
                                                _val396 = iprot.ReadI32();
                                                _val392[_key395] = _val396;
                                            }
                                            iprot.ReadMapEnd();
                                        }
                                        _val388[_key391] = _val392;
                                    }
                                    iprot.ReadMapEnd();
                                }
                                consumableKills[_key387] = _val388;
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
                            // Same nesting as field 3, except that the innermost map's keys are
                            // integers.
                            TMap _map397 = iprot.ReadMapBegin();
                            regularKills = new Dictionary<string, Dictionary<string, Dictionary<ArenaEnemyTimerType, int>>>(_map397.Count);
                            for(int _i398 = 0; _i398 < _map397.Count; ++_i398)
                            {
                                string _key399;
                                Dictionary<string, Dictionary<ArenaEnemyTimerType, int>> _val400;
                                _key399 = iprot.ReadString();
                                {
                                    TMap _map401 = iprot.ReadMapBegin();
                                    _val400 = new Dictionary<string, Dictionary<ArenaEnemyTimerType, int>>(_map401.Count);
                                    for(int _i402 = 0; _i402 < _map401.Count; ++_i402)
                                    {
                                        string _key403;
                                        Dictionary<ArenaEnemyTimerType, int> _val404;
                                        _key403 = iprot.ReadString();
                                        {
                                            TMap _map405 = iprot.ReadMapBegin();
                                            _val404 = new Dictionary<ArenaEnemyTimerType, int>(_map405.Count);
                                            for(int _i406 = 0; _i406 < _map405.Count; ++_i406)
                                            {
                                                ArenaEnemyTimerType _key407;
                                                int _val408;
                                                // Innermost keys come in as I32 and are cast to
                                                // ArenaEnemyTimerType with no range check, so an
                                                // unrecognised number becomes an undefined enum
                                                // value instead of failing.
                                                _key407 = (ArenaEnemyTimerType)iprot.ReadI32();
                                                _val408 = iprot.ReadI32();
                                                _val404[_key407] = _val408;
                                            }
                                            iprot.ReadMapEnd();
                                        }
                                        _val400[_key403] = _val404;
                                    }
                                    iprot.ReadMapEnd();
                                }
                                regularKills[_key399] = _val400;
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
                            // Decoded exactly like field 5, but into frenzyKills.
                            TMap _map409 = iprot.ReadMapBegin();
                            frenzyKills = new Dictionary<string, Dictionary<string, Dictionary<ArenaEnemyTimerType, int>>>(_map409.Count);
                            for(int _i410 = 0; _i410 < _map409.Count; ++_i410)
                            {
                                string _key411;
                                Dictionary<string, Dictionary<ArenaEnemyTimerType, int>> _val412;
                                _key411 = iprot.ReadString();
                                {
                                    TMap _map413 = iprot.ReadMapBegin();
                                    _val412 = new Dictionary<string, Dictionary<ArenaEnemyTimerType, int>>(_map413.Count);
                                    for(int _i414 = 0; _i414 < _map413.Count; ++_i414)
                                    {
                                        string _key415;
                                        Dictionary<ArenaEnemyTimerType, int> _val416;
                                        _key415 = iprot.ReadString();
                                        {
                                            TMap _map417 = iprot.ReadMapBegin();
                                            _val416 = new Dictionary<ArenaEnemyTimerType, int>(_map417.Count);
                                            for(int _i418 = 0; _i418 < _map417.Count; ++_i418)
                                            {
                                                ArenaEnemyTimerType _key419;
                                                int _val420;
                                                _key419 = (ArenaEnemyTimerType)iprot.ReadI32();
                                                _val420 = iprot.ReadI32();
                                                _val416[_key419] = _val420;
                                            }
                                            iprot.ReadMapEnd();
                                        }
                                        _val412[_key415] = _val416;
                                    }
                                    iprot.ReadMapEnd();
                                }
                                frenzyKills[_key411] = _val412;
                            }
                            iprot.ReadMapEnd();
                        }
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if (field.Type == TType.String) {
                        maxWaveReached = iprot.ReadString();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 8:
                    if (field.Type == TType.Bool) {
                        didStopSpecialWave = iprot.ReadBool();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                default: 
                    // IDs outside 1 to 8 are skipped whole, whatever their type, so input carrying
                    // extra fields still decodes.
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            // Runs once per non-stop field after the switch, whether that field was decoded or
            // skipped.
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes all eight fields unconditionally in ID order; none is treated as optional. Dictionary
    /// keys are emitted in enumeration order, which Read does not depend on because it stores
    /// entries by key.
    /// </summary>
    public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("ArenaCompleteRequest");
        oprot.WriteStructBegin(struc);
        // A single TField is reused for every field. Its name, type and ID are all reassigned
        // before each WriteFieldBegin.
        TField field = new TField();
        field.Name = "eventId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(eventId);
        oprot.WriteFieldEnd();
        field.Name = "missionResult";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The enum goes out as its underlying integer, matching the I32 cast in Read.
        oprot.WriteI32((int)missionResult);
        oprot.WriteFieldEnd();
        field.Name = "heroEnemyKills";
        field.Type = TType.Map;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
            // Each map header states key type, value type and entry count before any entries. For
            // example, {a: {b: {c: 3}}} writes header (String, Map, 1), then a, then header
            // (String, Map, 1), then b, then header (String, I32, 1), then c and 3, then three map
            // ends, innermost first.
            oprot.WriteMapBegin(new TMap(TType.String, TType.Map, heroEnemyKills.Count));
            foreach (string _iter421 in heroEnemyKills.Keys)
            {
                oprot.WriteString(_iter421);
                {
                    oprot.WriteMapBegin(new TMap(TType.String, TType.Map, heroEnemyKills[_iter421].Count));
                    // The inner header's count comes from the same dictionary being enumerated, so
                    // the declared count and the number of entries written agree.
                    foreach (string _iter422 in heroEnemyKills[_iter421].Keys)
                    {
                        oprot.WriteString(_iter422);
                        {
                            // Here the innermost map is string to I32. The header must say so, or
                            // a reader would decode the following bytes as the wrong types.
                            oprot.WriteMapBegin(new TMap(TType.String, TType.I32, heroEnemyKills[_iter421][_iter422].Count));
                            foreach (string _iter423 in heroEnemyKills[_iter421][_iter422].Keys)
                            {
                                oprot.WriteString(_iter423);
                                oprot.WriteI32(heroEnemyKills[_iter421][_iter422][_iter423]);
                            }
                            oprot.WriteMapEnd();
                        }
                    }
                    oprot.WriteMapEnd();
                }
            }
            // Closes the outer map; WriteFieldEnd below then closes field 3.
            oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
        field.Name = "consumableKills";
        field.Type = TType.Map;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
            // Same three-level encoding as heroEnemyKills.
            oprot.WriteMapBegin(new TMap(TType.String, TType.Map, consumableKills.Count));
            foreach (string _iter424 in consumableKills.Keys)
            {
                oprot.WriteString(_iter424);
                {
                    oprot.WriteMapBegin(new TMap(TType.String, TType.Map, consumableKills[_iter424].Count));
                    foreach (string _iter425 in consumableKills[_iter424].Keys)
                    {
                        oprot.WriteString(_iter425);
                        {
                            oprot.WriteMapBegin(new TMap(TType.String, TType.I32, consumableKills[_iter424][_iter425].Count));
                            foreach (string _iter426 in consumableKills[_iter424][_iter425].Keys)
                            {
                                oprot.WriteString(_iter426);
                                oprot.WriteI32(consumableKills[_iter424][_iter425][_iter426]);
                            }
                            oprot.WriteMapEnd();
                        }
                    }
                    oprot.WriteMapEnd();
                }
            }
            oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
        field.Name = "regularKills";
        field.Type = TType.Map;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
            oprot.WriteMapBegin(new TMap(TType.String, TType.Map, regularKills.Count));
            foreach (string _iter427 in regularKills.Keys)
            {
                oprot.WriteString(_iter427);
                {
                    oprot.WriteMapBegin(new TMap(TType.String, TType.Map, regularKills[_iter427].Count));
                    foreach (string _iter428 in regularKills[_iter427].Keys)
                    {
                        oprot.WriteString(_iter428);
                        {
                            // This innermost header declares I32 keys because each
                            // ArenaEnemyTimerType key is written as its integer value below.
                            oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, regularKills[_iter427][_iter428].Count));
                            foreach (ArenaEnemyTimerType _iter429 in regularKills[_iter427][_iter428].Keys)
                            {
                                oprot.WriteI32((int)_iter429);
                                oprot.WriteI32(regularKills[_iter427][_iter428][_iter429]);
                            }
                            oprot.WriteMapEnd();
                        }
                    }
                    oprot.WriteMapEnd();
                }
            }
            oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
        field.Name = "frenzyKills";
        field.Type = TType.Map;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
            // Same encoding as regularKills.
            oprot.WriteMapBegin(new TMap(TType.String, TType.Map, frenzyKills.Count));
            foreach (string _iter430 in frenzyKills.Keys)
            {
                oprot.WriteString(_iter430);
                {
                    oprot.WriteMapBegin(new TMap(TType.String, TType.Map, frenzyKills[_iter430].Count));
                    foreach (string _iter431 in frenzyKills[_iter430].Keys)
                    {
                        oprot.WriteString(_iter431);
                        {
                            oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, frenzyKills[_iter430][_iter431].Count));
                            foreach (ArenaEnemyTimerType _iter432 in frenzyKills[_iter430][_iter431].Keys)
                            {
                                oprot.WriteI32((int)_iter432);
                                oprot.WriteI32(frenzyKills[_iter430][_iter431][_iter432]);
                            }
                            oprot.WriteMapEnd();
                        }
                    }
                    oprot.WriteMapEnd();
                }
            }
            oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
        field.Name = "maxWaveReached";
        field.Type = TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(maxWaveReached);
        oprot.WriteFieldEnd();
        field.Name = "didStopSpecialWave";
        field.Type = TType.Bool;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(didStopSpecialWave);
        oprot.WriteFieldEnd();
        // On the receiving side, this stop marker is what ends Read's loop; without it, a reader
        // would take whatever bytes follow as another field header.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
