/*
 * Describes a challenge rule that restricts which towers may be used. It holds a list of permitted
 * tower ids and answers membership checks through IsTowerAllowed. It reads and writes itself as a
 * Thrift struct, with the inherited id as field 1 and the list as field 2.
 */
using Thrift.Protocol;

[System.Serializable]
public class AllowedTowersChallengeTypeDM : ChallengeTypeDM, TAbstractBase, TBase
{
    public string[] allowedTowerIds;

    public AllowedTowersChallengeTypeDM ()
    {}

    public AllowedTowersChallengeTypeDM (string id, string[] allowedTowerIds)
        : this()
    {
        this.id = id;
        this.allowedTowerIds = allowedTowerIds;
    }

    /// <summary>
    /// Does a linear scan with ordinal, case-sensitive string equality. A null list and an empty
    /// list both mean no tower is allowed. A null towerId matches only a null entry in the list.
    /// </summary>
    public bool IsTowerAllowed (string towerId)
    {
        if (allowedTowerIds == null)
        {
            return false;
        }

        foreach (var id in allowedTowerIds)
        {
            if (id == towerId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Fields may arrive in any order. A field with an unexpected wire type, or any unknown field
    /// ID, is skipped and the current value is left untouched.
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
                    if (field.Type == TType.List)
                    {
                        TList list = iprot.ReadListBegin();
                        // A fresh array sized from the list header replaces any previous contents,
                        // so reading twice keeps only the second list.
                        allowedTowerIds = new string[list.Count];
                        for (int i = 0; i < list.Count; i++)
                        {
                            allowedTowerIds[i] = iprot.ReadString();
                        }
                        iprot.ReadListEnd();
                    }
                    else
                    {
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

    /// <summary>
    /// Both fields are always written, field 1 then field 2, followed by the stop marker that ends
    /// Read's loop on the other side.
    /// </summary>
    public void Write (TProtocol oprot)
    {
        oprot.WriteStructBegin(new TStruct("AllowedTowersChallengeTypeDM"));
        TField field = new TField();

        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(id);
        oprot.WriteFieldEnd();

        field.Name = "allowedTowerIds";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, allowedTowerIds.Length));
        foreach (var towerId in allowedTowerIds)
        {
            oprot.WriteString(towerId);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();

        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
