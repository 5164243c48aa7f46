using UnityEngine;
using System.Collections;

public class ArenaPostBattleHelpController : SceneController {
	
	
	public PrefabProxy heroProxy;
	public Material heroMaskMaterial;

	/// <summary>
	/// Loads the offered hero's portrait and swaps in the mask material before showing it.
	/// </summary>
	IEnumerator Start()
	{
		yield return StartCoroutine(Singleton<InitializationManager>.instance.WaitForOnline());
		
		//to be sure that properties update
		yield return null;
		
		string heroId = Singleton<SWTDEventManager>.instance.heroOfferId;
		
		// Load the asset
		HeroDM heroDM = null;
		if (ClientDataModel.current.heroesDM.TryGetValue(heroId, out heroDM))
		{
			// Request the asset load
			yield return StartCoroutine(
				heroProxy.ChangeAssetCoroutine(heroDM.metaGameAsset, heroDM.metaGameBundleId, heroProxy.gameObject.layer, false)
			);
		}
		else
		{
			Log.Error("HeroId {0} not found in DataModel", heroId);
			yield break;
		}
		
		// Setup the material
		UITexture heroTexture = null;
		// Prefers the portrait of a PortraitManager; falls back to any UITexture in the asset.
		PortraitManager[] pManagers = heroProxy.GetComponentsInChildren<PortraitManager>(true);
		if (pManagers != null && pManagers.Length > 0)
		{
			heroTexture = pManagers[0].portrait;
		}
		else
		{
			UITexture[] textures = heroProxy.GetComponentsInChildren<UITexture>(true);
			if (textures != null && textures.Length > 0)
			{
				heroTexture = textures[0];
			}
		}
		
		if (heroTexture == null)
		{
			Log.Error("Hero texture not found");
			yield break;
		}

		heroTexture.material = heroMaskMaterial;
		// The portrait image moves into the mask material's _ImgTex slot; mainTexture is then
		// cleared so only the material draws it.
		heroTexture.material.SetTexture("_ImgTex", heroTexture.mainTexture);
		heroTexture.mainTexture = null;
		
		// Shown only after the material is set, so the unmasked portrait never appears.
		heroProxy.Prefab.SetActive(true);
	}
	
	
	// CALLBACKS ///////////////////////////////////////////////////////////////////////////

	public void OnChampionButton() {
		SceneModel scene = SceneTransitionManager.CurrentSceneDM;
		
		//change the route of the current scene so that going back after the gacha scene
		//returns to the pre battle arena board flow
		while ((scene = scene._previous) != null)
		{
			if(scene._scene == SceneRegistry.PreBattleArenaBoardScene)
			{
				//cut route to prevent back scene: we want to go back to prebattleArenaBoard flow
				//and from there to boardscene
				SceneTransitionManager.CurrentSceneDM._previous = scene;
				break;
			}
		}
		
		SceneTransitionManager.PushToScene(SceneRegistry.GachaScene, null, false);
	}

	public void OnGachaButton() {
		PopupManager.ShowPopup(PopupDataModel.GachaPopUp(null, GachaPopUpController.ModeType.FROM_PREBATTLE, null, null));
	}
	
	public void OnConsumableButton() {
		SceneTransitionManager.PopToScene(SceneRegistry.PreBattleThirdScene);
	}
	
	public override void OnBackButton()
	{
		// We prefer leaving all to the event manager
		Singleton<SWTDEventManager>.instance.ReturnToBoard();
	}
}
