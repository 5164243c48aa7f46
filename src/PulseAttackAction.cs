/*
 * Fires a pulse by activating the executioner's pulse asset, spawning the optional shot-flash and
 * hit effects, and then applying the execution immediately, with no projectile travel. Effect
 * loading is awaited on this component's own coroutines, so Execute runs only after the effects
 * have loaded. Without a pulse asset it logs an error and stops, and Execute is not called.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Plugins.Core;
using Holoville.HOTween.Plugins;


//"Do pulse"
public class PulseAttackAction : RangeAttackAction  {
	
	protected override IEnumerator OnFireCoroutine(InteractTarget target, InteractExecution interactExecution){

		// Checked first, so a missing asset stops the attack before any effect loads, and the
		// interaction never executes.
		if(executioner.characterParticles.pulseAsset == null){
			Log.Error("Unable to start pulse attack type if there is no pulse asset set to this entity [{0}]"
			          , executioner.name);
			yield break;
		}




		AssetFactory factory = Singleton<AssetFactory>.instance;




		// Activated here and left active; this method never turns it off.
		executioner.characterParticles.pulseAsset.SetActive(true);

		
		//If there is a flash, then show that one
		if(executioner.characterParticles.bulletShotFlash != null){
			// Parented to the executioner with timeForSelfDestruct -1, then placed 100 units along
			// negative Z from the pulse asset.
			AssetFactory.AssetFactoryParams a = new AssetFactory.AssetFactoryParams{
				prefabGameObject = executioner.characterParticles.bulletShotFlash,
				activeState = AssetFactory.AssetFactoryParams.ActiveState.Innactive,
				parent =  executioner.transform,
				timeForSelfDestruct = -1f
			};
			AsyncResult<PrefabProxy> flashParticleAsyncResult = factory.LoadAsset(a);
			yield return StartCoroutine(flashParticleAsyncResult.WaitForCompletition());
			
			GameObject flashParticle = flashParticleAsyncResult.value.gameObject;

			flashParticle.transform.position = executioner.characterParticles.pulseAsset.transform.position - Vector3.forward*100f;
			flashParticleAsyncResult.value.Prefab.SetActive(true);
		}

		//If there is a particle, show it here..
		if(executioner.characterParticles.bulletHitFlash != null){
			AssetFactory.AssetFactoryParams a = new AssetFactory.AssetFactoryParams{
				prefabGameObject = executioner.characterParticles.bulletHitFlash,
				activeState = AssetFactory.AssetFactoryParams.ActiveState.Innactive,
				parent = DisposableSingleton<MissionController>.instance.particlesContainer,
			};
			AsyncResult<PrefabProxy> hitParticleAsyncResult = factory.LoadAsset(a);
			yield return StartCoroutine(hitParticleAsyncResult.WaitForCompletition());
			
			GameObject hitParticle = hitParticleAsyncResult.value.gameObject;

			// If the target can still be interacted with, the hit effect goes to its current
			// center; otherwise it uses the stored initTargetPosition, both 100 units along
			// negative Z. This check only places the effect, and Execute below runs either way.
			if(CanInteract(target)){
				hitParticle.transform.position = target.GetCenterPosition() - Vector3.forward * 100f;
			}else{
				hitParticle.transform.position = initTargetPosition - Vector3.forward * 100f;
			}

			hitParticleAsyncResult.value.Prefab.SetActive(true);
		}
		
		//Now execute the interaction
		interactExecution.Execute(target, executioner);

		yield return null;
	}
}
