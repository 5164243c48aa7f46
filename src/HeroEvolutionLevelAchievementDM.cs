/*
 * Holds one hero-level achievement record and converts it to and from Thrift's field-tagged wire
 * form. Every optional member is a property whose setter raises a matching flag in __isset. Read
 * assigns through those setters, so anything decoded from the stream is flagged, and Write checks
 * the flags to decide which optional fields to emit. id, targetType and level are plain fields
 * that Write emits on every call. Read and Write use the same field IDs, 1 to 11, so a change to
 * one must be made in the other.
 */
using System;
using Thrift;
using Thrift.Collections;

[Serializable]   
public class HeroEvolutionLevelAchievementDM : BaseAchievement, Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
  /// <summary>
  /// Backing stores for the optional properties below. Assigning them directly skips the __isset
  /// flag, and Write would then leave that value out.
  /// </summary>
  private TrophyType _trophyType;
  private string _heroId;
  private string _rewardSetId;
  private string _assetName;
  private int _bundleId;
  private bool _active;
  private string _category;
  private bool _isVisibleInCollection;

  /// <summary>
  /// Written as field 1 on every Write, with no set-flag check, unlike the optional members.
  /// </summary>
  public string id;

  /// <summary>
  /// Any assigned value, the enum's zero value included, marks field 2 as present, so Write emits
  /// it.
  /// </summary>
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
  /// Field 3 has no presence flag, so its current value, including the default, is serialized every
  /// time.
  /// </summary>
  public TargetType targetType;

  public string heroId
  {
    get
    {
      return _heroId;
    }
    set
    {
      __isset.heroId = true;
      this._heroId = value;
    }
  }

  /// <summary>
  /// Field 5 is always written. After the default constructor it stays 0 until it is assigned or
  /// read.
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
  /// Setting bundleId to 0 still raises the flag, so the 0 goes out on the wire. Field 8 is left
  /// out only if the property is never assigned.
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
  /// One presence flag per optional property. All are false after construction, only the setters
  /// (called directly or through Read) turn them on, and nothing in this class clears them.
  /// </summary>
  public Isset __isset;
  [Serializable]
  public struct Isset {
    public bool trophyType;
    public bool heroId;
    public bool rewardSetId;
    public bool assetName;
    public bool bundleId;
    public bool active;
    public bool category;
    public bool isVisibleInCollection;
  }

  /// <summary>
  /// Leaves every flag false and every optional member at its default.
  /// </summary>
  public HeroEvolutionLevelAchievementDM() {
  }

  /// <summary>
  /// Fills only the three always-written members. Optional ones stay unflagged until their setters
  /// run.
  /// </summary>
  public HeroEvolutionLevelAchievementDM(string id, TargetType targetType, int level) : this() {
    this.id = id;
    this.targetType = targetType;
    this.level = level;
  }

  /// <summary>
  /// Decodes a struct by looping over field headers until the Stop marker. A field is accepted only
  /// when both its ID and its wire type match. A mismatched type or an unknown ID is skipped whole,
  /// so decoding continues past it. Members absent from the stream keep the value and flag they had
  /// before the call.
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
            // The cast does not check the integer against the defined enum members, so an unknown
            // number is stored as it is.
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
            heroId = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == Thrift.Protocol.TType.I32) {
            level = iprot.ReadI32();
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
          if (field.Type == Thrift.Protocol.TType.Bool) {
            active = iprot.ReadBool();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 10:
          if (field.Type == Thrift.Protocol.TType.String) {
            category = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 11:
          if (field.Type == Thrift.Protocol.TType.Bool) {
            isVisibleInCollection = iprot.ReadBool();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // Every field, skipped ones included, is closed before the next header is read.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Emits fields in ascending ID order and reuses one TField header object for all of them.
  /// Example: an object built with the three-argument constructor and then given only trophyType
  /// writes fields 1, 2, 3 and 5, then Stop.
  /// </summary>
  public void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("HeroEvolutionLevelAchievementDM");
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
    // String fields need both the flag and a non-null value. Assigning null through the setter
    // raises the flag, but field 4 is still left out.
    if (heroId != null && __isset.heroId) {
      field.Name = "heroId";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(heroId);
      oprot.WriteFieldEnd();
    }
    field.Name = "level";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(level);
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
    // Bool fields depend on the flag alone, so an explicit false is written and an unassigned one
    // is omitted.
    if (__isset.active) {
      field.Name = "active";
      field.Type = Thrift.Protocol.TType.Bool;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(active);
      oprot.WriteFieldEnd();
    }
    if (category != null && __isset.category) {
      field.Name = "category";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(category);
      oprot.WriteFieldEnd();
    }
    if (__isset.isVisibleInCollection) {
      field.Name = "isVisibleInCollection";
      field.Type = Thrift.Protocol.TType.Bool;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(isVisibleInCollection);
      oprot.WriteFieldEnd();
    }
    // The Stop marker ends Read's loop on the receiving side; without it, a reader would keep
    // parsing past this struct.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
