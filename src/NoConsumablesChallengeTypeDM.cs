/*
 * Describes a challenge rule with no data beyond the inherited id, so its runtime type is what
 * GetChallengeTypeDM in ChallengeDM matches on. It serializes as a Thrift struct holding only
 * field 1.
 */
using Thrift.Protocol;

[System.Serializable]
public class NoConsumablesChallengeTypeDM : ChallengeTypeDM, TAbstractBase, TBase
{
    public NoConsumablesChallengeTypeDM ()
    {}

    /// <summary>
    /// Only field 1 is kept, and only when it is a string. Every other field is skipped and
    /// discarded.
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
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits the id as field 1 and then the stop marker; nothing else is written.
    /// </summary>
    public void Write (TProtocol oprot)
    {
        oprot.WriteStructBegin(new TStruct("NoConsumablesChallengeTypeDM"));
        TField field = new TField();

        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(id);
        oprot.WriteFieldEnd();

        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
