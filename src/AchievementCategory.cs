/*
 * Holds one store category record and converts it to and from a Thrift protocol stream. Read walks
 * the incoming fields by numeric id until the stop marker. Write always emits id 1, but emits ids
 * 2 and 3 only when their __isset flags are set, so a receiver can tell an unset name or sort
 * index from an empty or zero one.
 */
using System;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// AchievementCategory message represent the category in app store
/// It defines the category name shown in app store
/// </summary>
[Serializable]
public partial class AchievementCategory : TAbstractBase, TBase
{
  /// <summary>
  /// Backing fields for the optional members; assign through the properties so the matching __isset
  /// flag is raised.
  /// </summary>
  private string _categoryName;
  private int _sortIndex;

  /// <summary>
  /// required, the category id used for identifying
  /// </summary>
  public string id;

  public string categoryName
  {
    get
    {
      return this._categoryName;
    }
    set
    {
      __isset.categoryName = true;
      this._categoryName = value;
    }
  }

  public int sortIndex
  {
    get
    {
      return this._sortIndex;
    }
    set
    {
      __isset.sortIndex = true;
      this._sortIndex = value;
    }
  }


  /// <summary>
  /// Records which optional members were assigned, either through a setter or by Read; Write checks
  /// it to decide which fields go on the wire.
  /// </summary>
  public Isset __isset;
  [Serializable]
  public struct Isset {
    public bool categoryName;
    public bool sortIndex;
  }

  public AchievementCategory() {
  }

  public AchievementCategory(string id) : this() {
    this.id = id;
  }

  public void Read (TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      // A field whose id is unknown, or whose wire type differs from the expected one, is skipped
      // rather than failing, so messages with extra or changed fields still parse.
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.String) {
            id = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            categoryName = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            sortIndex = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public void Write(TProtocol oprot) {
    TStruct struc = new TStruct("AchievementCategory");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "id";
    field.Type = TType.String;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(id);
    oprot.WriteFieldEnd();
    // categoryName needs both a non-null value and its flag, so assigning null still sets the flag
    // but the field is left out.
    if (categoryName != null && __isset.categoryName) {
      field.Name = "categoryName";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(categoryName);
      oprot.WriteFieldEnd();
    }
    if (__isset.sortIndex) {
      field.Name = "sortIndex";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(sortIndex);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
