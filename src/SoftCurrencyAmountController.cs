/*
 * Shows the player's soft currency plus a temporary offset in a label that counts toward each new
 * amount over labelChangeTime, and fires a buy or spend animator trigger on each change. Start
 * waits for the online state, shows the amount at once and subscribes to profile updates, and
 * OnDestroy unsubscribes. When the sale feature is enabled, a sale asset is loaded into saleProxy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoftCurrencyAmountController : MonoBehaviour {
	private const string saleAssetId = "softCurrencySaleAsset";

	public UILabel softCurrencyLabel;
	public PrefabProxy saleProxy;

	public float labelChangeTime = 1f;

	public int tempSoftCurrencyChange {
		get {
			return this._tempSoftCurrencyChange;
		} 
		// Setting the offset refreshes the display at once, through the same path as a profile
		// update.
		set {
			this._tempSoftCurrencyChange = value;
			this.UpdateSoftCurrency(Singleton<UserProfileManager>.instance.userProfile);
		}
	}

	private int _tempSoftCurrencyChange = 0;

	public int currentSoftCurrency {
		get {
			return Singleton<UserProfileManager>.instance.userProfile.softCurrencyAmount + _tempSoftCurrencyChange;
		}
	}

	private int cachedAmount;

	public Animator animator;
	public string buyAnimationTrigger;
	public string spendAnimationTrigger;

	IEnumerator Start() {
		yield return this.StartCoroutine(Singleton<InitializationManager>.instance.WaitForOnline());
		// -1 means nothing has been shown yet, so the first update sets the label directly, with
		// no counting and no trigger.
		this.cachedAmount = -1;
		this.UpdateSoftCurrency(Singleton<UserProfileManager>.instance.userProfile);
		Singleton<UserProfileManager>.instance.Updated += this.UpdateSoftCurrency;

		if(ClientDataModel.current.IsFeatureEnabled(FeatureType.SOFT_CURRENCY_SALE) && this.saleProxy != null) {
			AssetScreenDM asset = ClientDataModel.current.generalAssetsDM.TryGetValue(SoftCurrencyAmountController.saleAssetId);
			if(asset == null) {
				Log.Warning("SoftCurrencyAmountController: Couldn't find sale asset {0}", SoftCurrencyAmountController.saleAssetId);
			} else {
				// Yup, method name highly misleading..
				this.StartCoroutine(saleProxy.ChangeAssetCoroutine(asset.assetName, asset.bundleId, -1, true));
			}
		}
	}
	
	private void UpdateSoftCurrency(UserProfile userProfile) {
		int amount = userProfile.softCurrencyAmount + this._tempSoftCurrencyChange;
		if (this.cachedAmount < 0) {
			this.softCurrencyLabel.SetLocalizationParameters(amount);
		} else if (cachedAmount != amount) {
			int from = this.cachedAmount;
			this.StartCoroutine(this.ChangeLabelCoroutine(from, amount));
		}

		if(this.cachedAmount >= 0 && cachedAmount != amount && this.animator != null) {
			// A lower amount fires the spend trigger and a higher one the buy trigger.
			this.animator.SetTrigger(this.cachedAmount >= amount ? this.spendAnimationTrigger : this.buyAnimationTrigger);
		}	
		this.cachedAmount = amount;
	}

	IEnumerator ChangeLabelCoroutine(int from, int to) {
		// A negative target leaves the label unchanged.
		if(to < 0) {
			Log.Warning("SoftCurrencyAmountController: Negative value!!!!!");
			yield break;
		}

		// Example: counting from 100 to 200 with labelChangeTime 1 shows about 150 after half a
		// second. The cast truncates, and the line after the loop sets the exact target.
		for(float t = 0; t < this.labelChangeTime; t += Time.deltaTime) {
			int val = (int)Mathf.Lerp(from, to, t / this.labelChangeTime);
			this.softCurrencyLabel.SetLocalizationParameters(val);
			yield return null;
		}
		this.softCurrencyLabel.SetLocalizationParameters(to);
	}

	public void OnSoftCurrencyClicked() {
		PopupManager.ShowPopup(PopupDataModel.EmptyModel(SceneRegistry.SoftCurrencyPurchasePopUpScene));
	}

	private void OnDestroy() {
		Singleton<UserProfileManager>.instance.Updated -= this.UpdateSoftCurrency;
	}
}
