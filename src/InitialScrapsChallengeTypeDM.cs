/*
 * Describes a challenge rule carrying one integer, initialScraps, next to the inherited id. Both
 * serialize as a Thrift struct with id as field 1 and initialScraps as field 2. Read accepts each
 * field only with the wire type that Write emits for it.
 */
using Thrift.Protocol;

[System.Serializable]
public class InitialScrapsChallengeTypeDM : ChallengeTypeDM, TAbstractBase, TBase
{
    public int initialScraps;

    public InitialScrapsChallengeTypeDM ()
    {}

    public InitialScrapsChallengeTypeDM (string id, int initialScraps)
        : this()
    {
        this.id = id;
        this.initialScraps = initialScraps;
    }

    /// <summary>
    /// Fields may come in any order. Unknown IDs and wrong wire types are skipped, so initialScraps
    /// stays at 0, or its earlier value, when field 2 is missing.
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
                        initialScraps = iprot.ReadI32();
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
    /// Writes id then initialScraps unconditionally, so a value of 0 is still sent as an explicit
    /// field 2.
    /// </summary>
    public void Write (TProtocol oprot)
    {
        oprot.WriteStructBegin(new TStruct("InitialScrapsChallengeTypeDM"));
        TField field = new TField();

        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(id);
        oprot.WriteFieldEnd();

        field.Name = "initialScraps";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(initialScraps);
        oprot.WriteFieldEnd();

        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
