/*
 * Holds one spawned entity's stats, its per-faction asset references and its optional attack-sound
 * ids, and moves them to and from Thrift protocols using field ids 1 to 41. Read fills fields from
 * a stream and skips any field whose id has no case or whose wire type differs from the expected
 * one. Write emits fields in ascending id order. Optional values pass through properties that
 * raise a flag in __isset, and Write checks those flags before emitting them. The attack-sound
 * properties resolve their ids lazily against ClientDataModel.current, while AddKill and
 * GetAssetInfo route kill reports and asset lookups by caster type and by faction.
 */
using System;
using System.Linq;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// The Serializable attribute applies to the runtime serializer, which is separate from the Thrift
/// Read and Write pair below; Read and Write cover only the fields they name explicitly.
/// </summary>
[Serializable]
public class SpawnEntityDM : AssetDM, TAbstractBase, TBase, IInteracterDM, ILocalizedName
{
  /// <summary>
  /// entityType, casterEntityType, casterEntityId and casterReference are not touched by Read or
  /// Write, so after deserialization they stay at whatever values the object already held.
  /// </summary>
  public EntityType entityType;

  /// <summary>
  /// Decides which MiniGameManager counter AddKill calls; any value other than Consumable, Hero or
  /// Tower makes AddKill log an error and record nothing.
  /// </summary>
  public EntityType casterEntityType;

  /// <summary>
  /// Passed to the consumable and hero kill counters; the tower branch of AddKill ignores it.
  /// </summary>
  public string casterEntityId;
  public InteracterEntity casterReference;

  //AttackSoundDMs
  private AttackSoundDM _onStartNormAlattackSoundDM;
  /// <summary>
  /// These AttackSoundDM caches are filled by the matching properties in the AttackSoundDMs region
  /// on the first access with a non-null id; Read and Write never touch them.
  /// </summary>
  private AttackSoundDM _onStartSpecialattackSoundDM;
  private AttackSoundDM _onFireNormAlattackSoundDM;
  private AttackSoundDM _onHitNormalattackSoundDM;
  private AttackSoundDM _onFireSpecialAttackSoundDM;

  /// <summary>
  /// Backing fields for the optional values; each matching property setter also raises a flag in
  /// __isset, and Write reads those flags to decide what to emit.
  /// </summary>
  private bool _appearsFromBehind;
  private string _skillId;

  //Attack Sounds
  private string _normalAttackSfx;
  /// <summary>
  /// Sound ids are used as keys into ClientDataModel.current.attackSoundsDM; a null id makes the
  /// matching AttackSoundDM property return null.
  /// </summary>
  private string _onStartNormal_attackSoundId;
  private string _onStartSpecial_attackSoundId;
  private string _onFireNormal_attackSoundId;
  private string _onFireSpecial_attackSoundId;
  private string _onHitNormal_attackSoundId;
  /// <summary>
  /// Holds the enum's zero value until assigned; Write emits it only after the setter has run.
  /// </summary>
  private SpawnRelocationType _spawnRelocationType;

  /// <summary>
  /// Required stats: Write emits each of these on every call, whatever its value. minBaseHP through
  /// maxDamage travel as I32 fields 2 to 5.
  /// </summary>
  public int minBaseHP;
  public int minDamage;
  public int maxBaseHP;
  public int maxDamage;
  /// <summary>
  /// Float stats travel as Thrift doubles. Write widens them and Read narrows them with a cast, so
  /// a float round-trips exactly, but a double from another writer, such as 0.1, arrives as the
  /// nearest float.
  /// </summary>
  public float armor;
  public float dodge;
  public int shield;
  public float attackSpeed;
  public float criticalChance;
  public int criticalDamage;
  public float hpRegenerationRate;
  public float movementSpeed;
  /// <summary>
  /// Enums travel as I32. Write casts them to int, and Read casts any int32 back without checking
  /// that it names a defined member.
  /// </summary>
  public AttackType attackType;
  public float entityRadius;
  public float detectionRange;
  public AttackType special_AttackType;
  public float normalAttackBulletSpeed;
  public float specialAttackBulletSpeed;
  public bool undodgeable;
  public bool shieldPenetration;
  public bool armorPenetration;
  /// <summary>
  /// Four bundle-id and asset-name pairs, one per faction, carried as fields 28 to 35; GetAssetInfo
  /// picks one pair by faction.
  /// </summary>
  public int republicBundleId;
  public string republicAssetName;
  public int separatistsBundleId;
  public string separatistsAssetName;
  public int rebelsBundleId;
  public string rebelsAssetName;
  public int empireBundleId;
  public string empireAssetName;


  /// <summary>
  /// Records which optional fields were assigned through their setters, including assignments made
  /// by Read; both constructors leave every flag false.
  /// </summary>
  public Isset __isset;

  /// <summary>
  /// One flag per optional field. No code here clears a flag, so it stays true once set, even if
  /// the value is later set back to null or to a default.
  /// </summary>
  [Serializable]
  public struct Isset {
    public bool appearsFromBehind;
    public bool skillId;
    public bool normalAttackSfx;
    public bool onStartNormal_attackSoundId;
    public bool onStartSpecial_attackSoundId;
    public bool onFireNormal_attackSoundId;
    public bool onFireSpecial_attackSoundId;
    public bool onHitNormal_attackSoundId;
    public bool spawnRelocationType;
  }

  /// <summary>
  /// Leaves every field and every __isset flag at its default value; the full constructor chains to
  /// it through this().
  /// </summary>
  public SpawnEntityDM() {
  }

  /// <summary>
  /// Sets id and every required field. Optional fields and their flags stay unset, so a Write
  /// straight after this constructor emits none of fields 15, 16, 26 or 36 to 41.
  /// </summary>
  public SpawnEntityDM(string id, int minBaseHP, int minDamage, int maxBaseHP, int maxDamage, float armor, float dodge, int shield, float attackSpeed, float criticalChance, int criticalDamage, float hpRegenerationRate, float movementSpeed, AttackType attackType, float entityRadius, float detectionRange, AttackType special_AttackType, float normalAttackBulletSpeed, float specialAttackBulletSpeed, bool undodgeable, bool shieldPenetration, bool armorPenetration, int republicBundleId, string republicAssetName, int separatistsBundleId, string separatistsAssetName, int rebelsBundleId, string rebelsAssetName, int empireBundleId, string empireAssetName) : this() {
    this.id = id;
    this.minBaseHP = minBaseHP;
    this.minDamage = minDamage;
    this.maxBaseHP = maxBaseHP;
    this.maxDamage = maxDamage;
    this.armor = armor;
    this.dodge = dodge;
    this.shield = shield;
    this.attackSpeed = attackSpeed;
    this.criticalChance = criticalChance;
    this.criticalDamage = criticalDamage;
    this.hpRegenerationRate = hpRegenerationRate;
    this.movementSpeed = movementSpeed;
    this.attackType = attackType;
    this.entityRadius = entityRadius;
    this.detectionRange = detectionRange;
    this.special_AttackType = special_AttackType;
    this.normalAttackBulletSpeed = normalAttackBulletSpeed;
    this.specialAttackBulletSpeed = specialAttackBulletSpeed;
    this.undodgeable = undodgeable;
    this.shieldPenetration = shieldPenetration;
    this.armorPenetration = armorPenetration;
    this.republicBundleId = republicBundleId;
    this.republicAssetName = republicAssetName;
    this.separatistsBundleId = separatistsBundleId;
    this.separatistsAssetName = separatistsAssetName;
    this.rebelsBundleId = rebelsBundleId;
    this.rebelsAssetName = rebelsAssetName;
    this.empireBundleId = empireBundleId;
    this.empireAssetName = empireAssetName;
  }

  /// <summary>
  /// Looks up the localized text under the key id plus "_name"; for an id of "scout", the key is
  /// "scout_name".
  /// </summary>
  public string name {
    get {
      return Singleton<AppLocalization>.instance.Get(id + "_name");
    }
  }

  /// <summary>
  /// Uses the same lookup as name, with the suffix "_description", so id "scout" uses the key
  /// "scout_description".
  /// </summary>
  public string description {
    get {
      return Singleton<AppLocalization>.instance.Get(id + "_description");
    }
  }

  /// <summary>
  /// Returns id unchanged, the same value used for the localization keys and for Thrift field 1.
  /// </summary>
  public string interacterId {
    get {
      return id;
    }
  }

  /// <summary>
  /// Reports a kill of enemyId to MiniGameManager and credits it to whatever spawned this entity,
  /// as given by casterEntityType. isSpawn is passed on unchanged in all three reporting branches.
  /// </summary>
  public void AddKill(string enemyId, bool isSpawn) {
    switch(casterEntityType) 
    {
      case EntityType.Consumable:
        MiniGameManager.instance.AddConsumableKill(casterEntityId, enemyId, isSpawn);
        break;
      case EntityType.Hero:
        MiniGameManager.instance.AddHeroKill(casterEntityId, enemyId, isSpawn);
        break;
      case EntityType.Tower:
        // Tower kills are credited to TowerClass.SPAWNER as a whole, so casterEntityId plays no
        // part in this branch.
        MiniGameManager.instance.AddTowerKill(TowerClass.SPAWNER, enemyId, isSpawn);
        break;
      default:
        // For any other caster type, the kill is only logged with the spawn id, caster type and
        // caster id; no counter is updated.
        Log.Error("Missing kill. should it be reported?: SpawnId: {0}, CasterType: {1}, CasterId: {2}", id, casterEntityType, casterEntityId);
        break;
    }
  }

  /// <summary>
  /// Builds a new AssetBundleInfo from the faction's pair; for example, Faction.REBELS yields
  /// rebelsAssetName and rebelsBundleId.
  /// </summary>
  public AssetBundleInfo GetAssetInfo(Faction faction) {
    AssetBundleInfo info = new AssetBundleInfo();

    switch(faction) {
      case Faction.EMPIRE:
        info.assetName = this.empireAssetName;
        info.bundleId = this.empireBundleId;
        break;
      case Faction.REBELS:
        info.assetName = this.rebelsAssetName;
        info.bundleId = this.rebelsBundleId;
        break;
      case Faction.REPUBLIC:
        info.assetName = this.republicAssetName;
        info.bundleId = this.republicBundleId;
        break;
      case Faction.SEPARATISTS:
        info.assetName = this.separatistsAssetName;
        info.bundleId = this.separatistsBundleId;
        break;
      default:
        // For an unrecognised faction, the call is logged and the new info is still returned, with
        // assetName and bundleId left as the AssetBundleInfo constructor set them.
        Log.Error("Unknown faction! faction: " + faction.ToString());
        break;
    }

    return info;
  }

  #region AttackSoundDMs

  /// <summary>
  /// Resolves the sound lazily. The first access with a non-null id indexes attackSoundsDM and
  /// caches the result. While the id is null, nothing is cached and each access repeats the check.
  /// </summary>
  public AttackSoundDM onStartNormalAttackSoundDM {
    get
    {
      if(_onStartNormAlattackSoundDM == null)
      {
        // The cache is not cleared when onStartNormal_attackSoundId is assigned again, so after
        // the first lookup that returns a non-null value, a new id has no effect on this property.
        _onStartNormAlattackSoundDM = onStartNormal_attackSoundId == null ? null :
          ClientDataModel.current.attackSoundsDM[onStartNormal_attackSoundId];
      }
      return _onStartNormAlattackSoundDM;
    }
  }

  /// <summary>
  /// Same lazy lookup as above, keyed by onStartSpecial_attackSoundId and cached in
  /// _onStartSpecialattackSoundDM.
  /// </summary>
  public AttackSoundDM onStartSpecialattackSoundDM {
    get
    {
      if (_onStartSpecialattackSoundDM == null)
      {
        _onStartSpecialattackSoundDM = onStartSpecial_attackSoundId == null ? null :
          ClientDataModel.current.attackSoundsDM[onStartSpecial_attackSoundId];
      }
      return _onStartSpecialattackSoundDM;
    }
  }

  /// <summary>
  /// Same lazy lookup, keyed by onFireNormal_attackSoundId and cached in
  /// _onFireNormAlattackSoundDM.
  /// </summary>
  public AttackSoundDM onFireNormalAttackSoundDM
  {
    get
    {
      if (_onFireNormAlattackSoundDM == null)
      {
        _onFireNormAlattackSoundDM = onFireNormal_attackSoundId == null ? null :
          ClientDataModel.current.attackSoundsDM[onFireNormal_attackSoundId];
      }
      return _onFireNormAlattackSoundDM;
    }
  }

  /// <summary>
  /// Same lazy lookup, keyed by onHitNormal_attackSoundId and cached in _onHitNormalattackSoundDM.
  /// </summary>
  public AttackSoundDM onHitNormalattackSoundDM {
    get
    {
      if (_onHitNormalattackSoundDM == null)
      {
        _onHitNormalattackSoundDM =  onHitNormal_attackSoundId == null ? null :
          ClientDataModel.current.attackSoundsDM[onHitNormal_attackSoundId];
      }
      return _onHitNormalattackSoundDM;
    }
  }

  /// <summary>
  /// Same lazy lookup, keyed by onFireSpecial_attackSoundId and cached in
  /// _onFireSpecialAttackSoundDM.
  /// </summary>
  public AttackSoundDM onFireSpecialAttackSoundDM {
    get
    {
      if (_onFireSpecialAttackSoundDM == null)
      {
        _onFireSpecialAttackSoundDM = onFireSpecial_attackSoundId == null ? null :
          ClientDataModel.current.attackSoundsDM[onFireSpecial_attackSoundId];
      }
      return _onFireSpecialAttackSoundDM;
    }
  }
  #endregion

  /// <summary>
  /// Assigning any value, false included, raises the flag, so Write then emits field 15 even when
  /// the value is false.
  /// </summary>
  public bool appearsFromBehind {
    get {
      return this._appearsFromBehind;
    }
    set {
      this.__isset.appearsFromBehind = true;
      this._appearsFromBehind = value;
    }
  }

  /// <summary>
  /// Write emits field 16 only when the flag is raised and the value is non-null; setting null
  /// raises the flag, but the field still stays out.
  /// </summary>
  public string skillId {
    get {
      return this._skillId;
    }
    set {
      this.__isset.skillId = true;
      this._skillId = value;
    }
  }

  /// <summary>
  /// Follows the same rule as skillId and is written as field 26.
  /// </summary>
  public string normalAttackSfx {
    get {
      return this._normalAttackSfx;
    }
    set {
      this.__isset.normalAttackSfx = true;
      this._normalAttackSfx = value;
    }
  }

  /// <summary>
  /// This and the four sound-id properties after it follow the skillId rule and map to fields 36 to
  /// 40 in order: start normal, start special, fire normal, fire special, hit normal.
  /// </summary>
  public string onStartNormal_attackSoundId
  {
    get
    {
      return this._onStartNormal_attackSoundId;
    }
    set
    {
      this.__isset.onStartNormal_attackSoundId = true;
      this._onStartNormal_attackSoundId = value;
    }
  }

  public string onStartSpecial_attackSoundId
  {
    get
    {
      return this._onStartSpecial_attackSoundId;
    }
    set
    {
      this.__isset.onStartSpecial_attackSoundId = true;
      this._onStartSpecial_attackSoundId = value;
    }
  }

  public string onFireNormal_attackSoundId
  {
    get
    {
      return this._onFireNormal_attackSoundId;
    }
    set
    {
      this.__isset.onFireNormal_attackSoundId = true;
      this._onFireNormal_attackSoundId = value;
    }
  }

  public string onFireSpecial_attackSoundId
  {
    get
    {
      return this._onFireSpecial_attackSoundId;
    }
    set
    {
      this.__isset.onFireSpecial_attackSoundId = true;
      this._onFireSpecial_attackSoundId = value;
    }
  }

  public string onHitNormal_attackSoundId
  {
    get
    {
      return this._onHitNormal_attackSoundId;
    }
    set
    {
      this.__isset.onHitNormal_attackSoundId = true;
      this._onHitNormal_attackSoundId = value;
    }
  }

  /// <summary>
  /// Unlike the string options, this one needs only its flag in Write, so once assigned even the
  /// enum's zero value is sent as field 41.
  /// </summary>
  public SpawnRelocationType spawnRelocationType
  {
    get
    {
      return this._spawnRelocationType;
    }
    set
    {
      this.__isset.spawnRelocationType = true;
      this._spawnRelocationType = value;
    }
  }

  /// <summary>
  /// Reads fields until the Stop marker, dispatching on field id. Fields absent from the stream
  /// keep their current values, so reading into a reused object can leave older values in place
  /// beside the newly read ones.
  /// </summary>
  public void Read (TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      // The Stop marker ends the struct; the loop exits before ReadFieldEnd, since Stop carries no
      // field body.
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.String) {
            // id is assigned directly, so no __isset flag is involved and Write always emits it.
            this.id = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            this.minBaseHP = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            this.minDamage = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            this.maxBaseHP = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            this.maxDamage = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.Double) {
            // The wire double is narrowed to float; a value beyond float range becomes infinity
            // under the cast.
            this.armor = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.Double) {
            this.dodge = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.I32) {
            this.shield = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.Double) {
            this.attackSpeed = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 10:
          if (field.Type == TType.Double) {
            this.criticalChance = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 11:
          if (field.Type == TType.I32) {
            this.criticalDamage = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 12:
          if (field.Type == TType.Double) {
            this.hpRegenerationRate = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Case 14 follows case 12; a field with id 13 has no case here, so the default branch
        // skips it.
        case 14:
          if (field.Type == TType.Double) {
            this.movementSpeed = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 15:
          if (field.Type == TType.Bool) {
            // Goes through the property setter, so reading field 15 also raises
            // __isset.appearsFromBehind, and a later Write sends the field back out.
            this.appearsFromBehind = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 16:
          if (field.Type == TType.String) {
            this.skillId = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 17:
          if (field.Type == TType.I32) {
            // Any int32 is accepted and cast to AttackType, including numbers that name no member.
            this.attackType = (AttackType)iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 18:
          if (field.Type == TType.Double) {
            this.entityRadius = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 19:
          if (field.Type == TType.Double) {
            this.detectionRange = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 20:
          if (field.Type == TType.I32) {
            this.special_AttackType = (AttackType)iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 21:
          if (field.Type == TType.Double) {
            this.normalAttackBulletSpeed = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 22:
          if (field.Type == TType.Double) {
            this.specialAttackBulletSpeed = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 23:
          if (field.Type == TType.Bool) {
            this.undodgeable = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 24:
          if (field.Type == TType.Bool) {
            this.shieldPenetration = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 25:
          if (field.Type == TType.Bool) {
            this.armorPenetration = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 26:
          if (field.Type == TType.String) {
            this.normalAttackSfx = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Case 28 follows case 26; a field with id 27 reaches the default branch and is skipped.
        case 28:
          if (field.Type == TType.I32) {
            this.republicBundleId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 29:
          if (field.Type == TType.String) {
            this.republicAssetName = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 30:
          if (field.Type == TType.I32) {
            this.separatistsBundleId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 31:
          if (field.Type == TType.String) {
            this.separatistsAssetName = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 32:
          if (field.Type == TType.I32) {
            this.rebelsBundleId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 33:
          if (field.Type == TType.String) {
            this.rebelsAssetName = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 34:
          if (field.Type == TType.I32) {
            this.empireBundleId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 35:
          if (field.Type == TType.String) {
            this.empireAssetName = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 36:
          if(field.Type == TType.String)
          {
            // The five sound-id reads go through their setters, which raise the flags, so a
            // read-then-write round trip keeps every non-null id.
            this.onStartNormal_attackSoundId = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 37:
          if (field.Type == TType.String)
          {
            this.onStartSpecial_attackSoundId = iprot.ReadString();
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 38:
          if (field.Type == TType.String)
          {
            this.onFireNormal_attackSoundId = iprot.ReadString();
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 39:
          if (field.Type == TType.String)
          {
            this.onFireSpecial_attackSoundId = iprot.ReadString();
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 40:
          if (field.Type == TType.String)
          {
            this.onHitNormal_attackSoundId = iprot.ReadString();
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 41:
          if(field.Type == TType.I32)
          {
            // The int is cast to SpawnRelocationType without a range check, and the setter raises
            // its flag.
            this.spawnRelocationType = (SpawnRelocationType)iprot.ReadI32();
          } else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          // Unknown ids are skipped according to their wire type, so a stream that carries extra
          // fields still reads.
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // Runs after every handled or skipped field, so the protocol's field framing stays in step.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Writes the required fields unconditionally and the optional ones behind their checks, in
  /// ascending id order. One TField value is reused, with Name, Type and ID reset before each
  /// WriteFieldBegin.
  /// </summary>
  public void Write(TProtocol oprot) {
    TStruct struc = new TStruct("SpawnEntityDM");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "id";
    field.Type = TType.String;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(id);
    oprot.WriteFieldEnd();
    field.Name = "minBaseHP";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(minBaseHP);
    oprot.WriteFieldEnd();
    field.Name = "minDamage";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(minDamage);
    oprot.WriteFieldEnd();
    field.Name = "maxBaseHP";
    field.Type = TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(maxBaseHP);
    oprot.WriteFieldEnd();
    field.Name = "maxDamage";
    field.Type = TType.I32;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(maxDamage);
    oprot.WriteFieldEnd();
    field.Name = "armor";
    field.Type = TType.Double;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    // The float is widened to double for the wire; Read's cast narrows it back to the same float.
    oprot.WriteDouble(armor);
    oprot.WriteFieldEnd();
    field.Name = "dodge";
    field.Type = TType.Double;
    field.ID = 7;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(dodge);
    oprot.WriteFieldEnd();
    field.Name = "shield";
    field.Type = TType.I32;
    field.ID = 8;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(shield);
    oprot.WriteFieldEnd();
    field.Name = "attackSpeed";
    field.Type = TType.Double;
    field.ID = 9;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(attackSpeed);
    oprot.WriteFieldEnd();
    field.Name = "criticalChance";
    field.Type = TType.Double;
    field.ID = 10;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(criticalChance);
    oprot.WriteFieldEnd();
    field.Name = "criticalDamage";
    field.Type = TType.I32;
    field.ID = 11;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(criticalDamage);
    oprot.WriteFieldEnd();
    field.Name = "hpRegenerationRate";
    field.Type = TType.Double;
    field.ID = 12;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(hpRegenerationRate);
    oprot.WriteFieldEnd();
    field.Name = "movementSpeed";
    field.Type = TType.Double;
    field.ID = 14;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(movementSpeed);
    oprot.WriteFieldEnd();
    // The optional bool is written whenever its setter has run, whatever the value.
    if (__isset.appearsFromBehind) {
      field.Name = "appearsFromBehind";
      field.Type = TType.Bool;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(appearsFromBehind);
      oprot.WriteFieldEnd();
    }
    // Both checks must hold, because a setter call with null raises the flag but leaves nothing to
    // write.
    if (skillId != null && __isset.skillId) {
      field.Name = "skillId";
      field.Type = TType.String;
      field.ID = 16;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(skillId);
      oprot.WriteFieldEnd();
    }
    field.Name = "attackType";
    field.Type = TType.I32;
    field.ID = 17;
    oprot.WriteFieldBegin(field);
    // Enums go out as their int value, and Read casts that int back.
    oprot.WriteI32((int)attackType);
    oprot.WriteFieldEnd();
    field.Name = "entityRadius";
    field.Type = TType.Double;
    field.ID = 18;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(entityRadius);
    oprot.WriteFieldEnd();
    field.Name = "detectionRange";
    field.Type = TType.Double;
    field.ID = 19;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(detectionRange);
    oprot.WriteFieldEnd();
    field.Name = "special_AttackType";
    field.Type = TType.I32;
    field.ID = 20;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32((int)special_AttackType);
    oprot.WriteFieldEnd();
    field.Name = "normalAttackBulletSpeed";
    field.Type = TType.Double;
    field.ID = 21;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(normalAttackBulletSpeed);
    oprot.WriteFieldEnd();
    field.Name = "specialAttackBulletSpeed";
    field.Type = TType.Double;
    field.ID = 22;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(specialAttackBulletSpeed);
    oprot.WriteFieldEnd();
    field.Name = "undodgeable";
    field.Type = TType.Bool;
    field.ID = 23;
    oprot.WriteFieldBegin(field);
    oprot.WriteBool(undodgeable);
    oprot.WriteFieldEnd();
    field.Name = "shieldPenetration";
    field.Type = TType.Bool;
    field.ID = 24;
    oprot.WriteFieldBegin(field);
    oprot.WriteBool(shieldPenetration);
    oprot.WriteFieldEnd();
    field.Name = "armorPenetration";
    field.Type = TType.Bool;
    field.ID = 25;
    oprot.WriteFieldBegin(field);
    oprot.WriteBool(armorPenetration);
    oprot.WriteFieldEnd();
    if (normalAttackSfx != null && __isset.normalAttackSfx) {
      field.Name = "normalAttackSfx";
      field.Type = TType.String;
      field.ID = 26;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(normalAttackSfx);
      oprot.WriteFieldEnd();
    }
    // No field 27 is written; the faction pairs follow directly as fields 28 to 35.
    field.Name = "republicBundleId";
    field.Type = TType.I32;
    field.ID = 28;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(republicBundleId);
    oprot.WriteFieldEnd();
    field.Name = "republicAssetName";
    field.Type = TType.String;
    field.ID = 29;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(republicAssetName);
    oprot.WriteFieldEnd();
    field.Name = "separatistsBundleId";
    field.Type = TType.I32;
    field.ID = 30;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(separatistsBundleId);
    oprot.WriteFieldEnd();
    field.Name = "separatistsAssetName";
    field.Type = TType.String;
    field.ID = 31;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(separatistsAssetName);
    oprot.WriteFieldEnd();
    field.Name = "rebelsBundleId";
    field.Type = TType.I32;
    field.ID = 32;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(rebelsBundleId);
    oprot.WriteFieldEnd();
    field.Name = "rebelsAssetName";
    field.Type = TType.String;
    field.ID = 33;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(rebelsAssetName);
    oprot.WriteFieldEnd();
    field.Name = "empireBundleId";
    field.Type = TType.I32;
    field.ID = 34;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(empireBundleId);
    oprot.WriteFieldEnd();
    field.Name = "empireAssetName";
    field.Type = TType.String;
    field.ID = 35;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(empireAssetName);
    oprot.WriteFieldEnd();
    // Each of the five sound ids needs a non-null value and a raised flag, the same rule that
    // skillId follows.
    if(onStartNormal_attackSoundId != null && __isset.onStartNormal_attackSoundId)
    {
      field.Name = "onStartNormal_attackSoundId";
      field.Type = TType.String;
      field.ID = 36;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(onStartNormal_attackSoundId);
      oprot.WriteFieldEnd();
    }
    if (onStartSpecial_attackSoundId != null && __isset.onStartSpecial_attackSoundId)
    {
      field.Name = "onStartSpecial_attackSoundId";
      field.Type = TType.String;
      field.ID = 37;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(onStartSpecial_attackSoundId);
      oprot.WriteFieldEnd();
    }
    if (onFireNormal_attackSoundId != null && __isset.onFireNormal_attackSoundId)
    {
      field.Name = "onFireNormal_attackSoundId";
      field.Type = TType.String;
      field.ID = 38;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(onFireNormal_attackSoundId);
      oprot.WriteFieldEnd();
    }
    if (onFireSpecial_attackSoundId != null && __isset.onFireSpecial_attackSoundId)
    {
      field.Name = "onFireSpecial_attackSoundId";
      field.Type = TType.String;
      field.ID = 39;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(onFireSpecial_attackSoundId);
      oprot.WriteFieldEnd();
    }
    if (onHitNormal_attackSoundId != null && __isset.onHitNormal_attackSoundId)
    {
      field.Name = "onHitNormal_attackSoundId";
      field.Type = TType.String;
      field.ID = 40;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(onHitNormal_attackSoundId);
      oprot.WriteFieldEnd();
    }
    // The relocation type needs only its flag, so a zero value is still sent once the setter has
    // run.
    if(__isset.spawnRelocationType)
    {
      field.Name = "spawnRelocationType";
      field.Type = TType.I32;
      field.ID = 41;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)spawnRelocationType);
      oprot.WriteFieldEnd();
    }
    // The Stop marker is what ends Read's loop; without it, a reader would treat whatever follows
    // as more fields of this struct.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }
}
