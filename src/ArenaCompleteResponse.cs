/*
 * Wraps an arena completion reply as a Thrift struct holding two nested structs: a result payload
 * as field 1 and a user profile as field 2. Their encoding is delegated to their own Read and
 * Write methods. Read builds a fresh nested instance for each matching field, and Write needs both
 * to be set.
 */
using System;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

[Serializable]
public class ArenaCompleteResponse : TAbstractBase, TBase
{

    public ArenaCompleteResponseObject payload;

    public UserProfile user;

    public ArenaCompleteResponse() {
    }

    public ArenaCompleteResponse(ArenaCompleteResponseObject payload, UserProfile user) : this() {
        this.payload = payload;
        this.user = user;
    }

    /// <summary>
    /// A field absent from the input leaves payload or user as it was, which is null on a fresh
    /// instance.
    /// </summary>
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
                        // A new instance is created before reading, so any earlier payload object
                        // is replaced rather than updated.
                        payload = new ArenaCompleteResponseObject();
                        payload.Read(iprot);
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Struct) {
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
        TStruct struc = new TStruct("ArenaCompleteResponse");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "payload";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // Called without a null check, so payload and user must both be assigned before Write.
        payload.Write(oprot);
        oprot.WriteFieldEnd();
        field.Name = "user";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        user.Write(oprot);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
