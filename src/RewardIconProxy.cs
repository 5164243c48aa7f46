using System.Collections;

/// <summary>
/// A PrefabProxy that shows the icon of a reward: a hero's portrait (or its full figure) or a
/// currency's icon.
/// </summary>
public class RewardIconProxy : PrefabProxy
{
	/// <summary>
	/// Loads the icon of reward rewardId of type rewardType; for a hero, loadHeroMetaGame loads its
	/// full figure instead of its portrait.
	/// </summary>
	public IEnumerator ChangeAssetCoroutine(RewardType rewardType, string rewardId, bool loadHeroMetaGame)
	{
		string assetName = null;
		int bundleId = -1;
		switch (rewardType)
		{
			case RewardType.HERO:
			case RewardType.FULLY_EVOLVED_HERO:
				HeroDM hero = ClientDataModel.current.heroesDM.TryGetValue(rewardId);
				if (hero != null)
				{
					assetName = loadHeroMetaGame ? hero.metaGameAsset : hero.portraitAssetName;
					bundleId = hero.metaGameBundleId;
				}
				break;
			case RewardType.CURRENCY:
				CurrencyDM currency = ClientDataModel.current.currenciesDM.TryGetValue(rewardId);
				if (currency != null)
				{
					assetName = currency.assetName;
					bundleId = currency.bundleId;
				}
				break;
		}

		if (string.IsNullOrEmpty(assetName))
		{
			Log.Error(this, "RewardIconProxy: no icon for reward {0} {1}", rewardType, rewardId);
			yield break;
		}
		yield return StartCoroutine(ChangeAssetCoroutine(assetName, bundleId, gameObject.layer));
	}
}
