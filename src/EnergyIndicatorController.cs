/*
 * Shows mission energy as a row of pip sprites, a refill countdown and an over-limit counter.
 * UpdateUI runs on every profile update and once when online. It switches the three containers
 * around maxAutoRefillEnergy, then either starts a polling coroutine below the cap or plays fill
 * animations above it. cachedAmount holds the last shown energy so that rises animate from the old
 * value, and -1 means nothing has been shown yet. ShowSpendAnimation animates one unit being spent
 * from the current value.
 */
using UnityEngine;
using System.Collections;

public class EnergyIndicatorController : MonoBehaviour
{

	private const string saleAssetId = "energySaleAsset";

	public PrefabProxy saleProxy;

	public GameObject normalLimitContainer;
	public GameObject[] normalLimitSprites;

	public GameObject timerContainer;
	public TimerController timer;

	public GameObject overLimitContainer;
	public UILabel overLimitLabel;
	public Animator[] animators;

	public string buyAnimatorTrigger;
	public string fillAnimatorTrigger;
	public string spendAnimatorTrigger;
	public string animatorIdleState;

	public float labelChangeTime = 1;

	private YieldInstruction waitOneSecond = new WaitForSeconds(1);

	private int cachedAmount;

	private void Start()
	{			
		Singleton<UserProfileManager>.instance.Updated += UpdateUI;

		Singleton<InitializationManager>.instance.ExecuteOnState( InitializationManager.State.OnlineReady, 
			() => {
				Log.Debug("User profile updated for user: {0}!", Singleton<UserProfileManager>.instance.userProfile.basicUserData._id);
				Log.Debug("Current energy: " + Singleton<UserProfileManager>.instance.userProfile.missionEnergy);
				// Resetting to -1 makes the first UpdateUI draw the state directly, without buy or
				// fill animations.
				cachedAmount = -1;
				UpdateUI(Singleton<UserProfileManager>.instance.userProfile);

				if (ClientDataModel.current.IsFeatureEnabled(FeatureType.ENERGY_SALE))
				{
					AssetScreenDM assetDM = ClientDataModel.current.generalAssetsDM.TryGetValue(saleAssetId);

					if (assetDM != null)
					{
						StartCoroutine(saleProxy.ChangeAssetCoroutine(assetDM.assetName, assetDM.bundleId, -1, true));
					}
					else
					{
						Log.Warning("EnergyIndicatorController: Couldn't find sale asset {0}", saleAssetId);
					}
				}
		});
	}

	void OnDestroy()
	{
		Singleton<UserProfileManager>.instance.Updated -= UpdateUI;
	}

	public void UpdateUI(UserProfile profile)
	{
		// Stopping by name only affects coroutines started by name, which is why UpdateUICoroutine
		// is started with a string below; this keeps a single poller running.
		StopCoroutine("UpdateUICoroutine");

		int maxEnergy = ClientDataModel.current.generalConfigDM.maxAutoRefillEnergy;
		int currentEnergy = profile.missionEnergy;

		// With max 5, energy 4 shows the normal row and the timer, 5 shows the normal row and the
		// over-limit counter, and 7 shows the over-limit counter only.
		normalLimitContainer.SetActive(currentEnergy <= maxEnergy);
		overLimitContainer.SetActive(currentEnergy >= maxEnergy);
		timerContainer.SetActive(currentEnergy < maxEnergy);

		if (currentEnergy < maxEnergy)
		{
			StartCoroutine("UpdateUICoroutine", profile);
		}
		else if (cachedAmount < 0) 
		{
			// On the first update at or above the cap, every pip is lit and the label shows the
			// excess; for example, 7 energy with max 5 shows 2.
			foreach (GameObject go in normalLimitSprites)
			{
				go.SetActive(true);
			}
			overLimitLabel.SetLocalizationParameters(currentEnergy - maxEnergy);
		} 
		else if (cachedAmount < currentEnergy) 
		{
			int fromAmount = cachedAmount;
			// A rise while at or above the cap plays the fill from the previously shown value.
			StartCoroutine(ShowFillAnimation(fromAmount, currentEnergy));
		}

		if (cachedAmount >= 0 && cachedAmount < currentEnergy)
		{
			// After the first update, any rise also fires the buy trigger on the first animator,
			// whether energy is below or above the cap.
			animators[0].SetTrigger(buyAnimatorTrigger);
		}
		
		cachedAmount = currentEnergy;
	}

	IEnumerator UpdateUICoroutine(UserProfile profile)
	{
		// The coroutine runs up to its first yield inside StartCoroutine, before UpdateUI updates
		// cachedAmount. So the one-second delay is skipped only on the first update, while
		// cachedAmount is still -1.
		if (cachedAmount >= 0) 
		{
			yield return waitOneSecond;
		}

		int maxEnergy = ClientDataModel.current.generalConfigDM.maxAutoRefillEnergy;

		bool started = false;
		int lastMissionEnergy = 0;

		while(true)
		{
			// After the first pass, this polls once a second until missionEnergy on the same
			// profile object changes.
			while(started && lastMissionEnergy == profile.missionEnergy)
			{
				yield return waitOneSecond;
			}

			lastMissionEnergy = profile.missionEnergy;

			// Pips below the energy value are lit and the rest are hidden, and both loops stop at
			// the sprite count; for example, energy 3 with 5 sprites lights 0 to 2 and hides 3 and
			// 4.
			for (int i = 0; i < lastMissionEnergy && i < normalLimitSprites.Length; ++i) {
				normalLimitSprites[i].SetActive(true);
			}
			for (int i = lastMissionEnergy; i < normalLimitSprites.Length; ++i) {
				normalLimitSprites[i].SetActive(false);
			}

			// Only rises seen while polling are animated; the first pass just redraws.
			if (started && cachedAmount >= 0 && cachedAmount < lastMissionEnergy)
			{
				int fromAmount = cachedAmount;
				StartCoroutine(ShowFillAnimation(fromAmount, lastMissionEnergy));
				cachedAmount = lastMissionEnergy;
			}

			timerContainer.SetActive(lastMissionEnergy < maxEnergy);

			// Reaching the cap ends the polling; below it, the timer's end is recomputed from the
			// profile on every energy change.
			if (lastMissionEnergy < maxEnergy)
			{
				long lastRecharge = profile.basicUserData.lastEnergyRefilledTs;
				long rechargeRate = ClientDataModel.current.generalConfigDM.missionEnergyReplenishRate;
				timer.SetEndTime(lastRecharge + rechargeRate + 1000);
			}
			else
				yield break;

			started = true;
		}
	}

	IEnumerator ShowFillAnimation(int from, int to)
	{
		for (int i = from; i < to && i < normalLimitSprites.Length; ++i) {
			normalLimitSprites[i].SetActive(true);
		}

		// Animators from+1 through to are triggered, so going from 2 to 4 fires animators 3 and 4.
		for (int i = from+1; i <= to && i < animators.Length; ++i)
		{
			animators[i].SetTrigger(fillAnimatorTrigger);
		}

		// Once the new value reaches the last animator index, the label counts from start to end
		// over labelChangeTime, one step per frame; for example, with 6 animators and a rise from
		// 4 to 8, start is 0 and end is 3.
		if (to >= animators.Length-1)
		{
			int start = Mathf.Max(0, from - animators.Length + 1);
			int end = to - animators.Length + 1;

			overLimitLabel.SetLocalizationParameters(start);
			overLimitContainer.SetActive(true);

			for (float time = 0; time < labelChangeTime; time += Time.deltaTime)
			{
				int newTo = (int)Mathf.Lerp(start, end, time / labelChangeTime);
				overLimitLabel.SetLocalizationParameters(newTo);
				yield return null;
			}

			// The loop stops before time reaches labelChangeTime, so this final set makes sure the
			// label ends on end.
			overLimitLabel.SetLocalizationParameters(end);
		}
	}

	public IEnumerator ShowSpendAnimation()
	{
		int missionEnergy = Singleton<UserProfileManager>.instance.userProfile.missionEnergy;
		if (missionEnergy <= 0)
		{
			Log.Warning("Not showing spend energy animation!!!");
			yield break;
		}

		if (missionEnergy < animators.Length 
			&& missionEnergy <= ClientDataModel.current.generalConfigDM.maxAutoRefillEnergy)
		{
			// Uses the animator at the current value; for example, energy 3 plays animators[3] and
			// then hides pip 2.
			animators[missionEnergy].SetTrigger(spendAnimatorTrigger);
			//waiting for it to start
			while (animators[missionEnergy].GetCurrentAnimatorStateInfo(0).IsName(animatorIdleState)) {
				yield return null;
			}
			//waiting for it to finish
			while (!animators[missionEnergy].GetCurrentAnimatorStateInfo(0).IsName(animatorIdleState)) {
				yield return null;
			}
			normalLimitSprites[missionEnergy-1].SetActive(false);
		}
		else
		{
			// Above the cap, the label shows the excess after spending one; for example, 8 energy
			// with max 5 shows 2.
			overLimitLabel.SetLocalizationParameters(missionEnergy - 1 - ClientDataModel.current.generalConfigDM.maxAutoRefillEnergy);
		}
	}

	public void OnButtonClick()
	{
		PopupManager.ShowPopup(PopupDataModel.EmptyModel(SceneRegistry.EnergyPurchasePopUpScene));
	}
}
