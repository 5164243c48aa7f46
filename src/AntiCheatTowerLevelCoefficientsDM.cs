/*
 * Holds a pair of float coefficients, serialized with Thrift as double fields 1 and 2. It is the
 * element type of AntiCheatTowerLevelDM.difficulties, whose Read and Write call this class's
 * methods once per element.
 */
using System;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

[Serializable]
public partial class AntiCheatTowerLevelCoefficientsDM : TAbstractBase, TBase
{

  public float coefficientA;

  public float coefficientB;

  public AntiCheatTowerLevelCoefficientsDM() {
  }

  public AntiCheatTowerLevelCoefficientsDM(float coefficientA, float coefficientB) : this() {
    this.coefficientA = coefficientA;
    this.coefficientB = coefficientB;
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
          if (field.Type == TType.Double) {
            // The wire carries a double, and narrowing it to float loses precision; for example,
            // 0.1 read as a double becomes the nearest float, about 0.100000001.
            coefficientA = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Double) {
            coefficientB = (float)iprot.ReadDouble();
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
    TStruct struc = new TStruct("AntiCheatTowerLevelCoefficientsDM");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "coefficientA";
    field.Type = TType.Double;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    // The float widens to double without loss, so a write followed by a read returns the same
    // float.
    oprot.WriteDouble(coefficientA);
    oprot.WriteFieldEnd();
    field.Name = "coefficientB";
    field.Type = TType.Double;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(coefficientB);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
