/*
 * Holds one tower-level achievement record and reads and writes it as a Thrift struct. Optional
 * members are properties whose setters raise an __isset flag. Read assigns through them, and Write
 * emits an optional field only when its flag is set (string fields must also be non-null). id and
 * level are plain fields written every time. Unlike the hero and mission classes it has no
 * targetType, and its IDs run 1 to 8, then jump to 11.
 */
using System;
using Thrift;
using Thrift.Collections;

[Serializable]   
public class TowerLevelAchievementDM : BaseAchievement, Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
  /// <summary>
  /// Backing fields. Setting them directly bypasses the flags, so Write would omit those values.
  /// </summary>
  private TrophyType _trophyType;
  private string _rewardSetId;
  private string _assetName;
  private int _bundleId;
  private bool _active;
  private string _category;
  private bool _isVisibleInCollection;

  /// <summary>
  /// Field 1, emitted on every Write without any flag check.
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
  /// Field 3 has no presence flag and is always serialized, as 0 if it was never set.
  /// </summary>
  public int level;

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

  /// <summary>
  /// Assigning bundleId, even to 0, raises its flag, so the value is emitted as field 6.
  /// </summary>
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
  /// Presence flags, all false after construction. Only setters raise them, and nothing here clears
  /// them.
  /// </summary>
  public Isset __isset;
  [Serializable]
  public struct Isset {
    public bool trophyType;
    public bool rewardSetId;
    public bool assetName;
    public bool bundleId;
    public bool active;
    public bool category;
    public bool isVisibleInCollection;
  }

  /// <summary>
  /// Leaves all flags false, so Write emits only fields 1 and 3 until an optional property is
  /// assigned.
  /// </summary>
  public TowerLevelAchievementDM() {
  }

  /// <summary>
  /// Fills only the two unconditionally written members.
  /// </summary>
  public TowerLevelAchievementDM(string id, int level) : this() {
    this.id = id;
    this.level = level;
  }

  /// <summary>
  /// Reads field headers until the Stop marker and stores a value only when both the ID and the
  /// wire type match. Anything else is skipped. Members not present in the stream keep their prior
  /// values and flags.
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
          // A level sent with a type other than I32 is skipped, so level keeps its earlier value.
          if (field.Type == Thrift.Protocol.TType.I32) {
            level = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == Thrift.Protocol.TType.String) {
            rewardSetId = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == Thrift.Protocol.TType.String) {
            assetName = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == Thrift.Protocol.TType.I32) {
            bundleId = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == Thrift.Protocol.TType.Bool) {
            active = iprot.ReadBool();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == Thrift.Protocol.TType.String) {
            category = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // IDs 9 and 10 have no case here and fall through to the default skip, so this class
        // neither reads nor writes them.
        case 11:
          if (field.Type == Thrift.Protocol.TType.Bool) {
            isVisibleInCollection = iprot.ReadBool();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown or unused IDs are skipped in full so the next header is read from the right
        // position.
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Emits fields in ascending ID order with one reused TField. Example: a two-argument-constructed
  /// object given active = false and category = null writes fields 1, 3 and 7, then Stop; category
  /// is dropped because it is null.
  /// </summary>
  public void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("TowerLevelAchievementDM");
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
    field.Name = "level";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(level);
    oprot.WriteFieldEnd();
    // Strings need both the flag and a non-null value, so a null assigned through the setter is
    // not written.
    if (rewardSetId != null && __isset.rewardSetId) {
      field.Name = "rewardSetId";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(rewardSetId);
      oprot.WriteFieldEnd();
    }
    if (assetName != null && __isset.assetName) {
      field.Name = "assetName";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(assetName);
      oprot.WriteFieldEnd();
    }
    if (__isset.bundleId) {
      field.Name = "bundleId";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(bundleId);
      oprot.WriteFieldEnd();
    }
    // Bool optionals depend on the flag alone, so an assigned false is still sent as field 7.
    if (__isset.active) {
      field.Name = "active";
      field.Type = Thrift.Protocol.TType.Bool;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(active);
      oprot.WriteFieldEnd();
    }
    if (category != null && __isset.category) {
      field.Name = "category";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(category);
      oprot.WriteFieldEnd();
    }
    // Uses ID 11, matching the case in Read, not the next free number after 8.
    if (__isset.isVisibleInCollection) {
      field.Name = "isVisibleInCollection";
      field.Type = Thrift.Protocol.TType.Bool;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(isVisibleInCollection);
      oprot.WriteFieldEnd();
    }
    // The Stop marker ends the receiving Read loop; without it, parsing would run into whatever
    // follows.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
