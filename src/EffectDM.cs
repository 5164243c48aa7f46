/*
 * Models one game effect as a Thrift struct: an id and effect type, plus optional asset, amount,
 * status, spawn and skill references and combat flags. Each optional setter marks a matching
 * __isset flag, and Write emits an optional field only when its flag is set and, for references,
 * the value is non-null. Read walks incoming fields by ID and assigns through those setters, so a
 * decoded effect is flagged for exactly the fields it received. Read and Write never touch asset,
 * amountList or statusList; GetAmountByIndex and the amount shortcuts need amountList filled
 * beforehand.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
/// <summary>
/// Marked serializable for .NET serialization; the resolved-object fields below are excluded from
/// that with NonSerialized, while the id arrays and backing fields are kept.
/// </summary>
[Serializable]
public class EffectDM : TAbstractBase, TBase {
    [NonSerialized]
    public AssetDefDM asset;
    /// <summary>
    /// Indexed by GetAmountByIndex; nothing in this class fills it, so it must be assigned before
    /// firstAmount or secondAmount is read, otherwise the Count check throws
    /// NullReferenceException.
    /// </summary>
    [NonSerialized]
    public List<AmountDM> amountList;
    [NonSerialized]
    public List<StatusDM> statusList;
    /// <summary>
    /// Tracks which optional fields have been assigned; only the setters below turn a flag on and
    /// nothing here turns one off, so setting a field back to a default value still counts as set.
    /// </summary>
    [Serializable]
    public struct Isset {
        public bool assetDefId;
        public bool amountIds;
        public bool statusIds;
        public bool undodgeable;
        public bool shieldPenetration;
        public bool armorPenetration;
        public bool delaySeconds;
        public bool spawnId;
        public bool skillIds;
    }
    /// <summary>
    /// Backing stores for the flagged properties; writing them directly bypasses __isset, so Write
    /// would then skip the field.
    /// </summary>
    private string _assetDefId;
    private string[] _amountIds;
    private string[] _statusIds;
    private bool _undodgeable;
    private bool _shieldPenetration;
    private bool _armorPenetration;
    private float _delaySeconds;
    private string _spawnId;
    private string[] _skillIds;
    /// <summary>
    /// id and effectType have no flags and are written on every Write call, whatever their values.
    /// </summary>
    public string id;
    public EffectType effectType;
    public EffectDM.Isset __isset;
    public EffectDM() {
    }
    /// <summary>
    /// Sets the two always-written fields; optional fields stay unflagged until their setters run.
    /// </summary>
    public EffectDM(string id, EffectType effectType) : this() {
        this.id = id;
        this.effectType = effectType;
    }
    /// <summary>
    /// Shortcuts to amountList slots 0 and 1 through GetAmountByIndex, so they share its logging
    /// and exceptions.
    /// </summary>
    public AmountDM firstAmount {
        get {
            return GetAmountByIndex(0);
        }
    }
    public AmountDM secondAmount {
        get {
            return GetAmountByIndex(1);
        }
    }
    /// <summary>
    /// Logs when index is past the end (index 1 with Count 1 gives 2 &gt; 1) or when the slot holds
    /// null, but logging does not stop execution: an out-of-range index still throws
    /// ArgumentOutOfRangeException at the indexer, and a null slot is returned as null. A negative
    /// index passes the first check unlogged and also throws.
    /// </summary>
    public AmountDM GetAmountByIndex(int index) {
        if ((index + 1) > amountList.Count) {
            Log.Error("ERROR: OUT OF INDEX! {0}... amountList.Count: {1} ... effectDm id:  {2}", index, amountList.Count, id);
        }
        if (amountList[index] == null) {
            Log.Error("ERROR: AMOUNT INDEX {0} IS NULL..  ... effectDm id:  {1}", index, id);
        }
        return amountList[index];
    }
    public override string ToString() {
        return string.Format("[ EffectDM id:{0}, type:{1}]", id, effectType);
    }
    public string assetDefId {
        get {
            return _assetDefId;
        }
        // Assigning, even null, sets the flag; Write still drops a null reference, so null and
        // unset look the same on the wire.
        set {
            __isset.assetDefId = true;
            _assetDefId = value;
        }
    }
    public string[] amountIds {
        get {
            return _amountIds;
        }
        set {
            __isset.amountIds = true;
            _amountIds = value;
        }
    }
    public string[] statusIds {
        get {
            return _statusIds;
        }
        set {
            __isset.statusIds = true;
            _statusIds = value;
        }
    }
    public bool undodgeable {
        get {
            return _undodgeable;
        }
        set {
            __isset.undodgeable = true;
            _undodgeable = value;
        }
    }
    public bool shieldPenetration {
        get {
            return _shieldPenetration;
        }
        set {
            __isset.shieldPenetration = true;
            _shieldPenetration = value;
        }
    }
    public bool armorPenetration {
        get {
            return _armorPenetration;
        }
        set {
            __isset.armorPenetration = true;
            _armorPenetration = value;
        }
    }
    /// <summary>
    /// Stored as float but carried as a Thrift double: Write widens it and Read narrows it back, so
    /// a value that came from a float round-trips exactly, while a double from another writer may
    /// lose precision.
    /// </summary>
    public float delaySeconds {
        get {
            return _delaySeconds;
        }
        set {
            __isset.delaySeconds = true;
            _delaySeconds = value;
        }
    }
    public string spawnId {
        get {
            return _spawnId;
        }
        set {
            __isset.spawnId = true;
            _spawnId = value;
        }
    }
    public string[] skillIds {
        get {
            return _skillIds;
        }
        set {
            __isset.skillIds = true;
            _skillIds = value;
        }
    }
    /// <summary>
    /// Reads fields until the Stop marker, dispatching on field ID; a field with an unexpected type
    /// or an unknown ID is skipped with TProtocolUtil.Skip instead of failing, so data with extra
    /// or retyped fields still decodes. Fields absent from the input keep their current values and
    /// flags, so reading into a reused instance can leave older data in place.
    /// </summary>
    public void Read(TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
            TField field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop) {
                break;
            }
            switch (field.ID) {
            case 1:
                if (field.Type == TType.String) {
                    this.id = iprot.ReadString();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 2:
                if (field.Type == TType.I32) {
                    this.effectType = (EffectType)iprot.ReadI32();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 3:
                if (field.Type == TType.String) {
                    this.assetDefId = iprot.ReadString();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 4:
                if (field.Type == TType.List) {
                    {
                        // Allocates the array at the declared element count, then fills it in
                        // order; an empty list gives a zero-length array, which is still assigned
                        // and flagged.
                        TList _list215 = iprot.ReadListBegin();
                        this.amountIds = new string[_list215.Count];
                        for (int _i216 = 0; _i216 < _list215.Count; ++_i216) {
                            string _elem217;
                            _elem217 = iprot.ReadString();
                            this.amountIds[_i216] = _elem217;
                        }
                        iprot.ReadListEnd();
                    }
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 5:
                if (field.Type == TType.List) {
                    {
                        TList _list218 = iprot.ReadListBegin();
                        this.statusIds = new string[_list218.Count];
                        for (int _i219 = 0; _i219 < _list218.Count; ++_i219) {
                            string _elem220;
                            _elem220 = iprot.ReadString();
                            this.statusIds[_i219] = _elem220;
                        }
                        iprot.ReadListEnd();
                    }
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 6:
                if (field.Type == TType.Bool) {
                    this.undodgeable = iprot.ReadBool();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 7:
                if (field.Type == TType.Bool) {
                    this.shieldPenetration = iprot.ReadBool();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 8:
                if (field.Type == TType.Bool) {
                    this.armorPenetration = iprot.ReadBool();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 9:
                if (field.Type == TType.Double) {
                    this.delaySeconds = (float)iprot.ReadDouble();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 10:
                if (field.Type == TType.String) {
                    this.spawnId = iprot.ReadString();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 11:
                if (field.Type == TType.List) {
                    {
                        TList _list221 = iprot.ReadListBegin();
                        this.skillIds = new string[_list221.Count];
                        for (int _i222 = 0; _i222 < _list221.Count; ++_i222) {
                            string _elem223;
                            _elem223 = iprot.ReadString();
                            this.skillIds[_i222] = _elem223;
                        }
                        iprot.ReadListEnd();
                    }
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            default:
                TProtocolUtil.Skip(iprot, field.Type);
                break;
            }
            // ReadFieldEnd runs after every handled or skipped field, pairing with ReadFieldBegin
            // as the protocol requires.
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }
    /// <summary>
    /// Writes id and effectType unconditionally, then each optional field guarded by its flag (plus
    /// a null check for strings and arrays) in ascending field ID order, and ends with the Stop
    /// marker that Read's loop looks for.
    /// </summary>
    public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("EffectDM");
        oprot.WriteStructBegin(struc);
        // One TField instance is reused for every field; Name, Type and ID are overwritten before
        // each WriteFieldBegin.
        TField field = new TField();
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(this.id);
        oprot.WriteFieldEnd();
        field.Name = "effectType";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)this.effectType);
        oprot.WriteFieldEnd();
        if (this.assetDefId != null && __isset.assetDefId) {
            field.Name = "assetDefId";
            field.Type = TType.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(this.assetDefId);
            oprot.WriteFieldEnd();
        }
        if (this.amountIds != null && __isset.amountIds) {
            field.Name = "amountIds";
            field.Type = TType.List;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            {
                // The list header carries the array length so a reader can size its array before
                // reading elements, as Read does.
                oprot.WriteListBegin(new TList(TType.String, this.amountIds.Length));
                foreach (string _iter224 in this.amountIds) {
                    oprot.WriteString(_iter224);
                }
                oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
        }
        if (this.statusIds != null && __isset.statusIds) {
            field.Name = "statusIds";
            field.Type = TType.List;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            {
                oprot.WriteListBegin(new TList(TType.String, this.statusIds.Length));
                foreach (string _iter225 in this.statusIds) {
                    oprot.WriteString(_iter225);
                }
                oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
        }
        // Value-typed fields have no null case, so only the flag decides; a false value that was
        // explicitly set is still written.
        if (__isset.undodgeable) {
            field.Name = "undodgeable";
            field.Type = TType.Bool;
            field.ID = 6;
            oprot.WriteFieldBegin(field);
            oprot.WriteBool(this.undodgeable);
            oprot.WriteFieldEnd();
        }
        if (__isset.shieldPenetration) {
            field.Name = "shieldPenetration";
            field.Type = TType.Bool;
            field.ID = 7;
            oprot.WriteFieldBegin(field);
            oprot.WriteBool(this.shieldPenetration);
            oprot.WriteFieldEnd();
        }
        if (__isset.armorPenetration) {
            field.Name = "armorPenetration";
            field.Type = TType.Bool;
            field.ID = 8;
            oprot.WriteFieldBegin(field);
            oprot.WriteBool(this.armorPenetration);
            oprot.WriteFieldEnd();
        }
        if (__isset.delaySeconds) {
            field.Name = "delaySeconds";
            field.Type = TType.Double;
            field.ID = 9;
            oprot.WriteFieldBegin(field);
            oprot.WriteDouble((double)this.delaySeconds);
            oprot.WriteFieldEnd();
        }
        if (this.spawnId != null && __isset.spawnId) {
            field.Name = "spawnId";
            field.Type = TType.String;
            field.ID = 10;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(this.spawnId);
            oprot.WriteFieldEnd();
        }
        if (this.skillIds != null && __isset.skillIds) {
            field.Name = "skillIds";
            field.Type = TType.List;
            field.ID = 11;
            oprot.WriteFieldBegin(field);
            {
                oprot.WriteListBegin(new TList(TType.String, this.skillIds.Length));
                foreach (string _iter226 in this.skillIds) {
                    oprot.WriteString(_iter226);
                }
                oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
