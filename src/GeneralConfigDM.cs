/*
 * Holds a set of general configuration values and moves them to and from Apache Thrift protocols.
 * Each value has a private backing field, a public property, and a flag in the nested Isset
 * struct. Read pulls fields off a TProtocol by numeric ID and assigns them through the properties,
 * so every value it accepts also gets its flag set. Write walks the same IDs in ascending order
 * and emits only flagged values, and for strings only non-null ones. Read and Write share the
 * ID-to-type mapping, and it must stay the same in both or round-tripped values are dropped.
 */
using System;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// Both the class and its nested Isset struct carry [Serializable], so .NET formatters that need
/// the attribute can serialize the object, flags included; Thrift serialization goes through Read
/// and Write instead.
/// </summary>
[Serializable]
public class GeneralConfigDM : TAbstractBase, TBase
{
  /// <summary>
  /// The backing fields start at their type defaults (0, 0L, 0f, false, null) and change only
  /// through the properties, Read, or direct access inside the class; nothing here checks their
  /// range.
  /// </summary>
  private int _maxLoadedAssetBundles;
  private string _initial_RewardSetId;
  private int _heroSecondSlotPrice;
  private int _inboxRefreshInterval;
  /// <summary>
  /// The long fields match the I64 cases in Read and Write; a value past int range, such as
  /// 3000000000, fits here but would overflow any int-typed copy made by a caller.
  /// </summary>
  private long _missionEnergyReplenishRate;
  private int _maxAutoRefillEnergy;
  private int _maxPurchasableEnergy;
  private int _maxRelicsAmount;
  private long _messageExpiration;
  private int _minNameLength;
  private int _maxNameLength;
  private string _dynamicSplashImageAssetName;
  private int _dynamicSplashImageBundleId;
  private long _facebookResendDelayTime;
  private int _inboxGift;
  private int _timeToGiveEnergy;
  private int _timeToGiveReinforcement;
  private int _pointsToRankUp;
  private int _batchRewardsRefresh;
  private string _androidMinBinaryVersion;
  private string _iosMinBinaryVersion;
  private int _heroThirdSlotPrice;
  private int _maxInboxMessages;
  private int _maxHeroCollection;
  private string _termsOfUseURL;
  private string _privacyPolicyURL;
  private int _additionalWaveSpeedUpTime;
  private bool _enableAndroidMonetization;
  private bool _enableiOSMonetization;
  private string _supportURL;
  /// <summary>
  /// This identifier is a long read and written as I64, unlike the bundle identifiers, which are
  /// int and travel as I32.
  /// </summary>
  private long _energyAndReinforcementsFbObjectId;
  private string _androidStoreUrl;
  private string _iosStoreUrl;
  private int _ftupDurationInHours;
  private string _ftupBannerAssetName;
  private int _ftupBannerBundleId;
  private string _ftupIconAssetName;
  private int _ftupIconBundleId;
  private string _amazonMinBinaryVersion;
  private string _amazonStoreUrl;
  private int _maxRateThisAppIntents;
  private int _blockedTowerSpotBundleId;
  private string _blockedTowerSpotAssetName;
  private string _fbInitial_RewardSetId;
  /// <summary>
  /// The three float fields travel on the wire as Double; Read narrows to float and Write widens
  /// back, so the stored precision is that of float, not double.
  /// </summary>
  private float _arenaSniperSecsBeforeRunAway;
  private float _arenaSniperRunAwayDurationSecs;
  private float _defaultSpawnMaxDistanceFromCaster;
  private string _orbitalBombardmentConsumableId;
  private string _ionBombardmentConsumableId;
  private string _fortifyBaseConsumableId;
  private string _protonTorpedoesConsumableId;

  /// <summary>
  /// Public mutable field, so callers can read or clear any flag directly; clearing a flag is the
  /// only way to keep Write from emitting a value that was once set, because no property ever sets
  /// a flag to false.
  /// </summary>
  public Isset __isset;
  /// <summary>
  /// Isset is a value type held by value, so copying __isset into a local gives an independent
  /// snapshot; changing the copy's flags does not change this object's flags.
  /// </summary>
  [Serializable]
  public struct Isset {
    /// <summary>
    /// Each flag is true once the matching property setter has run, whether through caller code or
    /// through Read; a freshly constructed object has every flag false.
    /// </summary>
    public bool maxLoadedAssetBundles;
    public bool initial_RewardSetId;
    public bool heroSecondSlotPrice;
    public bool inboxRefreshInterval;
    public bool missionEnergyReplenishRate;
    public bool maxAutoRefillEnergy;
    public bool maxPurchasableEnergy;
    public bool maxRelicsAmount;
    public bool messageExpiration;
    public bool minNameLength;
    public bool maxNameLength;
    public bool dynamicSplashImageAssetName;
    public bool dynamicSplashImageBundleId;
    public bool facebookResendDelayTime;
    public bool inboxGift;
    public bool timeToGiveEnergy;
    public bool timeToGiveReinforcement;
    public bool pointsToRankUp;
    public bool batchRewardsRefresh;
    public bool androidMinBinaryVersion;
    public bool iosMinBinaryVersion;
    public bool heroThirdSlotPrice;
    public bool maxInboxMessages;
    public bool maxHeroCollection;
    public bool termsOfUseURL;
    public bool privacyPolicyURL;
    public bool additionalWaveSpeedUpTime;
    public bool enableAndroidMonetization;
    public bool enableiOSMonetization;
    public bool supportURL;
    public bool energyAndReinforcementsFbObjectId;
    public bool androidStoreUrl;
    public bool iosStoreUrl;
    public bool ftupDurationInHours;
    public bool ftupBannerAssetName;
    public bool ftupBannerBundleId;
    public bool ftupIconAssetName;
    public bool ftupIconBundleId;
    public bool amazonMinBinaryVersion;
    public bool amazonStoreUrl;
    public bool maxRateThisAppIntents;
    public bool blockedTowerSpotBundleId;
    public bool blockedTowerSpotAssetName;
    public bool fbInitial_RewardSetId;
    public bool arenaSniperSecsBeforeRunAway;
    public bool arenaSniperRunAwayDurationSecs;
    public bool defaultSpawnMaxDistanceFromCaster;
    public bool orbitalBombardmentConsumableId;
    public bool ionBombardmentConsumableId;
    public bool fortifyBaseConsumableId;
    public bool protonTorpedoesConsumableId;
  }

  /// <summary>
  /// Leaves every field at its default and every flag false, so Write on a new instance emits an
  /// empty struct: just the begin marker, the stop marker and the end marker.
  /// </summary>
  public GeneralConfigDM() {
  }

  /// <summary>
  /// Every property follows this pattern: the getter returns the backing field unchanged, and the
  /// setter marks the value as present before storing it. Reading a property whose flag is false
  /// returns the type default, not an error.
  /// </summary>
  public int maxLoadedAssetBundles {
    get {
      return _maxLoadedAssetBundles;
    }
    // Any assignment counts as present, even the default; setting maxLoadedAssetBundles = 0 makes
    // Write emit field 1 with value 0 instead of leaving it out.
    set {
      __isset.maxLoadedAssetBundles = true;
      this._maxLoadedAssetBundles = value;
    }
  }

  /// <summary>
  /// For string properties, assigning null still sets the flag, but Write tests for null first and
  /// skips the field, so a null string is never sent even though its flag reads true.
  /// </summary>
  public string initial_RewardSetId {
    get {
      return _initial_RewardSetId;
    }
    set {
      __isset.initial_RewardSetId = true;
      this._initial_RewardSetId = value;
    }
  }

  public int heroSecondSlotPrice {
    get {
      return _heroSecondSlotPrice;
    }
    set {
      __isset.heroSecondSlotPrice = true;
      this._heroSecondSlotPrice = value;
    }
  }

  public int inboxRefreshInterval {
    get {
      return _inboxRefreshInterval;
    }
    set {
      __isset.inboxRefreshInterval = true;
      this._inboxRefreshInterval = value;
    }
  }

  /// <summary>
  /// Setting this to 0L marks it present, and Write then sends ID 6 as I64 zero, the same as any
  /// other value.
  /// </summary>
  public long missionEnergyReplenishRate {
    get {
      return _missionEnergyReplenishRate;
    }
    set {
      __isset.missionEnergyReplenishRate = true;
      this._missionEnergyReplenishRate = value;
    }
  }

  public int maxAutoRefillEnergy {
    get {
      return _maxAutoRefillEnergy;
    }
    set {
      __isset.maxAutoRefillEnergy = true;
      this._maxAutoRefillEnergy = value;
    }
  }

  public int maxPurchasableEnergy {
    get {
      return _maxPurchasableEnergy;
    }
    set {
      __isset.maxPurchasableEnergy = true;
      this._maxPurchasableEnergy = value;
    }
  }

  public int maxRelicsAmount {
    get {
      return _maxRelicsAmount;
    }
    set {
      __isset.maxRelicsAmount = true;
      this._maxRelicsAmount = value;
    }
  }

  public long messageExpiration {
    get {
      return _messageExpiration;
    }
    set {
      __isset.messageExpiration = true;
      this._messageExpiration = value;
    }
  }

  /// <summary>
  /// minNameLength and maxNameLength are stored independently; neither setter compares them, so any
  /// ordering between the two must be handled by the code that reads them.
  /// </summary>
  public int minNameLength {
    get {
      return _minNameLength;
    }
    set {
      __isset.minNameLength = true;
      this._minNameLength = value;
    }
  }

  public int maxNameLength {
    get {
      return _maxNameLength;
    }
    set {
      __isset.maxNameLength = true;
      this._maxNameLength = value;
    }
  }

  public string dynamicSplashImageAssetName {
    get {
      return _dynamicSplashImageAssetName;
    }
    set {
      __isset.dynamicSplashImageAssetName = true;
      this._dynamicSplashImageAssetName = value;
    }
  }

  public int dynamicSplashImageBundleId {
    get {
      return _dynamicSplashImageBundleId;
    }
    set {
      __isset.dynamicSplashImageBundleId = true;
      this._dynamicSplashImageBundleId = value;
    }
  }

  public long facebookResendDelayTime {
    get {
      return _facebookResendDelayTime;
    }
    set {
      __isset.facebookResendDelayTime = true;
      this._facebookResendDelayTime = value;
    }
  }

  public int inboxGift {
    get {
      return _inboxGift;
    }
    set {
      __isset.inboxGift = true;
      this._inboxGift = value;
    }
  }

  public int timeToGiveEnergy {
    get {
      return _timeToGiveEnergy;
    }
    set {
      __isset.timeToGiveEnergy = true;
      this._timeToGiveEnergy = value;
    }
  }

  public int timeToGiveReinforcement {
    get {
      return _timeToGiveReinforcement;
    }
    set {
      __isset.timeToGiveReinforcement = true;
      this._timeToGiveReinforcement = value;
    }
  }

  public int pointsToRankUp {
    get {
      return _pointsToRankUp;
    }
    set {
      __isset.pointsToRankUp = true;
      this._pointsToRankUp = value;
    }
  }

  public int batchRewardsRefresh {
    get {
      return _batchRewardsRefresh;
    }
    set {
      __isset.batchRewardsRefresh = true;
      this._batchRewardsRefresh = value;
    }
  }

  public string androidMinBinaryVersion {
    get {
      return _androidMinBinaryVersion;
    }
    set {
      __isset.androidMinBinaryVersion = true;
      this._androidMinBinaryVersion = value;
    }
  }

  public string iosMinBinaryVersion {
    get {
      return _iosMinBinaryVersion;
    }
    set {
      __isset.iosMinBinaryVersion = true;
      this._iosMinBinaryVersion = value;
    }
  }

  public int heroThirdSlotPrice {
    get {
      return _heroThirdSlotPrice;
    }
    set {
      __isset.heroThirdSlotPrice = true;
      this._heroThirdSlotPrice = value;
    }
  }

  public int maxInboxMessages {
    get {
      return _maxInboxMessages;
    }
    set {
      __isset.maxInboxMessages = true;
      this._maxInboxMessages = value;
    }
  }

  public int maxHeroCollection {
    get {
      return _maxHeroCollection;
    }
    set {
      __isset.maxHeroCollection = true;
      this._maxHeroCollection = value;
    }
  }

  public string termsOfUseURL {
    get {
      return _termsOfUseURL;
    }
    set {
      __isset.termsOfUseURL = true;
      this._termsOfUseURL = value;
    }
  }

  public string privacyPolicyURL {
    get {
      return _privacyPolicyURL;
    }
    set {
      __isset.privacyPolicyURL = true;
      this._privacyPolicyURL = value;
    }
  }

  public int additionalWaveSpeedUpTime {
    get {
      return _additionalWaveSpeedUpTime;
    }
    set {
      __isset.additionalWaveSpeedUpTime = true;
      this._additionalWaveSpeedUpTime = value;
    }
  }

  /// <summary>
  /// A bool property set to false is still flagged and written as ID 30 with value false, so a
  /// receiver can tell an explicit false from an absent value only through the flag.
  /// </summary>
  public bool enableAndroidMonetization {
    get {
      return _enableAndroidMonetization;
    }
    set {
      __isset.enableAndroidMonetization = true;
      this._enableAndroidMonetization = value;
    }
  }

  public bool enableiOSMonetization {
    get {
      return _enableiOSMonetization;
    }
    set {
      __isset.enableiOSMonetization = true;
      this._enableiOSMonetization = value;
    }
  }

  public string supportURL {
    get {
      return _supportURL;
    }
    set {
      __isset.supportURL = true;
      this._supportURL = value;
    }
  }

  public long energyAndReinforcementsFbObjectId {
    get {
      return _energyAndReinforcementsFbObjectId;
    }
    set {
      __isset.energyAndReinforcementsFbObjectId = true;
      this._energyAndReinforcementsFbObjectId = value;
    }
  }

  public string androidStoreUrl {
    get {
      return _androidStoreUrl;
    }
    set {
      __isset.androidStoreUrl = true;
      this._androidStoreUrl = value;
    }
  }

  public string iosStoreUrl {
    get {
      return _iosStoreUrl;
    }
    set {
      __isset.iosStoreUrl = true;
      this._iosStoreUrl = value;
    }
  }

  public int ftupDurationInHours {
    get {
      return _ftupDurationInHours;
    }
    set {
      __isset.ftupDurationInHours = true;
      this._ftupDurationInHours = value;
    }
  }

  public string ftupBannerAssetName {
    get {
      return _ftupBannerAssetName;
    }
    set {
      __isset.ftupBannerAssetName = true;
      this._ftupBannerAssetName = value;
    }
  }

  public int ftupBannerBundleId {
    get {
      return _ftupBannerBundleId;
    }
    set {
      __isset.ftupBannerBundleId = true;
      this._ftupBannerBundleId = value;
    }
  }

  public string ftupIconAssetName {
    get {
      return _ftupIconAssetName;
    }
    set {
      __isset.ftupIconAssetName = true;
      this._ftupIconAssetName = value;
    }
  }

  public int ftupIconBundleId {
    get {
      return _ftupIconBundleId;
    }
    set {
      __isset.ftupIconBundleId = true;
      this._ftupIconBundleId = value;
    }
  }

  public string amazonMinBinaryVersion {
    get {
      return _amazonMinBinaryVersion;
    }
    set {
      __isset.amazonMinBinaryVersion = true;
      this._amazonMinBinaryVersion = value;
    }
  }

  public string amazonStoreUrl {
    get {
      return _amazonStoreUrl;
    }
    set {
      __isset.amazonStoreUrl = true;
      this._amazonStoreUrl = value;
    }
  }

  public int maxRateThisAppIntents {
    get {
      return _maxRateThisAppIntents;
    }
    set {
      __isset.maxRateThisAppIntents = true;
      this._maxRateThisAppIntents = value;
    }
  }

  public int blockedTowerSpotBundleId {
    get {
      return _blockedTowerSpotBundleId;
    }
    set {
      __isset.blockedTowerSpotBundleId = true;
      this._blockedTowerSpotBundleId = value;
    }
  }

  public string blockedTowerSpotAssetName {
    get {
      return _blockedTowerSpotAssetName;
    }
    set {
      __isset.blockedTowerSpotAssetName = true;
      this._blockedTowerSpotAssetName = value;
    }
  }

  public string fbInitial_RewardSetId {
    get {
      return _fbInitial_RewardSetId;
    }
    set {
      __isset.fbInitial_RewardSetId = true;
      this._fbInitial_RewardSetId = value;
    }
  }

  /// <summary>
  /// A double from Read is narrowed before it reaches this setter, so the stored value may differ
  /// slightly from the wire value; for example 2.5 survives exactly, while 0.1 becomes the nearest
  /// float.
  /// </summary>
  public float arenaSniperSecsBeforeRunAway {
    get {
      return _arenaSniperSecsBeforeRunAway;
    }
    set {
      __isset.arenaSniperSecsBeforeRunAway = true;
      this._arenaSniperSecsBeforeRunAway = value;
    }
  }

  public float arenaSniperRunAwayDurationSecs {
    get {
      return _arenaSniperRunAwayDurationSecs;
    }
    set {
      __isset.arenaSniperRunAwayDurationSecs = true;
      this._arenaSniperRunAwayDurationSecs = value;
    }
  }

  /// <summary>
  /// Like the two fields before it, this is stored as float and travels as Double under ID 50.
  /// </summary>
  public float defaultSpawnMaxDistanceFromCaster {
    get {
      return _defaultSpawnMaxDistanceFromCaster;
    }
    set {
      __isset.defaultSpawnMaxDistanceFromCaster = true;
      this._defaultSpawnMaxDistanceFromCaster = value;
    }
  }

  public string orbitalBombardmentConsumableId {
    get {
      return _orbitalBombardmentConsumableId;
    }
    set {
      __isset.orbitalBombardmentConsumableId = true;
      this._orbitalBombardmentConsumableId = value;
    }
  }

  public string ionBombardmentConsumableId {
    get {
      return _ionBombardmentConsumableId;
    }
    set {
      __isset.ionBombardmentConsumableId = true;
      this._ionBombardmentConsumableId = value;
    }
  }

  public string fortifyBaseConsumableId {
    get {
      return _fortifyBaseConsumableId;
    }
    set {
      __isset.fortifyBaseConsumableId = true;
      this._fortifyBaseConsumableId = value;
    }
  }

  public string protonTorpedoesConsumableId {
    get {
      return _protonTorpedoesConsumableId;
    }
    set {
      __isset.protonTorpedoesConsumableId = true;
      this._protonTorpedoesConsumableId = value;
    }
  }

  public void Read (TProtocol iprot)
  {
    // Reused for each field header in turn; only its Type and ID are inspected, so the field name
    // on the wire has no effect on what Read does.
    TField field;
    // The begin call has to precede the field loop so the protocol is positioned at the first
    // field header.
    iprot.ReadStructBegin();
    // Loops until the Stop marker; fields may arrive in any order, and the switch places each by
    // ID regardless of position.
    while (true)
    {
      // Each header gives the type and ID of the next field; the value bytes follow and must be
      // consumed by a Read call or by Skip before the next header.
      field = iprot.ReadFieldBegin();
      // Stop ends the struct; without this break the loop would try to read past the struct's end.
      if (field.Type == TType.Stop) { 
        break;
      }
      // Only the ID picks the target property. If the same ID appears twice, both values pass
      // through the setter and the later one wins.
      switch (field.ID)
      {
        // Each case accepts the value only when the wire type matches the expected type. For
        // example, if ID 1 arrives as I64 it goes to Skip, and maxLoadedAssetBundles keeps its
        // earlier value and flag.
        case 1:
          if (field.Type == TType.I32) {
            maxLoadedAssetBundles = iprot.ReadI32();
          } else { 
            // Skipping consumes exactly the bytes of the mismatched value, whatever its type, so
            // the stream stays aligned for the next header.
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            // A string assigned here sets its flag. A present but empty string is non-null, so
            // Write will send it back.
            initial_RewardSetId = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            heroSecondSlotPrice = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            inboxRefreshInterval = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // There is no case for ID 5, so a field 5 on the wire reaches the default branch and is
        // skipped.
        case 6:
          if (field.Type == TType.I64) {
            // The I64 value goes straight into the long property without narrowing.
            missionEnergyReplenishRate = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.I32) {
            maxAutoRefillEnergy = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.I32) {
            maxPurchasableEnergy = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.I32) {
            maxRelicsAmount = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // messageExpiration is also a long read as I64; a sender using I32 for ID 10 would have it
        // skipped under the type check.
        case 10:
          if (field.Type == TType.I64) {
            messageExpiration = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 11:
          if (field.Type == TType.I32) {
            minNameLength = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 12:
          if (field.Type == TType.I32) {
            maxNameLength = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 13:
          if (field.Type == TType.String) {
            dynamicSplashImageAssetName = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 14:
          if (field.Type == TType.I32) {
            dynamicSplashImageBundleId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 15:
          if (field.Type == TType.I64) {
            facebookResendDelayTime = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 16:
          if (field.Type == TType.I32) {
            inboxGift = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 17:
          if (field.Type == TType.I32) {
            timeToGiveEnergy = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 18:
          if (field.Type == TType.I32) {
            timeToGiveReinforcement = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 19:
          if (field.Type == TType.I32) {
            pointsToRankUp = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 20:
          if (field.Type == TType.I32) {
            batchRewardsRefresh = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 21:
          if (field.Type == TType.String) {
            androidMinBinaryVersion = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 22:
          if (field.Type == TType.String) {
            iosMinBinaryVersion = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 23:
          if (field.Type == TType.I32) {
            heroThirdSlotPrice = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 24:
          if (field.Type == TType.I32) {
            maxInboxMessages = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 25:
          if (field.Type == TType.I32) {
            maxHeroCollection = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // IDs jump from 25 to 27; a field 26 arrives at default and is discarded the same way as
        // unknown IDs.
        case 27:
          if (field.Type == TType.String) {
            termsOfUseURL = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 28:
          if (field.Type == TType.String) {
            privacyPolicyURL = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 29:
          if (field.Type == TType.I32) {
            additionalWaveSpeedUpTime = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 30:
          // Bool fields accept only TType.Bool; an integer 0 or 1 sent under ID 30 is skipped, not
          // converted.
          if (field.Type == TType.Bool) {
            enableAndroidMonetization = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 31:
          if (field.Type == TType.Bool) {
            enableiOSMonetization = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 32:
          if (field.Type == TType.String) {
            supportURL = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 33:
          if (field.Type == TType.I64) {
            // A 64-bit value read into a long property; the I64 check keeps a 32-bit sender's
            // value from being read with the wrong width.
            energyAndReinforcementsFbObjectId = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 34:
          if (field.Type == TType.String) {
            androidStoreUrl = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 35:
          if (field.Type == TType.String) {
            iosStoreUrl = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 36:
          if (field.Type == TType.I32) {
            ftupDurationInHours = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 37:
          if (field.Type == TType.String) {
            ftupBannerAssetName = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 38:
          if (field.Type == TType.I32) {
            ftupBannerBundleId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 39:
          if (field.Type == TType.String) {
            ftupIconAssetName = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 40:
          if (field.Type == TType.I32) {
            ftupIconBundleId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 41:
          if (field.Type == TType.String) {
            amazonMinBinaryVersion = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 42:
          if (field.Type == TType.String) {
            amazonStoreUrl = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 43:
          if (field.Type == TType.I32) {
            maxRateThisAppIntents = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 44:
          if (field.Type == TType.I32) {
            blockedTowerSpotBundleId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 45:
          if (field.Type == TType.String) {
            blockedTowerSpotAssetName = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 46:
          if (field.Type == TType.String) {
            fbInitial_RewardSetId = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 47:
          if (field.Type == TType.Double) {
            // The cast from double to float rounds to the nearest float, and a magnitude beyond
            // float range becomes positive or negative infinity, which is then stored and flagged
            // as set.
            arenaSniperSecsBeforeRunAway = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 48:
          if (field.Type == TType.Double) {
            arenaSniperRunAwayDurationSecs = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // IDs go from 48 to 50 with no case for 49; a field 49 is skipped under default.
        case 50:
          if (field.Type == TType.Double) {
            defaultSpawnMaxDistanceFromCaster = (float)iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 51:
          if (field.Type == TType.String) {
            // The four consumable identifier strings at IDs 51 to 54 follow the same string
            // pattern: a type check, then assignment that sets the flag.
            orbitalBombardmentConsumableId = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 52:
          if (field.Type == TType.String) {
            ionBombardmentConsumableId = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 53:
          if (field.Type == TType.String) {
            fortifyBaseConsumableId = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 54:
          if (field.Type == TType.String) {
            protonTorpedoesConsumableId = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown IDs are skipped rather than rejected, so input carrying extra fields still
        // reads; their contents are lost and Write will not reproduce them.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // Must run after each field's value is consumed, whether it was read or skipped, so the
      // protocol's per-field state stays paired with ReadFieldBegin.
      iprot.ReadFieldEnd();
    }
    // Closes the struct once Stop is seen; callers reading nested or sequential structs depend on
    // this to leave the protocol at the next item.
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Emits the struct with its fields in ascending ID order, each guarded by its flag. Strings are
  /// also guarded against null. The ID and TType used for each field here must match the case of
  /// the same ID in Read, or a reader using this class will skip that field.
  /// </summary>
  public void Write(TProtocol oprot) {
    // The struct name is handed to the protocol for encodings that use it; Read above never checks
    // it.
    TStruct struc = new TStruct("GeneralConfigDM");
    oprot.WriteStructBegin(struc);
    // One TField instance is reused for every field, and Name, Type and ID are overwritten before
    // each WriteFieldBegin. All three must be set together, or a field would go out with a stale
    // type or ID left from the previous one.
    TField field = new TField();
    // Value-type fields are guarded only by their flag, since they cannot be null; a flagged zero
    // is written.
    if (__isset.maxLoadedAssetBundles) {
      field.Name = "maxLoadedAssetBundles";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // The value is read through the property getter, which returns the backing field unchanged.
      oprot.WriteI32(maxLoadedAssetBundles);
      oprot.WriteFieldEnd();
    }
    // String fields need both a non-null value and a set flag. Null is tested first, so assigning
    // null through the property keeps the field off the wire even though its flag is true.
    if (initial_RewardSetId != null && __isset.initial_RewardSetId) {
      field.Name = "initial_RewardSetId";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(initial_RewardSetId);
      oprot.WriteFieldEnd();
    }
    if (__isset.heroSecondSlotPrice) {
      field.Name = "heroSecondSlotPrice";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(heroSecondSlotPrice);
      oprot.WriteFieldEnd();
    }
    if (__isset.inboxRefreshInterval) {
      field.Name = "inboxRefreshInterval";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(inboxRefreshInterval);
      oprot.WriteFieldEnd();
    }
    // ID 6 goes out as I64, matching case 6 in Read; changing either side alone would make the
    // other side skip it.
    if (__isset.missionEnergyReplenishRate) {
      field.Name = "missionEnergyReplenishRate";
      field.Type = TType.I64;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(missionEnergyReplenishRate);
      oprot.WriteFieldEnd();
    }
    if (__isset.maxAutoRefillEnergy) {
      field.Name = "maxAutoRefillEnergy";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(maxAutoRefillEnergy);
      oprot.WriteFieldEnd();
    }
    if (__isset.maxPurchasableEnergy) {
      field.Name = "maxPurchasableEnergy";
      field.Type = TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(maxPurchasableEnergy);
      oprot.WriteFieldEnd();
    }
    if (__isset.maxRelicsAmount) {
      field.Name = "maxRelicsAmount";
      field.Type = TType.I32;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(maxRelicsAmount);
      oprot.WriteFieldEnd();
    }
    // messageExpiration uses I64 under ID 10 on both sides.
    if (__isset.messageExpiration) {
      field.Name = "messageExpiration";
      field.Type = TType.I64;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(messageExpiration);
      oprot.WriteFieldEnd();
    }
    if (__isset.minNameLength) {
      field.Name = "minNameLength";
      field.Type = TType.I32;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(minNameLength);
      oprot.WriteFieldEnd();
    }
    if (__isset.maxNameLength) {
      field.Name = "maxNameLength";
      field.Type = TType.I32;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(maxNameLength);
      oprot.WriteFieldEnd();
    }
    if (dynamicSplashImageAssetName != null && __isset.dynamicSplashImageAssetName) {
      field.Name = "dynamicSplashImageAssetName";
      field.Type = TType.String;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(dynamicSplashImageAssetName);
      oprot.WriteFieldEnd();
    }
    if (__isset.dynamicSplashImageBundleId) {
      field.Name = "dynamicSplashImageBundleId";
      field.Type = TType.I32;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(dynamicSplashImageBundleId);
      oprot.WriteFieldEnd();
    }
    if (__isset.facebookResendDelayTime) {
      field.Name = "facebookResendDelayTime";
      field.Type = TType.I64;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(facebookResendDelayTime);
      oprot.WriteFieldEnd();
    }
    if (__isset.inboxGift) {
      field.Name = "inboxGift";
      field.Type = TType.I32;
      field.ID = 16;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(inboxGift);
      oprot.WriteFieldEnd();
    }
    if (__isset.timeToGiveEnergy) {
      field.Name = "timeToGiveEnergy";
      field.Type = TType.I32;
      field.ID = 17;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(timeToGiveEnergy);
      oprot.WriteFieldEnd();
    }
    if (__isset.timeToGiveReinforcement) {
      field.Name = "timeToGiveReinforcement";
      field.Type = TType.I32;
      field.ID = 18;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(timeToGiveReinforcement);
      oprot.WriteFieldEnd();
    }
    if (__isset.pointsToRankUp) {
      field.Name = "pointsToRankUp";
      field.Type = TType.I32;
      field.ID = 19;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(pointsToRankUp);
      oprot.WriteFieldEnd();
    }
    if (__isset.batchRewardsRefresh) {
      field.Name = "batchRewardsRefresh";
      field.Type = TType.I32;
      field.ID = 20;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(batchRewardsRefresh);
      oprot.WriteFieldEnd();
    }
    // Version strings are written exactly as stored; nothing here parses or compares them.
    if (androidMinBinaryVersion != null && __isset.androidMinBinaryVersion) {
      field.Name = "androidMinBinaryVersion";
      field.Type = TType.String;
      field.ID = 21;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(androidMinBinaryVersion);
      oprot.WriteFieldEnd();
    }
    if (iosMinBinaryVersion != null && __isset.iosMinBinaryVersion) {
      field.Name = "iosMinBinaryVersion";
      field.Type = TType.String;
      field.ID = 22;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(iosMinBinaryVersion);
      oprot.WriteFieldEnd();
    }
    if (__isset.heroThirdSlotPrice) {
      field.Name = "heroThirdSlotPrice";
      field.Type = TType.I32;
      field.ID = 23;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(heroThirdSlotPrice);
      oprot.WriteFieldEnd();
    }
    if (__isset.maxInboxMessages) {
      field.Name = "maxInboxMessages";
      field.Type = TType.I32;
      field.ID = 24;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(maxInboxMessages);
      oprot.WriteFieldEnd();
    }
    if (__isset.maxHeroCollection) {
      field.Name = "maxHeroCollection";
      field.Type = TType.I32;
      field.ID = 25;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(maxHeroCollection);
      oprot.WriteFieldEnd();
    }
    // IDs go from 25 straight to 27 here, matching Read, so no field 26 is ever produced by this
    // method.
    if (termsOfUseURL != null && __isset.termsOfUseURL) {
      field.Name = "termsOfUseURL";
      field.Type = TType.String;
      field.ID = 27;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(termsOfUseURL);
      oprot.WriteFieldEnd();
    }
    if (privacyPolicyURL != null && __isset.privacyPolicyURL) {
      field.Name = "privacyPolicyURL";
      field.Type = TType.String;
      field.ID = 28;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(privacyPolicyURL);
      oprot.WriteFieldEnd();
    }
    if (__isset.additionalWaveSpeedUpTime) {
      field.Name = "additionalWaveSpeedUpTime";
      field.Type = TType.I32;
      field.ID = 29;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(additionalWaveSpeedUpTime);
      oprot.WriteFieldEnd();
    }
    // Booleans use TType.Bool; a flagged false is still written, so the receiver sees the field
    // present with value false.
    if (__isset.enableAndroidMonetization) {
      field.Name = "enableAndroidMonetization";
      field.Type = TType.Bool;
      field.ID = 30;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(enableAndroidMonetization);
      oprot.WriteFieldEnd();
    }
    if (__isset.enableiOSMonetization) {
      field.Name = "enableiOSMonetization";
      field.Type = TType.Bool;
      field.ID = 31;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(enableiOSMonetization);
      oprot.WriteFieldEnd();
    }
    if (supportURL != null && __isset.supportURL) {
      field.Name = "supportURL";
      field.Type = TType.String;
      field.ID = 32;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(supportURL);
      oprot.WriteFieldEnd();
    }
    // Written as I64 under ID 33, matching the long property and Read's I64 check.
    if (__isset.energyAndReinforcementsFbObjectId) {
      field.Name = "energyAndReinforcementsFbObjectId";
      field.Type = TType.I64;
      field.ID = 33;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(energyAndReinforcementsFbObjectId);
      oprot.WriteFieldEnd();
    }
    if (androidStoreUrl != null && __isset.androidStoreUrl) {
      field.Name = "androidStoreUrl";
      field.Type = TType.String;
      field.ID = 34;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(androidStoreUrl);
      oprot.WriteFieldEnd();
    }
    if (iosStoreUrl != null && __isset.iosStoreUrl) {
      field.Name = "iosStoreUrl";
      field.Type = TType.String;
      field.ID = 35;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(iosStoreUrl);
      oprot.WriteFieldEnd();
    }
    if (__isset.ftupDurationInHours) {
      field.Name = "ftupDurationInHours";
      field.Type = TType.I32;
      field.ID = 36;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ftupDurationInHours);
      oprot.WriteFieldEnd();
    }
    if (ftupBannerAssetName != null && __isset.ftupBannerAssetName) {
      field.Name = "ftupBannerAssetName";
      field.Type = TType.String;
      field.ID = 37;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(ftupBannerAssetName);
      oprot.WriteFieldEnd();
    }
    if (__isset.ftupBannerBundleId) {
      field.Name = "ftupBannerBundleId";
      field.Type = TType.I32;
      field.ID = 38;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ftupBannerBundleId);
      oprot.WriteFieldEnd();
    }
    if (ftupIconAssetName != null && __isset.ftupIconAssetName) {
      field.Name = "ftupIconAssetName";
      field.Type = TType.String;
      field.ID = 39;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(ftupIconAssetName);
      oprot.WriteFieldEnd();
    }
    if (__isset.ftupIconBundleId) {
      field.Name = "ftupIconBundleId";
      field.Type = TType.I32;
      field.ID = 40;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ftupIconBundleId);
      oprot.WriteFieldEnd();
    }
    if (amazonMinBinaryVersion != null && __isset.amazonMinBinaryVersion) {
      field.Name = "amazonMinBinaryVersion";
      field.Type = TType.String;
      field.ID = 41;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(amazonMinBinaryVersion);
      oprot.WriteFieldEnd();
    }
    if (amazonStoreUrl != null && __isset.amazonStoreUrl) {
      field.Name = "amazonStoreUrl";
      field.Type = TType.String;
      field.ID = 42;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(amazonStoreUrl);
      oprot.WriteFieldEnd();
    }
    if (__isset.maxRateThisAppIntents) {
      field.Name = "maxRateThisAppIntents";
      field.Type = TType.I32;
      field.ID = 43;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(maxRateThisAppIntents);
      oprot.WriteFieldEnd();
    }
    if (__isset.blockedTowerSpotBundleId) {
      field.Name = "blockedTowerSpotBundleId";
      field.Type = TType.I32;
      field.ID = 44;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(blockedTowerSpotBundleId);
      oprot.WriteFieldEnd();
    }
    if (blockedTowerSpotAssetName != null && __isset.blockedTowerSpotAssetName) {
      field.Name = "blockedTowerSpotAssetName";
      field.Type = TType.String;
      field.ID = 45;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(blockedTowerSpotAssetName);
      oprot.WriteFieldEnd();
    }
    if (fbInitial_RewardSetId != null && __isset.fbInitial_RewardSetId) {
      field.Name = "fbInitial_RewardSetId";
      field.Type = TType.String;
      field.ID = 46;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(fbInitial_RewardSetId);
      oprot.WriteFieldEnd();
    }
    // The float is widened to double implicitly. Widening is exact, but it reproduces the float
    // that Read stored, not the original double. For example, a sender's 0.1 comes back as about
    // 0.10000000149.
    if (__isset.arenaSniperSecsBeforeRunAway) {
      field.Name = "arenaSniperSecsBeforeRunAway";
      field.Type = TType.Double;
      field.ID = 47;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(arenaSniperSecsBeforeRunAway);
      oprot.WriteFieldEnd();
    }
    if (__isset.arenaSniperRunAwayDurationSecs) {
      field.Name = "arenaSniperRunAwayDurationSecs";
      field.Type = TType.Double;
      field.ID = 48;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(arenaSniperRunAwayDurationSecs);
      oprot.WriteFieldEnd();
    }
    // ID 50 follows 48 with nothing at 49, matching the gap in Read.
    if (__isset.defaultSpawnMaxDistanceFromCaster) {
      field.Name = "defaultSpawnMaxDistanceFromCaster";
      field.Type = TType.Double;
      field.ID = 50;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(defaultSpawnMaxDistanceFromCaster);
      oprot.WriteFieldEnd();
    }
    // The four consumable identifiers are written last, in ID order from 51 to 54, each needing a
    // non-null value and a set flag.
    if (orbitalBombardmentConsumableId != null && __isset.orbitalBombardmentConsumableId) {
      field.Name = "orbitalBombardmentConsumableId";
      field.Type = TType.String;
      field.ID = 51;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(orbitalBombardmentConsumableId);
      oprot.WriteFieldEnd();
    }
    if (ionBombardmentConsumableId != null && __isset.ionBombardmentConsumableId) {
      field.Name = "ionBombardmentConsumableId";
      field.Type = TType.String;
      field.ID = 52;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(ionBombardmentConsumableId);
      oprot.WriteFieldEnd();
    }
    if (fortifyBaseConsumableId != null && __isset.fortifyBaseConsumableId) {
      field.Name = "fortifyBaseConsumableId";
      field.Type = TType.String;
      field.ID = 53;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(fortifyBaseConsumableId);
      oprot.WriteFieldEnd();
    }
    if (protonTorpedoesConsumableId != null && __isset.protonTorpedoesConsumableId) {
      field.Name = "protonTorpedoesConsumableId";
      field.Type = TType.String;
      field.ID = 54;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(protonTorpedoesConsumableId);
      oprot.WriteFieldEnd();
    }
    // The stop marker is required even when no field was flagged; it is what ends Read's loop on
    // the other side.
    oprot.WriteFieldStop();
    // Pairs with WriteStructBegin; a protocol that tracks nesting expects begin and end calls to
    // balance.
    oprot.WriteStructEnd();
  }

}
