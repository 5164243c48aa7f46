/*
 * Holds the point totals and optional reward returned after an arena run, encoded as a five-field
 * Thrift struct. Fields 2 and 4 are optional, and their property setters record presence in
 * __isset. Read assigns through those setters, so decoded presence is recorded too. Write emits
 * each optional field only when its flag is set, while fields 1, 3 and 5 are always written.
 */
using System;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

[Serializable]
public class ArenaCompleteResponseObject : TAbstractBase, TBase
{
    /// <summary>
    /// Backing fields for the two optional members. Assign through the properties so that __isset
    /// stays in step.
    /// </summary>
    private RewardItem _rewardItem;
    private int _specialWavePoints;

    public int baseEventPoints;

    public RewardItem rewardItem
    {
        get
        {
            return _rewardItem;
        }
        set
        {
            // Setting the property marks it present even when the value is null. Write still drops
            // a null reward, because it also checks for null.
            __isset.rewardItem = true;
            this._rewardItem = value;
        }
    }

    public string rewardSetId;

    public int specialWavePoints
    {
        get
        {
            return _specialWavePoints;
        }
        set
        {
            // Marks presence even for zero. Assigning specialWavePoints = 0 therefore writes field
            // 4 with value 0, whereas an instance that never set it omits field 4.
            __isset.specialWavePoints = true;
            this._specialWavePoints = value;
        }
    }

    public int totalEventPoints;


    /// <summary>
    /// One flag per optional field. Nothing in this class clears a flag; because the field is
    /// public, callers can reset a flag directly so that its value is not written.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
        public bool rewardItem;
        public bool specialWavePoints;
    }

    public ArenaCompleteResponseObject() {
    }

    /// <summary>
    /// Sets only the three always-written fields. Both optional flags stay false, so Write omits
    /// fields 2 and 4 until their properties are set.
    /// </summary>
    public ArenaCompleteResponseObject(int baseEventPoints, string rewardSetId, int totalEventPoints) : this() {
        this.baseEventPoints = baseEventPoints;
        this.rewardSetId = rewardSetId;
        this.totalEventPoints = totalEventPoints;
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
                    if (field.Type == TType.I32) {
                        baseEventPoints = iprot.ReadI32();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Struct) {
                        // Assigning the new instance through the property sets its presence flag
                        // before its nested struct is read from the same protocol.
                        rewardItem = new RewardItem();
                        rewardItem.Read(iprot);
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.String) {
                        rewardSetId = iprot.ReadString();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.I32) {
                        specialWavePoints = iprot.ReadI32();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.I32) {
                        totalEventPoints = iprot.ReadI32();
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
        TStruct struc = new TStruct("ArenaCompleteResponseObject");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "baseEventPoints";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(baseEventPoints);
        oprot.WriteFieldEnd();
        if (rewardItem != null && __isset.rewardItem) {
            field.Name = "rewardItem";
            field.Type = TType.Struct;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            rewardItem.Write(oprot);
            oprot.WriteFieldEnd();
        }
        field.Name = "rewardSetId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(rewardSetId);
        oprot.WriteFieldEnd();
        // Only the flag is checked here; an int has no null, so a flagged value is always written.
        if (__isset.specialWavePoints) {
            field.Name = "specialWavePoints";
            field.Type = TType.I32;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(specialWavePoints);
            oprot.WriteFieldEnd();
        }
        field.Name = "totalEventPoints";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(totalEventPoints);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
