/*
 * Models one skill as a Thrift struct with an id, trigger and scope ids, a ready-on-start flag, a
 * cooldown, effect ids, an apply method and an animation flag. Each property setter marks a
 * matching __isset flag, Read assigns through those setters, and Write emits a field only when its
 * flag is set and, for strings and arrays, the value is non-null. Localized name and description
 * are looked up from the id through the AppLocalization singleton. The resolved effectList,
 * trigger and scope objects are not read or written here and must be assigned before ToString,
 * which dereferences trigger.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
[Serializable]
public class SkillDM : TAbstractBase, TBase, ILocalizedName {
    /// <summary>
    /// Plain public fields with no flags; unlike the id-based properties they are never handled by
    /// Read or Write and start null.
    /// </summary>
    public List<EffectDM> effectList;
    public SkillTriggerDM trigger;
    public SkillScopeDM scope;
    /// <summary>
    /// Unlike EffectDM, id is optional here too, so every field, including id, is flagged and
    /// written conditionally.
    /// </summary>
    [Serializable]
    public struct Isset {
        public bool id;
        public bool skillTriggerId;
        public bool skillScopeId;
        public bool readyOnStart;
        public bool cooldown;
        public bool effectIds;
        public bool skillApplyMethod;
        public bool useAnimation;
    }
    /// <summary>
    /// Backing stores; assigning them directly skips the flag, and Write then omits the field.
    /// </summary>
    private string _id;
    private string _skillTriggerId;
    private string _skillScopeId;
    private bool _readyOnStart;
    private float _cooldown;
    private string[] _effectIds;
    private SkillApplyMethod _skillApplyMethod;
    private bool _useAnimation;
    public SkillDM.Isset __isset;
    public SkillDM() {
    }
    ///<summary>
    /// Localized name for this entity.
    /// This will automatically use the current language, and searches for the specific
    /// pattern:
    /// <Skill ID>_name
    ///</summary>
    public string name {
        // A null id does not throw here: string concatenation treats null as empty, so the key is
        // the bare suffix.
        get {
            return Singleton<AppLocalization>.instance.Get(id + "_name");
        }
    }
    ///<summary>
    /// Localized description for this entity.
    /// This will automatically use the current language, and searches for the specific
    /// pattern:
    /// <Skill ID>_description
    ///</summary>
    public string description {
        get {
            return Singleton<AppLocalization>.instance.Get(id + "_description");
        }
    }
    public override string ToString() {
        // Reads trigger.skillTriggerType directly, so calling this, including from logging, throws
        // NullReferenceException while trigger is unset; name also performs a localization lookup.
        return string.Format("[ SkillDM id:{0}, trigger:{1}, triggerType:{2}, name:{3}]", id, trigger, trigger.skillTriggerType, name);
    }
    public string id {
        get {
            return _id;
        }
        // Setting id flags it for Write; a SkillDM built with the default constructor and no id
        // assigned writes no id field at all.
        set {
            __isset.id = true;
            _id = value;
        }
    }
    public string skillTriggerId {
        get {
            return _skillTriggerId;
        }
        set {
            __isset.skillTriggerId = true;
            _skillTriggerId = value;
        }
    }
    public string skillScopeId {
        get {
            return _skillScopeId;
        }
        set {
            __isset.skillScopeId = true;
            _skillScopeId = value;
        }
    }
    public bool readyOnStart {
        get {
            return _readyOnStart;
        }
        set {
            __isset.readyOnStart = true;
            _readyOnStart = value;
        }
    }
    /// <summary>
    /// Cooldown travels as a Thrift double: Write widens the float and Read narrows it back, so a
    /// float value round-trips exactly.
    /// </summary>
    public float cooldown {
        get {
            return _cooldown;
        }
        set {
            __isset.cooldown = true;
            _cooldown = value;
        }
    }
    public string[] effectIds {
        get {
            return _effectIds;
        }
        set {
            __isset.effectIds = true;
            _effectIds = value;
        }
    }
    public SkillApplyMethod skillApplyMethod {
        get {
            return _skillApplyMethod;
        }
        set {
            __isset.skillApplyMethod = true;
            _skillApplyMethod = value;
        }
    }
    public bool useAnimation {
        get {
            return _useAnimation;
        }
        set {
            __isset.useAnimation = true;
            _useAnimation = value;
        }
    }
    /// <summary>
    /// Loops over incoming fields until Stop, matching each by ID and expected type; a mismatched
    /// type or unknown ID is skipped rather than rejected. Absent fields leave the current value
    /// and flag untouched, so reused instances keep prior data for them.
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
                if (field.Type == TType.String) {
                    this.skillTriggerId = iprot.ReadString();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 3:
                if (field.Type == TType.String) {
                    this.skillScopeId = iprot.ReadString();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 4:
                if (field.Type == TType.Bool) {
                    this.readyOnStart = iprot.ReadBool();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 5:
                if (field.Type == TType.Double) {
                    this.cooldown = (float)iprot.ReadDouble();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 6:
                if (field.Type == TType.List) {
                    {
                        // The array is sized from the list header's count before elements are
                        // read; a zero count leaves an empty, flagged array.
                        TList _list9 = iprot.ReadListBegin();
                        this.effectIds = new string[_list9.Count];
                        for (int _i10 = 0; _i10 < _list9.Count; ++_i10) {
                            string _elem11;
                            _elem11 = iprot.ReadString();
                            this.effectIds[_i10] = _elem11;
                        }
                        iprot.ReadListEnd();
                    }
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 7:
                if (field.Type == TType.I32) {
                    // The raw int is cast to SkillApplyMethod without a range check, so an
                    // undefined number is kept as that numeric enum value.
                    this.skillApplyMethod = (SkillApplyMethod)iprot.ReadI32();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 8:
                if (field.Type == TType.Bool) {
                    this.useAnimation = iprot.ReadBool();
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
    /// <summary>
    /// Writes fields in ascending ID order, each behind its flag, and closes with WriteFieldStop so
    /// Read's loop terminates.
    /// </summary>
    public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("SkillDM");
        oprot.WriteStructBegin(struc);
        // A single TField is reused, with Name, Type and ID reassigned before every
        // WriteFieldBegin.
        TField field = new TField();
        if (this.id != null && __isset.id) {
            field.Name = "id";
            field.Type = TType.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(this.id);
            oprot.WriteFieldEnd();
        }
        if (this.skillTriggerId != null && __isset.skillTriggerId) {
            field.Name = "skillTriggerId";
            field.Type = TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(this.skillTriggerId);
            oprot.WriteFieldEnd();
        }
        if (this.skillScopeId != null && __isset.skillScopeId) {
            field.Name = "skillScopeId";
            field.Type = TType.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(this.skillScopeId);
            oprot.WriteFieldEnd();
        }
        // For bool, float and enum fields only the flag matters, so an explicitly set false, zero
        // or default enum value is still written.
        if (__isset.readyOnStart) {
            field.Name = "readyOnStart";
            field.Type = TType.Bool;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteBool(this.readyOnStart);
            oprot.WriteFieldEnd();
        }
        if (__isset.cooldown) {
            field.Name = "cooldown";
            field.Type = TType.Double;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            oprot.WriteDouble((double)this.cooldown);
            oprot.WriteFieldEnd();
        }
        if (this.effectIds != null && __isset.effectIds) {
            field.Name = "effectIds";
            field.Type = TType.List;
            field.ID = 6;
            oprot.WriteFieldBegin(field);
            {
                oprot.WriteListBegin(new TList(TType.String, this.effectIds.Length));
                foreach (string _iter12 in this.effectIds) {
                    oprot.WriteString(_iter12);
                }
                oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
        }
        if (__isset.skillApplyMethod) {
            field.Name = "skillApplyMethod";
            field.Type = TType.I32;
            field.ID = 7;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32((int)this.skillApplyMethod);
            oprot.WriteFieldEnd();
        }
        if (__isset.useAnimation) {
            field.Name = "useAnimation";
            field.Type = TType.Bool;
            field.ID = 8;
            oprot.WriteFieldBegin(field);
            oprot.WriteBool(this.useAnimation);
            oprot.WriteFieldEnd();
        }
        // The Stop marker must follow the last field; without it a reader using the loop in Read
        // would run past the struct.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
