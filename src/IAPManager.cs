using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Buys store offers for the player: checks the relic limit, asks the server to buy with soft or
/// hard currency (the platform's coins), refreshes the coin balance, and opens the shop of a
/// currency the player lacks.
/// </summary>
public class IAPManager : Singleton<IAPManager>
{
	public enum Result
	{
		Success,
		Error,
		RelicLimit,
	}

	/// <summary>
	/// Buys a store offer at its normal or sale price.
	/// </summary>
	public void PurchaseItem(StoreOfferDM offer, bool sale, Action<Result> cb)
	{
		int softCost = sale ? offer.softCurrencySaleCost : offer.softCurrencyCost;
		int hardCost = sale ? offer.hardCurrencySaleCost : offer.hardCurrencyCost;
		Purchase(offer.sKU, offer.rewardSetId, softCost, hardCost, cb);
	}

	/// <summary>
	/// Buys a first-purchase offer.
	/// </summary>
	public void PurchaseItem(FTUPStoreOfferDM offer, Action<Result> cb)
	{
		Purchase(offer.sKU, offer.rewardSetId, offer.softCurrencyCost, offer.hardCurrencyCost, cb);
	}

	/// <summary>
	/// Buys a hero box, paying with the currency currencyId.
	/// </summary>
	public void PurchaseItem(GachaOfferDM gacha, string currencyId, Action<Result> cb)
	{
		CurrencyAlternativeDM price = null;
		if (gacha.currencyAlternatives != null)
		{
			price = Array.Find(gacha.currencyAlternatives, alternative => alternative.currencyId == currencyId);
		}
		UserProfile profile = Singleton<UserProfileManager>.instance.userProfile;
		int amount = price == null ? 0 : (gacha.IsInSale(currencyId) ? price.saleAmount : price.amount);
		int owned = currencyId == KnownCurrency.virtualCoin.ToString() ? profile.hardCurrentyAmount : profile.currencies.TryGetValue(currencyId);
		if (price == null || owned < amount)
		{
			cb(Result.Error);
			return;
		}

		Singleton<SessionManager>.instance.BuyOfferSoftCurrency(gacha.sKU, currencyId, response =>
		{
			if (currencyId == KnownCurrency.virtualCoin.ToString())
			{
				StartCoroutine(UpdateHardCurrencyAndReport(cb));
			}
			else
			{
				cb(Result.Success);
			}
		});
	}

	/// <summary>
	/// Reads the player's coin balance from the platform into the profile.
	/// </summary>
	public IEnumerator UpdateHardCurrency()
	{
		bool done = false;
		Mobage.SocialService.getCurrentBalance((Mobage.SimpleAPIStatus status, Mobage.Error error, string currencyName, string currencyIconUrl, int balance) =>
		{
			if (status == Mobage.SimpleAPIStatus.SimpleAPIStatusSuccess && error == null)
			{
				Singleton<UserProfileManager>.instance.userProfile.hardCurrentyAmount = balance;
			}
			done = true;
		});
		while (!done)
		{
			yield return null;
		}
	}

	public void ShowNotEnoughtHardCurrency()
	{
		PopupManager.ShowPopup(PopupDataModel.EmptyModel(SceneRegistry.HardCurrencyPurchasePopUpScene));
	}

	public void ShowNotEnoughSoftCurrency()
	{
		PopupManager.ShowPopup(PopupDataModel.EmptyModel(SceneRegistry.SoftCurrencyPurchasePopUpScene));
	}

	public void ShowNotEnoughtEventCurrency()
	{
		PopupManager.ShowPopup(PopupDataModel.EmptyModel(SceneRegistry.EventCurrencyPurchasePopUpScene));
	}

	/// <summary>
	/// Opens the shop of the currency currencyId (other currencies than soft and hard are the
	/// event's).
	/// </summary>
	public void ShowNotEnoughCurrency(string currencyId)
	{
		if (currencyId == KnownCurrency.softCurrency.ToString())
		{
			ShowNotEnoughSoftCurrency();
		}
		else if (currencyId == KnownCurrency.virtualCoin.ToString())
		{
			ShowNotEnoughtHardCurrency();
		}
		else
		{
			ShowNotEnoughtEventCurrency();
		}
	}

	private void Purchase(string sku, string rewardSetId, int softCost, int hardCost, Action<Result> cb)
	{
		UserProfile profile = Singleton<UserProfileManager>.instance.userProfile;
		if (WouldExceedRelicLimit(rewardSetId, profile))
		{
			cb(Result.RelicLimit);
			return;
		}
		if (profile.softCurrencyAmount < softCost || profile.hardCurrentyAmount < hardCost)
		{
			cb(Result.Error);
			return;
		}

		if (hardCost > 0)
		{
			Singleton<SessionManager>.instance.BuyOfferAsc(sku, response => StartCoroutine(UpdateHardCurrencyAndReport(cb)));
		}
		else
		{
			Singleton<SessionManager>.instance.BuyOfferSoftCurrency(sku, response => cb(Result.Success));
		}
	}

	private IEnumerator UpdateHardCurrencyAndReport(Action<Result> cb)
	{
		yield return StartCoroutine(UpdateHardCurrency());
		cb(Result.Success);
	}

	/// <summary>
	/// Whether the relics of the reward set would take the player past the relic limit.
	/// </summary>
	private static bool WouldExceedRelicLimit(string rewardSetId, UserProfile profile)
	{
		RewardSetDM rewardSet = string.IsNullOrEmpty(rewardSetId) ? null : ClientDataModel.current.storeRewardsDM.TryGetValue(rewardSetId);
		if (rewardSet == null || rewardSet.rewardItems == null)
		{
			return false;
		}
		int relics = 0;
		foreach (RewardItem reward in rewardSet.rewardItems)
		{
			if (reward.rewardType == RewardType.RELICS)
			{
				relics += reward.rewardAmount;
			}
		}
		int owned = profile.relics != null ? profile.relics.Count : 0;
		return relics > 0 && owned + relics > ClientDataModel.current.generalConfigDM.maxRelicsAmount;
	}
}
