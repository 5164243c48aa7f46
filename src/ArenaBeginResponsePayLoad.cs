/*
 * Lists the waves of an arena run together with an optional special wave id, serialized over
 * Thrift. Read builds the waves array from the list header, has each ArenaWave read its own
 * struct, and takes field 2 if present. Write always emits waves, and emits special_waveId only
 * when it is non-null and flagged.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

[Serializable]
public partial class ArenaBeginResponsePayLoad : TAbstractBase, TBase
{
  /// <summary>
  /// Backing field for special_waveId; assigning through the property raises
  /// __isset.special_waveId.
  /// </summary>
  private string _special_waveId;

  public ArenaWave[] waves;

  public string special_waveId
  {
    get
    {
      return this._special_waveId;
    }
    set
    {
      __isset.special_waveId = true;
      this._special_waveId = value;
    }
  }


  public Isset __isset;
  [Serializable]
  public struct Isset {
    public bool special_waveId;
  }

  public ArenaBeginResponsePayLoad() {
  }

  public ArenaBeginResponsePayLoad(ArenaWave[] waves) : this() {
    this.waves = waves;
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
          if (field.Type == TType.List) {
            {
              TList _list12 = iprot.ReadListBegin();
              // The array is sized from the header count; a zero count gives an empty array rather
              // than null.
              waves = new ArenaWave[_list12.Count];
              for(int _i13 = 0; _i13 < _list12.Count; ++_i13)
              {
                waves[_i13] = new ArenaWave();
                waves[_i13].Read(iprot);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            special_waveId = iprot.ReadString();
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
    TStruct struc = new TStruct("ArenaBeginResponsePayLoad");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "waves";
    field.Type = TType.List;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    {
      // waves must be set before Write because its Length becomes the list count.
      oprot.WriteListBegin(new TList(TType.Struct, waves.Length));
      foreach (ArenaWave _iter14 in waves)
      {
        _iter14.Write(oprot);
      }
      oprot.WriteListEnd();
    }
    oprot.WriteFieldEnd();
    // A flagged null id and an unflagged id are both left off the wire, so a reader sees the same
    // message in either case.
    if (special_waveId != null && __isset.special_waveId) {
      field.Name = "special_waveId";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(special_waveId);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
