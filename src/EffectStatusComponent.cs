/*
 * Base for status effects: resolves the carrier as a CharacterEntity, spawns the effect's visuals
 * and removes shared visuals once no status of the same effect remains on the carrier. In Execute,
 * the self and target prefabs are loaded only when the carrier has no other status of this effect,
 * otherwise reused from one that does. The location prefab is loaded every time, placed at the
 * carrier and set to self-destruct after the duration. Subclasses override Execute and OnDestroy
 * and call base, and OnNoStatusEffect runs when OnDestroy finds no status of the same effect left.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class EffectStatusComponent : StatusComponent
{
	/// <summary>
	/// Set from asset load callbacks, so these may still be null for some frames after Execute
	/// returns.
	/// </summary>
	protected GameObject locationEffectStatusObject;
	protected GameObject targetEffectStatusObject;
	protected GameObject selfEffectStatusObject;

	CharacterEntity _characterEntity;
	
	/// <summary>
	/// Cached after the first successful cast; a non-character carrier logs an error and returns
	/// null on every access.
	/// </summary>
	protected CharacterEntity characterEntity
	{
		get
		{
			if(_characterEntity != null)
				return _characterEntity;

			if(!(status.interacterEntity is CharacterEntity))
			{
				Log.Error("Error: entity {0} is not a CharacterEntity, Executioner: {1}", status.interacterEntity.gameObject.PathName(), status.applier != null ? status.applier.gameObject.PathName() : "NULL");
				return null;
			}
			_characterEntity = status.interacterEntity as CharacterEntity;
			return _characterEntity;
		}
	}

	public virtual void Execute()
	{
		if(this.status.datamodel.effect.asset != null)
		{
			// Statuses of the same effect share one self and target prefab: only the first loads it,
			// later ones reuse the existing object.
			List<EffectStatusComponent> statuses = GetStatusesOfSameType(this.status.datamodel.effectId);
			if(!string.IsNullOrEmpty(this.status.datamodel.effect.asset.selfAssetName))
			{
				if(statuses.Count == 0)
				{
					Singleton<AssetFactory>.instance.LoadAsset(new AssetFactory.AssetFactoryParams
					{
						assetName = this.status.datamodel.effect.asset.selfAssetName,
						bundleId = this.status.datamodel.effect.asset.selfBundleId,
						parent = status.applier != null ? status.applier.entityPrefabBehaviour.particlesContainer.transform : DisposableSingleton<MissionController>.instance.particlesContainer,
						usePrefabTransform = true,
						timeForSelfDestruct = -1,
					}, (PrefabProxy prefabProxy) => { selfEffectStatusObject = prefabProxy.gameObject; });
				}
				else if(statuses.Count > 0)
				{
					// Stays null if none of the other statuses has received its object yet, and no
					// load is started in that case.
					selfEffectStatusObject = statuses.Where(w => w.selfEffectStatusObject != null).Select(s => s.selfEffectStatusObject).FirstOrDefault();
				}
			}
			if(!string.IsNullOrEmpty(this.status.datamodel.effect.asset.targetAssetName))
			{
				if(statuses.Count == 0)
				{
					Singleton<AssetFactory>.instance.LoadAsset(new AssetFactory.AssetFactoryParams
					{
						assetName = this.status.datamodel.effect.asset.targetAssetName,
						bundleId = this.status.datamodel.effect.asset.targetBundleId,
						parent = this.characterEntity.entityPrefabBehaviour.particlesContainer.transform,
						usePrefabTransform = true,
						timeForSelfDestruct = -1,
					}, (PrefabProxy prefabProxy) => { targetEffectStatusObject = prefabProxy.gameObject; });
				}
				else if(statuses.Count > 0)
				{
					// Same reuse as the self object; DeathMarkCountdown waits on this field
					// becoming non-null.
					targetEffectStatusObject = statuses.Where(w => w.targetEffectStatusObject != null).Select(s => s.targetEffectStatusObject).FirstOrDefault();
				}
			}
			if(!string.IsNullOrEmpty(this.status.datamodel.effect.asset.locationAssetName))
			{
				Singleton<AssetFactory>.instance.LoadAsset(new AssetFactory.AssetFactoryParams
				{
					assetName = this.status.datamodel.effect.asset.locationAssetName,
					bundleId = this.status.datamodel.effect.asset.locationBundleId,
					parent = this.status.applier != null ? this.status.applier.transform : DisposableSingleton<MissionController>.instance.particlesContainer,
					usePrefabTransform = true,
					timeForSelfDestruct = this.status.datamodel.duration
				}, (PrefabProxy prefabProxy) => 
				{ 
					locationEffectStatusObject = prefabProxy.gameObject;
					// Placed at the carrier's position at the moment loading completes, not at
					// Execute time.
					locationEffectStatusObject.transform.position = this.status.interacterEntity.transform.position;
				});
			}
			// Runs whenever an asset block exists, whether or not any prefab name is set.
			AddStatusSpecialEffect(this.status.datamodel.effect.asset.statusSpecialEffect);
		}

	}

	/// <summary>
	/// Adds a child object of this component named after the enum value: SLOW gets the slow
	/// behaviour, every other value except NONE the plain one.
	/// </summary>
	private void AddStatusSpecialEffect(StatusSpecialEffect s)
	{
		if(s == StatusSpecialEffect.NONE)
			return;

		var gameObject = NGUITools.AddChild(this.gameObject);
		gameObject.name = s.ToString();

		StatusSpecialEffectBehaviour ss = null;

		if(s == StatusSpecialEffect.SLOW)
			ss = gameObject.AddComponent<SlowStatusSpecialEffectBehaviour>();
		else
			ss = gameObject.AddComponent<StatusSpecialEffectBehaviour>();

		ss.effectType = this.status.datamodel.effect.effectType;
		ss.characterEntity = characterEntity;
		ss.statusSpecialEffect = s;
	}

	protected List<EffectStatusComponent> GetStatusesOfSameType(string effectId)
	{
		var statusList = new List<EffectStatusComponent>();

		// this condition is necessary, because status actived the first time is not added yet into characterEntity.statusList
		if(characterEntity.statusList == null || characterEntity.statusList.Count == 0)
		{
			return statusList;
		}

		// Matches on effectId; Execute and OnDestroy both pass datamodel.effectId.
		statusList = characterEntity.statusList.Where(w => w.datamodel.effectId.Equals(effectId)).Select(s => s.effect).ToList();

		return statusList;
	}
	/// <summary>
	/// Filters the carrier's statuses by the runtime type of their effect; the argument's value is
	/// not read and only fixes T.
	/// </summary>
	protected List<T> GetStatusesOfSameType<T>(T type) where T : class
	{
		List<T> statusList = new List<T>();

		if(characterEntity.statusList == null || characterEntity.statusList.Count == 0)
		{
			return statusList;
		}

		foreach(Status status in characterEntity.statusList)
		{
			T component = status.effect as T;
			if(component != null)
			{
				statusList.Add(component);
			}
		}

		return statusList;
	}

	protected virtual void OnDestroy()
	{
		// E.g. two statuses of one effect: destroying the first while the second is still listed
		// gives a count of 1, so the shared visuals stay.
		if(GetStatusesOfSameType(this.status.datamodel.effectId).Count == 0)
		{
			OnNoStatusEffect();
		}
	}

	/// <summary>
	/// Only the self and target objects are destroyed here; the location object relies on its
	/// self-destruct time.
	/// </summary>
	protected virtual void OnNoStatusEffect()
	{
		// Destroy related asset
		if(this.targetEffectStatusObject != null)
		{
			GameObject.Destroy(this.targetEffectStatusObject);
		}
		if(this.selfEffectStatusObject != null)
		{
			GameObject.Destroy(this.selfEffectStatusObject);
		}
	}
}
