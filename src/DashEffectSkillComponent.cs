using System;
using System.Collections;
using UnityEngine;

/**
 * This effect, makes the entity move to a fixed location at the moment it is applied.
 *
 * Usefull for charges and others.
 *
 * Easly modifiable to travel to objective at a certain speed instead.
 */
public sealed class DashEffectSkillComponent : EffectSkillComponent {

	public DashEffectSkillComponent(){
	}

	/// <summary>
	/// The first amount must be a QUANTITY and is used as distance per frame. Any other type
	/// cancels the dash without calling NotifyExecutionCompleted.
	/// </summary>
	public override void Excecute(){
		float speed = 0.0f;
		var amount = effectDatamodel.firstAmount;
		if (amount.amountType == AmountType.QUANTITY){
			speed = amount.value;
		}else{
			Log.Warning("WARNING: AMOUNT DEFINITION TYPE FOR DASH MUST BE QUANTITY, CANCELLING DASH");
			return;
		}

		Vector3 targetPos = Vector3.zero;
		if(skill.scope is AreaScopeSkillComponent)
		{
			var scope = skill.scope as AreaScopeSkillComponent;
			targetPos = VectorUtils.GetPosition3D(scope.center);
		}
		else if(skill.scope is ConeScopeSkillComponent)
		{
			var scope = skill.scope as ConeScopeSkillComponent;
			// The cone centre is cast straight to Vector3, while the area centre goes through
			// GetPosition3D.
			targetPos = (Vector3)scope.center;
		}
		else {
			// For other scopes the first entity in the scope list is the target. An empty list
			// cancels the dash.
			var entities = skill.scope.entityList;
			if(entities.Count > 0){
				targetPos = entities[0].transform.position;
			}
			else
			{
				Log.Warning("WARNING: DASH WITH NO TARGET, CANCELLING DASH");
				return;
			}
		}

		Vector2 dist = VectorUtils.GetPosition2D(targetPos) - skill.interacterEntity.position2D;

		StartCoroutine(DashCoroutine(dist, 1.0f*speed));

		if(effectDatamodel.asset != null && !String.IsNullOrEmpty(effectDatamodel.asset.selfAssetName)){
			Log.Debug("Self asset exists");
			var assetFactory = Singleton<AssetFactory>.instance;
			assetFactory.LoadAsset(new AssetFactory.AssetFactoryParams{
				assetName = effectDatamodel.asset.selfAssetName,
				bundleId = effectDatamodel.asset.selfBundleId,
				parent = skill.interacterEntity.entityPrefabBehaviour.particlesContainer.transform,
				usePrefabTransform = true,
			}, (PrefabProxy prefabProxy) => {
				GameObject gameObject = prefabProxy.gameObject;
				// The self asset is turned toward the current mouse position, not toward the dash
				// target.
				gameObject.transform.LookAt(DisposableSingleton<InputManager>.instance.mousePositionWorld);
			});
		}
	}

	 IEnumerator DashCoroutine(Vector2 dist, float speed){
		// The distance is split into whole frames. For example, a distance of 100 at speed 30
		// rounds to 3 frames of about 33.3 each. A distance that rounds to 0 frames is covered in
		// a single frame.
		int time = Mathf.Max(1, Mathf.RoundToInt(dist.magnitude / speed));
		Vector2 deltaPos = dist / time;

		skill.interacterEntity.FaceTowards(skill.interacterEntity.position2D + deltaPos);

		for(int j = 0; j < time; j++){

			skill.interacterEntity.position2D = skill.interacterEntity.position2D + deltaPos;

			// Each step waits one frame, so the dash lasts time frames and runs faster at higher
			// frame rates.
			yield return 1;
		}

		if(effectDatamodel.asset != null && !String.IsNullOrEmpty(effectDatamodel.asset.locationAssetName)){
			var assetFactory = Singleton<AssetFactory>.instance;
			assetFactory.LoadAsset(new AssetFactory.AssetFactoryParams{
				assetName = effectDatamodel.asset.locationAssetName,
				bundleId = effectDatamodel.asset.locationBundleId,
				parent = skill.interacterEntity.targetCharacter.characterParticles.transform,
				usePrefabTransform = true
			});
		}

		// Completion is reported only after the last step and the location asset load.
		NotifyExecutionCompleted();
	}
}
