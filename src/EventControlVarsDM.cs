using System;
using Thrift.Protocol;

/// <summary>
/// Tuning values of the challenge event: event-point multipliers and tower level offsets per
/// difficulty, the special wave bonus, and the event's hero reward and mission gates.
/// </summary>
[Serializable]
public class EventControlVarsDM : TAbstractBase, TBase
{
	/// <summary>
	/// Flags exist only for the string fields. The numeric tuning values and heroOfferEndTs are
	/// plain fields that Write always sends, as 0 when never assigned.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool heroReward;

		public bool missionGateDS;

		public bool missionGateLS;

		public bool eventMainRewardHowToGetHelpPageId;
	}

	private string _heroReward;
	private string _missionGateDS;
	private string _missionGateLS;
	private string _eventMainRewardHowToGetHelpPageId;

	public EventControlVarsDM.Isset __isset;

	/// <summary>
	/// A missing value reads as 0 here rather than falling back to a default, because absent fields
	/// are simply left unassigned.
	/// </summary>
	public int specialWaveEPValue;

	public float easyChallengeEPMultiplier;

	public float normalChallengeEPMultiplier;

	public float hardChallengeEPMultiplier;

	public int easyChallengeTowerLevelDiff;

	public int hardChallengeTowerLevelDiff;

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

	public EventControlVarsDM()
	{
	}

	/// <summary>
	/// Fields are matched by ID. Unknown IDs and mismatched types are skipped, so peers with extra
	/// fields still parse.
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
				if (tField.Type == TType.I32)
				{
					this.specialWaveEPValue = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.Double)
				{
					// The value arrives as a double and is narrowed to float. For example, 1.1
					// becomes the float nearest it, which Write sends back as
					// 1.10000002384185791015625, so a round trip does not reproduce the original
					// double.
					this.easyChallengeEPMultiplier = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.Double)
				{
					this.normalChallengeEPMultiplier = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.Double)
				{
					this.hardChallengeEPMultiplier = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.I32)
				{
					this.easyChallengeTowerLevelDiff = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.I32)
				{
					this.hardChallengeTowerLevelDiff = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 7:
				if (tField.Type == TType.String)
				{
					this.heroReward = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 8:
				if (tField.Type == TType.I64)
				{
					this.heroOfferEndTs = iprot.ReadI64();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 9:
				if (tField.Type == TType.String)
				{
					this.missionGateDS = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 10:
				if (tField.Type == TType.String)
				{
					this.missionGateLS = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 11:
				if (tField.Type == TType.String)
				{
					this.eventMainRewardHowToGetHelpPageId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			default:
				TProtocolUtil.Skip(iprot, tField.Type);
				break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("EventControlVarsDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "specialWaveEPValue";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.specialWaveEPValue);
		oprot.WriteFieldEnd();
		tField.Name = "easyChallengeEPMultiplier";
		tField.Type = TType.Double;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		// This widens back to double; it cannot restore precision lost when the value was read.
		oprot.WriteDouble((double)this.easyChallengeEPMultiplier);
		oprot.WriteFieldEnd();
		tField.Name = "normalChallengeEPMultiplier";
		tField.Type = TType.Double;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.normalChallengeEPMultiplier);
		oprot.WriteFieldEnd();
		tField.Name = "hardChallengeEPMultiplier";
		tField.Type = TType.Double;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.hardChallengeEPMultiplier);
		oprot.WriteFieldEnd();
		tField.Name = "easyChallengeTowerLevelDiff";
		tField.Type = TType.I32;
		tField.ID = 5;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.easyChallengeTowerLevelDiff);
		oprot.WriteFieldEnd();
		tField.Name = "hardChallengeTowerLevelDiff";
		tField.Type = TType.I32;
		tField.ID = 6;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.hardChallengeTowerLevelDiff);
		oprot.WriteFieldEnd();
		// Optional strings are sent only when set and non-null, and the receiver then leaves its
		// own field untouched.
		if (this.heroReward != null && this.__isset.heroReward)
		{
			tField.Name = "heroReward";
			tField.Type = TType.String;
			tField.ID = 7;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.heroReward);
			oprot.WriteFieldEnd();
		}
		// Always written, even between the optional fields 7 and 9; 0 when never assigned.
		tField.Name = "heroOfferEndTs";
		tField.Type = TType.I64;
		tField.ID = 8;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI64(this.heroOfferEndTs);
		oprot.WriteFieldEnd();
		if (this.missionGateDS != null && this.__isset.missionGateDS)
		{
			tField.Name = "missionGateDS";
			tField.Type = TType.String;
			tField.ID = 9;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.missionGateDS);
			oprot.WriteFieldEnd();
		}
		if (this.missionGateLS != null && this.__isset.missionGateLS)
		{
			tField.Name = "missionGateLS";
			tField.Type = TType.String;
			tField.ID = 10;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.missionGateLS);
			oprot.WriteFieldEnd();
		}
		if (this.eventMainRewardHowToGetHelpPageId != null && this.__isset.eventMainRewardHowToGetHelpPageId)
		{
			tField.Name = "eventMainRewardHowToGetHelpPageId";
			tField.Type = TType.String;
			tField.ID = 11;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.eventMainRewardHowToGetHelpPageId);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
