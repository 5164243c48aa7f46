/*
 * Describes a challenge rule carrying one integer, defensePoints, alongside the inherited id. Both
 * serialize as a Thrift struct, with id as field 1 and defensePoints as field 2. Read and Write
 * use the same field IDs and wire types, so a written struct reads back into the same values.
 */
using Thrift.Protocol;

[System.Serializable]
public class DefensePointsChallengeTypeDM : ChallengeTypeDM, TAbstractBase, TBase
{    
    public int defensePoints;

    public DefensePointsChallengeTypeDM ()
    {}

    public DefensePointsChallengeTypeDM (string id, int defensePoints)
        : this()
    {
        this.id = id;
        this.defensePoints = defensePoints;
    }

    /// <summary>
    /// An unknown field ID, or a field with an unexpected wire type, is skipped. defensePoints
    /// therefore keeps 0, or its earlier value, when field 2 is absent or has another type.
    /// </summary>
    public void Read (TProtocol iprot)
    {
        iprot.ReadStructBegin();
        while (true)
        {
            TField field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop)
            {
                break;
            }

            switch (field.ID)
            {
                case 1:
                    if (field.Type == TType.String)
                        id = iprot.ReadString();
                    else
                        TProtocolUtil.Skip(iprot, field.Type);
                    break;
                case 2:
                    if (field.Type == TType.I32)
                        defensePoints = iprot.ReadI32();
                    else
                        TProtocolUtil.Skip(iprot, field.Type);
                    break;
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Both fields are always written with no presence check, followed by the stop marker that ends
    /// the reader's loop.
    /// </summary>
    public void Write (TProtocol oprot)
    {
        oprot.WriteStructBegin(new TStruct("DefensePointsChallengeTypeDM"));
        TField field = new TField();

        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(id);
        oprot.WriteFieldEnd();

        field.Name = "defensePoints";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(defensePoints);
        oprot.WriteFieldEnd();

        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
