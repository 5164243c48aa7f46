/*
 * Picks an effect prefab from StatusFactory for a status special effect and spawns it as a child
 * of this object when Unity calls Start. The prefab depends on the status kind, on the enemy's
 * size when the character is an EnemyEntity, and, for aura kinds, on whether effectType is
 * APPLY_STATUS_IN_RANGE_STATUS (emitter) or anything else (receiver). characterEntity,
 * statusSpecialEffect and effectType must be set before Start runs, since the prefab is resolved
 * only then.
 */
using UnityEngine;

public class StatusSpecialEffectBehaviour : MonoBehaviour
{
	public CharacterEntity characterEntity { get { return _characterEntity; } set { _characterEntity = value; } }
	/// <summary>
	/// Null when the character is unset or not an EnemyEntity; that null is what sends such
	/// characters to the small variants below.
	/// </summary>
	public EnemyEntity enemyEntity { get { return characterEntity as EnemyEntity; } }
	public StatusSpecialEffect statusSpecialEffect { get { return _statusSpecialEffect; } set { _statusSpecialEffect = value; } }
	public EffectType effectType { get { return _effectType; } set { _effectType = value; } }

    private CharacterEntity _characterEntity;
    private EnemyEntity _enemyEntity;
    private StatusSpecialEffect _statusSpecialEffect;
    private EffectType _effectType;

    /// <summary>
    /// Returns null for any status kind not handled here, and for an enemy whose size is not SMALL,
    /// MEDIUM or LARGE, because each switch then falls through to the final return.
    /// </summary>
    GameObject specialEffectPrefab
    {
		get
		{
			// For example, AURA_ARMOR on a MEDIUM enemy with an effectType other than
			// APPLY_STATUS_IN_RANGE_STATUS yields the medium receiver prefab.
			if (statusSpecialEffect == StatusSpecialEffect.AURA_ARMOR)
			{
				// Characters that are not enemies get the small variant.
				if (enemyEntity == null)
					return effectType == EffectType.APPLY_STATUS_IN_RANGE_STATUS ? DisposableSingleton<StatusFactory>.instance.auraArmorSmallEmitterSpecialEffectPrefab : DisposableSingleton<StatusFactory>.instance.auraArmorSmallReceiverSpecialEffectPrefab;

				switch (enemyEntity.enemyDM.size)
				{
					case Size.SMALL:
						return effectType == EffectType.APPLY_STATUS_IN_RANGE_STATUS ? DisposableSingleton<StatusFactory>.instance.auraArmorSmallEmitterSpecialEffectPrefab : DisposableSingleton<StatusFactory>.instance.auraArmorSmallReceiverSpecialEffectPrefab;
					case Size.MEDIUM :
						return effectType == EffectType.APPLY_STATUS_IN_RANGE_STATUS ? DisposableSingleton<StatusFactory>.instance.auraArmorMediumEmitterSpecialEffectPrefab : DisposableSingleton<StatusFactory>.instance.auraArmorMediumReceiverSpecialEffectPrefab;
					case Size.LARGE :
						return effectType == EffectType.APPLY_STATUS_IN_RANGE_STATUS ? DisposableSingleton<StatusFactory>.instance.auraArmorLargeEmitterSpecialEffectPrefab : DisposableSingleton<StatusFactory>.instance.auraArmorLargeReceiverSpecialEffectPrefab;
				}
			}
			else if (statusSpecialEffect == StatusSpecialEffect.AURA_DAMAGE)
			{
				if (enemyEntity == null)
					return effectType == EffectType.APPLY_STATUS_IN_RANGE_STATUS ? DisposableSingleton<StatusFactory>.instance.auraDamageSmallEmitterSpecialEffectPrefab : DisposableSingleton<StatusFactory>.instance.auraDamageSmallReceiverSpecialEffectPrefab;

				switch (enemyEntity.enemyDM.size)
				{
					case Size.SMALL:
						return effectType == EffectType.APPLY_STATUS_IN_RANGE_STATUS ? DisposableSingleton<StatusFactory>.instance.auraDamageSmallEmitterSpecialEffectPrefab : DisposableSingleton<StatusFactory>.instance.auraDamageSmallReceiverSpecialEffectPrefab;
					case Size.MEDIUM :
						return effectType == EffectType.APPLY_STATUS_IN_RANGE_STATUS ? DisposableSingleton<StatusFactory>.instance.auraDamageMediumEmitterSpecialEffectPrefab : DisposableSingleton<StatusFactory>.instance.auraDamageMediumReceiverSpecialEffectPrefab;
					case Size.LARGE :
						return effectType == EffectType.APPLY_STATUS_IN_RANGE_STATUS ? DisposableSingleton<StatusFactory>.instance.auraDamageLargeEmitterSpecialEffectPrefab : DisposableSingleton<StatusFactory>.instance.auraDamageLargeReceiverSpecialEffectPrefab;
				}
			}
			else if (statusSpecialEffect == StatusSpecialEffect.AURA_SPEED)
			{
				if (enemyEntity == null)
					return effectType == EffectType.APPLY_STATUS_IN_RANGE_STATUS ? DisposableSingleton<StatusFactory>.instance.auraSpeedSmallEmitterSpecialEffectPrefab : DisposableSingleton<StatusFactory>.instance.auraSpeedSmallReceiverSpecialEffectPrefab;
				switch (enemyEntity.enemyDM.size)
				{
					case Size.SMALL:
						return effectType == EffectType.APPLY_STATUS_IN_RANGE_STATUS ? DisposableSingleton<StatusFactory>.instance.auraSpeedSmallEmitterSpecialEffectPrefab : DisposableSingleton<StatusFactory>.instance.auraSpeedSmallReceiverSpecialEffectPrefab;
					case Size.MEDIUM :
						return effectType == EffectType.APPLY_STATUS_IN_RANGE_STATUS ? DisposableSingleton<StatusFactory>.instance.auraSpeedMediumEmitterSpecialEffectPrefab : DisposableSingleton<StatusFactory>.instance.auraSpeedMediumReceiverSpecialEffectPrefab;
					case Size.LARGE :
						return effectType == EffectType.APPLY_STATUS_IN_RANGE_STATUS ? DisposableSingleton<StatusFactory>.instance.auraSpeedLargeEmitterSpecialEffectPrefab : DisposableSingleton<StatusFactory>.instance.auraSpeedLargeReceiverSpecialEffectPrefab;
				}
			}
			else if (statusSpecialEffect == StatusSpecialEffect.BOUNTY)
				return DisposableSingleton<StatusFactory>.instance.bountySpecialEffectPrefab;
			else if (statusSpecialEffect == StatusSpecialEffect.DOT)
			{
				// DOT and DOT2 choose only by size, with no emitter or receiver split.
				if (enemyEntity == null)
					return DisposableSingleton<StatusFactory>.instance.dotSmallSpecialEffectPrefab;

				switch (enemyEntity.enemyDM.size)
				{
					case Size.SMALL:
						return DisposableSingleton<StatusFactory>.instance.dotSmallSpecialEffectPrefab;
					case Size.MEDIUM :
						return DisposableSingleton<StatusFactory>.instance.dotMediumSpecialEffectPrefab;
					case Size.LARGE :
						return DisposableSingleton<StatusFactory>.instance.dotLargeSpecialEffectPrefab;
				}
			}
			else if (statusSpecialEffect == StatusSpecialEffect.DOT2)
			{
				if (enemyEntity == null)
					return DisposableSingleton<StatusFactory>.instance.dot2SmallSpecialEffectPrefab;

				switch (enemyEntity.enemyDM.size)
				{
					case Size.SMALL:
						return DisposableSingleton<StatusFactory>.instance.dot2SmallSpecialEffectPrefab;
					case Size.MEDIUM :
						return DisposableSingleton<StatusFactory>.instance.dot2MediumSpecialEffectPrefab;
					case Size.LARGE :
						return DisposableSingleton<StatusFactory>.instance.dot2LargeSpecialEffectPrefab;
				}
			}
			// Reached for unhandled kinds or unmatched sizes.
			return null;
		}
    }

	private void Start()
	{
		Init();
	}

	/// <summary>
	/// Overrides that call the base keep the prefab spawn.
	/// </summary>
	protected virtual void Init()
	{
		InstantiatePrefab();
	}

	private void InstantiatePrefab()
	{
		AssetFactory.AssetFactoryParams specialEffectCharacterAssetParams = new AssetFactory.AssetFactoryParams();
		// Read at this moment, so the properties set before Start decide the prefab, which may be
		// null.
		specialEffectCharacterAssetParams.prefabGameObject = specialEffectPrefab;
		// Parented to this transform so the effect moves with this object.
		specialEffectCharacterAssetParams.parent = transform;
		specialEffectCharacterAssetParams.timeForSelfDestruct = -1;
		// Loading and instantiation are left to AssetFactory.
		Singleton<AssetFactory>.instance.LoadAsset(specialEffectCharacterAssetParams);
	}
	
}
