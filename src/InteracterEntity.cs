/*
 * Serves as the base for entities that attack and use skills. It builds attack and animation
 * actions from the subclass's attack types, keeps additive and multiplicative stat modifiers, and
 * runs each attack or skill through one coroutine guarded by isBusy. InitCoroutine must finish
 * before attacking, since it creates the actions, starts the attack timer and binds the range
 * detector. Attack chooses between auto-attack and the active skill, goes through
 * InteractWithTarget into InteractCoroutine, then sets the next attack time from attackSpeed.
 * Targeting reads the range detector's entity set, filtered by team and flier rules.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public abstract class InteracterEntity : Entity
{
    [HideInInspector]
    public List<InteractAction> actionList = new List<InteractAction>();
    [HideInInspector]
    public List<Status> statusList = new List<Status>();
    public AttackAction attackAction;
    public AttackAction specialAttackAction;
    public AnimationAction animationAction;
    /// <summary>
    /// True while one interaction is facing or executing; InteractCoroutine waits on it, so an
    /// interaction requested meanwhile runs only after the current one ends. canAttack is also
    /// false while it is set.
    /// </summary>
    public bool isBusy;

    /// <summary>
    /// Selects which action currentAttackAction returns; it does not affect which actions
    /// InitCoroutine builds.
    /// </summary>
    [HideInInspector]
    public bool usingSpecialAttackAction;

    /// <summary>
    /// Game time, on the MiniGameRealTime clock, at which canAttack can become true again.
    /// </summary>
    private float _nextAttackTime;

    [HideInInspector]
    protected RangeDetector _rangeDetector;

    protected CharacterEntity _targetCharacter;
    private float _movementSpeedFactor;
    private Skill _activeSkill;
    /// <summary>
    /// Both skill caches are filled on the first successful lookup and are not cleared in this
    /// class, so later changes under the skills object are not picked up.
    /// </summary>
    private Skill[] _allSkillsComponents;
    private AttackHandler _onAttack;

    /// <summary>
    /// Factors start at 1 so an unmodified stat keeps its base value; relic factors are added to
    /// this 1, so a factor of 0.2 means 120%.
    /// </summary>
    public InteracterEntity()
    {
        attackDamageFactor = 1f;
        attackSpeedFactor = 1f;
        attackRangeFactor = 1f;
        movementSpeedFactor = 1f;
        armorFactor = 1f;
        dodgeFactor = 1f;
        criticalChanceFactor = 1f;
        treasureFindFactor = 1f;
    }

    #region DataModel accessors
    public abstract IInteracterDM interacterDM { get; }

    public abstract AttackType attackType {get;}
	
    protected abstract AttackType specialAttackType {get; }

    protected abstract float normalAttackBulletSpeed {get;}
    protected abstract float specialAttackBulletSpeed {get;}

    public abstract AttackSoundDM onStartNormalAttackSoundDM {get;}
    public abstract AttackSoundDM onStartSpecialAttackSoundDM {get;}		
    public abstract AttackSoundDM onFireNormalAttackSoundDM {get;}	
    public abstract AttackSoundDM onFireSpecialAttackSoundDM {get;}
    public abstract AttackSoundDM onHitNormalAttackSoundDM {get;}
	public abstract float criticalChance {get; }
	public abstract float criticalDamage {get; }

    public abstract bool NormalAttackIgnoresDodge {get;}
    public abstract bool NormalAttackIgnoresShield {get;}
    public abstract bool NormalAttackIgnoresArmor {get;}

    public abstract float detectionRange {get;}

    public abstract int attackDamage {get;}
    public abstract float attackSpeed {get;}


	public abstract bool useAutoAttack { get; }

    public abstract CharacterEntity targetCharacter {get; set;}

    public abstract void UpdateDetectionRange();

    public delegate void AttackHandler();

    public delegate void DeathHandler(InteracterEntity entity);

    public AttackAction currentAttackAction
    {
        get
        {
            if (usingSpecialAttackAction)
            {
                return specialAttackAction;
            }
            return attackAction;
        }
    }

    /// <summary>
    /// Wraps the private delegate so outside code can subscribe, while only TriggerOnAttack invokes
    /// it.
    /// </summary>
    public event AttackHandler onAttack
    {
        add
        {
            _onAttack += value;
        }

        remove
        {
            _onAttack -= value;
        }
    }

    public abstract List<SkillDM> allSkillsDM { get; }

    #endregion

    protected float nextAttackTime
    {
        get
        {
            return _nextAttackTime;
        }
    }

    public CharacterParticles characterParticles
    {
        get
        {
            return assetController.characterParticles;
        }
    }

    public RangeDetector rangeDetector
    {
        get
        {
            return _rangeDetector;
        }
    }

    // Should be implemented by attacker
    public abstract bool IsAvailableToInteract();

    /// <summary>
    /// Implement this function to calculate the attacker damage factoring in buffs/skills
    /// </summary>
    /// <returns>The current attack damage.</returns>
    public abstract float GetAttackDamage();


    #region Stats
    /// <summary>
    /// Each stat has a factor and a PlusQuantity; PlayerHQEntity's detectionRange combines them as
    /// max(base + plus, 0) * factor, and relics add to both.
    /// </summary>
    public float attackDamageFactor {get;set;}

    public float attackSpeedFactor {get;set;}

    public float attackRangeFactor {get; set;}

    public float armorFactor {get; set;}

    public float dodgeFactor {get; set;}

    public float criticalChanceFactor {get; set;}

    public float treasureFindFactor {get; set;}

    public float attackDamagePlusQuantity { get; set; }

    public float attackSpeedPlusQuantity { get; set; }

    public float attackRangePlusQuantity { get; set; }

    public float movementSpeedPlusQuantity { get; set; }

    public float armorPlusQuantity { get; set; }

    public float dodgePlusQuantity { get; set; }

    public float criticalChancePlusQuantity { get; set; }

    public float treasureFindPlusQuantity { get; set; }
    #endregion

    /// <summary>
    /// Only ranged, pulse and ray attackers may target fliers; melee, artillery and any other type
    /// may not, which GetClosestAdversaryInRange enforces.
    /// </summary>
    public bool canAttackFliers 
    { 
        get 
        {
            return attackType == AttackType.RANGE || attackType == AttackType.PULSE || attackType == AttackType.RAY;
        } 
    }

    public virtual float movementSpeedFactor
    {
        get
        {
            return _movementSpeedFactor; 
        }
        set
        {
            _movementSpeedFactor = value; 
        }
    }

    /// <summary>
    /// Returns 1 here regardless of treasureFindFactor and treasureFindPlusQuantity; subclasses can
    /// override it.
    /// </summary>
    public virtual float treasureFind
    {
        get
        {
            return 1f;
        }
    }

    public virtual bool skillsInterruptsAnimation
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// Takes the first Skill found under the prefab's skills object, searching active children only
    /// as GetComponentInChildren does by default, and caches it; if the skills object is missing it
    /// logs and returns null on every call.
    /// </summary>
    public Skill activeSkill
    {
        get
        {
            if (_activeSkill != null)
            {
                return _activeSkill;
            }
            if (entityPrefabBehaviour.skills != null)
            {
                _activeSkill = entityPrefabBehaviour.skills.GetComponentInChildren<Skill>();
                return _activeSkill;
            }
            Log.Warning("Warning: Unable to fetch skills for entity {0}. entityPrefabBehavior.skills is null", name);
            return null;
        }
    }

    /// <summary>
    /// Unlike activeSkill, this includes inactive children, so disabled skills are returned too.
    /// </summary>
    public virtual Skill[] allSkillComponents
    {
        get
        {
            if (_allSkillsComponents != null)
            {
                return _allSkillsComponents;
            }
            if (entityPrefabBehaviour.skills != null)
            {
                _allSkillsComponents = entityPrefabBehaviour.skills.GetComponentsInChildren<Skill>(true);
                return _allSkillsComponents;
            }
            Log.Warning("Unable to fetch skills for entity {0}. entityPrefabBehaviour.skills is null", name);
            return null;
        }
    }

    /// <summary>
    /// The this == null checks catch a destroyed Unity object, which compares equal to null, both
    /// before and after the base initialization yields.
    /// </summary>
    protected override IEnumerator InitCoroutine()
    {
        if (this == null) {
            Log.Error("InteracterEntity.InitCoroutine... null reference 1");
            yield break;
        }
        yield return StartCoroutine(base.InitCoroutine());

        if (this == null) {
            Log.Error("InteracterEntity.InitCoroutine... null reference 2");
            yield break;
        }

        if (DisposableSingleton<InteractActionFactory>.instance == null) {
            Log.Error("InteracterEntity.InitCoroutine... null reference 3");
            yield break;
        }

        // An action left from an earlier initialization is destroyed before a new one is attached,
        // so a second run replaces it. An attack type outside the five listed cases, such as NONE,
        // leaves the action null.
        if (attackAction != null) {
            Destroy(attackAction);
            attackAction = null;
        }
        switch (attackType) {
        case AttackType.MELEE:
            attackAction = DisposableSingleton<InteractActionFactory>.instance.AttachAction<AttackAction>(this) as AttackAction;
            break;
        case AttackType.RANGE:
            attackAction = DisposableSingleton<InteractActionFactory>.instance.AttachAction<RangeAttackAction>(this) as AttackAction;
            break;
		case AttackType.ARTILLERY:
			attackAction = DisposableSingleton<InteractActionFactory>.instance.AttachAction<ArtilleryAttackAction>(this) as AttackAction;
			break;
		case AttackType.PULSE:
			attackAction = DisposableSingleton<InteractActionFactory>.instance.AttachAction<PulseAttackAction>(this) as AttackAction;
			break;
		case AttackType.RAY:
			attackAction = DisposableSingleton<InteractActionFactory>.instance.AttachAction<RayAttackAction>(this) as AttackAction;
			break;
        }
        // Bullet speed later sets InteractCoroutine's facing time; zero means no travel delay.
        if (attackAction != null) {
            attackAction.bulletSpeed = normalAttackBulletSpeed;
        }

        if (specialAttackAction != null) {
            Destroy(specialAttackAction);
            specialAttackAction = null;
        }
        switch (specialAttackType) {
        case AttackType.MELEE:
            specialAttackAction = DisposableSingleton<InteractActionFactory>.instance.AttachAction<AttackAction>(this) as AttackAction;
            break;
        case AttackType.RANGE:
            specialAttackAction = DisposableSingleton<InteractActionFactory>.instance.AttachAction<RangeAttackAction>(this) as AttackAction;
                break;
            case AttackType.ARTILLERY:
                specialAttackAction = DisposableSingleton<InteractActionFactory>.instance.AttachAction<ArtilleryAttackAction>(this) as AttackAction;
                break;
			case AttackType.PULSE:
				specialAttackAction = DisposableSingleton<InteractActionFactory>.instance.AttachAction<PulseAttackAction>(this) as AttackAction;
				break;
			case AttackType.RAY:
				specialAttackAction = DisposableSingleton<InteractActionFactory>.instance.AttachAction<RayAttackAction>(this) as AttackAction;
				break;
        }
        if (specialAttackAction != null) {
            specialAttackAction.bulletSpeed = specialAttackBulletSpeed;
        }

        if (animationAction != null) {
            Destroy(animationAction);
            animationAction = null;
        }
        animationAction = DisposableSingleton<InteractActionFactory>.instance.AttachAction<AnimationAction>(this) as AnimationAction;

        // Setting the timer to the current time lets canAttack pass as soon as init ends, rather
        // than after one attack interval.
        _nextAttackTime = Singleton<MiniGameRealTime>.instance.time;

        // Runs last because it reads detectionRange and team, which must already be set.
        ConfigureRangeDetector ();
    }

    protected void FireEventOnDeath()
    {
        if (onDeath != null)
        {
            onDeath(this);
        }
    }

    public event DeathHandler onDeath;

    protected virtual void ConfigureRangeDetector ()
    {
        // When the child is not found, _rangeDetector keeps whatever it held before and is
        // configured with the current detectionRange; the last argument is true only for
        // enemy-team entities.
        Transform rangeDetectorTransform = transform.FindChild ("Transformer/Colliders/RangeDetector");
		if (rangeDetectorTransform != null) {
			_rangeDetector = rangeDetectorTransform.GetComponent<RangeDetector> ();
		}
		rangeDetector.Configure (detectionRange, false, team == Entity.TEAM.ENEMY);
    }

    /// <summary>
    /// Visits every RelicModifierType value and applies only those the manager has info for, adding
    /// its statPlus and statFactor to the matching pair of stats. Calling it twice adds the bonuses
    /// twice.
    /// </summary>
    protected void ApplyRelic(RelicStatsManager relicManager) {
        foreach (RelicModifierType modifierType in Enum.GetValues(typeof(RelicModifierType))) {
            StatsManagerInfo info;
            if (relicManager.TryGetInfo(modifierType, out info)) {
                ModifyValuesByRelicModifierType(modifierType, info.statPlus, info.statFactor);
            }
        }
    }

    /// <summary>
    /// Factors add rather than multiply: relics with factors 0.1 and 0.2 take attackDamageFactor
    /// from 1 to 1.3, not 1.32. Any type not listed here changes nothing.
    /// </summary>
    protected virtual void ModifyValuesByRelicModifierType(RelicModifierType type, float additiveValue, float factorValue) {
        switch (type) {
        case RelicModifierType.DAMAGE:
            attackDamagePlusQuantity += additiveValue;
            attackDamageFactor += factorValue;
            break;
        case RelicModifierType.ASPEED:
            attackSpeedPlusQuantity += additiveValue;
            attackSpeedFactor += factorValue;
            break;
        case RelicModifierType.MVSPEED:
            movementSpeedPlusQuantity += additiveValue;
            movementSpeedFactor += factorValue;
            break;
        case RelicModifierType.ARMOR:
            armorPlusQuantity += additiveValue;
            armorFactor += factorValue;
            break;
        case RelicModifierType.DODGE:
            dodgePlusQuantity += additiveValue;
            dodgeFactor += factorValue;
            break;
		case RelicModifierType.CCHANCE:
			criticalChancePlusQuantity += additiveValue;
			criticalChanceFactor += factorValue;
			break;
        case RelicModifierType.TFIND:
            treasureFindPlusQuantity += additiveValue;
            treasureFindFactor += factorValue;
            break;
        }
    }

    /// <summary>
    /// The interval is 1 / attackSpeed seconds, so speed 2 gives 0.5. A speed of zero gives an
    /// infinite float interval, so canAttack never becomes true again from time alone.
    /// </summary>
    protected void UpdateNextAttackTime()
    {
        _nextAttackTime = Singleton<MiniGameRealTime>.instance.time + 1f / attackSpeed;
    }

    /// <summary>
    /// Drops the request once the mission has finished; otherwise it wraps the character in a
    /// CharacterTarget and starts the shared interaction coroutine.
    /// </summary>
    void InteractWithTarget(CharacterEntity _target, InteractAction iaction, InteractExecution interactExecution, bool forceInteract)
    {
        if (DisposableSingleton<MissionController>.instance.missionFinished){
            return;
        }
        CharacterTarget target = new CharacterTarget();
        target.target = _target;
        StartCoroutine(InteractCoroutine(target, iaction, interactExecution, forceInteract));
    }

    /// <summary>
    /// Same as the character overload, but aims at a fixed 2D position.
    /// </summary>
    void InteractWithTarget(Vector2 _target, InteractAction iaction, InteractExecution interactExecution, bool forceInteract)
    {
        if (DisposableSingleton<MissionController>.instance.missionFinished){
            return;
        }
        PositionTarget target = new PositionTarget();
        target.target = _target;
        StartCoroutine(InteractCoroutine(target, iaction, interactExecution, forceInteract));
    }

    /// <summary>
    /// Queues an action with no target whose execution calls _cb; _initCb runs once the entity is
    /// no longer busy, just before the action is checked. Requests are ignored only when a
    /// MissionController exists and reports the mission finished.
    /// </summary>
    public void EnqueueSkill(InteractAction iaction, Action _cb, Action _initCb, bool forceInteract)
    {
        if (DisposableSingleton<MissionController>.instance != null && DisposableSingleton<MissionController>.instance.missionFinished){
            return;
        }
        CallbackInteractExecution execution = new CallbackInteractExecution();
        execution.cb = _cb;
        NoTarget target = new NoTarget();
        StartCoroutine(InteractCoroutine(target, iaction, execution, forceInteract, _initCb));
    }

    /// <summary>
    /// Skill executions go through the same busy queue as normal attacks.
    /// </summary>
    public void UseSkillsOnTarget(CharacterEntity targetCharacter, InteractAction iaction, Skill _skill, bool forceInteract)
    {
        ManualSkillInteractExecution execution = new ManualSkillInteractExecution();
        execution.skill = _skill;
        InteractWithTarget(targetCharacter, iaction, execution, forceInteract);
    }

    public void UseSkillsOnTarget(Vector2 targetPosition2D, InteractAction iaction, Skill _skills, bool forceInteract)
    {
        ManualSkillInteractExecution execution = new ManualSkillInteractExecution();
        execution.skill = _skills;
        InteractWithTarget(targetPosition2D, iaction, execution, forceInteract);
    }

    /// <summary>
    /// Rolls a crit against criticalChance, so a chance of 0 never crits, and scales damage by 1 +
    /// criticalDamage: 100 damage with criticalDamage 0.5 becomes 150. isDamageFromSkill is left
    /// false here.
    /// </summary>
    public AttackParams CalculateAttackParams()
    {
        float damage = GetAttackDamage();

        bool critical = false;

        if (UnityEngine.Random.value < criticalChance)
        {
            critical = true;
            damage *= 1f + criticalDamage;
        }

        // The bypass flags here come from the normal-attack settings.
        AttackParams attackParams = new AttackParams
        {
			damage = damage,

			isCritical = critical,
			executioner = this,
			interacterDM = this.interacterDM,
			ignoreArmor = this.NormalAttackIgnoresArmor,
			ignoreShield = this.NormalAttackIgnoresShield,
			undodgeable = this.NormalAttackIgnoresDodge
		};
        return attackParams;
    }

    /// <summary>
    /// forceInteract is false, so a busy attacker waits without being switched to idle.
    /// </summary>
    public virtual void AttackCharacter(CharacterEntity target, InteractAction iaction)
    {
        AttackInteractExecution execution = new AttackInteractExecution();
        InteractWithTarget(target, iaction, execution, false);
    }

    /// <summary>
    /// Waits a frame at a time until the entity is free, then checks CanInteract, marks itself busy
    /// and turns to face the target. It checks CanInteract again because the target may have
    /// changed during the turn, executes, and frees the entity. If the first check fails, isBusy is
    /// never set and nothing runs.
    /// </summary>
    protected virtual IEnumerator InteractCoroutine(InteractTarget target, InteractAction iaction, InteractExecution interaction, bool forceInteract, Action initCb = null)
    {
        while (isBusy)
        {
			// With forceInteract, idle is requested with forceAnimation on every waiting frame.
			if (forceInteract) {
				PlayAnimation(BaseAssetController.AnimationId.idle, null, null, float.MaxValue, true);
			}
            yield return null;
        }

        if (initCb != null) {
            initCb();
        }

        // A null action logs and stops after initCb has already run.
        if (iaction == null)
        {
            Log.Error("InteractiveEntity. InteractCoroutine => Missing iaction");
            yield break;
        }

        if (iaction.CanInteract(target))
        {
            isBusy = true;

            // deltaTime is the estimated projectile travel time plus 0.3 s: 6 units at speed 12
            // gives 0.8. It stays 0 for actions with no bullet speed.
            float deltaTime = 0f;
            if (iaction.bulletSpeed > 0f) {
                deltaTime = (target.GetPosition2D() - position2D).magnitude / iaction.bulletSpeed + 0.3f;
            }

            yield return StartCoroutine(FaceTowardsCoroutine(target, deltaTime));

            if (iaction.CanInteract(target))
            {
                yield return StartCoroutine(iaction.ExecuteCoroutine(target, interaction));
            }

            // Reached only when the coroutine runs to its end; a stopped coroutine leaves isBusy
            // set.
            isBusy = false;
        }
        yield return null;
    }

    public abstract IEnumerator FaceTowardsCoroutine(InteractTarget target, float deltaTime);

    public virtual bool canAttack
    {
        get
        {
            return Singleton<MiniGameRealTime>.instance.time >= nextAttackTime && !isBusy;
        }
    }

    /// <summary>
    /// Does not check canAttack itself, so callers must; the timer resets when the request is
    /// queued, not when the hit lands.
    /// </summary>
    public virtual void Attack()
    {
        if (useAutoAttack)
        {
            AttackCharacter(targetCharacter, currentAttackAction);
        }
        else
        {
            UseSkillsOnTarget(targetCharacter, currentAttackAction, activeSkill, false);
        }

        UpdateNextAttackTime();
    }

    public void FaceTowards(Vector2 targetPosition2D)
    {
        assetController.FaceTowards(targetPosition2D, position2D);
    }

    /// <summary>
    /// For the skill animation, heroes always turn toward the point one unit below them (negative
    /// y) before playing, and enemies do so only when shouldChangeDirection is set.
    /// </summary>
    public void PlayAnimation(BaseAssetController.AnimationId animationId, Action<bool> animationFinishedCb = null, SWAnimationEvent eventInfo = null, float maxDuration = float.MaxValue, bool forceAnimation = false)
    {
        if (this is HeroEntity && animationId == BaseAssetController.AnimationId.skill) {
            assetController.FaceTowards (position2D - Vector2.up, position2D);
        } else if (this is EnemyEntity && animationId == BaseAssetController.AnimationId.skill && (this as EnemyEntity).shouldChangeDirection) {
            assetController.FaceTowards (position2D - Vector2.up, position2D);
        }

		if (assetController != null) {
            assetController.PlayAnimation(animationId, animationFinishedCb, eventInfo, maxDuration, forceAnimation);
		} else {
			Log.Warning(this, "Asset controller not initialized yet");
		}
    }

    public virtual bool IsInRange(CharacterEntity targetCharacter)
    {
        return rangeDetector != null && rangeDetector.entitiesInRange.Contains(targetCharacter);
    }

    /// <summary>
    /// Non-melee types use detector membership. Melee compares squared center distance with the
    /// summed radii plus 20%, squared, which avoids a square root: radii 0.5 and 0.5 allow up to
    /// 1.2 units.
    /// </summary>
    public virtual bool IsInInteractRange(CharacterEntity targetCharacter) {
        if (attackType != AttackType.MELEE) {
            return IsInRange(targetCharacter);
        }

        float squaredDistance = (targetCharacter.centerPosition2D - centerPosition2D).sqrMagnitude;
        float totalRadiusCredit = (entityRadius + targetCharacter.entityRadius) * 1.2f;
        return squaredDistance <= totalRadiusCredit * totalRadiusCredit;
    }
    
    public Vector3 GetRangeAttackSpawnPoint()
    {
        return assetController.GetRangeAttackSpawnPoint();
    }

    /// <summary>
    /// Picks the living adversary nearest by squared distance, skipping fliers the attack type
    /// can't reach. On equal distances the later one in the iteration wins, since only strictly
    /// greater distances are skipped. Returns null if none qualify.
    /// </summary>
    protected virtual CharacterEntity GetClosestAdversaryInRange()
    {
        float shorterDistanceFound = float.MaxValue;
        CharacterEntity target = null;

        foreach (Entity entity in rangeDetector.entitiesInRange)
        {
            CharacterEntity character = entity as CharacterEntity;
            if (character == null || character.deadFlag)
            {
                continue;
            }

            if (!IsAdversary(character))
            {
                continue;
            }

            if (!canAttackFliers && character.isFlier)
            {
                continue;
            }

            float distance = (character.position2D - position2D).sqrMagnitude;
            if (distance > shorterDistanceFound)
            {
                continue;
            }

            shorterDistanceFound = distance;
            target = character;
        }

        return target;
    }

    public bool IsAdversary(Entity entity)
    {
        return IsAdversary(this, entity);
    }

    public static bool IsAdversary(Entity character, Entity target)
    {
        return IsAdversary(character.team, target.team);
    }

    /// <summary>
    /// Only PLAYER against ENEMY counts, in either direction; same-team pairs and any other team
    /// value are never adversaries.
    /// </summary>
    public static bool IsAdversary(Entity.TEAM characterTeam, Entity.TEAM targetTeam)
    {
        if (characterTeam == Entity.TEAM.PLAYER && targetTeam == Entity.TEAM.ENEMY)
        {
            return true;
        }

        if (characterTeam == Entity.TEAM.ENEMY && targetTeam == Entity.TEAM.PLAYER)
        {
            return true;
        }
        
        return false;
    }

    public void TriggerOnAttack()
    {
        if (_onAttack != null)
        {
            _onAttack();
        }
    }

    /// <summary>
	/// Determines if interactor is a minion with the ability to spawn a minion when dying.
    /// </summary>
    /// <returns><c>true</c> if this instance spawns enemy on death; otherwise, <c>false</c>.</returns>
    public bool SpawnsEnemyOnDeath()
    {
        // if the interactor doesn't hold a skill, return false
        if (allSkillsDM == null || allSkillsDM.Count == 0) {
            return false;
        }

        for(int i = 0, count = allSkillsDM.Count; i < count; i++) {
            SkillDM allSkillDM = allSkillsDM[i];
            // Skills with no trigger amounts are skipped, so amountDMs[0] below always exists.
            if (allSkillDM == null || allSkillDM.trigger == null || allSkillDM.trigger.amountDMs == null || allSkillDM.trigger.amountDMs.Count == 0) {
                continue;
            }

            // the interactor must spawn a minion when dying
            if (allSkillDM.trigger.skillTriggerType != SkillTriggerType.HP_BASED) {
                continue;
            }

            // Only an HP-based trigger whose first amount is 0 or less counts as firing on death;
            // a threshold of 0.25 is skipped.
            if (allSkillDM.trigger.amountDMs[0].value > 0f) {
                continue;
            }

            if (allSkillDM.effectList == null) {
                continue;
            }
            // One CREATE_ENEMY_ENTITY effect in any qualifying skill is enough to return true.
            bool spawnsMinionOnDeath = allSkillDM.effectList.Find(e => e.effectType == EffectType.CREATE_ENEMY_ENTITY) != null;
            if (spawnsMinionOnDeath) {
                return true;
            }
        }

        return false;
    }

}
