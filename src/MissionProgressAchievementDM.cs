/*
 * Holds one mission-progress achievement record and moves it to and from Thrift's tagged-field
 * encoding, using field IDs 1 to 12. Optional members are properties whose setters raise a flag in
 * __isset. Read stores values through those setters, so decoded values count as present. Write
 * emits each optional field only when it is flagged, while id, targetType and starsAmount are
 * plain fields emitted on every call. Field numbering differs from the hero and tower classes
 * (active is 10 here, 9 and 7 there), so IDs must be checked per class rather than copied across.
 */
using System;
using Thrift;
using Thrift.Collections;

[Serializable]   
public class MissionProgressAchievementDM : BaseAchievement, Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
  /// <summary>
  /// Backing values for the flagged properties. Writing to them directly leaves the flag false, so
  /// Write would drop the field.
  /// </summary>
  private TrophyType _trophyType;
  private string _missionId;
  private string _rewardSetId;
  private string _assetName;
  private int _bundleId;
  private int _difficulty;
  private bool _active;
  private string _category;
  private bool _isVisibleInCollection;

  /// <summary>
  /// Field 1, written unconditionally on every Write.
  /// </summary>
  public string id;

  public TrophyType trophyType
  {
    get
    {
      return _trophyType;
    }
    set
    {
      __isset.trophyType = true;
      this._trophyType = value;
    }
  }

  /// <summary>
  /// Field 3 has no flag, so Write always emits it, even when it was never assigned.
  /// </summary>
  public TargetType targetType;

  public string missionId
  {
    get
    {
      return _missionId;
    }
    set
    {
      __isset.missionId = true;
      this._missionId = value;
    }
  }

  /// <summary>
  /// Field 5 is an enum with no presence flag. Write always sends it as its integer value, which is
  /// 0 when it was never assigned.
  /// </summary>
  public StarsAmount starsAmount;

  public string rewardSetId
  {
    get
    {
      return _rewardSetId;
    }
    set
    {
      __isset.rewardSetId = true;
      this._rewardSetId = value;
    }
  }

  public string assetName
  {
    get
    {
      return _assetName;
    }
    set
    {
      __isset.assetName = true;
      this._assetName = value;
    }
  }

  public int bundleId
  {
    get
    {
      return _bundleId;
    }
    set
    {
      __isset.bundleId = true;
      this._bundleId = value;
    }
  }

  /// <summary>
  /// Field 9 exists only in this class. Assigning any number, including 0, marks it for writing.
  /// </summary>
  public int difficulty
  {
    get
    {
      return _difficulty;
    }
    set
    {
      __isset.difficulty = true;
      this._difficulty = value;
    }
  }

  public bool active
  {
    get
    {
      return _active;
    }
    set
    {
      __isset.active = true;
      this._active = value;
    }
  }

  public string category
  {
    get
    {
      return _category;
    }
    set
    {
      __isset.category = true;
      this._category = value;
    }
  }

  public bool isVisibleInCollection
  {
    get
    {
      return _isVisibleInCollection;
    }
    set
    {
      __isset.isVisibleInCollection = true;
      this._isVisibleInCollection = value;
    }
  }


  /// <summary>
  /// Presence flags that start false and are raised only by the property setters. Read never lowers
  /// them, so a flag set before a Read stays set.
  /// </summary>
  public Isset __isset;
  [Serializable]
  public struct Isset {
    public bool trophyType;
    public bool missionId;
    public bool rewardSetId;
    public bool assetName;
    public bool bundleId;
    public bool difficulty;
    public bool active;
    public bool category;
    public bool isVisibleInCollection;
  }

  /// <summary>
  /// Leaves every optional member unflagged, so until a setter runs, Write emits only fields 1, 3
  /// and 5.
  /// </summary>
  public MissionProgressAchievementDM() {
  }

  /// <summary>
  /// Sets only the members that Write emits unconditionally. Everything optional remains unflagged.
  /// </summary>
  public MissionProgressAchievementDM(string id, TargetType targetType, StarsAmount starsAmount) : this() {
    this.id = id;
    this.targetType = targetType;
    this.starsAmount = starsAmount;
  }

  /// <summary>
  /// Reads field headers until the Stop marker. Each header's ID picks a member, and the member is
  /// assigned only when the wire type is the one expected for it. Otherwise the value is skipped.
  /// Members the stream does not mention keep their earlier values, so reusing an instance can mix
  /// old and new data.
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
            id = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.I32) {
            trophyType = (TrophyType)iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == Thrift.Protocol.TType.I32) {
            targetType = (TargetType)iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == Thrift.Protocol.TType.String) {
            missionId = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == Thrift.Protocol.TType.I32) {
            // An integer that matches no defined StarsAmount member is still stored, because C#
            // enum casts do not validate.
            starsAmount = (StarsAmount)iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == Thrift.Protocol.TType.String) {
            rewardSetId = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == Thrift.Protocol.TType.String) {
            assetName = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == Thrift.Protocol.TType.I32) {
            bundleId = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == Thrift.Protocol.TType.I32) {
            // A difficulty sent with a type other than I32 is skipped, so the earlier value and
            // flag stay as they were.
            difficulty = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 10:
          if (field.Type == Thrift.Protocol.TType.Bool) {
            active = iprot.ReadBool();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 11:
          if (field.Type == Thrift.Protocol.TType.String) {
            category = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 12:
          if (field.Type == Thrift.Protocol.TType.Bool) {
            isVisibleInCollection = iprot.ReadBool();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          // IDs with no case here, such as 0 or 13 and above, are consumed by Skip so the stream
          // stays aligned for the next header.
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // Closes the field whether it was stored or skipped, keeping the protocol's field state
      // balanced before the next ReadFieldBegin.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Writes fields in ascending ID order, reusing a single TField for each header. Example: a
  /// three-argument-constructed object with difficulty set to 2 writes fields 1, 3, 5 and 9, then
  /// Stop.
  /// </summary>
  public void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MissionProgressAchievementDM");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "id";
    field.Type = Thrift.Protocol.TType.String;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(id);
    oprot.WriteFieldEnd();
    if (__isset.trophyType) {
      field.Name = "trophyType";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)trophyType);
      oprot.WriteFieldEnd();
    }
    field.Name = "targetType";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32((int)targetType);
    oprot.WriteFieldEnd();
    // missionId is written only when it is flagged and non-null, so a null assigned through the
    // setter does not produce field 4.
    if (missionId != null && __isset.missionId) {
      field.Name = "missionId";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(missionId);
      oprot.WriteFieldEnd();
    }
    field.Name = "starsAmount";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    // The enum is widened to its integer for the I32 slot, the inverse of the cast in Read.
    oprot.WriteI32((int)starsAmount);
    oprot.WriteFieldEnd();
    if (rewardSetId != null && __isset.rewardSetId) {
      field.Name = "rewardSetId";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(rewardSetId);
      oprot.WriteFieldEnd();
    }
    if (assetName != null && __isset.assetName) {
      field.Name = "assetName";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(assetName);
      oprot.WriteFieldEnd();
    }
    if (__isset.bundleId) {
      field.Name = "bundleId";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(bundleId);
      oprot.WriteFieldEnd();
    }
    // Int and bool optionals depend on the flag alone, so a flagged 0 is still written.
    if (__isset.difficulty) {
      field.Name = "difficulty";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(difficulty);
      oprot.WriteFieldEnd();
    }
    if (__isset.active) {
      field.Name = "active";
      field.Type = Thrift.Protocol.TType.Bool;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(active);
      oprot.WriteFieldEnd();
    }
    if (category != null && __isset.category) {
      field.Name = "category";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(category);
      oprot.WriteFieldEnd();
    }
    if (__isset.isVisibleInCollection) {
      field.Name = "isVisibleInCollection";
      field.Type = Thrift.Protocol.TType.Bool;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(isVisibleInCollection);
      oprot.WriteFieldEnd();
    }
    // Terminates the field list; Read's loop on the receiving side stops only when it sees this
    // marker.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
