/*
 * Kills the carrier when the status duration runs out. Execute starts loading each configured
 * sound and plays it repeatedly once loaded, then computes the end time on MiniGameRealTime. It
 * starts two coroutines: one calls Die(true) after the end time, the other waits for the target
 * effect object to configure its timer and shows a mark on a hero's icon. OnDestroy hides that
 * mark, stops the sounds and flags loads still pending to be ignored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DeathMarkCountdownEffectStatusComponent : EffectStatusComponent
{
	List<AudioManager.RepeatingSfx> sfxList;
	bool stopLoadingSfx;
	HeroIconSelector heroSelector;

	public override void Execute()
	{
		base.Execute();

		this.sfxList = new List<AudioManager.RepeatingSfx>();
		this.stopLoadingSfx = false;

		foreach(SoundAssetDM sdm in this.status.datamodel.effect.asset.soundAssetList)
		{
			Singleton<AudioFactory>.instance.LoadAudioAsset(new AudioFactory.SoundAssetFactoryParams
			{
				soundAssetDM = sdm
			}, 
			(SoundProxy sp) => 
			{
				// A load finishing after OnDestroy is dropped, since the list of sounds to stop
				// has already been processed.
				if(this.stopLoadingSfx)
					return;
				if(sp == null)
				{
					Log.Warning("DeathMarkCountdownEffectStatusComponent: Could not load sound: AssetName {0}, BundleId {1}", sdm.soundAssetName, sdm.soundAssetBundleId);
					return;
				}

				AudioManager.RepeatingSfx newSfx;

				// A loop duration of zero or less uses the overload without a duration argument.
				if(sdm.loopDuration <= 0)
				{
					newSfx = Singleton<AudioManager>.instance.PlayRepeatingSfx(sp.audioClip, 0f, 0f);
				}
				else
				{
					newSfx = Singleton<AudioManager>.instance.PlayRepeatingSfx(sp.audioClip, 0f, 0f, sdm.loopDuration);
				}

				this.sfxList.Add(newSfx);
			});
		}

		var end = Singleton<MiniGameRealTime>.instance.time + this.status.datamodel.duration;
		StartCoroutine(BeginCountdown(end));
		StartCoroutine(SetTimer(end));
	}

	IEnumerator BeginCountdown(float endTime)
	{
		// Because of <=, death happens on the first frame whose time is past the end.
		while(Singleton<MiniGameRealTime>.instance.time <= endTime)
		{
			yield return null;
		}

		this.characterEntity.Die(true);
	}

	IEnumerator SetTimer(float endTime)
	{
		// Polled every frame: the object arrives through an asset load callback in the base
		// Execute or is shared from another status of the same effect.
		while(this.targetEffectStatusObject == null)
		{
			yield return null;
		}

		if(this.characterEntity is HeroEntity)
		{
			var hero = this.characterEntity as HeroEntity;
			heroSelector = DisposableSingleton<UIManager>.instance.heroIconSelectorUIManager.heroIconSelectorDictionary[hero.heroInstance];
		}

		// Stays null for non-hero carriers, so the mark is only shown and hidden for heroes.
		if(heroSelector != null)
		{
			heroSelector.markOfDeath.SetActive(true);
		}

		var timer = this.targetEffectStatusObject.GetComponentInChildren<SkillEffectTimerController>();

		if(timer != null)
		{
			// Only the remaining time is passed, because the wait above may take frames, e.g. end
			// 30 and now 27.5 gives 2.5.
			timer.Configure(endTime - Singleton<MiniGameRealTime>.instance.time, SkillEffectTimerController.ConfigureType.Stack);
		}
	}

	protected override void OnDestroy()
	{
		if(heroSelector != null)
		{
			heroSelector.markOfDeath.SetActive(false);
		}

		stopLoadingSfx = true;

		foreach(AudioManager.RepeatingSfx sfx in sfxList)
		{
			sfx.Stop(0f);
		}

		sfxList.Clear();

		base.OnDestroy();
	}
}
