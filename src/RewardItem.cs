using System;
using Thrift.Protocol;

/// <summary>
/// One reward: its kind, the id of what is granted (a currency, hero, relic, consumable or pouch) and
/// how many.
/// </summary>
[Serializable]
public class RewardItem : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool rewardId;
	}

	public Isset __isset;

	public RewardType rewardType;

	public string rewardId;

	public int rewardAmount;

	public RewardItem()
	{
	}

	/// <summary>
	/// Localized name of what is granted, read from its definition in the current data model; empty
	/// when the id is unknown.
	/// </summary>
	public string name
	{
		get
		{
			// Read on every call, so the result follows whichever data model is current at that
			// moment.
			ClientDataModel dm = ClientDataModel.current;
			switch (this.rewardType)
			{
			case RewardType.CURRENCY:
				CurrencyDM currency;
				// An id missing from the table gives an empty string rather than an exception.
				return dm.currenciesDM.TryGetValue(this.rewardId, out currency) ? currency.name : string.Empty;
			case RewardType.HERO:
			// Both hero kinds look up the same heroes table with rewardId.
			case RewardType.FULLY_EVOLVED_HERO:
				HeroDM hero;
				return dm.heroesDM.TryGetValue(this.rewardId, out hero) ? hero.name : string.Empty;
			case RewardType.RELICS:
				RelicDM relic;
				return dm.relicsDM.TryGetValue(this.rewardId, out relic) ? relic.name : string.Empty;
			case RewardType.CONSUMABLE:
				ConsumableDM consumable;
				// A consumable is named by its skill, not by its own entry.
				return dm.consumablesDM.TryGetValue(this.rewardId, out consumable) ? consumable.skillDM.name : string.Empty;
			case RewardType.ASC_POUCH:
				// Pouches ignore rewardId and always show the hard-currency name.
				return Singleton<AppLocalization>.instance.localizedHardCurrency;
			default:
				// Any other reward type has no name.
				return string.Empty;
			}
		}
	}

	/// <summary>
	/// Localized description of what is granted: from the hero, relic or consumable definition, and
	/// with the key rewardId + "_description" for currencies and pouches.
	/// </summary>
	public string description
	{
		get
		{
			ClientDataModel dm = ClientDataModel.current;
			switch (this.rewardType)
			{
			case RewardType.HERO:
			case RewardType.FULLY_EVOLVED_HERO:
				HeroDM hero;
				return dm.heroesDM.TryGetValue(this.rewardId, out hero) ? hero.description : string.Empty;
			case RewardType.RELICS:
				RelicDM relic;
				return dm.relicsDM.TryGetValue(this.rewardId, out relic) ? relic.description : string.Empty;
			case RewardType.CONSUMABLE:
				ConsumableDM consumable;
				return dm.consumablesDM.TryGetValue(this.rewardId, out consumable) ? consumable.skillDM.description : string.Empty;
			default:
				// Currencies, pouches and every other kind use the key rewardId + "_description".
				// This differs from name, which reads currencies from their definition.
				return Singleton<AppLocalization>.instance.Get(this.rewardId + "_description");
			}
		}
	}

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
					// Cast without a range check, so an unknown number lands in the default
					// branches of name and description.
					this.rewardType = (RewardType)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.rewardId = iprot.ReadString();
					this.__isset.rewardId = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					this.rewardAmount = iprot.ReadI32();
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
		TStruct struc = new TStruct("RewardItem");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "rewardType";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.rewardType);
		oprot.WriteFieldEnd();
		// rewardType and rewardAmount are always written, and rewardId only when non-null.
		if (this.rewardId != null)
		{
			tField.Name = "rewardId";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.rewardId);
			oprot.WriteFieldEnd();
		}
		tField.Name = "rewardAmount";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.rewardAmount);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
