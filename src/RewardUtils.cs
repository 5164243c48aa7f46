using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Random rewards taken from the data model, for screens shown without real data (testing a
/// scene on its own).
/// </summary>
public static class RewardUtils
{
	/// <summary>
	/// A reward of a random kind: an amount of a currency, a hero, a relic, consumables or a pouch
	/// of hard currency, whose id is one the data model has.
	/// </summary>
	public static RewardItem CreateRandomReward()
	{
		ClientDataModel dataModel = ClientDataModel.current;
		RewardType[] types = { RewardType.CURRENCY, RewardType.HERO, RewardType.RELICS, RewardType.CONSUMABLE, RewardType.ASC_POUCH };
		RewardType type = types[Random.Range(0, types.Length)];

		List<string> ids;
		switch (type)
		{
			case RewardType.HERO:
				ids = new List<string>(dataModel.heroesDM.Keys);
				break;
			case RewardType.RELICS:
				ids = new List<string>(dataModel.relicsDM.Keys);
				break;
			case RewardType.CONSUMABLE:
				ids = new List<string>(dataModel.consumablesDM.Keys);
				break;
			case RewardType.ASC_POUCH:
				ids = new List<string>(dataModel.ascPacksDM.Keys);
				break;
			default:
				ids = new List<string>(dataModel.currenciesDM.Keys);
				break;
		}

		RewardItem reward = new RewardItem();
		reward.rewardType = type;
		reward.rewardId = ids.GetRandomElement();
		reward.rewardAmount = type == RewardType.HERO || type == RewardType.RELICS ? 1 : Random.Range(1, 100);
		return reward;
	}

	public static RewardItem[] CreateRandomRewards(int count)
	{
		RewardItem[] rewards = new RewardItem[count];
		for (int i = 0; i < count; i++)
		{
			rewards[i] = CreateRandomReward();
		}
		return rewards;
	}
}
