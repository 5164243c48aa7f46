/*
 * Holds a Thrift-serializable error record with a code, a message and optional extra data. Each
 * property setter marks its field in __isset. Write emits only marked fields, and string fields
 * must also be non-null, so a field that was never assigned is left out of the output. Read fills
 * fields from a protocol stream by field ID and skips unknown IDs or mismatched types. The static
 * helpers build errors for the common failure kinds.
 */
using System;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

[Serializable]
public class Error : TAbstractBase, Thrift.Protocol.TBase
{
  [Serializable]
  public struct Isset {
    public bool code;
    public bool message;
    public bool extraData;
  }

  private ErrorCode _code;
  private string _message;
  private string _extraData;

  /// <summary>
  /// Records which fields were assigned through their setters; the parameterless constructor leaves
  /// every flag false.
  /// </summary>
  public Isset __isset;

  public Error(ErrorCode code, string message) {
    this.code = code;
    this.message = message;
  }

  public Error(ErrorCode code, string message, string extraData) : this(code, message) {
    this.extraData = extraData;
  }

  /// <summary>
  /// Copies through the property setters, so all three flags become set even if the source never
  /// assigned those fields.
  /// </summary>
  public Error(Error err) {
    this.code = err.code;
    this.message = err.message;
    this.extraData = err.extraData;
  }

  public Error() { }

  public override string ToString() {
    return string.Format("{0}:{1}\n{2}", code, message, extraData);
  }

  public static Error Exception(Exception e) {
    return new Error(ErrorCode.Exception, e.ToString());
  }

  public static Error Communication(string message) {
    return new Error(ErrorCode.Communication, message);
  }

  public static Error OutOfSync() {
    // The empty message is non-null, so Write still emits field 2 for this error.
    return new Error(ErrorCode.OutOfSync, string.Empty);
  }

  public static Error Deserialize(string message) {
    return new Error(ErrorCode.Deserialize, message);
  }

  public ErrorCode code
  {
    get
    {
      return _code;
    }
    set
    {
      __isset.code = true;
      this._code = value;
    }
  }

  public string message
  {
    get
    {
      return _message;
    }
    set
    {
      __isset.message = true;
      this._message = value;
    }
  }

  public string extraData
  {
    get
    {
      return _extraData;
    }
    set
    {
      __isset.extraData = true;
      this._extraData = value;
    }
  }

  public void Read (TProtocol iprot)
  {
    TField field;
    iprot.ReadStructBegin();
    // Loops until the Stop marker; the IDs 1, 2 and 10 match those used by Write, and any field
    // with another ID or an unexpected type is skipped so the read can continue.
    while (true)
    {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I32) {
            code = (ErrorCode)iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            message = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 10:
          if (field.Type == TType.String) {
            extraData = iprot.ReadString();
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
    TStruct struc = new TStruct("Error");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (__isset.code) {
      field.Name = "code";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)code);
      oprot.WriteFieldEnd();
    }
    // A null message is omitted even when flagged, so reading the output back leaves message null
    // with its flag unset.
    if (message != null && __isset.message) {
      field.Name = "message";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(message);
      oprot.WriteFieldEnd();
    }
    if (extraData != null && __isset.extraData) {
      field.Name = "extraData";
      field.Type = TType.String;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(extraData);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }
}
