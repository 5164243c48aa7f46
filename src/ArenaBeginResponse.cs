/*
 * Holds the answer to an arena start: an optional ArenaBeginResponsePayLoad and an optional
 * UserProfile, each a nested Thrift struct. Read creates a new nested object for each struct field
 * it meets and lets that object consume its own fields. Write emits a field only if it is non-null
 * and its __isset flag is set.
 */
using System;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

[Serializable]
public partial class ArenaBeginResponse : TAbstractBase, TBase
{
  private ArenaBeginResponsePayLoad _payload;
  private UserProfile _user;

  public ArenaBeginResponsePayLoad payload
  {
    get
    {
      return this._payload;
    }
    set
    {
      __isset.payload = true;
      this._payload = value;
    }
  }

  public UserProfile user
  {
    get
    {
      return this._user;
    }
    set
    {
      __isset.user = true;
      this._user = value;
    }
  }


  /// <summary>
  /// Both flags start false on a new object, so a default-constructed response writes only the stop
  /// marker.
  /// </summary>
  public Isset __isset;
  [Serializable]
  public struct Isset {
    public bool payload;
    public bool user;
  }

  public ArenaBeginResponse() {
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
          if (field.Type == TType.Struct) {
            // Assigning through the property sets __isset.payload, so a response that was read
            // writes the payload back out.
            payload = new ArenaBeginResponsePayLoad();
            payload.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Struct) {
            // Same pattern as payload: the new UserProfile reads its own nested struct.
            user = new UserProfile();
            user.Read(iprot);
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
    TStruct struc = new TStruct("ArenaBeginResponse");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (payload != null && __isset.payload) {
      field.Name = "payload";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      payload.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (user != null && __isset.user) {
      field.Name = "user";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      user.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
