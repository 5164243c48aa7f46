/*
 * Shows a hero's wave dialog one localized line at a time, using the model taken from
 * PopupManager, and loads the portrait and sound. The right button advances only in the idle
 * state. After the last line it plays the hide animation and closes once the hidden state is
 * reached, while the back button closes at once.
 */
using UnityEngine;
using System.Collections;

public class WaveDialogPopUpController : PopupController
{
	public PrefabProxy portraitProxy;
	public Animator animator;
	public string animatorTrigger;
	public string animatorIdleState;
	public string animatorHiddenState;

	private Model popupModel;
	private int textCount;

	protected override void Start()
	{
		popupModel = PopupManager.CurrentPopupDM as Model;

		// Without a model no text, portrait or sound is set.
		if (popupModel == null)
		{
			return;
		}

		HeroDM hero = popupModel.dialogDM.heroDM;

		if (hero != null)
		{
			StartCoroutine(portraitProxy.ChangeAssetCoroutine(hero.metaGameAsset, hero.metaGameBundleId, -1, true));
		}

		title.text = hero != null ? hero.name : string.Empty;

		textCount = 0;
		UpdateText();

		GeneralSoundDM sound = ClientDataModel.current.generalSoundsDM.TryGetValue(popupModel.dialogDM.soundId);

		if (sound != null)
		{
			Singleton<AudioFactory>.instance.LoadAndPLayAudio(new SoundAssetDM
			{
				soundAssetName = sound.assetName,
				soundAssetBundleId = sound.bundleId
			});
		}
	}

	private void UpdateText()
	{
		message.text = AppLocalization.instance.Get(popupModel.dialogDM.localizationTexts[textCount]);
	}

	public override void OnRightButton()
	{
		// Clicks during any non-idle animation are ignored, so lines cannot be skipped
		// mid-animation.
		if (!animator.GetCurrentAnimatorStateInfo(0).IsName(animatorIdleState))
		{
			return;
		}

		textCount++;

		if (popupModel != null && textCount < popupModel.dialogDM.localizationTexts.Length)
		{
			UpdateText();
		}
		else
		{
			StartCoroutine(HidingAnimation());
		}
	}

	private IEnumerator HidingAnimation()
	{
		animator.SetTrigger(animatorTrigger);
		// Closes only after the animator reaches the hidden state.
		while (!animator.GetCurrentAnimatorStateInfo(0).IsName(animatorHiddenState))
		{
			yield return null;
		}
		base.OnRightButton();
	}

	public override void OnBackButton()
	{
		// Closes immediately, skipping the hide animation.
		base.OnRightButton();
	}

	public class Model : PopupDataModel
	{
		public WaveDialogDM dialogDM;
	}
}
