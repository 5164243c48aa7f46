/*
 * Describes one mission's entry: a mission id, a float threshold and an ordered list of
 * coefficient pairs, all exchanged over Thrift. Read rebuilds the difficulties array from the list
 * header's count and lets each AntiCheatTowerLevelCoefficientsDM read its own struct. Write
 * mirrors this, writing the count first and then delegating to each element. Every field is
 * written each time.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

[Serializable]
public partial class AntiCheatTowerLevelDM : TAbstractBase, TBase
{

  public string missionId;

  public float threshold;

  /// <summary>
  /// Element order is preserved through Read and Write.
  /// </summary>
  public AntiCheatTowerLevelCoefficientsDM[] difficulties;

  public AntiCheatTowerLevelDM() {
  }

  public AntiCheatTowerLevelDM(string missionId, float threshold, AntiCheatTowerLevelCoefficientsDM[] difficulties) : this() {
    this.missionId = missionId;
    this.threshold = threshold;
    this.difficulties = difficulties;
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
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.String) {
            missionId = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Double) {
            // Like the coefficients, threshold travels as a double and is narrowed to float on
            // read.
            threshold = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.List) {
            {
              TList _list18 = iprot.ReadListBegin();
              // A new array sized from the list header replaces any previous contents, so a second
              // Read does not append.
              difficulties = new AntiCheatTowerLevelCoefficientsDM[_list18.Count];
              for(int _i19 = 0; _i19 < _list18.Count; ++_i19)
              {
                difficulties[_i19] = new AntiCheatTowerLevelCoefficientsDM();
                difficulties[_i19].Read(iprot);
              }
              iprot.ReadListEnd();
            }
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
    TStruct struc = new TStruct("AntiCheatTowerLevelDM");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "missionId";
    field.Type = TType.String;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(missionId);
    oprot.WriteFieldEnd();
    field.Name = "threshold";
    field.Type = TType.Double;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(threshold);
    oprot.WriteFieldEnd();
    field.Name = "difficulties";
    field.Type = TType.List;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    {
      // difficulties must be non-null here because its Length feeds the list header; an empty
      // array writes a zero-length list.
      oprot.WriteListBegin(new TList(TType.Struct, difficulties.Length));
      foreach (AntiCheatTowerLevelCoefficientsDM _iter20 in difficulties)
      {
        // Each element writes its own struct begin, fields and stop marker inside the list.
        _iter20.Write(oprot);
      }
      oprot.WriteListEnd();
    }
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
