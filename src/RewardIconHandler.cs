/*
 * Shows the icon that matches a reward type and hides the other optional icon holders. SetIcon is
 * a coroutine. It shows or hides each assigned holder, and for hero and currency rewards it waits
 * on the proxy's asset-loading coroutine before going on, so a caller that yields on it resumes
 * only after that load ends. Consumable and relic entries are looked up by id in
 * ClientDataModel.current, and a missing entry is logged as an error.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RewardIconHandler : MonoBehaviour {
	public GameObject hardCurrencySprite;
	public UISprite consumableSprite;
	public RewardIconProxy currencyProxy;
	public RewardIconProxy heroIconProxy;
	public RelicPrefabSwitch relicSwitch;
	public bool loadHeroMetaGame = false;

	public IEnumerator SetIcon(RewardType rewardType, string rewardId) {
		// HC icon
		if (this.hardCurrencySprite != null) {
			this.hardCurrencySprite.SetActive(rewardType == RewardType.ASC_POUCH);	
		}
		if (this.relicSwitch != null) {
			this.relicSwitch.gameObject.SetActive(rewardType == RewardType.RELICS);	
		}
		// Consumable icon
		if (this.consumableSprite != null) {
			if (rewardType == RewardType.CONSUMABLE) {
				this.SetConsumableIcon(rewardId);
			} else {
				this.consumableSprite.gameObject.SetActive(false);
			}
		}
		// Hero Icon
		if (this.heroIconProxy != null) {
			if (rewardType == RewardType.HERO || rewardType == RewardType.FULLY_EVOLVED_HERO) {
				this.heroIconProxy.gameObject.SetActive(true);
				// Stops coroutines that the proxy itself runs before the new load starts; the load
				// below runs on this handler, not on the proxy.
				this.heroIconProxy.StopAllCoroutines();
				yield return this.StartCoroutine(this.heroIconProxy.ChangeAssetCoroutine(RewardType.HERO, rewardId, this.loadHeroMetaGame));
			} else {
				this.heroIconProxy.gameObject.SetActive(false);
			}
		}
		// Currency icon
		if (this.currencyProxy != null) {
			if (rewardType == RewardType.CURRENCY) {
				this.currencyProxy.gameObject.SetActive(true);
				this.currencyProxy.StopAllCoroutines();
				yield return this.StartCoroutine(this.currencyProxy.ChangeAssetCoroutine(rewardType, rewardId, false));
			} else {
				this.currencyProxy.gameObject.SetActive(false);
			}
		}
		// Relic icon
		if(relicSwitch != null && rewardType == RewardType.RELICS) {
			RelicDM relic;
			if(ClientDataModel.current.relicsDM.TryGetValue(rewardId, out relic)) {
				relicSwitch.Configure(relic);
			} else {
				Log.Error("RewardIconHandler: Can't get Relic rewardItem.rewardId: {0}", rewardId);
			}
		}
	}

	/// <summary>
	/// An unknown id logs an error and hides the sprite, so the sprite never shows with an unset
	/// name.
	/// </summary>
	private void SetConsumableIcon(string consumableId) {
		ConsumableDM consumable = ClientDataModel.current.consumablesDM.TryGetValue(consumableId);
		if (consumable != null) {
			this.consumableSprite.spriteName = consumable.asset2dOn;
			this.consumableSprite.gameObject.SetActive(true);
		} else {
			Log.Error("RewardIconHandler: Can't get consumable: {0}", consumableId);
			this.consumableSprite.gameObject.SetActive(false);
		}
	}
}
