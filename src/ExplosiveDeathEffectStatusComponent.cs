/*
 * Makes the carrier explode when it dies, damaging characters within a circle around it. Execute
 * only subscribes to the carrier's onDeath, without calling base, so no visuals load until death.
 * On death it spawns the self prefab, takes the entities within the first amount's radius, filters
 * them by the status's team scope relative to the carrier, skips the applier and damages each
 * character with the effect's penetration flags. OnDestroy unsubscribes the handler.
 */
using UnityEngine;

public class ExplosiveDeathEffectStatusComponent : EffectStatusComponent
{
	public float radius
	{
		get
		{
			return this.status.datamodel.effect.amountList[0].value;
		}
	}

	public AmountDM damageAmount
	{
		get
		{
			return this.status.datamodel.effect.amountList[1];
		}
	}

	public float damage
	{
		get
		{
			// ABSOLUTE and QUANTITY use the raw value; other types scale by the applier's
			// attackDamage, e.g. 1.5 with attackDamage 40 gives 60.
			if(this.damageAmount.amountType == AmountType.ABSOLUTE || this.damageAmount.amountType == AmountType.QUANTITY)
			{
				return this.damageAmount.value;
			}
			return this.damageAmount.value * this.status.applier.attackDamage;
		}
	}

	public override void Execute()
	{
		this.status.interacterEntity.onDeath += HandleonDeath;
	}

	void HandleonDeath(InteracterEntity entity)
	{
		CreateSelfPrefab();
		var entities = AreaUtils.GetEntitiesInCircle(entity.position2D, radius);
		foreach(var e in entities)
		{
			var scope = SkillScopeTeam.DEFAULT;
			
			scope = this.status.datamodel.skillScopeTeam;

			var team = this.status.interacterEntity.team;

			// DEFAULT and SELF_TEAM hit only the carrier's team, OPPOSITE_TEAM only other teams,
			// and any other scope applies no team filter.
			if((scope == SkillScopeTeam.DEFAULT || scope == SkillScopeTeam.SELF_TEAM) && team != e.team)
				continue;

			if(scope == SkillScopeTeam.OPPOSITE_TEAM && team == e.team)
				continue;

			if(e == status.applier)
				continue;

			if(e is CharacterEntity)
			{
				var enemy = e as CharacterEntity;
				enemy.ApplyDamageFromInteracterEntity(new AttackParams
				{
					damage = damage,
					executioner = this.status.applier,
					interacterDM = this.status.applierDM,
					ignoreArmor = this.status.datamodel.effect.armorPenetration,
					ignoreShield = this.status.datamodel.effect.shieldPenetration,
					undodgeable = this.status.datamodel.effect.undodgeable
				});
			}
		}
	}

	void CreateSelfPrefab()
	{
		var asset = this.status.datamodel.effect.asset;
		if(asset != null && !string.IsNullOrEmpty(asset.selfAssetName))
		{
			Singleton<AssetFactory>.instance.LoadAsset(new AssetFactory.AssetFactoryParams
			{
				assetName = asset.selfAssetName,
				bundleId = asset.selfBundleId,
				parent = this.characterEntity.entityPrefabBehaviour.particlesContainer.transform,
				usePrefabTransform = true,
			});
		}
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		this.status.interacterEntity.onDeath -= HandleonDeath;
	}

	/// <summary>
	/// Editor gizmo showing the explosion radius around this object.
	/// </summary>
	void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere(transform.position, radius);
	}
}
