/*
 * Carries an achievement's string id and its AchievementType, serialized as Thrift fields 1 and 2.
 * Both fields are written every time, and Read leaves any field that is absent from the stream at
 * its current value.
 */
using System;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// AchievementIdentifier message identifies an achievement
/// </summary>
[Serializable]
public partial class AchievementIdentifier : TAbstractBase, TBase
{

  /// <summary>
  /// required, the meaningful achievement identifier for localization
  /// </summary>
  public string id;

  /// <summary>
  /// <seealso cref="AchievementType"/>
  /// </summary>
  public AchievementType achievementType;

  public AchievementIdentifier() {
  }

  public AchievementIdentifier(string id, AchievementType achievementType) : this() {
    this.id = id;
    this.achievementType = achievementType;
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
      // Dispatch is by field id, not by name; unrecognized ids are skipped.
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
          if (field.Type == TType.I32) {
            // The enum travels as a 32-bit integer and is cast back without a range check, so an
            // integer with no matching named member still becomes an AchievementType value.
            achievementType = (AchievementType)iprot.ReadI32();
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
    TStruct struc = new TStruct("AchievementIdentifier");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "id";
    field.Type = TType.String;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(id);
    oprot.WriteFieldEnd();
    field.Name = "achievementType";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    // Writes the enum's underlying integer, so changing the enum's numeric values changes what
    // goes on the wire.
    oprot.WriteI32((int)achievementType);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
