/*
 * Holds one tower's data record and moves it to and from a Thrift protocol. Always-present members
 * are plain public fields; optional members go through properties whose setters raise a matching
 * flag in __isset. Read assigns optional members through those properties so their flags get set,
 * and Write uses the flags (plus a non-null check for strings) to decide which optional fields go
 * on the wire. On top of the data, the class builds localization keys from id or towerClass. It
 * lazily resolves attack sound ids against ClientDataModel.current and caches the results, and it
 * picks a bundle and asset pair for a given faction.
 */
using System;
using System.Linq;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

[Serializable]
public class TowerDM : TBase, IInteracterDM, ILocalizedName
{

  /// <summary>
  /// Cache for the attack sound properties below, each filled on first access of its matching
  /// property. Null means either not yet resolved or no sound id, so a null id is checked again on
  /// every access. Once filled, a cache keeps its value even if the matching id is set again later.
  /// </summary>
  private AttackSoundDM _onStartNormAlattackSoundDM;
  private AttackSoundDM _onStartSpecialattackSoundDM;
  private AttackSoundDM _onFireNormAlattackSoundDM;
  private AttackSoundDM _onHitNormalattackSoundDM;
  private AttackSoundDM _onFireSpecialAttackSoundDM;
  /// <summary>
  /// Backing fields for the optional members; these initial values are what the getters return when
  /// Read never saw the field and no setter was called.
  /// </summary>
  private string _spawnEntityId = null;
  private int _spawnAmount = 0;
  private float _spawnDelay = 0F;
  private string _required_TowerId = null;
  private string _skillId = null;
  private bool _useAutoAttack = false;
  private string _attackSfx = null;
  private string _spawnSfx = null;
  /// <summary>
  /// Without a setter call or field 29 in the data, this holds the enum's zero value, which
  /// baseName and AddKill then use.
  /// </summary>
  private TowerClass _towerClass;
  private string _onStartNormal_attackSoundId = null;
  private string _onStartSpecial_attackSoundId = null;
  private string _onFireNormal_attackSoundId = null;
  private string _onFireSpecial_attackSoundId = null;
  private string _onHitNormal_attackSoundId = null;
  private float _delayBetweenShots;
  private string _buildSfxGeneralSoundId;
  private string _upgradeSfxGeneralSoundId;
  private string _sellSfxGeneralSoundId;
  /// <summary>
  /// Always-present members: Write emits each of them unconditionally and Read assigns them
  /// directly, so they carry no isset flag.
  /// </summary>
  public string id;
  public TowerType towerType;
  public int minDamage;
  public int maxDamage;
  public float detectionRange;
  public float attackSpeed;
  public int buildCost;
  public int sellPrice;
  public float entityRadius;
  public int attackerSlots;
  public AttackType attackType;
  public int targetsAmount;
  public float bulletSpeed;
  public bool undodgeable;
  public bool shieldPenetration;
  public bool armorPenetration;
  public string icon;
  /// <summary>
  /// Four bundle id and asset name pairs, one per faction, chosen between by GetAssetInfo.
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
  /// One flag per optional member, raised by that member's setter. Write consults these flags; the
  /// shown code never lowers one once it is set.
  /// </summary>
  [Serializable]
  public struct Isset {
    public bool spawnEntityId;
    public bool spawnAmount;
    public bool spawnDelay;
    public bool required_TowerId;
    public bool skillId;
    public bool useAutoAttack;
    public bool attackSfx;
    public bool spawnSfx;
    public bool towerClass;
    public bool onStartNormal_attackSoundId;
    public bool onStartSpecial_attackSoundId;
    public bool onFireNormal_attackSoundId;
    public bool onFireSpecial_attackSoundId;
    public bool onHitNormal_attackSoundId;
    public bool delayBetweenShots;
    public bool buildSfxGeneralSoundId;
    public bool upgradeSfxGeneralSoundId;
    public bool sellSfxGeneralSoundId;
  }
  /// <summary>
  /// A struct field, so a new TowerDM starts with every flag false.
  /// </summary>
  public TowerDM.Isset __isset;

  /// <summary>
  /// Leaves every isset flag false, so Write on such an object emits only the always-present
  /// fields.
  /// </summary>
  public TowerDM() {
  }

  /// <summary>
  /// Sets only the always-present fields. The optional members keep their defaults and unset flags,
  /// so Write omits them until their setters are called.
  /// </summary>
  public TowerDM(string id, TowerType towerType, int minDamage, int maxDamage, float detectionRange, float attackSpeed, int buildCost, int sellPrice, float entityRadius, int attackerSlots, AttackType attackType, int targetsAmount, float bulletSpeed, bool undodgeable, bool shieldPenetration, bool armorPenetration, string icon, int republicBundleId, string republicAssetName, int separatistsBundleId, string separatistsAssetName, int rebelsBundleId, string rebelsAssetName, int empireBundleId, string empireAssetName) : this() {
    this.id = id;
    this.towerType = towerType;
    this.minDamage = minDamage;
    this.maxDamage = maxDamage;
    this.detectionRange = detectionRange;
    this.attackSpeed = attackSpeed;
    this.buildCost = buildCost;
    this.sellPrice = sellPrice;
    this.entityRadius = entityRadius;
    this.attackerSlots = attackerSlots;
    this.attackType = attackType;
    this.targetsAmount = targetsAmount;
    this.bulletSpeed = bulletSpeed;
    this.undodgeable = undodgeable;
    this.shieldPenetration = shieldPenetration;
    this.armorPenetration = armorPenetration;
    this.icon = icon;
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
  /// The localization key is id plus "_name"; for an id "t1" the lookup key is "t1_name". A null id
  /// concatenates as empty in C#, giving "_name".
  /// </summary>
  public string name {
    get { return Singleton<AppLocalization>.instance.Get(this.id + "_name"); }
  }

  /// <summary>
  /// Same pattern with the "_description" suffix.
  /// </summary>
  public string description {
    get { return Singleton<AppLocalization>.instance.Get(this.id + "_description"); }
  }

  /// <summary>
  /// Same pattern with the "_speed" suffix.
  /// </summary>
  public string speedText {
    get { return Singleton<AppLocalization>.instance.Get(this.id + "_speed"); }
  }

  /// <summary>
  /// The key comes from the enum's ToString, so it uses the member name followed by "_base_name". A
  /// numeric value with no named member would turn into its digits, giving a key such as
  /// "99_base_name".
  /// </summary>
  public string baseName {
    get { return Singleton<AppLocalization>.instance.Get(this.towerClass.ToString() + "_base_name"); }
  }

  /// <summary>
  /// Same class-based key as baseName, with the "_base_description" suffix.
  /// </summary>
  public string baseDescription {
    get { return Singleton<AppLocalization>.instance.Get(this.towerClass.ToString() + "_base_description"); }
  }

  public string interacterId {
    get { return this.id; }
  }

  /// <summary>
  /// Reports the kill under towerClass rather than id, so every tower sharing a class adds to the
  /// same tally.
  /// </summary>
  public void AddKill(string enemyId, bool isSpawn)
  {
    DisposableSingleton<MiniGameManager>.instance.AddTowerKill(towerClass, enemyId, isSpawn);
  }

  /// <summary>
  /// Builds a fresh AssetBundleInfo and fills it from the pair matching the faction. For a faction
  /// outside the four cases it logs an error and returns the object without setting either member,
  /// so callers get whatever AssetBundleInfo holds by default.
  /// </summary>
  public AssetBundleInfo GetAssetInfo(Faction faction) {
    var res = new AssetBundleInfo();
    switch (faction) {
    case Faction.EMPIRE:
      res.assetName = this.empireAssetName;
      res.bundleId = this.empireBundleId;
      break;
    case Faction.REBELS:
      res.assetName = this.rebelsAssetName;
      res.bundleId = this.rebelsBundleId;
      break;
    case Faction.REPUBLIC:
      res.assetName = this.republicAssetName;
      res.bundleId = this.republicBundleId;
      break;
    case Faction.SEPARATISTS:
      res.assetName = this.separatistsAssetName;
      res.bundleId = this.separatistsBundleId;
      break;
    default:
      Log.Error("Unknown faction! faction: " + faction);
      break;
    }

    return res;
  }

  /// <summary>
  /// On first access with a non-null id, indexes ClientDataModel.current.attackSoundsDM with that
  /// id and caches the result. Later calls return the cache without touching the model again, so
  /// the cached entry comes from whichever model was current at that first access. With a null id
  /// it returns null and caches nothing.
  /// </summary>
  public AttackSoundDM onStartNormalAttackSoundDM
  {
    get {
      if (_onStartNormAlattackSoundDM == null) {
        _onStartNormAlattackSoundDM = onStartNormal_attackSoundId == null ? null : ClientDataModel.current.attackSoundsDM[onStartNormal_attackSoundId];
      }
      return _onStartNormAlattackSoundDM;
    }
  }

  /// <summary>
  /// Same lazy lookup as onStartNormalAttackSoundDM, keyed by onStartSpecial_attackSoundId.
  /// </summary>
  public AttackSoundDM onStartSpecialattackSoundDM {
    get {
      if (_onStartSpecialattackSoundDM == null) {
        _onStartSpecialattackSoundDM = onStartSpecial_attackSoundId == null ? null : ClientDataModel.current.attackSoundsDM[onStartSpecial_attackSoundId];
      }
      return _onStartSpecialattackSoundDM;
    }
  }

  /// <summary>
  /// Same lazy lookup, keyed by onFireNormal_attackSoundId.
  /// </summary>
  public AttackSoundDM onFireNormalAttackSoundDM
  {
    get {
      if (_onFireNormAlattackSoundDM == null) {
        _onFireNormAlattackSoundDM = onFireNormal_attackSoundId == null ? null : ClientDataModel.current.attackSoundsDM[onFireNormal_attackSoundId];
      }
      return _onFireNormAlattackSoundDM;
    }
  }

  /// <summary>
  /// Same lazy lookup, keyed by onHitNormal_attackSoundId.
  /// </summary>
  public AttackSoundDM onHitNormalattackSoundDM {
    get {
      if (_onHitNormalattackSoundDM == null) {
        _onHitNormalattackSoundDM = onHitNormal_attackSoundId == null ? null : ClientDataModel.current.attackSoundsDM[onHitNormal_attackSoundId];
      }
      return _onHitNormalattackSoundDM;
    }
  }

  /// <summary>
  /// Same lazy lookup, keyed by onFireSpecial_attackSoundId.
  /// </summary>
  public AttackSoundDM onFireSpecialAttackSoundDM
  {
    get {
      if (_onFireSpecialAttackSoundDM == null) {
        _onFireSpecialAttackSoundDM = onFireSpecial_attackSoundId == null ? null : ClientDataModel.current.attackSoundsDM[onFireSpecial_attackSoundId];
      }
      return _onFireSpecialAttackSoundDM;
    }
  }

  /// <summary>
  /// Shows only the id; for an id "t1" the result is "[TowerDM: id:t1]".
  /// </summary>
  public override string ToString() {
    return string.Format("[TowerDM: id:{0}]", this.id);
  }

  /// <summary>
  /// Each optional setter raises its flag before storing the value. Assigning null still raises the
  /// flag, but Write also requires a non-null string, so a null spawnEntityId is not written.
  /// </summary>
  public string spawnEntityId {
    get {
      return this._spawnEntityId;
    }
    set {
      __isset.spawnEntityId = true;
      this._spawnEntityId = value;
    }
  }

  /// <summary>
  /// For value-typed optional members the flag alone decides whether Write emits them, so
  /// explicitly setting 0 makes Write send a 0.
  /// </summary>
  public int spawnAmount {
    get {
      return this._spawnAmount;
    }
    set {
      __isset.spawnAmount = true;
      this._spawnAmount = value;
    }
  }

  /// <summary>
  /// Value-typed, like spawnAmount: setting it to 0 still causes field 9 to be written.
  /// </summary>
  public float spawnDelay {
    get {
      return this._spawnDelay;
    }
    set {
      __isset.spawnDelay = true;
      this._spawnDelay = value;
    }
  }

  public string required_TowerId {
    get {
      return this._required_TowerId;
    }
    set {
      __isset.required_TowerId = true;
      this._required_TowerId = value;
    }
  }

  public string skillId {
    get {
      return this._skillId;
    }
    set {
      __isset.skillId = true;
      this._skillId = value;
    }
  }

  /// <summary>
  /// Value-typed: an explicit false is written as field 20, while an unset member is omitted.
  /// </summary>
  public bool useAutoAttack {
    get {
      return this._useAutoAttack;
    }
    set {
      __isset.useAutoAttack = true;
      this._useAutoAttack = value;
    }
  }

  public string attackSfx {
    get {
      return this._attackSfx;
    }
    set {
      __isset.attackSfx = true;
      this._attackSfx = value;
    }
  }

  public string spawnSfx {
    get {
      return this._spawnSfx;
    }
    set {
      __isset.spawnSfx = true;
      this._spawnSfx = value;
    }
  }

  /// <summary>
  /// Write emits field 29 only when this setter has run. An object whose class was never set
  /// therefore sends no towerClass, and a reader keeps its own value for that member.
  /// </summary>
  public TowerClass towerClass {
    get {
      return this._towerClass;
    }
    set {
      __isset.towerClass = true;
      this._towerClass = value;
    }
  }

  public string onStartNormal_attackSoundId {
    get {
      return this._onStartNormal_attackSoundId;
    }
    set {
      __isset.onStartNormal_attackSoundId = true;
      this._onStartNormal_attackSoundId = value;
    }
  }

  public string onStartSpecial_attackSoundId {
    get {
      return this._onStartSpecial_attackSoundId;
    }
    set {
      __isset.onStartSpecial_attackSoundId = true;
      this._onStartSpecial_attackSoundId = value;
    }
  }

  public string onFireNormal_attackSoundId {
    get {
      return this._onFireNormal_attackSoundId;
    }
    set {
      __isset.onFireNormal_attackSoundId = true;
      this._onFireNormal_attackSoundId = value;
    }
  }

  public string onFireSpecial_attackSoundId {
    get {
      return this._onFireSpecial_attackSoundId;
    }
    set {
      __isset.onFireSpecial_attackSoundId = true;
      this._onFireSpecial_attackSoundId = value;
    }
  }

  public string onHitNormal_attackSoundId {
    get {
      return this._onHitNormal_attackSoundId;
    }
    set {
      __isset.onHitNormal_attackSoundId = true;
      this._onHitNormal_attackSoundId = value;
    }
  }

  /// <summary>
  /// Value-typed optional member behind field 43; the flag alone gates writing it.
  /// </summary>
  public float delayBetweenShots {
    get {
      return this._delayBetweenShots;
    }
    set {
      __isset.delayBetweenShots = true;
      this._delayBetweenShots = value;
    }
  }

  /// <summary>
  /// The build, upgrade and sell sound ids are optional string members behind fields 44 to 46,
  /// gated in Write by both the flag and a non-null value.
  /// </summary>
  public string buildSfxGeneralSoundId {
    get {
      return this._buildSfxGeneralSoundId;
    }
    set {
      __isset.buildSfxGeneralSoundId = true;
      this._buildSfxGeneralSoundId = value;
    }
  }

  public string upgradeSfxGeneralSoundId {
    get {
      return this._upgradeSfxGeneralSoundId;
    }
    set {
      __isset.upgradeSfxGeneralSoundId = true;
      this._upgradeSfxGeneralSoundId = value;
    }
  }

  public string sellSfxGeneralSoundId {
    get {
      return this._sellSfxGeneralSoundId;
    }
    set {
      __isset.sellSfxGeneralSoundId = true;
      this._sellSfxGeneralSoundId = value;
    }
  }

  /// <summary>
  /// Reads field headers until a Stop header and dispatches on the field ID. A known ID arriving
  /// with an unexpected wire type is skipped, as is any unknown ID, so extra or mistyped fields do
  /// not break parsing. Fields absent from the data keep whatever values the object already had,
  /// because Read resets nothing. IDs 13, 15 and 16 have no case here and fall through to the
  /// default skip.
  /// </summary>
  public void Read(TProtocol iprot) {
    iprot.ReadStructBegin();
    while (true) {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      // Each case checks the wire type before reading, because reading with the wrong method would
      // desynchronize the stream; Skip consumes the value according to its declared type instead.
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
            this.towerType = (TowerType)iprot.ReadI32();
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
            this.maxDamage = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          // Doubles on the wire are narrowed to float, so precision beyond float range is lost;
          // for example 0.1 arrives as the nearest float to 0.1.
          if (field.Type == TType.Double) {
            this.detectionRange = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.Double) {
            this.attackSpeed = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.String) {
            // Optional members are assigned through their properties rather than their backing
            // fields, so the isset flag is raised. Writing to the backing field here would make a
            // later Write drop the value.
            this.spawnEntityId = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.I32) {
            this.spawnAmount = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.Double) {
            this.spawnDelay = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 10:
          if (field.Type == TType.String) {
            this.required_TowerId = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 11:
          if (field.Type == TType.I32) {
            // Field ID 11 follows 10 even though buildCost sits among the always-present fields;
            // the IDs, not field order in the class, are what the wire format depends on.
            this.buildCost = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 12:
          if (field.Type == TType.I32) {
            this.sellPrice = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 14:
          if (field.Type == TType.Double) {
            this.entityRadius = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 17:
          if (field.Type == TType.I32) {
            this.attackerSlots = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 18:
          if (field.Type == TType.I32) {
            this.attackType = (AttackType)iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 19:
          if (field.Type == TType.String) {
            this.skillId = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 20:
          if (field.Type == TType.Bool) {
            this.useAutoAttack = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 21:
          if (field.Type == TType.I32) {
            this.targetsAmount = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 22:
          if (field.Type == TType.Double) {
            this.bulletSpeed = (float)iprot.ReadDouble();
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
            this.attackSfx = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 27:
          if (field.Type == TType.String) {
            this.spawnSfx = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 28:
          if (field.Type == TType.String) {
            this.icon = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 29:
          if (field.Type == TType.I32) {
            // The int is cast straight to TowerClass without a range check, so any number is
            // accepted and stored, and the setter raises the flag.
            this.towerClass = (TowerClass)iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 30:
          if (field.Type == TType.I32) {
            this.republicBundleId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 31:
          if (field.Type == TType.String) {
            this.republicAssetName = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 32:
          if (field.Type == TType.I32) {
            this.separatistsBundleId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 33:
          if (field.Type == TType.String) {
            this.separatistsAssetName = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 34:
          if (field.Type == TType.I32) {
            this.rebelsBundleId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 35:
          if (field.Type == TType.String) {
            this.rebelsAssetName = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 36:
          if (field.Type == TType.I32) {
            this.empireBundleId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 37:
          if (field.Type == TType.String) {
            this.empireAssetName = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 38:
          if (field.Type == TType.String) {
            this.onStartNormal_attackSoundId = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 39:
          if (field.Type == TType.String) {
            this.onStartSpecial_attackSoundId = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 40:
          if (field.Type == TType.String) {
            this.onFireNormal_attackSoundId = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 41:
          if (field.Type == TType.String) {
            this.onFireSpecial_attackSoundId = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 42:
          if (field.Type == TType.String) {
            this.onHitNormal_attackSoundId = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 43:
          if (field.Type == TType.Double) {
            this.delayBetweenShots = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 44:
          if (field.Type == TType.String) {
            this.buildSfxGeneralSoundId = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 45:
          if (field.Type == TType.String) {
            this.upgradeSfxGeneralSoundId = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 46:
          if (field.Type == TType.String) {
            this.sellSfxGeneralSoundId = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown IDs are consumed by Skip so the next ReadFieldBegin starts at a field boundary.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // Runs after every field, including skipped ones, to keep the begin and end calls paired.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Writes fields in ascending ID order, reusing one TField and overwriting its name, type and ID
  /// before each field. Always-present fields go out unconditionally. Optional strings need both a
  /// raised flag and a non-null value, while optional value types need only the flag.
  /// </summary>
  public void Write(TProtocol oprot) {
    TStruct struc = new TStruct("TowerDM");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "id";
    field.Type = TType.String;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(this.id);
    oprot.WriteFieldEnd();
    field.Name = "towerType";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    // Enums travel as their underlying int; Read casts the int back.
    oprot.WriteI32((int)this.towerType);
    oprot.WriteFieldEnd();
    field.Name = "minDamage";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.minDamage);
    oprot.WriteFieldEnd();
    field.Name = "maxDamage";
    field.Type = TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.maxDamage);
    oprot.WriteFieldEnd();
    field.Name = "detectionRange";
    field.Type = TType.Double;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    // Float widens to double exactly, so a value written here and read back returns the same
    // float.
    oprot.WriteDouble(this.detectionRange);
    oprot.WriteFieldEnd();
    field.Name = "attackSpeed";
    field.Type = TType.Double;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(this.attackSpeed);
    oprot.WriteFieldEnd();
    // Both checks are needed: a set-but-null string is skipped, and a string left over without its
    // flag is also skipped.
    if (spawnEntityId != null && __isset.spawnEntityId) {
      field.Name = "spawnEntityId";
      field.Type = TType.String;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(this.spawnEntityId);
      oprot.WriteFieldEnd();
    }
    if (__isset.spawnAmount) {
      field.Name = "spawnAmount";
      field.Type = TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(this.spawnAmount);
      oprot.WriteFieldEnd();
    }
    if (__isset.spawnDelay) {
      field.Name = "spawnDelay";
      field.Type = TType.Double;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(this.spawnDelay);
      oprot.WriteFieldEnd();
    }
    // required_TowerId is optional on the wire despite its name; it is written only when set and
    // non-null.
    if (required_TowerId != null && __isset.required_TowerId) {
      field.Name = "required_TowerId";
      field.Type = TType.String;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(this.required_TowerId);
      oprot.WriteFieldEnd();
    }
    field.Name = "buildCost";
    field.Type = TType.I32;
    field.ID = 11;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.buildCost);
    oprot.WriteFieldEnd();
    field.Name = "sellPrice";
    field.Type = TType.I32;
    field.ID = 12;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.sellPrice);
    oprot.WriteFieldEnd();
    field.Name = "entityRadius";
    field.Type = TType.Double;
    field.ID = 14;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(this.entityRadius);
    oprot.WriteFieldEnd();
    field.Name = "attackerSlots";
    field.Type = TType.I32;
    field.ID = 17;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.attackerSlots);
    oprot.WriteFieldEnd();
    field.Name = "attackType";
    field.Type = TType.I32;
    field.ID = 18;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32((int)this.attackType);
    oprot.WriteFieldEnd();
    if (skillId != null && __isset.skillId) {
      field.Name = "skillId";
      field.Type = TType.String;
      field.ID = 19;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(this.skillId);
      oprot.WriteFieldEnd();
    }
    // useAutoAttack is written whenever its flag is set, even when the value is false.
    if (__isset.useAutoAttack) {
      field.Name = "useAutoAttack";
      field.Type = TType.Bool;
      field.ID = 20;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(this.useAutoAttack);
      oprot.WriteFieldEnd();
    }
    field.Name = "targetsAmount";
    field.Type = TType.I32;
    field.ID = 21;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.targetsAmount);
    oprot.WriteFieldEnd();
    field.Name = "bulletSpeed";
    field.Type = TType.Double;
    field.ID = 22;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(this.bulletSpeed);
    oprot.WriteFieldEnd();
    field.Name = "undodgeable";
    field.Type = TType.Bool;
    field.ID = 23;
    oprot.WriteFieldBegin(field);
    oprot.WriteBool(this.undodgeable);
    oprot.WriteFieldEnd();
    field.Name = "shieldPenetration";
    field.Type = TType.Bool;
    field.ID = 24;
    oprot.WriteFieldBegin(field);
    oprot.WriteBool(this.shieldPenetration);
    oprot.WriteFieldEnd();
    field.Name = "armorPenetration";
    field.Type = TType.Bool;
    field.ID = 25;
    oprot.WriteFieldBegin(field);
    oprot.WriteBool(this.armorPenetration);
    oprot.WriteFieldEnd();
    if (attackSfx != null && __isset.attackSfx) {
      field.Name = "attackSfx";
      field.Type = TType.String;
      field.ID = 26;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(this.attackSfx);
      oprot.WriteFieldEnd();
    }
    if (spawnSfx != null && __isset.spawnSfx) {
      field.Name = "spawnSfx";
      field.Type = TType.String;
      field.ID = 27;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(this.spawnSfx);
      oprot.WriteFieldEnd();
    }
    // icon is always written, with no null check, unlike the optional string members.
    field.Name = "icon";
    field.Type = TType.String;
    field.ID = 28;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(this.icon);
    oprot.WriteFieldEnd();
    // Only the flag gates this, since an enum cannot be null.
    if (__isset.towerClass) {
      field.Name = "towerClass";
      field.Type = TType.I32;
      field.ID = 29;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)this.towerClass);
      oprot.WriteFieldEnd();
    }
    field.Name = "republicBundleId";
    field.Type = TType.I32;
    field.ID = 30;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.republicBundleId);
    oprot.WriteFieldEnd();
    field.Name = "republicAssetName";
    field.Type = TType.String;
    field.ID = 31;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(this.republicAssetName);
    oprot.WriteFieldEnd();
    field.Name = "separatistsBundleId";
    field.Type = TType.I32;
    field.ID = 32;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.separatistsBundleId);
    oprot.WriteFieldEnd();
    field.Name = "separatistsAssetName";
    field.Type = TType.String;
    field.ID = 33;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(this.separatistsAssetName);
    oprot.WriteFieldEnd();
    field.Name = "rebelsBundleId";
    field.Type = TType.I32;
    field.ID = 34;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.rebelsBundleId);
    oprot.WriteFieldEnd();
    field.Name = "rebelsAssetName";
    field.Type = TType.String;
    field.ID = 35;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(this.rebelsAssetName);
    oprot.WriteFieldEnd();
    field.Name = "empireBundleId";
    field.Type = TType.I32;
    field.ID = 36;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.empireBundleId);
    oprot.WriteFieldEnd();
    field.Name = "empireAssetName";
    field.Type = TType.String;
    field.ID = 37;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(this.empireAssetName);
    oprot.WriteFieldEnd();
    if (onStartNormal_attackSoundId != null && __isset.onStartNormal_attackSoundId) {
      field.Name = "onStartNormal_attackSoundId";
      field.Type = TType.String;
      field.ID = 38;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(this.onStartNormal_attackSoundId);
      oprot.WriteFieldEnd();
    }
    if (onStartSpecial_attackSoundId != null && __isset.onStartSpecial_attackSoundId) {
      field.Name = "onStartSpecial_attackSoundId";
      field.Type = TType.String;
      field.ID = 39;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(this.onStartSpecial_attackSoundId);
      oprot.WriteFieldEnd();
    }
    if (onFireNormal_attackSoundId != null && __isset.onFireNormal_attackSoundId) {
      field.Name = "onFireNormal_attackSoundId";
      field.Type = TType.String;
      field.ID = 40;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(this.onFireNormal_attackSoundId);
      oprot.WriteFieldEnd();
    }
    if (onFireSpecial_attackSoundId != null && __isset.onFireSpecial_attackSoundId) {
      field.Name = "onFireSpecial_attackSoundId";
      field.Type = TType.String;
      field.ID = 41;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(this.onFireSpecial_attackSoundId);
      oprot.WriteFieldEnd();
    }
    if (onHitNormal_attackSoundId != null && __isset.onHitNormal_attackSoundId) {
      field.Name = "onHitNormal_attackSoundId";
      field.Type = TType.String;
      field.ID = 42;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(this.onHitNormal_attackSoundId);
      oprot.WriteFieldEnd();
    }
    // The value-typed optional member is gated only by its flag.
    if (__isset.delayBetweenShots) {
      field.Name = "delayBetweenShots";
      field.Type = TType.Double;
      field.ID = 43;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(this.delayBetweenShots);
      oprot.WriteFieldEnd();
    }
    if (buildSfxGeneralSoundId != null && __isset.buildSfxGeneralSoundId) {
      field.Name = "buildSfxGeneralSoundId";
      field.Type = TType.String;
      field.ID = 44;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(this.buildSfxGeneralSoundId);
      oprot.WriteFieldEnd();
    }
    if (upgradeSfxGeneralSoundId != null && __isset.upgradeSfxGeneralSoundId) {
      field.Name = "upgradeSfxGeneralSoundId";
      field.Type = TType.String;
      field.ID = 45;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(this.upgradeSfxGeneralSoundId);
      oprot.WriteFieldEnd();
    }
    if (sellSfxGeneralSoundId != null && __isset.sellSfxGeneralSoundId) {
      field.Name = "sellSfxGeneralSoundId";
      field.Type = TType.String;
      field.ID = 46;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(this.sellSfxGeneralSoundId);
      oprot.WriteFieldEnd();
    }
    // The Stop marker ends the field list; Read's loop breaks on exactly this marker.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }
}
