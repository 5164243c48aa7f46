/*
 * Plays the gacha pod-opening sequence, then hands off to the results scene. Start hides every
 * animator, waits until the game is online, and reads the shared Model left by the previous scene.
 * The pulled hero's quality and the player's current side choose the ship and pod textures and
 * which pod particle shows. The animators then play one after another, each with its matched
 * sound. Once the last one reaches its idle state, GoToNextScene pushes the results scene with the
 * same Model, or pops back when no hero instance id was given.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GachaAnimationController : SceneController
{
	/// <summary>
	/// Carries the gacha outcome between scenes; this scene reads it from
	/// SceneTransitionManager.CurrentSceneDM and passes the same instance on to the results scene.
	/// </summary>
	public class Model: SceneModel
	{
		public string heroInstanceId;
		public SceneRegistry previousScene;
		public bool isFirstGacha;
		public bool skillLevelUp;
		public GachaPopUpController.ModeType popupMode;
		public string selectedHeroId;
		public int epBoost;
		public Dictionary<string, HeroInstance> currentDeck;
	}

	/// <summary>
	/// One pack per force side; Start picks the light or dark pack by the profile's current side
	/// and uses its basic or premium pod textures by hero quality.
	/// </summary>
	[System.Serializable]
	public struct TexturePack
	{
		public Texture shipTexture;
		public Texture basicPodTexture1;
		public Texture basicPodTexture2;
		public Texture premiumPodTexture1;
		public Texture premiumPodTexture2;
	}

	[System.Serializable]
	public struct AudioClipDelay
	{
		public AudioClip	clip;
		public float		delaySeconds;
	}

	public GachaAnimationController.TexturePack lightSideTexturePack;
	public GachaAnimationController.TexturePack darkSideTexturePack;

	public Renderer shipRenderer;
	public Renderer podRenderer1;
	public Renderer podRenderer2;

	public GameObject basicPodParticle;
	public GameObject premiumPodParticle;

	/// <summary>
	/// Matched by index with animatorIdleStates and audioClipsDelay; the sequence runs for the
	/// shorter of animators and animatorIdleStates, and only the last animator played stays active.
	/// </summary>
	public Animator[] 				animators;
	public string[]					animatorIdleStates;

	public AudioClipDelay[]			audioClipsDelay;

	GachaAnimationController.Model	model = null;

	//--------------------------------------------------------------------------
	IEnumerator Start()
	{
		foreach (Animator anim in animators)
		{
			anim.gameObject.SetActive(false);
		}

		yield return StartCoroutine(InitializationManager.instance.WaitForOnline());

		// Without a scene model, the empty Model leaves heroInstanceId null, so the hero lookup
		// finds nothing, quality falls back to Basic and GoToNextScene later pops the scene.
		model = SceneTransitionManager.CurrentSceneDM as GachaAnimationController.Model;
		if (model == null)
		{
			model = new GachaAnimationController.Model();
		}

		HeroInstance hero = UserProfileManager.instance.userProfile.heroes.TryGetValue(model.heroInstanceId);
		HeroesLevelCapDM levelCap = (hero != null ? ClientDataModel.current.heroesLevelCapDM.TryGetValue(hero.heroDM.id) : null);
		Quality heroQuality = (levelCap != null ? levelCap.quality : Quality.Basic);

		GachaAnimationController.TexturePack pack = (UserProfileManager.instance.userProfile.currentSide == ForceSide.LIGHT_SIDE ? this.lightSideTexturePack : this.darkSideTexturePack);
		shipRenderer.material.mainTexture = pack.shipTexture;
		podRenderer1.material.mainTexture = (heroQuality == Quality.Basic ? pack.basicPodTexture1 : pack.premiumPodTexture1);
		podRenderer2.material.mainTexture = (heroQuality == Quality.Basic ? pack.basicPodTexture2 : pack.premiumPodTexture2);

		basicPodParticle.SetActive(heroQuality == Quality.Basic);
		premiumPodParticle.SetActive(heroQuality == Quality.Premium);

		for(int i = 0; i < animators.Length && i < animatorIdleStates.Length; ++i)
		{
			Animator anim = animators[i];
			anim.gameObject.SetActive(true);

			yield return null;

			AudioManager.instance.PlaySfx(audioClipsDelay[i].clip, audioClipsDelay[i].delaySeconds, -1, false, 1.0f, false);

			// play animation, wait until is in idle state
			while (!anim.GetCurrentAnimatorStateInfo(0).IsName(animatorIdleStates[i])) {
				yield return null;
			}

			// deactivate all animatiors until the last one
			if (i < animators.Length - 1) {
				anim.gameObject.SetActive(false);
			}
		}

		GoToNextScene();
	}

	//--------------------------------------------------------------------------

	public override void OnBackButton()
	{
		OnClick();
	}

	void OnClick()
	{
		GoToNextScene();
	}

	void GoToNextScene()
	{
		// The model is set only once Start is past WaitForOnline, so a back press before then does
		// nothing.
		if (model == null)
		{
			return;
		}

		SceneTransitionManager.nextTransitionDuration = 1.0f;

		if (!string.IsNullOrEmpty(model.heroInstanceId))
		{
			SceneTransitionManager.PushToScene(SceneRegistry.GachaResultsScene, model, false);
		}
		else
		{
			SceneTransitionManager.PopScene();
		}
	}
}
