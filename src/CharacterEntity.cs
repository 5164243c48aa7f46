/*
 * Abstract base for combat characters that tracks hit points, shield, armor and which characters
 * are attacking it. Incoming hits go through ApplyDamageFromInteracterEntity, which applies armor,
 * then through ApplyDamage, which uses up shield, scales by damageReceivedFactor and, when the hit
 * is lethal, calls RegisterDeath and then Die. Die calls Remove to flag the character dead, drop
 * its target and unregister it from EntityFactory, then plays the death effects before destroying
 * the object. The targetCharacter setter keeps each target's attackerCharacters list in step, and
 * InitCoroutine must finish before combat because it fills currentHp and the shield. LateUpdate
 * samples the position every frame to derive the velocity that the position estimates use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PigeonCoopToolkit.Navmesh2D;

public abstract class CharacterEntity : InteracterEntity
{
    /// <summary>
    /// Lower movement speed bound exposed to subclasses; this class never reads it.
    /// </summary>
    public const float minMovementSpeedValue = 0.5f;
    /// <summary>
    /// Passed as the fourth PlayAnimation argument by every PlayAnimation call in this class.
    /// </summary>
    public const float maxMovementSpeedValue = float.MaxValue;
    
    public delegate void EscapeHandler(EnemyEntity entity);
    /// <summary>
    /// Raised by Escape with this character cast to EnemyEntity, so listeners receive null when the
    /// character is not an EnemyEntity.
    /// </summary>
    public event EscapeHandler onEscape;
    /// <summary>
    /// Raised when hit points change, and also when maxHpFactor or maxHpPlusQuantity is assigned.
    /// </summary>
    public event System.Action<CharacterEntity> onHpModified;

    public abstract int maxHp { get; }
    /// <summary>
    /// Set only by Remove; blocks further damage, auto-heal, targeting by others and a second Die.
    /// </summary>
    public bool deadFlag;
    public bool isInvincible { get; set; }
    public bool isUntargetable { get; set; }
    public bool isFrozen { get; set; }
    public float currentHp;
    /// <summary>
    /// Float divided by int gives a fraction, e.g. 30 of 120 hp gives 0.25.
    /// </summary>
    public float currentHpNormalized { get { return currentHp / maxHp; } }
    private Vector3 velocity = Vector3.zero;
    private Vector3 lastPosition = Vector3.zero;
    /// <summary>
    /// Fliers get priority 10 and everything else 0, unless a subclass overrides this.
    /// </summary>
    public virtual float targetingPriority { get { return (isFlier) ? 10 : (0); } }
    public override float totalHeight { get { return (2 * entityRadius + distanceFromGround); } }
    
    private bool _isAbleToTarget = true;
    public bool isAbleToTarget
    {
        get { return _isAbleToTarget; }
        set { _isAbleToTarget = value; }
    }

    public abstract float movementSpeed { get; }

    /// <summary>
    /// Characters whose targetCharacter is this one; the targetCharacter setter fills and empties
    /// it through AddAttacker and RemoveAttacker.
    /// </summary>
    public List<CharacterEntity> attackerCharacters = new List<CharacterEntity>();

    public override CharacterEntity targetCharacter
    {
        get
        {
            return _targetCharacter;
        }
        set
        {
            // Reassigning the same target returns early, so hasPendingFirstHit is not reset.
            if(_targetCharacter == value)
            {
                return;
            }

            if(_targetCharacter != null)
            {
                // If the old target does not list this character as an attacker, the change is
                // abandoned and the old target is kept.
                if(!_targetCharacter.RemoveAttacker(this))
                {
                    Log.Error("CharacterEntity: could not remove previous target character when updating it");
                    return;
                }
            }
            
            if(value != null)
            {
                if(!value.AddAttacker(this))
                {
                    // The old target has already been released at this point, so a failed add
                    // leaves this character with no target.
                    _targetCharacter = null;
                    Log.Error("CharacterEntity: could not add character character as attacker");
                    return;
                }
            }
            
            // set attacked character as current target
            _targetCharacter = value;
            // Makes the next GetAttackDamage return a full attackDamage hit instead of time-based
            // damage.
            hasPendingFirstHit = true;
        }
    }
    
    //Damage Per Second
    public float dps { get { return attackDamage * attackSpeed; } }
    
    public abstract float hpRegenerationRate { get; }
    public abstract float armor { get; }
    public abstract int shield { get; }
    public abstract float dodge { get; }
    public float distanceFromGround { get { return assetController.distanceFromGround; } }

    /// <summary>
    /// Forwards the factor, as read back from the base property, to the 3D walk animation speed so
    /// the steps match the movement speed.
    /// </summary>
    public override float movementSpeedFactor
    {
        set
        {
            base.movementSpeedFactor = value;
            if (assetController is Character3DAssetController)
            {
                Character3DAssetController controller3D = assetController as Character3DAssetController;
                controller3D.walkingAnimationTimeScale = base.movementSpeedFactor;
                controller3D.RefreshAnimatorSpeed();
            }
        }
    }

    /// <summary>
    /// Multiplier applied after armor and shield, e.g. 0.5 halves whatever damage gets past the
    /// shield.
    /// </summary>
    public float damageReceivedFactor = 1.0f;
    
    /// <summary>
    /// Setting this value, or maxHpPlusQuantity, only stores it and fires onHpModified; this class
    /// never reads either value when it works out hit points.
    /// </summary>
    public float maxHpFactor
    {
        get
        {
            return _maxHpFactor;
        }
        set
        {
            _maxHpFactor = value;
            
            if(onHpModified != null)
            {
                onHpModified(this);
            }
        }
    }

    public float maxHpPlusQuantity
    {
        get
        {
            return _maxHpPlusQuantity;
        }
        set
        {
            _maxHpPlusQuantity = value;
            
            if(onHpModified != null)
            {
                onHpModified(this);
            }
        }
    }
    private float _maxHpFactor = 1f;
    
    private float _maxHpPlusQuantity;
    
    /// <summary>
    /// Filled from shield in InitCoroutine and used up by ApplyDamage before hit points are
    /// touched.
    /// </summary>
    protected float _currentShield;
	/// <summary>
	/// Updated on every ApplyDamage call, even when the hit is absorbed, which delays auto-heal by
	/// disengageTime.
	/// </summary>
	protected float lastTimeDamageReceived;
    protected bool hasPendingFirstHit;
    /// <summary>
    /// Time of the last GetAttackDamage call, used to turn the elapsed time into damage.
    /// </summary>
    protected float lasHitTime;
    
    protected CharacterEntity()
    {}

    /// <summary>
    /// Reports the miss only when the notifier service exists.
    /// </summary>
    public virtual void ManageEvadedAttack(InteracterEntity entity)
    {
        Log.Debug("{0} evaded attack from {1}", name, entity);
        if (DisposableSingleton<AttackEventNotifierService>.instance != null)
        {
            DisposableSingleton<AttackEventNotifierService>.instance.NotifyEvent(entity, this, AttackEventNotifierService.EventType.Miss);
        }
    }

    public virtual float disengageTime { get { return 0.0f; } }

    /// <summary>
    /// The result is clamped to [0, maxHp] and the event fires only when hp actually changed. For
    /// example, 90 hp with a max of 100 healed by 20 ends at 100, while the notifier still reports
    /// 20.
    /// </summary>
    public void ApplyHeal(float healAmount, bool isAutoHeal = false)
	{
        float prevHp = currentHp;
		currentHp += healAmount;
		currentHp = Mathf.Clamp(currentHp, 0, maxHp);
        if (onHpModified != null && currentHp != prevHp)
		{
			onHpModified(this);
		}
        if (!isAutoHeal && DebugController.areMiniGameDamageNotifiersActive)
        {
            DisposableSingleton<HpChangeNotifierService>.instance.NotifyHeal(null, this, healAmount);
        }
    }

    public override float GetAttackDamage()
    {
        // After the first hit, damage is the elapsed time multiplied by dps. For example,
        // attackDamage 10 and attackSpeed 2 give dps 20, so a hit 0.5 s after the previous one
        // deals 10.
        float damage = (hasPendingFirstHit) ? attackDamage : (Singleton<MiniGameRealTime>.instance.time - lasHitTime) * dps;
        hasPendingFirstHit = false;
        lasHitTime = Singleton<MiniGameRealTime>.instance.time;
        return damage;
    }

    /// <summary>
    /// Armor is treated as a fraction of damage removed, e.g. 0.25 armor turns 40 damage into 30,
    /// unless attackParams.ignoreArmor is set.
    /// </summary>
    public virtual void ApplyDamageFromInteracterEntity(AttackParams attackParams)
    {
        if (deadFlag) 
        {
            return;
        }
        if (isInvincible)
        {
            return;
        }
        float damage = attackParams.damage;
        if (attackParams.ignoreArmor == false)
        {
            damage = damage * (1f - armor);
        }
        ApplyDamage(damage, attackParams);
    }

    /// <summary>
    /// Attacks that skip their animation follow the base rule; all others only need the character
    /// not to be busy.
    /// </summary>
    public override bool canAttack
    {
        get
        {
            if (currentAttackAction.skipAnimation)
            {
                return base.canAttack;
            }
            return !isBusy;
        }
    }

    /// <summary>
    /// Debug purpose only
    /// </summary>
    /// <param name="damage"></param>
    public void ApplyDamageDebug(float damage)
    {
        Log.Warning("APPLY DAMAGE WITHOUT ATTACKER!, ONLY USE THIS METHOD FOR DEBUG PURPOSES!");
        ApplyDamage(damage);
    }

    /// <returns>Damage applied</returns>
    private float ApplyDamage(float dmg, AttackParams attackParams = null)
    {
		lastTimeDamageReceived = Singleton<MiniGameRealTime>.instance.time;

        // A character playing its skill animation takes no damage at all.
        if (assetController.currentAnimationId == BaseAssetController.AnimationId.skill)
		{
            return 0f;
		}
        // The shield is only consulted when attackParams is given, so ApplyDamageDebug always hits
        // hp directly.
        if (attackParams != null)
        {
            if (!attackParams.ignoreShield)
            {
                // For example, with a shield of 30, a 50 hit leaves 20 damage and an empty shield,
                // while a 20 hit leaves 10 shield and deals nothing.
                dmg = dmg - _currentShield;
                if (dmg > 0f)
                {
                    _currentShield = 0f;
                } else {
                    _currentShield = -dmg;
                    return 0f;
                }
            }
        }

        dmg *= damageReceivedFactor;
        if (attackParams != null && DebugController.areMiniGameDamageNotifiersActive)
        {
            DisposableSingleton<HpChangeNotifierService>.instance.NotifyDamage(attackParams.executioner, this, dmg, attackParams.isCritical);
        }
        if (attackParams != null && attackParams.isCritical)
        {
            DisposableSingleton<AttackEventNotifierService>.instance.NotifyEvent(attackParams.executioner, this, AttackEventNotifierService.EventType.Critic);
        }
        // Damage is capped at the remaining hp so the returned value and the hp loss agree;
        // RegisterDeath runs before Die so subclasses see the killer while the character is still
        // being removed.
        if (dmg >= currentHp)
        {
            dmg = currentHp;
            currentHp = 0f;
            RegisterDeath(attackParams);
            Die();
        } else {
            currentHp -= dmg;
        }
        if (onHpModified != null)
        {
            onHpModified(this);
        }
        return dmg;
    }

    /// <summary>
    /// Skips armor, shield and invincibility and goes straight to death handling.
    /// </summary>
    public void InstaKill(AttackParams attackParams)
    {
        currentHp = 0;
        RegisterDeath(attackParams);
        Die();
        if (onHpModified != null)
        {
            onHpModified(this);
        }
    }

    /// <summary>
    /// Hook for subclasses to record the kill; it does nothing here.
    /// </summary>
    protected virtual void RegisterDeath(AttackParams attackParams)
    {
    }

    /// <summary>
    /// Raises the ground position by the radius plus the distance from the ground, giving the
    /// visual middle of the body.
    /// </summary>
    public override Vector2 centerPosition2D { get { return position2D + Vector2.up * (entityRadius + distanceFromGround); } }
    
    public override IEnumerator FaceTowardsCoroutine(InteractTarget target, float deltaTime)
    {
        yield return StartCoroutine(assetController.FaceTowardsCoroutine(target.GetPosition2D(), position2D));
    }

    /// <summary>
    /// Hit points and shield are only valid after the base init has finished.
    /// </summary>
    protected override IEnumerator InitCoroutine()
    {
        yield return StartCoroutine(base.InitCoroutine());
        currentHp = maxHp;
        _currentShield = shield;
        FaceTowards(Vector2.zero);
        PlayAnimation(BaseAssetController.AnimationId.idle, null, null, maxMovementSpeedValue, false);
    }

    /// <summary>
    /// Marks the character dead before clearing targetCharacter, so the setter releases this
    /// character from its target's attacker list while it already counts as dead.
    /// </summary>
    protected virtual void Remove()
    {
        mainCollider.enabled = false;
        currentHp = 0;
        _currentShield = 0;
        deadFlag = true;
        if(characterDisplay != null)
        {
            Object.Destroy(characterDisplay.gameObject);
        }
        targetCharacter = null;
        if (DisposableSingleton<EntityFactory>.instance != null) {
            DisposableSingleton<EntityFactory>.instance.RemoveEntity(this);
        }
    }

    public virtual void Escape()
    {
        // Remove runs first so listeners and the factory see the character as gone before the
        // object is destroyed.
        Remove();
        if (onEscape != null)
        {
            onEscape(this as EnemyEntity);
        }
        Object.Destroy(gameObject);
    }

    public virtual void Die(bool playDeathAnimation = true)
    {
        // Guards against a second death, e.g. when InstaKill runs after a lethal hit.
        if(deadFlag)
        {
            Log.Error("Trying to die twice ... {0}", name);
            return;
        }

        Remove();
        
        FireEventOnDeath();
        
        PlayDeathParticle();
        
        // With the animation, destruction waits for the animation callback; without it, the object
        // is destroyed immediately.
        if(playDeathAnimation)
        {
            PlayDeadAnimation();
        }
        else
        {
            FinishDeadState();
            Destroy(gameObject);
        }
    }

    protected override void ModifyValuesByRelicModifierType (RelicModifierType type, float additiveValue, float factorValue)
    {
        base.ModifyValuesByRelicModifierType (type, additiveValue, factorValue);

        switch (type)
        {
        // Each assignment below fires onHpModified, so an HP modifier raises the event twice.
        case (RelicModifierType.HP):

                maxHpPlusQuantity += additiveValue;
                maxHpFactor += factorValue;
            break;
        }
    }
    
    protected void PlayDeathParticle()
    {
        if(characterParticles == null)
        {
            Log.Warning(gameObject.name + ": missing death particles");
            return;
        }

        if(characterParticles.deathParticle == null)
        {
            return;
        }

		// The particle loads asynchronously; a CharacterDeathParticleOptions component on the
		// prefab decides its own placement, otherwise the particle goes under the mission's
		// particle container at cachedPosition.
		Singleton<AssetFactory>.instance.LoadAsset(new AssetFactory.AssetFactoryParams()
		{
			prefabGameObject = characterParticles.deathParticle
		}, prefabProxyResult =>
		{
			var particleEffectConfig = prefabProxyResult.Prefab.GetComponent<CharacterDeathParticleOptions>();
			if(particleEffectConfig != null)
			{
				particleEffectConfig.ExecuteConfig(prefabProxyResult.Prefab);
			}
			else
			{
				//default config
				prefabProxyResult.Prefab.transform.parent = DisposableSingleton<MissionController>.instance.particlesContainer;
				prefabProxyResult.Prefab.transform.position = cachedPosition;
			}
		});
    }
    
    /// <summary>
    /// FinishDeadState and the destruction only run once the death animation calls back.
    /// </summary>
    protected virtual void PlayDeadAnimation()
    {
        PlayAnimation(BaseAssetController.AnimationId.death, (didAnimationFinish)=>
        {
            FinishDeadState();
            Destroy(gameObject);
        }, null, maxMovementSpeedValue, false);
    }
    
    protected virtual void FinishDeadState()
    {}
    
    protected bool HasTargetCharacter()
    {
        if(targetCharacter == null || targetCharacter.deadFlag)
        {
            return false;
        }
        return true;
    }

    public bool IsCharacterAnAttacker(CharacterEntity character)
    {
        // Matches by equality, so it reports whether the character appears at least once.
        return attackerCharacters.Find(c => c == character) != null;
    }
    
    /// <summary>
    /// Removes one entry; the targetCharacter setter treats a false return as a reason to keep the
    /// old target.
    /// </summary>
    protected bool RemoveAttacker(CharacterEntity character)
    {
        if(!attackerCharacters.Contains(character))
        {
            return false;
        }
        
        attackerCharacters.Remove(character);
        return true;
    }

    /// <summary>
    /// Rejects self, null and dead characters; otherwise it adds one entry per call.
    /// </summary>
    protected bool AddAttacker(CharacterEntity character)
    {
        if(character == this)
        {
            Log.Error("Character.AddAttacker...a character cannot add itself as attacker");
            return false;
        }

        if(character == null || character.deadFlag)
        {
            Log.Warning("dead ");
            return false;
        }

        attackerCharacters.Add(character);
        return true;
    }
    
    /// <summary>
    /// Only takes a target when none is set, so it never replaces an existing target.
    /// </summary>
    protected bool SetAsTargetCharacter(CharacterEntity character)
    {
        if(character == null || character.deadFlag)
        {
            return false;
        }

        if(targetCharacter != null)
        {
            return false;
        }
        
        targetCharacter = character;
        return true;
    }

    private void LateUpdate()
    {
        UpdateVelocity();
    }
    
    protected void UpdateVelocity()
    {
        // Speed is the displacement since the last frame divided by the frame time, e.g. 2 units
        // in 0.1 s gives 20 units per second.
        velocity = (transform.position - lastPosition) / Singleton<MiniGameRealTime>.instance.deltaTime;
        lastPosition = transform.position;
    }

    public Vector3 movementDirection
    {
        get
        {
            return velocity.normalized;
        }
    }
    
    /// <summary>
    /// Moves at most speed × deltaTime × factor per call. For example, speed 5, deltaTime 0.02 and
    /// factor 1 give a 0.1 step, so a destination within 0.1 is snapped to and the character idles;
    /// otherwise it runs one step toward it.
    /// </summary>
    public void UpdateWalkStraightToPosition(Vector2 destinationPos)
    {
        if (destinationPos == position2D)
        {
            PlayAnimation(BaseAssetController.AnimationId.idle, null, null, maxMovementSpeedValue, false);
            return;
        }

        Vector2 vectorToTarget = destinationPos-position2D;
        
        float maxDistanceCanBeWalked = movementSpeed * Singleton<MiniGameRealTime>.instance.deltaTime * movementSpeedFactor;
        
        // Comparing squared lengths avoids a square root.
        if (vectorToTarget.sqrMagnitude <= (maxDistanceCanBeWalked*maxDistanceCanBeWalked))
        {
            position2D = destinationPos;
            PlayAnimation(BaseAssetController.AnimationId.idle, null, null, maxMovementSpeedValue, false);
        } else {
            FaceTowards(destinationPos);
            PlayAnimation(BaseAssetController.AnimationId.run, null, null, maxMovementSpeedValue, false);
            position2D += vectorToTarget.normalized*maxDistanceCanBeWalked;
        }
    }

    /// <summary>
    /// Regeneration waits disengageTime after the last damage. The rate is a fraction of max hp per
    /// second, e.g. rate 0.02, maxHp 500 and deltaTime 0.1 heal 1 hp.
    /// </summary>
    protected virtual void UpdateAutoHeal()
    {
        if (deadFlag) 
        {
            return;
        }

        if (currentHp >= maxHp) {
            return;
        }

        if (Singleton<MiniGameRealTime>.instance.time < lastTimeDamageReceived + disengageTime) 
        {
            return;
        }

        float healAmount = hpRegenerationRate * maxHp * Singleton<MiniGameRealTime>.instance.deltaTime;
        ApplyHeal(healAmount, true);
    }

	public override bool IsAvailableToInteract()
	{
		if (deadFlag)
		{
			return false;
		}
		return true;
	}

    /// <summary>
    /// Extrapolates linearly from the last frame's velocity.
    /// </summary>
    public Vector3 GetEstimatedPosition3D(float deltaTime)
    {
        return VectorUtils.GetEntityPosition3D(position2D) + deltaTime * velocity;
    }

    public Vector3 GetEstimatedCenterPosition3D(float deltaTime)
    {
        return GetCenterPosition3D() + deltaTime * velocity;
    }

    /// <summary>
    /// Returns false when there is no navmesh or when the current position already has a closest
    /// node. Otherwise it tries offsets of 2 units up, down, right and left in that order, moves to
    /// the first one that has a node and returns true.
    /// </summary>
    public bool CorrectPosition()
    {
        NavMesh2DBehaviour mesh = NavMesh2D.GetNavMeshObject();
        if (mesh == null) {
            return false;
        }
        NavMesh2DNode c = mesh.ClosestNodeTo(position2D);
        if (c != null) {
            return false;
        }
        Vector2 newPos = position2D + 2.0f * Vector2.up;
        c = mesh.ClosestNodeTo(newPos);
        if (c != null) {
            position2D = newPos;
            return true;
        }
        newPos = position2D - 2.0f * Vector2.up;
        c = mesh.ClosestNodeTo(newPos);
        if (c != null) {
            position2D = newPos;
            return true;
        }
        newPos = position2D + 2.0f * Vector2.right;
        c = mesh.ClosestNodeTo(newPos);
        if (c != null) {
            position2D = newPos;
            return true;
        }
        newPos = position2D - 2.0f * Vector2.right;
        c = mesh.ClosestNodeTo(newPos);
        if (c != null) {
            position2D = newPos;
            return true;
        }
        return false;
    }
}
