/*
 * Runs an attack as a leap: the caster rises and moves back, applies the effect to its scope while
 * airborne, then glides onto the target point. The target point is fixed when the effect starts.
 * The coroutine moves on only after each one-second tween reports completion through a local flag.
 */
using System;
using System.Collections;
using UnityEngine;
using Holoville.HOTween;

public sealed class FlyAttackEffectSkillComponent : AttackEffectSkillComponent {

	private Vector3 targetPos;

	/// <summary>
	/// Offset added to the caster's position for the rise: 50 units up and 100 units back.
	/// </summary>
	private Vector3 flyingPos = 50 * Vector3.up + 100 * Vector3.back;

	public FlyAttackEffectSkillComponent():base(){
	}

	public override void Excecute()
	{
		if(skill.scope is MousePositionScopeSkillComponent){
			MousePositionScopeSkillComponent posCB = skill.scope as MousePositionScopeSkillComponent;
			targetPos = posCB.center;
		}else if(skill.scope is AreaScopeSkillComponent){
			AreaScopeSkillComponent posCB = skill.scope as AreaScopeSkillComponent;
			targetPos = posCB.center;
		}else{
			targetPos = skill.interacterEntity.targetCharacter.transform.position;
		}


		StartCoroutine(ExcecuteCoroutine());
	}

	private IEnumerator ExcecuteCoroutine() 
	{
		if(effectDatamodel.asset != null && !String.IsNullOrEmpty(effectDatamodel.asset.selfAssetName)){
			Log.Debug("Self asset exists");
			// The mouse position is read before the load starts, so the self asset faces where the
			// mouse was then, not where it is when loading ends.
			var mousePosition = DisposableSingleton<InputManager>.instance.mousePositionWorld;
			var assetFactory = Singleton<AssetFactory>.instance;
			assetFactory.LoadAsset(new AssetFactory.AssetFactoryParams{
				assetName = effectDatamodel.asset.selfAssetName,
				bundleId = effectDatamodel.asset.selfBundleId,
				parent = skill.interacterEntity.entityPrefabBehaviour.particlesContainer.transform,
				usePrefabTransform = true,
			}, (PrefabProxy prefabProxy) => {
				prefabProxy.transform.LookAt(mousePosition);
			});
		}

		var z = skill.interacterEntity.transform.position.z;

		bool ready = false;
		HOTween.To(skill.interacterEntity.transform, 1.0f,
			new TweenParms()
			.Prop("position", skill.interacterEntity.transform.position + flyingPos)
			.OnComplete(
				() => {
					ready = true;
				}
			)
		);

		while(!ready) yield return null;

		ExcecuteScope();

		if(effectDatamodel.asset != null && !String.IsNullOrEmpty(effectDatamodel.asset.locationAssetName)){
			Vector3 cachedTargetPos = targetPos;
			var assetFactory = Singleton<AssetFactory>.instance;
			assetFactory.LoadAsset(new AssetFactory.AssetFactoryParams{
				assetName = effectDatamodel.asset.locationAssetName,
				bundleId = effectDatamodel.asset.locationBundleId,
			}, (PrefabProxy prefabProxy) => {
				prefabProxy.transform.position = cachedTargetPos;
			});
		}

		// Landing keeps the caster's starting z, so only x and y come from the target point.
		targetPos.z = z;

		ready = false;
		HOTween.To(skill.interacterEntity.transform, 1.0f,
			new TweenParms()
			.Prop("position", targetPos)
			.OnComplete(
				() => {
					ready = true;
				}
			)
		);

		while(!ready) yield return null;

		// The tweens move only the transform, so the 2D position is copied from it, and the hero
		// is then sent to the spot where it landed.
		skill.interacterEntity.position2D = skill.interacterEntity.transform.GetPosition2D();
		var hero = skill.interacterEntity as HeroEntity;
		if(hero != null){
			hero.GoToPosition(hero.position2D);
		}
		NotifyExecutionCompleted();
	}
}
