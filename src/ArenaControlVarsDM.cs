using System;
using Thrift.Protocol;

/// <summary>
/// Tuning values of the arena event: starting scraps and time, ticket cost, event-point curve,
/// frenzy, power-up drops, the skills and assets the arena uses, and the event's hero reward and
/// mission gates. Times are in seconds except heroOfferEndTs, a server timestamp in milliseconds.
/// </summary>
[Serializable]
public class ArenaControlVarsDM : TAbstractBase, TBase
{
	/// <summary>
	/// Flags exist only for the string fields. The numeric fields have none and are written on
	/// every call, so one cannot be left out; an instance that was never read sends 0 for each.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool arenaUpgradeChampionsSkillId;

		public bool orbitalBombardmentSkillId;

		public bool ionBombardmentSkillId;

		public bool towerActivationEffect;

		public bool towerDeactivationEffect;

		public bool towerRepairAssetId;

		public bool crowdSfx;

		public bool crowdWaveStartSfx;

		public bool crowdHeroDeathSfx;

		public bool crowdFrenzySfx;

		public bool dynamicTutorialGroupKey;

		public bool dynamicTutorialIntro;

		public bool dynamicTutorialFrenzy;

		public bool dynamicTutorialMortar;

		public bool dynamicTutorialDeathMark;

		public bool heroReward;

		public bool missionGateDS;

		public bool missionGateLS;

		public bool eventMainRewardHowToGetHelpPageId;
	}

	private string _arenaUpgradeChampionsSkillId;
	private string _orbitalBombardmentSkillId;
	private string _ionBombardmentSkillId;
	private string _towerActivationEffect;
	private string _towerDeactivationEffect;
	private string _towerRepairAssetId;
	private string _crowdSfx;
	private string _crowdWaveStartSfx;
	private string _crowdHeroDeathSfx;
	private string _crowdFrenzySfx;
	private string _dynamicTutorialGroupKey;
	private string _dynamicTutorialIntro;
	private string _dynamicTutorialFrenzy;
	private string _dynamicTutorialMortar;
	private string _dynamicTutorialDeathMark;
	private string _heroReward;
	private string _missionGateDS;
	private string _missionGateLS;
	private string _eventMainRewardHowToGetHelpPageId;

	/// <summary>
	/// The property setters raise these flags, so both Read and direct assignment mark a string as
	/// present.
	/// </summary>
	public ArenaControlVarsDM.Isset __isset;

	public int arenaInitialScrapsAmount;

	public int arenaInitialTimeLimit;

	public int arenaSpecialWaveTimeLimit;

	public int arenaTicketCost;

	public int arenaUpgradeChampionsScrapCost;

	/// <summary>
	/// Setting this property, even to null, raises its flag; Write still omits a null value.
	/// </summary>
	public string arenaUpgradeChampionsSkillId
	{
		get
		{
			return this._arenaUpgradeChampionsSkillId;
		}
		set
		{
			this.__isset.arenaUpgradeChampionsSkillId = true;
			this._arenaUpgradeChampionsSkillId = value;
		}
	}

	public int enemiesMaxLevel;

	public float enemiesEventPointsCurveMod;

	public int specialWaveEPValue;

	public int frenzyPointsToActivate;

	public float frenzyDuration;

	public float frenzyMultiplierPerKill;

	/// <summary>
	/// The pair is stored as read; nothing in this class orders or clamps the minimum against the
	/// maximum.
	/// </summary>
	public float minPowerUpDropTime;

	public float maxPowerUpDropTime;

	public string orbitalBombardmentSkillId
	{
		get
		{
			return this._orbitalBombardmentSkillId;
		}
		set
		{
			this.__isset.orbitalBombardmentSkillId = true;
			this._orbitalBombardmentSkillId = value;
		}
	}

	public string ionBombardmentSkillId
	{
		get
		{
			return this._ionBombardmentSkillId;
		}
		set
		{
			this.__isset.ionBombardmentSkillId = true;
			this._ionBombardmentSkillId = value;
		}
	}

	public string towerActivationEffect
	{
		get
		{
			return this._towerActivationEffect;
		}
		set
		{
			this.__isset.towerActivationEffect = true;
			this._towerActivationEffect = value;
		}
	}

	public string towerDeactivationEffect
	{
		get
		{
			return this._towerDeactivationEffect;
		}
		set
		{
			this.__isset.towerDeactivationEffect = true;
			this._towerDeactivationEffect = value;
		}
	}

	public string towerRepairAssetId
	{
		get
		{
			return this._towerRepairAssetId;
		}
		set
		{
			this.__isset.towerRepairAssetId = true;
			this._towerRepairAssetId = value;
		}
	}

	public string crowdSfx
	{
		get
		{
			return this._crowdSfx;
		}
		set
		{
			this.__isset.crowdSfx = true;
			this._crowdSfx = value;
		}
	}

	public string crowdWaveStartSfx
	{
		get
		{
			return this._crowdWaveStartSfx;
		}
		set
		{
			this.__isset.crowdWaveStartSfx = true;
			this._crowdWaveStartSfx = value;
		}
	}

	public string crowdHeroDeathSfx
	{
		get
		{
			return this._crowdHeroDeathSfx;
		}
		set
		{
			this.__isset.crowdHeroDeathSfx = true;
			this._crowdHeroDeathSfx = value;
		}
	}

	public string crowdFrenzySfx
	{
		get
		{
			return this._crowdFrenzySfx;
		}
		set
		{
			this.__isset.crowdFrenzySfx = true;
			this._crowdFrenzySfx = value;
		}
	}

	public string dynamicTutorialGroupKey
	{
		get
		{
			return this._dynamicTutorialGroupKey;
		}
		set
		{
			this.__isset.dynamicTutorialGroupKey = true;
			this._dynamicTutorialGroupKey = value;
		}
	}

	public string dynamicTutorialIntro
	{
		get
		{
			return this._dynamicTutorialIntro;
		}
		set
		{
			this.__isset.dynamicTutorialIntro = true;
			this._dynamicTutorialIntro = value;
		}
	}

	public string dynamicTutorialFrenzy
	{
		get
		{
			return this._dynamicTutorialFrenzy;
		}
		set
		{
			this.__isset.dynamicTutorialFrenzy = true;
			this._dynamicTutorialFrenzy = value;
		}
	}

	public string dynamicTutorialMortar
	{
		get
		{
			return this._dynamicTutorialMortar;
		}
		set
		{
			this.__isset.dynamicTutorialMortar = true;
			this._dynamicTutorialMortar = value;
		}
	}

	public string dynamicTutorialDeathMark
	{
		get
		{
			return this._dynamicTutorialDeathMark;
		}
		set
		{
			this.__isset.dynamicTutorialDeathMark = true;
			this._dynamicTutorialDeathMark = value;
		}
	}

	public string heroReward
	{
		get
		{
			return this._heroReward;
		}
		set
		{
			this.__isset.heroReward = true;
			this._heroReward = value;
		}
	}

	/// <summary>
	/// Milliseconds need 64 bits. An int holds at most 2147483647 ms, about 24.8 days, far short of
	/// a current timestamp. The field is always written, so an unread instance sends 0.
	/// </summary>
	public long heroOfferEndTs;

	public string missionGateDS
	{
		get
		{
			return this._missionGateDS;
		}
		set
		{
			this.__isset.missionGateDS = true;
			this._missionGateDS = value;
		}
	}

	public string missionGateLS
	{
		get
		{
			return this._missionGateLS;
		}
		set
		{
			this.__isset.missionGateLS = true;
			this._missionGateLS = value;
		}
	}

	public string eventMainRewardHowToGetHelpPageId
	{
		get
		{
			return this._eventMainRewardHowToGetHelpPageId;
		}
		set
		{
			this.__isset.eventMainRewardHowToGetHelpPageId = true;
			this._eventMainRewardHowToGetHelpPageId = value;
		}
	}

	/// <summary>
	/// Numbers start at 0 and strings at null with their flags clear. Write on a fresh instance
	/// therefore sends only the 14 numeric fields (IDs 1-5, 7-14 and 30) and the Stop marker.
	/// </summary>
	public ArenaControlVarsDM()
	{
	}

	/// <summary>
	/// Fields are read until the Stop marker, in any order. An ID outside 1 to 33, or a field whose
	/// wire type is not the one expected for its ID, is skipped. Every field absent from the input
	/// keeps its current value.
	/// </summary>
	public void Read(TProtocol iprot)
	{
		iprot.ReadStructBegin();
		while (true)
		{
			TField tField = iprot.ReadFieldBegin();
			if (tField.Type == TType.Stop)
			{
				break;
			}
			switch (tField.ID)
			{
			case 1:
				// A numeric field sent with another wire type, for example I64 instead of I32, is
				// skipped rather than converted, leaving the value unchanged.
				if (tField.Type == TType.I32)
				{
					this.arenaInitialScrapsAmount = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					this.arenaInitialTimeLimit = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					this.arenaSpecialWaveTimeLimit = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.I32)
				{
					this.arenaTicketCost = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.I32)
				{
					this.arenaUpgradeChampionsScrapCost = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.String)
				{
					this.arenaUpgradeChampionsSkillId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 7:
				if (tField.Type == TType.I32)
				{
					this.enemiesMaxLevel = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 8:
				if (tField.Type == TType.Double)
				{
					// The wire double is narrowed to float here and for fields 11 to 14. A value
					// such as 0.1 therefore does not come back out of Write exactly as it went in.
					this.enemiesEventPointsCurveMod = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 9:
				if (tField.Type == TType.I32)
				{
					this.specialWaveEPValue = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 10:
				if (tField.Type == TType.I32)
				{
					this.frenzyPointsToActivate = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 11:
				if (tField.Type == TType.Double)
				{
					this.frenzyDuration = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 12:
				if (tField.Type == TType.Double)
				{
					this.frenzyMultiplierPerKill = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 13:
				if (tField.Type == TType.Double)
				{
					this.minPowerUpDropTime = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 14:
				if (tField.Type == TType.Double)
				{
					this.maxPowerUpDropTime = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 15:
				if (tField.Type == TType.String)
				{
					this.orbitalBombardmentSkillId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 16:
				if (tField.Type == TType.String)
				{
					this.ionBombardmentSkillId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 17:
				if (tField.Type == TType.String)
				{
					this.towerActivationEffect = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 18:
				if (tField.Type == TType.String)
				{
					this.towerDeactivationEffect = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 19:
				if (tField.Type == TType.String)
				{
					this.towerRepairAssetId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 20:
				if (tField.Type == TType.String)
				{
					this.crowdSfx = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 21:
				if (tField.Type == TType.String)
				{
					this.crowdWaveStartSfx = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 22:
				if (tField.Type == TType.String)
				{
					this.crowdHeroDeathSfx = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 23:
				if (tField.Type == TType.String)
				{
					this.crowdFrenzySfx = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 24:
				if (tField.Type == TType.String)
				{
					this.dynamicTutorialGroupKey = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 25:
				if (tField.Type == TType.String)
				{
					this.dynamicTutorialIntro = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 26:
				if (tField.Type == TType.String)
				{
					this.dynamicTutorialFrenzy = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 27:
				if (tField.Type == TType.String)
				{
					this.dynamicTutorialMortar = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 28:
				if (tField.Type == TType.String)
				{
					this.dynamicTutorialDeathMark = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 29:
				if (tField.Type == TType.String)
				{
					this.heroReward = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 30:
				// This field must arrive as I64; sent as I32 it is skipped and heroOfferEndTs
				// keeps its previous value.
				if (tField.Type == TType.I64)
				{
					this.heroOfferEndTs = iprot.ReadI64();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 31:
				if (tField.Type == TType.String)
				{
					this.missionGateDS = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 32:
				if (tField.Type == TType.String)
				{
					this.missionGateLS = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 33:
				if (tField.Type == TType.String)
				{
					this.eventMainRewardHowToGetHelpPageId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			// Skipping consumes the whole value, nested structures included, so the next
			// ReadFieldBegin starts at the following field.
			default:
				TProtocolUtil.Skip(iprot, tField.Type);
				break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	/// <summary>
	/// Numeric fields are always written, string fields only when both flagged and non-null. IDs
	/// and wire types here must match Read, which skips a field whose type differs instead of
	/// converting it.
	/// </summary>
	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("ArenaControlVarsDM");
		oprot.WriteStructBegin(struc);
		// One TField is reused; each block overwrites Name, Type and ID before WriteFieldBegin.
		TField tField = default(TField);
		tField.Name = "arenaInitialScrapsAmount";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.arenaInitialScrapsAmount);
		oprot.WriteFieldEnd();
		tField.Name = "arenaInitialTimeLimit";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.arenaInitialTimeLimit);
		oprot.WriteFieldEnd();
		tField.Name = "arenaSpecialWaveTimeLimit";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.arenaSpecialWaveTimeLimit);
		oprot.WriteFieldEnd();
		tField.Name = "arenaTicketCost";
		tField.Type = TType.I32;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.arenaTicketCost);
		oprot.WriteFieldEnd();
		tField.Name = "arenaUpgradeChampionsScrapCost";
		tField.Type = TType.I32;
		tField.ID = 5;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.arenaUpgradeChampionsScrapCost);
		oprot.WriteFieldEnd();
		// A skill id set to null keeps its flag but is omitted, so a reader sees it as absent
		// rather than null.
		if (this.arenaUpgradeChampionsSkillId != null && this.__isset.arenaUpgradeChampionsSkillId)
		{
			tField.Name = "arenaUpgradeChampionsSkillId";
			tField.Type = TType.String;
			tField.ID = 6;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.arenaUpgradeChampionsSkillId);
			oprot.WriteFieldEnd();
		}
		tField.Name = "enemiesMaxLevel";
		tField.Type = TType.I32;
		tField.ID = 7;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.enemiesMaxLevel);
		oprot.WriteFieldEnd();
		tField.Name = "enemiesEventPointsCurveMod";
		tField.Type = TType.Double;
		tField.ID = 8;
		oprot.WriteFieldBegin(tField);
		// Widening float to double is exact, so writing adds no error beyond what the narrowing in
		// Read already caused.
		oprot.WriteDouble((double)this.enemiesEventPointsCurveMod);
		oprot.WriteFieldEnd();
		tField.Name = "specialWaveEPValue";
		tField.Type = TType.I32;
		tField.ID = 9;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.specialWaveEPValue);
		oprot.WriteFieldEnd();
		tField.Name = "frenzyPointsToActivate";
		tField.Type = TType.I32;
		tField.ID = 10;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.frenzyPointsToActivate);
		oprot.WriteFieldEnd();
		tField.Name = "frenzyDuration";
		tField.Type = TType.Double;
		tField.ID = 11;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.frenzyDuration);
		oprot.WriteFieldEnd();
		tField.Name = "frenzyMultiplierPerKill";
		tField.Type = TType.Double;
		tField.ID = 12;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.frenzyMultiplierPerKill);
		oprot.WriteFieldEnd();
		tField.Name = "minPowerUpDropTime";
		tField.Type = TType.Double;
		tField.ID = 13;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.minPowerUpDropTime);
		oprot.WriteFieldEnd();
		tField.Name = "maxPowerUpDropTime";
		tField.Type = TType.Double;
		tField.ID = 14;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.maxPowerUpDropTime);
		oprot.WriteFieldEnd();
		if (this.orbitalBombardmentSkillId != null && this.__isset.orbitalBombardmentSkillId)
		{
			tField.Name = "orbitalBombardmentSkillId";
			tField.Type = TType.String;
			tField.ID = 15;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.orbitalBombardmentSkillId);
			oprot.WriteFieldEnd();
		}
		if (this.ionBombardmentSkillId != null && this.__isset.ionBombardmentSkillId)
		{
			tField.Name = "ionBombardmentSkillId";
			tField.Type = TType.String;
			tField.ID = 16;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.ionBombardmentSkillId);
			oprot.WriteFieldEnd();
		}
		if (this.towerActivationEffect != null && this.__isset.towerActivationEffect)
		{
			tField.Name = "towerActivationEffect";
			tField.Type = TType.String;
			tField.ID = 17;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.towerActivationEffect);
			oprot.WriteFieldEnd();
		}
		if (this.towerDeactivationEffect != null && this.__isset.towerDeactivationEffect)
		{
			tField.Name = "towerDeactivationEffect";
			tField.Type = TType.String;
			tField.ID = 18;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.towerDeactivationEffect);
			oprot.WriteFieldEnd();
		}
		if (this.towerRepairAssetId != null && this.__isset.towerRepairAssetId)
		{
			tField.Name = "towerRepairAssetId";
			tField.Type = TType.String;
			tField.ID = 19;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.towerRepairAssetId);
			oprot.WriteFieldEnd();
		}
		if (this.crowdSfx != null && this.__isset.crowdSfx)
		{
			tField.Name = "crowdSfx";
			tField.Type = TType.String;
			tField.ID = 20;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.crowdSfx);
			oprot.WriteFieldEnd();
		}
		if (this.crowdWaveStartSfx != null && this.__isset.crowdWaveStartSfx)
		{
			tField.Name = "crowdWaveStartSfx";
			tField.Type = TType.String;
			tField.ID = 21;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.crowdWaveStartSfx);
			oprot.WriteFieldEnd();
		}
		if (this.crowdHeroDeathSfx != null && this.__isset.crowdHeroDeathSfx)
		{
			tField.Name = "crowdHeroDeathSfx";
			tField.Type = TType.String;
			tField.ID = 22;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.crowdHeroDeathSfx);
			oprot.WriteFieldEnd();
		}
		if (this.crowdFrenzySfx != null && this.__isset.crowdFrenzySfx)
		{
			tField.Name = "crowdFrenzySfx";
			tField.Type = TType.String;
			tField.ID = 23;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.crowdFrenzySfx);
			oprot.WriteFieldEnd();
		}
		if (this.dynamicTutorialGroupKey != null && this.__isset.dynamicTutorialGroupKey)
		{
			tField.Name = "dynamicTutorialGroupKey";
			tField.Type = TType.String;
			tField.ID = 24;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.dynamicTutorialGroupKey);
			oprot.WriteFieldEnd();
		}
		if (this.dynamicTutorialIntro != null && this.__isset.dynamicTutorialIntro)
		{
			tField.Name = "dynamicTutorialIntro";
			tField.Type = TType.String;
			tField.ID = 25;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.dynamicTutorialIntro);
			oprot.WriteFieldEnd();
		}
		if (this.dynamicTutorialFrenzy != null && this.__isset.dynamicTutorialFrenzy)
		{
			tField.Name = "dynamicTutorialFrenzy";
			tField.Type = TType.String;
			tField.ID = 26;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.dynamicTutorialFrenzy);
			oprot.WriteFieldEnd();
		}
		if (this.dynamicTutorialMortar != null && this.__isset.dynamicTutorialMortar)
		{
			tField.Name = "dynamicTutorialMortar";
			tField.Type = TType.String;
			tField.ID = 27;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.dynamicTutorialMortar);
			oprot.WriteFieldEnd();
		}
		if (this.dynamicTutorialDeathMark != null && this.__isset.dynamicTutorialDeathMark)
		{
			tField.Name = "dynamicTutorialDeathMark";
			tField.Type = TType.String;
			tField.ID = 28;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.dynamicTutorialDeathMark);
			oprot.WriteFieldEnd();
		}
		if (this.heroReward != null && this.__isset.heroReward)
		{
			tField.Name = "heroReward";
			tField.Type = TType.String;
			tField.ID = 29;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.heroReward);
			oprot.WriteFieldEnd();
		}
		// Written unconditionally, between the optional fields 29 and 31, keeping IDs ascending
		// through the whole method.
		tField.Name = "heroOfferEndTs";
		tField.Type = TType.I64;
		tField.ID = 30;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI64(this.heroOfferEndTs);
		oprot.WriteFieldEnd();
		if (this.missionGateDS != null && this.__isset.missionGateDS)
		{
			tField.Name = "missionGateDS";
			tField.Type = TType.String;
			tField.ID = 31;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.missionGateDS);
			oprot.WriteFieldEnd();
		}
		if (this.missionGateLS != null && this.__isset.missionGateLS)
		{
			tField.Name = "missionGateLS";
			tField.Type = TType.String;
			tField.ID = 32;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.missionGateLS);
			oprot.WriteFieldEnd();
		}
		if (this.eventMainRewardHowToGetHelpPageId != null && this.__isset.eventMainRewardHowToGetHelpPageId)
		{
			tField.Name = "eventMainRewardHowToGetHelpPageId";
			tField.Type = TType.String;
			tField.ID = 33;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.eventMainRewardHowToGetHelpPageId);
			oprot.WriteFieldEnd();
		}
		// The Stop marker ends the struct for Read. Without it Read would take the following bytes
		// as another field header.
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
