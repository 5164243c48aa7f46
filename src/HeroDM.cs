/*
 * Holds one hero's static definition: combat stats, asset and bundle references, faction, and
 * optional attack-sound and theater settings. It reads and writes itself as a Thrift struct.
 * Fields that are always present are plain members and are written unconditionally. Nine optional
 * values go through properties whose setters raise a matching flag in `__isset`, and `Write` emits
 * those values only when the flag is set (strings must also be non-null). Because `Read` assigns
 * through the same setters, any optional field found in the stream is flagged again and survives a
 * read-then-write round trip. The attack-sound properties and the localized texts are resolved on
 * demand from global singletons, keyed by this hero's ids.
 */
using System.Linq;
using UnityEngine;
using System;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;





/// <summary>
/// Serializable hero definition that plugs into asset, interaction and localization interfaces
/// through `id`. It also carries its own Thrift encoding via `Read` and `Write`.
/// </summary>
[Serializable]
public class HeroDM : AssetDM, TAbstractBase, TBase, IInteracterDM, ILocalizedName {
  /// <summary>
  /// Cache for the resolved start-of-normal-attack sound; stays null until the getter finds a
  /// non-null sound id.
  /// </summary>
  AttackSoundDM _onStartNormAlattackSoundDM;
  public AttackSoundDM onStartNormalAttackSoundDM
  {
    get
    {
      // The lookup runs only while the cache is null. Once a sound is resolved, later changes to
      // `onStartNormal_attackSoundId` do not affect what this getter returns. While the id is null
      // the result is null and is recomputed on every call.
      if (_onStartNormAlattackSoundDM == null)
        _onStartNormAlattackSoundDM = onStartNormal_attackSoundId != null ? ClientDataModel.current.attackSoundsDM[onStartNormal_attackSoundId] : null;
      return _onStartNormAlattackSoundDM;
    }
  }
  /// <summary>
  /// Same lazy pattern as above, keyed by `onStartSpecial_attackSoundId`; it needs
  /// `ClientDataModel.current` to be available on the first call with a non-null id.
  /// </summary>
  AttackSoundDM _onStartSpecialattackSoundDM;
  public AttackSoundDM onStartSpecialattackSoundDM
  {
    get
    {
      if (_onStartSpecialattackSoundDM == null)
        _onStartSpecialattackSoundDM = onStartSpecial_attackSoundId != null ? ClientDataModel.current.attackSoundsDM[onStartSpecial_attackSoundId] : null;
      return _onStartSpecialattackSoundDM;
    }
  }
  /// <summary>
  /// Lazily resolved fire-normal sound, keyed by `onFireNormal_attackSoundId`, cached after the
  /// first non-null lookup.
  /// </summary>
  AttackSoundDM _onFireNormAlattackSoundDM;
  public AttackSoundDM onFireNormalAttackSoundDM
  {
    get
    {
      if (_onFireNormAlattackSoundDM == null)
        _onFireNormAlattackSoundDM = onFireNormal_attackSoundId != null ? ClientDataModel.current.attackSoundsDM[onFireNormal_attackSoundId] : null;
      return _onFireNormAlattackSoundDM;
    }
  }
  /// <summary>
  /// Lazily resolved hit-normal sound, keyed by `onHitNormal_attackSoundId`; a null id yields null
  /// without consulting the data model.
  /// </summary>
  AttackSoundDM _onHitNormalattackSoundDM;
  public AttackSoundDM onHitNormalattackSoundDM
  {
    get
    {
      if (_onHitNormalattackSoundDM == null)
        _onHitNormalattackSoundDM = onHitNormal_attackSoundId != null ? ClientDataModel.current.attackSoundsDM[onHitNormal_attackSoundId] : null;
      return _onHitNormalattackSoundDM;
    }
  }
  /// <summary>
  /// Lazily resolved fire-special sound, keyed by `onFireSpecial_attackSoundId`, using the same
  /// cache-on-first-success rule.
  /// </summary>
  AttackSoundDM _onFireSpecialAttackSoundDM;
  public AttackSoundDM onFireSpecialAttackSoundDM
  {
    get
    {
      if (_onFireSpecialAttackSoundDM == null)
        _onFireSpecialAttackSoundDM = onFireSpecial_attackSoundId != null ? ClientDataModel.current.attackSoundsDM[onFireSpecial_attackSoundId] : null;
      return _onFireSpecialAttackSoundDM;
    }
  }
  /// <summary>
  /// From here, plain public fields are written by `Write` every time, whatever their value, so a
  /// default such as 0 or false is still sent. Assigning them directly raises no flag.
  /// </summary>
  public ForceSide forceSide;
  public int minBaseHP;
  public int minDamage;
  public int maxBaseHP;
  public int maxDamage;
  /// <summary>
  /// Float stats travel on the wire as Thrift doubles: `Write` widens them and `Read` narrows them
  /// back to float.
  /// </summary>
  public float armor;
  public float dodge;
  public int shield;
  public float attackSpeed;
  public float criticalChance;
  public int criticalDamage;
  public float hpRegenerationRate;
  public float energyRegenerationRate;
  public float movementSpeed;
  public float treasureFind;
  public int respawnTime;
  public float detectionRange;
  public int attackerSlots;
  public float entityRadius;
  /// <summary>
  /// Enum fields are stored on the wire as their I32 value.
  /// </summary>
  public AttackType attackType;
  /// <summary>
  /// Optional value: its setter records presence in `__isset.useAutoAttack`. Because bool has no
  /// null, the flag is the only thing deciding whether field 27 is written.
  /// </summary>
  private bool _useAutoAttack;
  public bool useAutoAttack
  {
    get
    {
      return this._useAutoAttack;
    }
    set
    {
      // The flag is raised on every assignment, including false. Setting the property to false
      // therefore still makes `Write` emit field 27 with value false.
      __isset.useAutoAttack = true;
      this._useAutoAttack = value;
    }
  }

  public AttackType special_AttackType;
  public float normalAttackBulletSpeed;
  public float specialAttackBulletSpeed;

  /// <summary>
  /// Optional string behind `__isset.normalAttackSfx`. `Write` needs both that flag and a non-null
  /// value before it emits field 35.
  /// </summary>
  private string _normalAttackSfx;
  public string normalAttackSfx
  {
    get
    {
      return this._normalAttackSfx;
    }
    set
    {
      __isset.normalAttackSfx = true;
      this._normalAttackSfx = value;
    }
  }

  /// <summary>
  /// These three bools are always written as fields 32–34, unlike `useAutoAttack`.
  /// </summary>
  public bool undodgeable;
  public bool shieldPenetration;
  public bool armorPenetration;
  public int maxEvolutionLevel;

  /// <summary>
  /// Metagame presentation data; the strings are always passed to `WriteString`, including when
  /// null.
  /// </summary>
  public string portraitAssetName;
  public string metaGameAsset;
  public string croppedMetaGameAsset;
  public int metaGameBundleId;
  public Faction faction;

  /// <summary>
  /// Backing stores for the five optional sound ids. The lazily cached sound properties above read
  /// them through the public accessors.
  /// </summary>
  private string _onStartNormal_attackSoundId;
  private string _onStartSpecial_attackSoundId;
  private string _onFireNormal_attackSoundId;
  private string _onFireSpecial_attackSoundId;
  private string _onHitNormal_attackSoundId;

  /// <summary>
  /// Optional theater asset data, fields 47 and 48; each has its own presence flag.
  /// </summary>
  private string _theaterAssetName;
  private int _theaterBundleId;

  public string onStartNormal_attackSoundId
  {
    get
    {
      return this._onStartNormal_attackSoundId;
    }
    set
    {
      // Marks the id as present for `Write`. Assigning null still sets the flag, but `Write` also
      // checks for null, so a null id is not emitted.
      __isset.onStartNormal_attackSoundId = true;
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
      __isset.onStartSpecial_attackSoundId = true;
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
      __isset.onFireNormal_attackSoundId = true;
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
      __isset.onFireSpecial_attackSoundId = true;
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
      __isset.onHitNormal_attackSoundId = true;
      this._onHitNormal_attackSoundId = value;
    }
  }

  public string theaterAssetName
  {
    get
    {
      return this._theaterAssetName;
    }
    set
    {
      // Raising this flag alone is not enough: `Write` skips field 47 while the value is null.
      __isset.theaterAssetName = true;
      this._theaterAssetName = value;
    }
  }

  public int theaterBundleId
  {
    get
    {
      return this._theaterBundleId;
    }
    set
    {
      // `theaterBundleId` is an int, so once this flag is set field 48 is written even when the
      // value is 0.
      __isset.theaterBundleId = true;
      this._theaterBundleId = value;
    }
  }

  /// <summary>
  /// Presence flags for the nine optional fields; the struct's default leaves every flag false
  /// until the matching setter runs.
  /// </summary>
  public Isset __isset;

  /// <summary>
  /// Localization keys are built by suffixing `id`: for id "h1" this asks `AppLocalization` for
  /// "h1_name". The text is looked up on every access and not cached.
  /// </summary>
  public string name { get { return Singleton<AppLocalization>.instance.Get(id + "_name"); } }
  public string description { get { return Singleton<AppLocalization>.instance.Get(id + "_description"); } }
  public string attackDescription { get { return Singleton<AppLocalization>.instance.Get(id + "_attackDescription"); } }

  /// <summary>
  /// Synergy texts use the suffixes "_synergy" and "_planet_synergy", so id "h1" yields the keys
  /// "h1_synergy" and "h1_planet_synergy".
  /// </summary>
  public string heroSynergy { get { return Singleton<AppLocalization>.instance.Get(id + "_synergy"); } }
  public string planetSynergy { get { return Singleton<AppLocalization>.instance.Get(id + "_planet_synergy"); } }

  /// <summary>
  /// The interaction layer identifies this hero by the same `id` used for localization and
  /// serialization.
  /// </summary>
  public string interacterId { get { return id; } }

  /// <summary>
  /// The empty constructor leaves all fields at their defaults and all presence flags false; `Read`
  /// is typically applied to such an instance.
  /// </summary>
  public HeroDM() {
  }

  /// <summary>
  /// Sets every always-written field, including the inherited `id`, `assetName` and `bundleId`. It
  /// sets none of the flagged optional properties, so a hero built here writes fields 27, 35 and
  /// 42–48 only after they are assigned separately.
  /// </summary>
  public HeroDM(string id, ForceSide forceSide, int minBaseHP, int minDamage, int maxBaseHP, int maxDamage, float armor, float dodge, int shield, float attackSpeed, float criticalChance, int criticalDamage, float hpRegenerationRate, float energyRegenerationRate, float movementSpeed, float treasureFind, int respawnTime, float detectionRange, int attackerSlots, float entityRadius, string assetName, int bundleId, AttackType attackType, AttackType special_AttackType, float normalAttackBulletSpeed, float specialAttackBulletSpeed, bool undodgeable, bool shieldPenetration, bool armorPenetration, int maxEvolutionLevel, string portraitAssetName, string metaGameAsset, string croppedMetaGameAsset, int metaGameBundleId, Faction faction) : this() {
    this.id = id;
    this.forceSide = forceSide;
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
    this.energyRegenerationRate = energyRegenerationRate;
    this.movementSpeed = movementSpeed;
    this.treasureFind = treasureFind;
    this.respawnTime = respawnTime;
    this.detectionRange = detectionRange;
    this.attackerSlots = attackerSlots;
    this.entityRadius = entityRadius;
    this.assetName = assetName;
    this.bundleId = bundleId;
    this.attackType = attackType;
    this.special_AttackType = special_AttackType;
    this.normalAttackBulletSpeed = normalAttackBulletSpeed;
    this.specialAttackBulletSpeed = specialAttackBulletSpeed;
    this.undodgeable = undodgeable;
    this.shieldPenetration = shieldPenetration;
    this.armorPenetration = armorPenetration;
    this.maxEvolutionLevel = maxEvolutionLevel;
    this.portraitAssetName = portraitAssetName;
    this.metaGameAsset = metaGameAsset;
    this.croppedMetaGameAsset = croppedMetaGameAsset;
    this.metaGameBundleId = metaGameBundleId;
    this.faction = faction;
  }

  /// <summary>
  /// Reports that this hero killed `enemyId` to the active mini-game manager, passing this hero's
  /// `id` and the `isSpawn` flag through unchanged.
  /// </summary>
  public void AddKill(string enemyId, bool isSpawn)
  {
    // When no `MiniGameManager` instance exists, the kill is dropped silently instead of throwing.
    if (DisposableSingleton<MiniGameManager>.instance == null)
    {
      return;
    }
    DisposableSingleton<MiniGameManager>.instance.AddHeroKill(this.id, enemyId, isSpawn);
  }

  /// <summary>
  /// One bool per optional field, named after the property it tracks; it is serializable with the
  /// class, so presence survives Unity serialization as well.
  /// </summary>
  [Serializable]
  public struct Isset {
    public bool useAutoAttack;
    public bool normalAttackSfx;
    public bool onStartNormal_attackSoundId;
    public bool onStartSpecial_attackSoundId;
    public bool onFireNormal_attackSoundId;
    public bool onFireSpecial_attackSoundId;
    public bool onHitNormal_attackSoundId;
    public bool theaterAssetName;
    public bool theaterBundleId;
  }

  /// <summary>
  /// Decodes a Thrift struct field by field until a Stop marker. It matches on field id and
  /// expected wire type. Members absent from the stream keep whatever value the instance already
  /// held, so reading into a reused object can leave stale values.
  /// </summary>
  public void Read (TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      // `Write` ends each struct with `WriteFieldStop`, and this check is what terminates the
      // loop.
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        // Every case follows one rule: assign only when the wire type matches, otherwise skip the
        // payload so the stream stays aligned. For example, field 7 arriving as I32 is skipped and
        // `armor` keeps its previous value.
        case 1:
          if (field.Type == TType.String) {
            id = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            // The int is cast to the enum without range checking, so a number with no named member
            // is still stored.
            forceSide = (ForceSide)iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            minBaseHP = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            minDamage = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            maxBaseHP = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.I32) {
            maxDamage = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.Double) {
            // Narrowing loses precision: a wire value of 0.1 becomes 0.1f, and a later `Write`
            // sends 0.10000000149011612, not 0.1.
            armor = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.Double) {
            dodge = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.I32) {
            shield = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 10:
          if (field.Type == TType.Double) {
            attackSpeed = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 11:
          if (field.Type == TType.Double) {
            criticalChance = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 12:
          if (field.Type == TType.I32) {
            criticalDamage = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 13:
          if (field.Type == TType.Double) {
            hpRegenerationRate = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 14:
          if (field.Type == TType.Double) {
            energyRegenerationRate = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 15:
          if (field.Type == TType.Double) {
            movementSpeed = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 16:
          if (field.Type == TType.Double) {
            treasureFind = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Ids 17 and 18 have no case, so they fall through to `default` and are skipped, like 22
        // and 28 below.
        case 19:
          if (field.Type == TType.I32) {
            respawnTime = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 20:
          if (field.Type == TType.Double) {
            detectionRange = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 21:
          if (field.Type == TType.I32) {
            attackerSlots = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 23:
          if (field.Type == TType.Double) {
            entityRadius = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 24:
          if (field.Type == TType.String) {
            // `assetName` and `bundleId` are inherited members, filled here just like the hero's
            // own fields.
            assetName = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 25:
          if (field.Type == TType.I32) {
            bundleId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 26:
          if (field.Type == TType.I32) {
            attackType = (AttackType)iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 27:
          if (field.Type == TType.Bool) {
            // Assigning through the property, not the backing field, raises
            // `__isset.useAutoAttack`, so a field read here will also be written back.
            useAutoAttack = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 29:
          if (field.Type == TType.I32) {
            special_AttackType = (AttackType)iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 30:
          if (field.Type == TType.Double) {
            normalAttackBulletSpeed = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 31:
          if (field.Type == TType.Double) {
            specialAttackBulletSpeed = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 32:
          if (field.Type == TType.Bool) {
            undodgeable = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 33:
          if (field.Type == TType.Bool) {
            shieldPenetration = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 34:
          if (field.Type == TType.Bool) {
            armorPenetration = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 35:
          if (field.Type == TType.String) {
            // Optional strings read here have their presence flag raised by their setters, for
            // example `normalAttackSfx` → `__isset.normalAttackSfx`.
            normalAttackSfx = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 36:
          if (field.Type == TType.I32) {
            maxEvolutionLevel = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 37:
          if (field.Type == TType.String) {
            portraitAssetName = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 38:
          if (field.Type == TType.String) {
            metaGameAsset = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 39:
          if (field.Type == TType.String) {
            croppedMetaGameAsset = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 40:
          if (field.Type == TType.I32) {
            metaGameBundleId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 41:
          if (field.Type == TType.I32) {
            faction = (Faction)iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 42:
          if (field.Type == TType.String) {
            // The sound-id setters flag presence but do not clear the lazily cached
            // `AttackSoundDM`. A read into an instance whose sound was already resolved keeps the
            // old sound object.
            onStartNormal_attackSoundId = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 43:
          if (field.Type == TType.String) {
            onStartSpecial_attackSoundId = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 44:
          if (field.Type == TType.String) {
            onFireNormal_attackSoundId = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 45:
          if (field.Type == TType.String) {
            onFireSpecial_attackSoundId = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 46:
          if (field.Type == TType.String) {
            onHitNormal_attackSoundId = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 47:
          if (field.Type == TType.String) {
            theaterAssetName = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 48:
          if (field.Type == TType.I32) {
            // Reading field 48 sets `__isset.theaterBundleId`, which makes `Write` emit it again
            // even if the value is 0.
            theaterBundleId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown ids are skipped by type, so streams carrying newer fields still decode the known
        // ones.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // Each field is closed before the next is read; this matches `WriteFieldEnd` on the writer
      // side.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Encodes the fields in ascending id order under the struct name "HeroDM". Always-present fields
  /// are written unconditionally, and optional ones only when flagged (and non-null for strings).
  /// Ids 17, 18, 22 and 28 are never produced.
  /// </summary>
  public void Write(TProtocol oprot) {
    TStruct struc = new TStruct("HeroDM");
    oprot.WriteStructBegin(struc);
    // One `TField` instance is reused. Name, type and id are overwritten before each
    // `WriteFieldBegin`, so every header reflects the values just assigned.
    TField field = new TField();
    field.Name = "id"; field.Type = TType.String; field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(id);
    oprot.WriteFieldEnd();
    field.Name = "forceSide"; field.Type = TType.I32; field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32((int)forceSide);
    oprot.WriteFieldEnd();
    field.Name = "minBaseHP"; field.Type = TType.I32; field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(minBaseHP);
    oprot.WriteFieldEnd();
    field.Name = "minDamage"; field.Type = TType.I32; field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(minDamage);
    oprot.WriteFieldEnd();
    field.Name = "maxBaseHP"; field.Type = TType.I32; field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(maxBaseHP);
    oprot.WriteFieldEnd();
    field.Name = "maxDamage"; field.Type = TType.I32; field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(maxDamage);
    oprot.WriteFieldEnd();
    field.Name = "armor"; field.Type = TType.Double; field.ID = 7;
    oprot.WriteFieldBegin(field);
    // The float is widened to double for the wire; `Read` narrows it back.
    oprot.WriteDouble(armor);
    oprot.WriteFieldEnd();
    field.Name = "dodge"; field.Type = TType.Double; field.ID = 8;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(dodge);
    oprot.WriteFieldEnd();
    field.Name = "shield"; field.Type = TType.I32; field.ID = 9;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(shield);
    oprot.WriteFieldEnd();
    field.Name = "attackSpeed"; field.Type = TType.Double; field.ID = 10;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(attackSpeed);
    oprot.WriteFieldEnd();
    field.Name = "criticalChance"; field.Type = TType.Double; field.ID = 11;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(criticalChance);
    oprot.WriteFieldEnd();
    field.Name = "criticalDamage"; field.Type = TType.I32; field.ID = 12;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(criticalDamage);
    oprot.WriteFieldEnd();
    field.Name = "hpRegenerationRate"; field.Type = TType.Double; field.ID = 13;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(hpRegenerationRate);
    oprot.WriteFieldEnd();
    field.Name = "energyRegenerationRate"; field.Type = TType.Double; field.ID = 14;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(energyRegenerationRate);
    oprot.WriteFieldEnd();
    field.Name = "movementSpeed"; field.Type = TType.Double; field.ID = 15;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(movementSpeed);
    oprot.WriteFieldEnd();
    field.Name = "treasureFind"; field.Type = TType.Double; field.ID = 16;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(treasureFind);
    oprot.WriteFieldEnd();
    field.Name = "respawnTime"; field.Type = TType.I32; field.ID = 19;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(respawnTime);
    oprot.WriteFieldEnd();
    field.Name = "detectionRange"; field.Type = TType.Double; field.ID = 20;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(detectionRange);
    oprot.WriteFieldEnd();
    field.Name = "attackerSlots"; field.Type = TType.I32; field.ID = 21;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(attackerSlots);
    oprot.WriteFieldEnd();
    field.Name = "entityRadius"; field.Type = TType.Double; field.ID = 23;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(entityRadius);
    oprot.WriteFieldEnd();
    field.Name = "assetName"; field.Type = TType.String; field.ID = 24;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(assetName);
    oprot.WriteFieldEnd();
    field.Name = "bundleId"; field.Type = TType.I32; field.ID = 25;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(bundleId);
    oprot.WriteFieldEnd();
    field.Name = "attackType"; field.Type = TType.I32; field.ID = 26;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32((int)attackType);
    oprot.WriteFieldEnd();
    // Omitted unless the property was assigned or read from a stream; a reader then sees no field
    // 27 and keeps its own default.
    if (__isset.useAutoAttack) {
      field.Name = "useAutoAttack"; field.Type = TType.Bool; field.ID = 27;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(useAutoAttack);
      oprot.WriteFieldEnd();
    }
    field.Name = "special_AttackType"; field.Type = TType.I32; field.ID = 29;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32((int)special_AttackType);
    oprot.WriteFieldEnd();
    field.Name = "normalAttackBulletSpeed"; field.Type = TType.Double; field.ID = 30;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(normalAttackBulletSpeed);
    oprot.WriteFieldEnd();
    field.Name = "specialAttackBulletSpeed"; field.Type = TType.Double; field.ID = 31;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(specialAttackBulletSpeed);
    oprot.WriteFieldEnd();
    field.Name = "undodgeable"; field.Type = TType.Bool; field.ID = 32;
    oprot.WriteFieldBegin(field);
    oprot.WriteBool(undodgeable);
    oprot.WriteFieldEnd();
    field.Name = "shieldPenetration"; field.Type = TType.Bool; field.ID = 33;
    oprot.WriteFieldBegin(field);
    oprot.WriteBool(shieldPenetration);
    oprot.WriteFieldEnd();
    field.Name = "armorPenetration"; field.Type = TType.Bool; field.ID = 34;
    oprot.WriteFieldBegin(field);
    oprot.WriteBool(armorPenetration);
    oprot.WriteFieldEnd();
    // String optionals need both conditions: a flagged null is omitted, and so is a non-null value
    // assigned straight to the private backing field.
    if (normalAttackSfx != null && __isset.normalAttackSfx) {
      field.Name = "normalAttackSfx"; field.Type = TType.String; field.ID = 35;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(normalAttackSfx);
      oprot.WriteFieldEnd();
    }
    field.Name = "maxEvolutionLevel"; field.Type = TType.I32; field.ID = 36;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(maxEvolutionLevel);
    oprot.WriteFieldEnd();
    field.Name = "portraitAssetName"; field.Type = TType.String; field.ID = 37;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(portraitAssetName);
    oprot.WriteFieldEnd();
    field.Name = "metaGameAsset"; field.Type = TType.String; field.ID = 38;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(metaGameAsset);
    oprot.WriteFieldEnd();
    field.Name = "croppedMetaGameAsset"; field.Type = TType.String; field.ID = 39;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(croppedMetaGameAsset);
    oprot.WriteFieldEnd();
    field.Name = "metaGameBundleId"; field.Type = TType.I32; field.ID = 40;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(metaGameBundleId);
    oprot.WriteFieldEnd();
    field.Name = "faction"; field.Type = TType.I32; field.ID = 41;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32((int)faction);
    oprot.WriteFieldEnd();
    // Sound ids 42–46 follow the same null-and-flag rule. A hero without them produces a stream in
    // which all five are absent, and the lazy sound getters of a reader then return null.
    if (onStartNormal_attackSoundId != null && __isset.onStartNormal_attackSoundId) {
      field.Name = "onStartNormal_attackSoundId"; field.Type = TType.String; field.ID = 42;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(onStartNormal_attackSoundId);
      oprot.WriteFieldEnd();
    }
    if (onStartSpecial_attackSoundId != null && __isset.onStartSpecial_attackSoundId) {
      field.Name = "onStartSpecial_attackSoundId"; field.Type = TType.String; field.ID = 43;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(onStartSpecial_attackSoundId);
      oprot.WriteFieldEnd();
    }
    if (onFireNormal_attackSoundId != null && __isset.onFireNormal_attackSoundId) {
      field.Name = "onFireNormal_attackSoundId"; field.Type = TType.String; field.ID = 44;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(onFireNormal_attackSoundId);
      oprot.WriteFieldEnd();
    }
    if (onFireSpecial_attackSoundId != null && __isset.onFireSpecial_attackSoundId) {
      field.Name = "onFireSpecial_attackSoundId"; field.Type = TType.String; field.ID = 45;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(onFireSpecial_attackSoundId);
      oprot.WriteFieldEnd();
    }
    if (onHitNormal_attackSoundId != null && __isset.onHitNormal_attackSoundId) {
      field.Name = "onHitNormal_attackSoundId"; field.Type = TType.String; field.ID = 46;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(onHitNormal_attackSoundId);
      oprot.WriteFieldEnd();
    }
    if (theaterAssetName != null && __isset.theaterAssetName) {
      field.Name = "theaterAssetName"; field.Type = TType.String; field.ID = 47;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(theaterAssetName);
      oprot.WriteFieldEnd();
    }
    // Only the flag is checked here, since an int cannot be null.
    if (__isset.theaterBundleId) {
      field.Name = "theaterBundleId"; field.Type = TType.I32; field.ID = 48;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(theaterBundleId);
      oprot.WriteFieldEnd();
    }
    // The Stop marker is what `Read` loops until; without it a reader would keep consuming bytes
    // as field headers.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
