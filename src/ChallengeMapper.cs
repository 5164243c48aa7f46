/*
 * Defines plain data records for boards, bracket promotion, elite-hero gacha weights, event state,
 * historical results, challenge progress and challenge-type references, and each one copies itself
 * to and from a Thrift protocol stream. Every class has public fields or flag-tracking properties,
 * a Read that loops over tagged fields until a Stop marker, and a Write that emits fields in
 * ascending ID order and then Stop. Read and Write must agree on each field's numeric ID and wire
 * type; a mismatch makes Read skip the value instead of failing. Nested records such as
 * ChallengeEliteHeroGachaParam are handled by calling their own Read and Write inside the parent's
 * list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Board record whose seven fields are always written and none is optional, so Write needs
/// challengeIds to be non-null because it reads challengeIds.Length before emitting the list.
/// </summary>
[System.Serializable]
public class BoardDM : Thrift.Protocol.TAbstractBase,Thrift.Protocol.TBase
{

  public string id;
  /// <summary>
  /// Sent as its underlying integer; Read casts any received int32 to ForceSide without checking
  /// that it names a defined member.
  /// </summary>
  public ForceSide forceSide;
  public int boardIndex;
  public string rewardId;
  public int minimumClearedChallenges;
  /// <summary>
  /// Element order survives a Read and Write round trip, since Read fills the array by index and
  /// Write walks it in the same order.
  /// </summary>
  public string[] challengeIds;
  public string eventId;

  public BoardDM() {
  }

  /// <summary>
  /// Stores the array reference as given, so later changes to the caller's array appear in this
  /// record and in what Write sends.
  /// </summary>
  public BoardDM(string id, ForceSide forceSide, int boardIndex, string rewardId, int minimumClearedChallenges, string[] challengeIds, string eventId) : this() {
    this.id = id;
    this.forceSide = forceSide;
    this.boardIndex = boardIndex;
    this.rewardId = rewardId;
    this.minimumClearedChallenges = minimumClearedChallenges;
    this.challengeIds = challengeIds;
    this.eventId = eventId;
  }



  /// <summary>
  /// Fills this instance in whatever field order the stream uses. Fields absent from the stream
  /// keep their current values because nothing is reset first, and a repeated field ID overwrites
  /// the earlier value.
  /// </summary>
  public void Read (Thrift.Protocol.TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      // Each header gives the field's ID and wire type; the switch below dispatches on the ID and
      // then checks the type.
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      // The Stop marker ends the struct; without this break the loop would keep reading past the
      // struct into whatever follows it.
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          // A field with the expected ID but a different wire type is skipped, not cast, so id
          // stays unchanged; Skip consumes exactly that value so the next ReadFieldBegin lands on
          // a field header.
          if (field.Type == Thrift.Protocol.TType.String) {
            id = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.I32) {
            forceSide = (ForceSide)iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == Thrift.Protocol.TType.I32) {
            boardIndex = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == Thrift.Protocol.TType.String) {
            rewardId = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == Thrift.Protocol.TType.I32) {
            minimumClearedChallenges = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == Thrift.Protocol.TType.List) {
            {
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              // The array is sized from the list header count, so a list of three strings yields a
              // new three-element array that replaces any previous one; a count of zero yields an
              // empty array, not null.
              challengeIds = new string[_list0.Count];
              for(int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                challengeIds[_i1] = iprot.ReadString();
              }
              iprot.ReadListEnd();
            }
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == Thrift.Protocol.TType.String) {
            eventId = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown IDs are consumed and ignored so that known fields after them still parse
        // correctly.
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // Runs after every branch, including skips, keeping each ReadFieldBegin paired with a
      // ReadFieldEnd.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Emits all seven fields in ID order 1 to 7 with no presence checks.
  /// </summary>
  public void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("BoardDM");
    oprot.WriteStructBegin(struc);
    // One TField object is reused for every field; Name, Type and ID are overwritten before each
    // WriteFieldBegin, so all three must be set each time.
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "id";
    field.Type = Thrift.Protocol.TType.String;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(id);
    oprot.WriteFieldEnd();
    field.Name = "forceSide";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32((int)forceSide);
    oprot.WriteFieldEnd();
    field.Name = "boardIndex";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(boardIndex);
    oprot.WriteFieldEnd();
    field.Name = "rewardId";
    field.Type = Thrift.Protocol.TType.String;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(rewardId);
    oprot.WriteFieldEnd();
    field.Name = "minimumClearedChallenges";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(minimumClearedChallenges);
    oprot.WriteFieldEnd();
    field.Name = "challengeIds";
    field.Type = Thrift.Protocol.TType.List;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    {
      // The header carries element type String and the element count; the count matches the number
      // of WriteString calls because both come from the same array.
      oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, challengeIds.Length));
      foreach (string _iter2 in challengeIds)
      {
        oprot.WriteString(_iter2);
      }
      oprot.WriteListEnd();
    }
    oprot.WriteFieldEnd();
    field.Name = "eventId";
    field.Type = Thrift.Protocol.TType.String;
    field.ID = 7;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(eventId);
    oprot.WriteFieldEnd();
    // Read's loop waits for this marker; without it a reader would consume the following bytes as
    // more fields of this struct.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }
}
/// <summary>
/// Pairs a Bracket with a list of day values held as floats but carried on the wire as doubles.
/// </summary>
[System.Serializable]
public class BracketPromotionDM : Thrift.Protocol.TAbstractBase,Thrift.Protocol.TBase
{

  public Bracket bracket;
  public float[] days;

  public BracketPromotionDM() {
  }

  /// <summary>
  /// Keeps the caller's array reference rather than a copy.
  /// </summary>
  public BracketPromotionDM(Bracket bracket, float[] days) : this() {
    this.bracket = bracket;
    this.days = days;
  }



  public void Read (Thrift.Protocol.TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == Thrift.Protocol.TType.I32) {
            bracket = (Bracket)iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.List) {
            {
              Thrift.Protocol.TList _list3 = iprot.ReadListBegin();
              days = new float[_list3.Count];
              for(int _i4 = 0; _i4 < _list3.Count; ++_i4)
              {
                // Each double is narrowed to float. A value written by this class round-trips
                // exactly, while a double such as 0.1 from another sender becomes the nearest
                // float, about 0.100000001.
                days[_i4] = (float)iprot.ReadDouble();
              }
              iprot.ReadListEnd();
            }
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("BracketPromotionDM");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "bracket";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32((int)bracket);
    oprot.WriteFieldEnd();
    field.Name = "days";
    field.Type = Thrift.Protocol.TType.List;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    {
      // Declares element type Double even though the array holds floats; days must be non-null
      // because its Length is read here.
      oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Double, days.Length));
      foreach (float _iter5 in days)
      {
        // Widening a float to double is exact and the (float) cast changes nothing; for example
        // 1.5f is written as 1.5.
        double disc = (float)_iter5;
        oprot.WriteDouble(disc);
      }
      oprot.WriteListEnd();
    }
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }
}
/// <summary>
/// heroId is always written, while the gacha parameter list is optional and tracked by an Isset
/// flag.
/// </summary>
[System.Serializable]
public class ChallengeEliteHeroDM : Thrift.Protocol.TAbstractBase,Thrift.Protocol.TBase
{
  /// <summary>
  /// Backing store for the optional list, reached through the challengeEliteHeroGachaParams
  /// property so that every assignment also marks the field as set.
  /// </summary>
  private ChallengeEliteHeroGachaParam[] _challengeEliteHeroGachaParams;

  /// <summary>
  /// One flag per optional field. A flag turns true on any property assignment, including an
  /// assignment of null, and nothing in this class turns it back to false.
  /// </summary>
  [System.Serializable]
  public struct Isset {
    public bool challengeEliteHeroGachaParams;
  }

  public string heroId;

  public ChallengeEliteHeroDM() {
  }

  public ChallengeEliteHeroDM(string heroId) : this() {
    this.heroId = heroId;
  }

  public ChallengeEliteHeroGachaParam[] challengeEliteHeroGachaParams {
    get {
      return _challengeEliteHeroGachaParams;
    }
    set {
      __isset.challengeEliteHeroGachaParams = true;
      this._challengeEliteHeroGachaParams = value;
    }
  }

  /// <summary>
  /// Public, so callers can read or clear a flag directly; Write consults it to decide whether the
  /// field is sent.
  /// </summary>
  public Isset __isset;


  public void Read (Thrift.Protocol.TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == Thrift.Protocol.TType.String) {
            heroId = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.List) {
            {
              Thrift.Protocol.TList _list6 = iprot.ReadListBegin();
              // Assigning through the property marks the list as set, so a list received from the
              // stream is written back out by Write.
              challengeEliteHeroGachaParams = new ChallengeEliteHeroGachaParam[_list6.Count];
              for(int _i7 = 0; _i7 < _list6.Count; ++_i7)
              {
                // Each element starts empty and is filled by its own Read, which consumes that
                // struct's fields up to its own Stop marker before the next element begins.
                challengeEliteHeroGachaParams[_i7] = new ChallengeEliteHeroGachaParam();
                challengeEliteHeroGachaParams[_i7].Read(iprot);
              }
              iprot.ReadListEnd();
            }
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// heroId is written every time; the list follows only when the check below passes, and Stop
  /// always closes the struct.
  /// </summary>
  public void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ChallengeEliteHeroDM");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "heroId";
    field.Type = Thrift.Protocol.TType.String;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(heroId);
    oprot.WriteFieldEnd();
    // Both checks must pass. An assigned null sets the flag but must not reach .Length, and a flag
    // cleared by hand suppresses a non-null list. When the field is left out, a reader keeps
    // whatever list it already held and its flag stays unchanged.
    if (challengeEliteHeroGachaParams != null && __isset.challengeEliteHeroGachaParams) {
      field.Name = "challengeEliteHeroGachaParams";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, challengeEliteHeroGachaParams.Length));
        foreach (ChallengeEliteHeroGachaParam _iter8 in challengeEliteHeroGachaParams)
        {
          // Each element must be non-null and writes its own struct framing inside the list.
          _iter8.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }
}
/// <summary>
/// One weighted entry of the elite-hero gacha list, pairing an integer weight with a box string;
/// both are always written.
/// </summary>
[System.Serializable]
public class ChallengeEliteHeroGachaParam : Thrift.Protocol.TAbstractBase,Thrift.Protocol.TBase
{

  /// <summary>
  /// Read stores any int32 here, including zero or negative values, without range checks.
  /// </summary>
  public int weight;
  public string box;

  public ChallengeEliteHeroGachaParam() {
  }

  public ChallengeEliteHeroGachaParam(int weight, string box) : this() {
    this.weight = weight;
    this.box = box;
  }



  public void Read (Thrift.Protocol.TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == Thrift.Protocol.TType.I32) {
            weight = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.String) {
            box = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ChallengeEliteHeroGachaParam");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "weight";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(weight);
    oprot.WriteFieldEnd();
    field.Name = "box";
    field.Type = Thrift.Protocol.TType.String;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(box);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }
}
/// <summary>
/// Event state with four always-written fields and two optional frenzy values tracked by Isset
/// flags. Field IDs start at 2, so an incoming field 1 falls to the default branch and is skipped.
/// </summary>
[System.Serializable]
public class ChallengeEventBasicData : Thrift.Protocol.TAbstractBase,Thrift.Protocol.TBase
{
  /// <summary>
  /// The frenzy values are not constructor parameters; they stay unflagged and unsent until
  /// assigned through their properties.
  /// </summary>
  private long _frenzyEndTs;
  private float _frenzyMultiplier;

  [System.Serializable]
  public struct Isset {
    public bool frenzyEndTs;
    public bool frenzyMultiplier;
  }

  public int eventPoints;
  /// <summary>
  /// Keyed by difficulty, so each difficulty holds at most one string; Write needs it non-null
  /// because it reads Count.
  /// </summary>
  public Dictionary<ChallengeDifficulty, string> currentChallenges;
  public int currentBracket;
  public string dayId;

  public ChallengeEventBasicData() {
  }

  /// <summary>
  /// The optional frenzy fields are left at their defaults and unflagged after this constructor.
  /// </summary>
  public ChallengeEventBasicData(int eventPoints, Dictionary<ChallengeDifficulty, string> currentChallenges, int currentBracket, string dayId) : this() {
    this.eventPoints = eventPoints;
    this.currentChallenges = currentChallenges;
    this.currentBracket = currentBracket;
    this.dayId = dayId;
  }

  public long frenzyEndTs {
    get {
      return _frenzyEndTs;
    }
    set {
      // Assigning 0 still sets the flag, so an explicit zero is sent while a value that was never
      // assigned is omitted. The receiving Read then leaves __isset.frenzyEndTs false, which is
      // how a caller tells an absent value from zero.
      __isset.frenzyEndTs = true;
      this._frenzyEndTs = value;
    }
  }

  public float frenzyMultiplier {
    get {
      return _frenzyMultiplier;
    }
    set {
      __isset.frenzyMultiplier = true;
      this._frenzyMultiplier = value;
    }
  }

  public Isset __isset;


  /// <summary>
  /// Reading sets a frenzy flag only when that field arrives; flags already true from earlier
  /// assignments are not cleared.
  /// </summary>
  public void Read (Thrift.Protocol.TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 2:
          if (field.Type == Thrift.Protocol.TType.I32) {
            eventPoints = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == Thrift.Protocol.TType.Map) {
            {
              Thrift.Protocol.TMap _map9 = iprot.ReadMapBegin();
              // A fresh dictionary replaces the old one, so entries from an earlier Read do not
              // survive.
              currentChallenges = new Dictionary<ChallengeDifficulty, string>();
              for(int _i10 = 0; _i10 < _map9.Count; ++_i10)
              {
                ChallengeDifficulty _key11;
                string _val12;
                _key11 = (ChallengeDifficulty)iprot.ReadI32();
                _val12 = iprot.ReadString();
                // Indexer assignment means a repeated key keeps its last value. For example, two
                // entries both keyed 2 leave only the second string, and the dictionary's Count is
                // then one less than the header count.
                currentChallenges[_key11] = _val12;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == Thrift.Protocol.TType.I32) {
            currentBracket = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == Thrift.Protocol.TType.I64) {
            // Set through the property, so a received value also raises its flag and is re-sent by
            // Write.
            frenzyEndTs = iprot.ReadI64();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == Thrift.Protocol.TType.Double) {
            // Narrowed from double to float, as with every float in this file.
            frenzyMultiplier = (float)iprot.ReadDouble();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == Thrift.Protocol.TType.String) {
            dayId = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ChallengeEventBasicData");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "eventPoints";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(eventPoints);
    oprot.WriteFieldEnd();
    field.Name = "currentChallenges";
    field.Type = Thrift.Protocol.TType.Map;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    {
      // The map header declares I32 keys and String values with the dictionary's count; count and
      // loop agree because both come from the same dictionary, which must not be modified during
      // the loop.
      oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.String, currentChallenges.Count));
      // Entries follow Dictionary enumeration order, which is not guaranteed, so two writes of
      // equal maps may differ in byte order; Read does not depend on that order.
      foreach (ChallengeDifficulty _iter13 in currentChallenges.Keys)
      {
        oprot.WriteI32((int)_iter13);
        oprot.WriteString(currentChallenges[_iter13]);
      }
      oprot.WriteMapEnd();
    }
    oprot.WriteFieldEnd();
    field.Name = "currentBracket";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(currentBracket);
    oprot.WriteFieldEnd();
    // Only flagged optional values are sent; a value type has no null, so the flag alone decides.
    if (__isset.frenzyEndTs) {
      field.Name = "frenzyEndTs";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(frenzyEndTs);
      oprot.WriteFieldEnd();
    }
    if (__isset.frenzyMultiplier) {
      field.Name = "frenzyMultiplier";
      field.Type = Thrift.Protocol.TType.Double;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      // Float widened to double without loss before writing.
      double disc = (float)frenzyMultiplier;
      oprot.WriteDouble(disc);
      oprot.WriteFieldEnd();
    }
    // dayId has ID 7, so it is written after the optional IDs 5 and 6 even though the constructor
    // lists it fourth.
    field.Name = "dayId";
    field.Type = Thrift.Protocol.TType.String;
    field.ID = 7;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(dayId);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }
}

/// <summary>
/// Flat record of four required fields with IDs 1 to 4; Read and Write handle them in the same
/// order with the same types.
/// </summary>
[System.Serializable]
public class ChallengeHistoricalResult : Thrift.Protocol.TAbstractBase,Thrift.Protocol.TBase
{

  public string dayId;
  public int ranking;
  /// <summary>
  /// Cast from the wire int without a range check, as with every enum here.
  /// </summary>
  public Bracket bracket;
  public int points;

  public ChallengeHistoricalResult() {
  }

  public ChallengeHistoricalResult(string dayId, int ranking, Bracket bracket, int points) : this() {
    this.dayId = dayId;
    this.ranking = ranking;
    this.bracket = bracket;
    this.points = points;
  }



  /// <summary>
  /// Fields missing from the stream keep their prior values, so an instance reused across reads can
  /// hold data from two records.
  /// </summary>
  public void Read (Thrift.Protocol.TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == Thrift.Protocol.TType.String) {
            dayId = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.I32) {
            ranking = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == Thrift.Protocol.TType.I32) {
            bracket = (Bracket)iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == Thrift.Protocol.TType.I32) {
            points = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ChallengeHistoricalResult");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "dayId";
    field.Type = Thrift.Protocol.TType.String;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(dayId);
    oprot.WriteFieldEnd();
    field.Name = "ranking";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(ranking);
    oprot.WriteFieldEnd();
    field.Name = "bracket";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32((int)bracket);
    oprot.WriteFieldEnd();
    field.Name = "points";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(points);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }
}
/// <summary>
/// Links a challenge id string with an integer score; both fields are always written.
/// </summary>
[System.Serializable]
public class ChallengeProgress : Thrift.Protocol.TAbstractBase,Thrift.Protocol.TBase
{

  public string challengeId;
  public int score;

  public ChallengeProgress() {
  }

  public ChallengeProgress(string challengeId, int score) : this() {
    this.challengeId = challengeId;
    this.score = score;
  }



  public void Read (Thrift.Protocol.TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == Thrift.Protocol.TType.String) {
            challengeId = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.I32) {
            score = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ChallengeProgress");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "challengeId";
    field.Type = Thrift.Protocol.TType.String;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(challengeId);
    oprot.WriteFieldEnd();
    field.Name = "score";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(score);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }
}
/// <summary>
/// Holds only an id string, written as field 1 on every Write.
/// </summary>
[System.Serializable]
public class ChallengeTypeDM : Thrift.Protocol.TAbstractBase,Thrift.Protocol.TBase
{

  public string id;

  public ChallengeTypeDM() {
  }

  public ChallengeTypeDM(string id) : this() {
    this.id = id;
  }



  public void Read (Thrift.Protocol.TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == Thrift.Protocol.TType.String) {
            id = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ChallengeTypeDM");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "id";
    field.Type = Thrift.Protocol.TType.String;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(id);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }
}
/// <summary>
/// Both fields are optional and no constructor takes values, so a fresh instance writes an empty
/// struct containing only Stop until a property is assigned.
/// </summary>
[System.Serializable]
public class ChallengeTypeReferenceDM : Thrift.Protocol.TAbstractBase,Thrift.Protocol.TBase
{
  private string _challengeTypeId;
  private ChallengeType _challengeType;

  [System.Serializable]
  public struct Isset {
    public bool challengeTypeId;
    public bool challengeType;
  }

  public ChallengeTypeReferenceDM() {
  }

  public string challengeTypeId {
    get {
      return _challengeTypeId;
    }
    set {
      __isset.challengeTypeId = true;
      this._challengeTypeId = value;
    }
  }

  public ChallengeType challengeType {
    get {
      return _challengeType;
    }
    set {
      __isset.challengeType = true;
      this._challengeType = value;
    }
  }

  public Isset __isset;


  /// <summary>
  /// Each successful field read goes through a property setter, so the matching flag becomes true
  /// and Write will echo the field.
  /// </summary>
  public void Read (Thrift.Protocol.TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == Thrift.Protocol.TType.String) {
            challengeTypeId = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.I32) {
            challengeType = (ChallengeType)iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ChallengeTypeReferenceDM");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    // A string can be null, so it must be both flagged and non-null; an assigned null is flagged
    // but not sent.
    if (challengeTypeId != null && __isset.challengeTypeId) {
      field.Name = "challengeTypeId";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(challengeTypeId);
      oprot.WriteFieldEnd();
    }
    // An enum is a value type, so only the flag is checked; when both properties have been
    // assigned, both fields go out.
    if (__isset.challengeType) {
      field.Name = "challengeType";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)challengeType);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }
}
/// <summary>
/// Pairs an EnemyType with a damage amount. Both are optional, follow the same flag rules as the
/// other Isset-based classes, and are set only through their properties.
/// </summary>
[System.Serializable]
public class DamageTypeStruct : Thrift.Protocol.TAbstractBase,Thrift.Protocol.TBase
{
  private EnemyType _enemyType;
  private float _damage;

  [System.Serializable]
  public struct Isset {
    public bool enemyType;
    public bool damage;
  }

  public DamageTypeStruct() {
  }

  public EnemyType enemyType {
    get {
      return _enemyType;
    }
    set {
      __isset.enemyType = true;
      this._enemyType = value;
    }
  }

  public float damage {
    get {
      return _damage;
    }
    set {
      __isset.damage = true;
      this._damage = value;
    }
  }

  public Isset __isset;


  public void Read (Thrift.Protocol.TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == Thrift.Protocol.TType.I32) {
            enemyType = (EnemyType)iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.Double) {
            // The setter flags damage as present after a successful read, so Write re-emits it.
            damage = (float)iprot.ReadDouble();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// With no flags set this writes only the struct begin, Stop and struct end.
  /// </summary>
  public void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DamageTypeStruct");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    if (__isset.enemyType) {
      field.Name = "enemyType";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)enemyType);
      oprot.WriteFieldEnd();
    }
    if (__isset.damage) {
      field.Name = "damage";
      field.Type = Thrift.Protocol.TType.Double;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // Float widened to double without loss; for example 12.5f is sent as 12.5.
      double disc = (float)damage;
      oprot.WriteDouble(disc);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }
}
