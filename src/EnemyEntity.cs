/*
 * A wave enemy whose stats come mostly from its EnemyDM, scaled by level curves and by flat and
 * factor modifiers. While isBusy is held, ConfigureCoroutine fills in the data, the arena-only
 * points and speed mods, and an optional spline walk module. SetBehaviour then attaches a
 * BaseEnemyBehaviour, which Update drives each frame until the mission finishes. Range checks use
 * an arena behaviour's alternate range when one is set. Otherwise they combine the base check with
 * a squared detection radius cached in sqrDetect. Retreat and retreat timers work only through an
 * ArenaEnemyBehaviour.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Behaviours.TargetBehaviour;
using UnityEngine;

public class EnemyEntity : CharacterEntity {
    #region properties and fields

    /// <summary>
    /// Most overridden stats read this field, so they are only meaningful after ConfigureCoroutine
    /// has assigned it.
    /// </summary>
    public EnemyDM enemyDM;

    public int level;

    public SplineWalkingModule walkModule;

    /// <summary>
    /// Null until SetBehaviour runs. Update skips it while null, but InteractCoroutine dereferences
    /// it directly, so it must be set before any interaction.
    /// </summary>
    protected BaseEnemyBehaviour behaviour;

    public bool createdFromSkill { get; private set; }

    public string missionWaveId { get; private set; }
    public string missionSubWaveId { get; private set; }

    public int coinDropPlusQuantity { get; set; }
    /// <summary>
    /// ConfigureCoroutine sets this to 1; until then it holds the float default 0, which makes
    /// coinDrop 0.
    /// </summary>
    public float coinDropFactor { get; set; }

    protected override string assetName {
        get { return enemyDM.assetName; }
    }

    protected override int bundleId {
        get { return enemyDM.bundleId; }
    }

    public override AttackType attackType {
        get { return enemyDM.attackType; }
    }

    protected override AttackType specialAttackType {
        get { return enemyDM.special_AttackType; }
    }

    protected override float normalAttackBulletSpeed {
        get { return enemyDM.normalAttackBulletSpeed; }
    }

    public override bool NormalAttackIgnoresDodge {
        get { return enemyDM.undodgeable; }
    }

    public override bool NormalAttackIgnoresArmor {
        get { return enemyDM.armorPenetration; }
    }

    public override bool NormalAttackIgnoresShield {
        get { return enemyDM.shieldPenetration; }
    }

    public override AttackSoundDM onStartNormalAttackSoundDM {
        get { return enemyDM.onStartNormalAttackSoundDM; }
    }

    public override AttackSoundDM onStartSpecialAttackSoundDM {
        get { return enemyDM.onStartSpecialattackSoundDM; }
    }

    public override AttackSoundDM onFireNormalAttackSoundDM {
        get { return enemyDM.onFireNormalAttackSoundDM; }
    }

    public override AttackSoundDM onFireSpecialAttackSoundDM {
        get { return enemyDM.onFireSpecialAttackSoundDM; }
    }

    public override AttackSoundDM onHitNormalAttackSoundDM {
        get { return enemyDM.onHitNormalattackSoundDM; }
    }

    protected override float specialAttackBulletSpeed {
        get { return enemyDM.specialAttackBulletSpeed; }
    }

    public override IInteracterDM interacterDM {
        get { return null; }
    }

    public override float detectionRange {
        get {
            // Same pattern as the other stats: max(base + flat, 0) times the factor. sqrDetect
            // caches the square, so modifier changes only take effect after UpdateDetectionRange.
            return Mathf.Max(enemyDM.detectionRange + attackRangePlusQuantity, 0f) * attackRangeFactor;
        }
    }

    public override float movementSpeed {
        get {
            return Mathf.Clamp(Math.Max(enemyDM.movementSpeed + movementSpeedPlusQuantity, 0f) * movementSpeedFactor, 0.5f, maxMovementSpeedValue);
        }
    }

    public override float attackSpeed {
        get {
            // No upper clamp here. Example: base 1, bonus 0.5, factor 2 gives 3.
            return Math.Max(enemyDM.attackSpeed + attackSpeedPlusQuantity, 0f) * attackSpeedFactor;
        }
    }

    public override bool isFlier {
        get { return enemyDM.isFlier; }
    }

    /// <summary>
    /// Regeneration, dodge and both critical stats are fixed at 0 for enemies.
    /// </summary>
    public override float hpRegenerationRate {
        get { return 0; }
    }

    public override float armor {
        get { return enemyDM.armor; }
    }

    public override int shield {
        get { return enemyDM.shield; }
    }

    public override float dodge {
        get { return 0; }
    }

    public override float criticalChance {
        get { return 0; }
    }

    public override float criticalDamage {
        get { return 0; }
    }

    public int coinDrop {
        get {
            // Example: coinDrop 10, bonus -2, factor 1.5 gives 8 × 1.5 = 12.
            return Mathf.RoundToInt(Mathf.Max(enemyDM.coinDrop + coinDropPlusQuantity, 0) * coinDropFactor);
        }
    }

    public override bool useAutoAttack {
        get {
            return enemyDM.useAutoAttack;
        }
    }

    public EnemyType enemyType {
        get { return enemyDM.enemyType; }
    }

    /// <summary>
    /// Squared detection radius, so IsInRange can compare squared distances without a square root.
    /// </summary>
    private float sqrDetect;

    public override bool skillsInterruptsAnimation {
        get { return true; }
    }

    public override int maxHp {
        get { return _maxHp; }
    }

    /// <summary>
    /// Passed to the spline walk module's Init during configuration.
    /// </summary>
    public bool isFirstOfSubwave;
    
    private int _maxHp;
    private int _attackDamage;
    private List<SkillDM> _allSkills;

    public override int attackDamage {
        get {
            float damage = _attackDamage;
            damage = Math.Max(damage + attackDamagePlusQuantity, 0f) * attackDamageFactor;
            // Always rounds up. Example: 10 + 1 with factor 1.1 gives 12.1, which becomes 13.
            return (int) Math.Ceiling(damage);
        }
    }

    public override float targetingPriority {
        get {
            // Enemies further along their spline rank higher. Enemies without a walk module add no
            // progress.
            return (walkModule != null ? walkModule.progressPercentage : 0f) + base.targetingPriority;
        }
    }

    public bool shouldChangeDirection {
        get {
            return behaviour != null && behaviour.shouldChangeDirection;
        }
    }

    /// <summary>
    /// Built lazily and cached once built. With no skill ids it returns null and caches nothing.
    /// Ids missing from the skill data are skipped, so the cached list can be empty.
    /// </summary>
    public override List<SkillDM> allSkillsDM {
        get {
            if (_allSkills != null) {
                return _allSkills;
            }
            if (enemyDM.skillIds == null || enemyDM.skillIds.Length == 0) {
                return null;
            }
            _allSkills = new List<SkillDM>();
            for (int i = 0, count = enemyDM.skillIds.Length; i < count; i++) {
                SkillDM skillDm = ClientDataModel.current.skillsDM.TryGetValue(enemyDM.skillIds[i]);
                if (skillDm == null) {
                    continue;
                }
                _allSkills.Add(skillDm);
            }
            return _allSkills;
        }
    }

    private int _cachedArenaEventPoints;
    public int arenaEventPoints {
        get {
            // The event multiplier is applied on every read and the result rounds up. Example: 7
            // points × 1.5 = 10.5, which becomes 11.
            return Mathf.CeilToInt(_cachedArenaEventPoints * DisposableSingleton<MiniGameManager>.instance.multipliers);
        }
    }

    /// <summary>
    /// The retreat timer rounded up to whole units; 0 means no timer was set.
    /// </summary>
    private int enemyTimer;
    private ArenaEnemyFrenzyPointsDM _enemyFrenzyPointsDM;
    public int frenzyPoints {
        get {
            if (_enemyFrenzyPointsDM != null) {
                // An enemy given a retreat timer (enemyTimer > 0) takes the timed value.
                return enemyTimer <= 0 ? _enemyFrenzyPointsDM.normalFrenzy : _enemyFrenzyPointsDM.timedFrenzy;
            }
            // Missing frenzy data is logged and counts as 0 points.
            Log.Warning("ArenaEnemyFrenzyPointsDM not found for enemy id {0}. Check the datamodel!", enemyDM.id);
            return 0;
        }
    }

    private bool _hasRetreatTimer;
    public bool hasRetreatTimer {
        get { return _hasRetreatTimer; }
    }

    #endregion properties and fields

    #region methods

    public virtual IEnumerator ConfigureCoroutine(EntityFactory.CreateEnemyParams enemyParams) {
        // Set info
        isBusy = true;
        enemyDM = enemyParams.enemyDM;
        level = enemyParams.level;
        // Computed right after enemyDM is assigned, because detectionRange reads it, using
        // whatever range modifiers are present at this point.
        sqrDetect = detectionRange * detectionRange;
        team = TEAM.ENEMY;
        isFirstOfSubwave = enemyParams.isFirstOfSubwave;
        
        missionWaveId = enemyParams.missionWaveId;
        missionSubWaveId = enemyParams.missionSubWaveId;

        createdFromSkill = enemyParams.createdFromSkill;

        var dm = ClientDataModel.current;
        // HP and damage are taken from min/max curves by level, capped by enemiesMaxLevel and
        // shaped by separate curve mods.
        _maxHp = UserProfile.CalculateCurveValueInt(enemyDM.minBaseHP, enemyDM.maxBaseHP, dm.entitiesControlVarsDM.enemiesMaxLevel, level, dm.entitiesControlVarsDM.enemiesHpCurveMod);
        _attackDamage = UserProfile.CalculateCurveValueInt(enemyDM.minDamage, enemyDM.maxDamage, dm.entitiesControlVarsDM.enemiesMaxLevel, level, dm.entitiesControlVarsDM.enemiesDamageCurveMod);

        var manager = DisposableSingleton<MiniGameManager>.instance;
        // Event points, frenzy data and speed mods are only loaded while an arena event is being
        // played.
        if (manager != null && manager.IsPlayingEventOfType(SWTDEventType.ARENA)) {
            if (dm.arenaEnemyEventPointsDM != null) {
                ArenaEnemyEventPointsDM enemyPointsDM;
                if (dm.arenaEnemyEventPointsDM.TryGetValue(enemyDM.id, out enemyPointsDM)) {
                    _cachedArenaEventPoints = UserProfile.CalculateCurveValueInt(enemyPointsDM.minEP, enemyPointsDM.maxEP, dm.arenaControlVarsDM.enemiesMaxLevel, level, dm.arenaControlVarsDM.enemiesEventPointsCurveMod);
                } else {
                    // With no entry for this enemy, the cached event points stay 0.
                    Log.Info("Enemy id: {0} not found in arenaEnemyEventPointsDM ", enemyDM.id);
                }
            }
            // Frenzy data is looked up here; frenzyPoints handles the case where no entry exists.
            dm.arenaEnemyFrenzyPointsDM.TryGetValue(enemyDM.id, out _enemyFrenzyPointsDM);
            ArenaEntitiesMovementSpeedModDM movSpeed;
            if (dm.entitiesMovementSpeedModsDM.TryGetValue(enemyDM.id, out movSpeed)) {
                // Multiplies into the existing factor, so the mod stacks with any factor already
                // set.
                movementSpeedFactor *= movSpeed.movementSpeedMod;
            }
        }

        //Drops
        coinDropFactor = 1.0f;

        // Init asset controller
        yield return StartCoroutine(InitCoroutine());

        // Spawns created from skills count towards the total
        // Clearing the map will not end the mission if there are skill spawns on screen
        if (createdFromSkill) {
            // Keeps a per-enemy-id count of skill-created spawns, creating the dictionary on first
            // use and starting each id at 1.
            if (DisposableSingleton<MiniGameManager>.instance.spawnedEnemies != null && DisposableSingleton<MiniGameManager>.instance.spawnedEnemies.ContainsKey(enemyDM.id)) {
                var dic = DisposableSingleton<MiniGameManager>.instance.spawnedEnemies;
                dic[enemyDM.id] = dic[enemyDM.id] + 1;
            }
            else {
                if (DisposableSingleton<MiniGameManager>.instance.spawnedEnemies == null) {
                    DisposableSingleton<MiniGameManager>.instance.spawnedEnemies = new Dictionary<string, int>();
                }
                DisposableSingleton<MiniGameManager>.instance.spawnedEnemies[enemyDM.id] = 1;
            }
        }

        // Enemies configured without a path get no walk module. UpdateWalking then logs a warning,
        // and targetingPriority adds no progress.
        if (enemyParams.path != null) {
            // Components
            var tdwalk = gameObject.AddComponent<SplineWalkingModule>();
            tdwalk.target = this;
            tdwalk.path = enemyParams.path;
            // Init runs only after target and path are assigned.
            tdwalk.Init(isFirstOfSubwave);
            walkModule = tdwalk;
        }

        // isBusy is released only here, so interactions and updates that check it wait until setup
        // is complete.
        isBusy = false;
    }

    protected override void ConfigureRangeDetector() {
        if (assetController is Character3DAssetController) {
            var ctrl = assetController as Character3DAssetController;
            if (ctrl.rangeDetectorColliders != null) {
                // The detector is looked up under a fixed child path in the enemy's hierarchy.
                var r = transform.FindChild("Transformer/Colliders/RangeDetector");
                if (r != null) {
                    _rangeDetector = r.GetComponent<RangeDetector>();
                }
                rangeDetector.Configure(ctrl.rangeDetectorColliders, true);
            }
        }
    }

    public void SetBehaviour(BaseEnemyBehaviour _behaviour) {
        behaviour = _behaviour;
        behaviour.Configure(this);
    }

    protected override IEnumerator InteractCoroutine(InteractTarget target, InteractAction iaction, InteractExecution interaction, bool forceInteract, Action initCb = null) {
        // Waits out any busy state. With forceInteract it keeps replaying idle while waiting.
        while (isBusy) {
            if (forceInteract) {
                PlayAnimation(BaseAssetController.AnimationId.idle, null, null, maxMovementSpeedValue, true);
            }
            yield return null;
        }

        if (initCb != null) {
            initCb();
        }

        if (iaction == null) {
            Log.Error("InteractiveEntity. InteractCoroutine => Missing iaction");
            yield break;
        }

        bool canInteract = iaction.CanInteract(target);
        if (canInteract) {
            isBusy = true;
            // isBusy is held from here through turning and execution, so other interactions wait.
            if (behaviour.shouldChangeDirection) {
                float deltaTime = 0;
                // Lead time is distance divided by bullet speed; for example 10 units at speed 20
                // gives 0.5. With a bullet speed of 0 it stays 0.
                if (iaction.bulletSpeed > 0) {
                    deltaTime = (target.GetPosition2D() - position2D).magnitude / iaction.bulletSpeed;
                }
                yield return StartCoroutine(FaceTowardsCoroutine(target, deltaTime));
                // Re-checked after turning, because the target may no longer be valid by then.
                canInteract = iaction.CanInteract(target);
            }
            if (canInteract) {
                yield return StartCoroutine(iaction.ExecuteCoroutine(target, interaction));
            }
            isBusy = false;
        }
        yield return null;
    }

    public override bool IsInRange(CharacterEntity targetCharacter) {
        var arenaBehaviour = behaviour as ArenaEnemyBehaviour;
        // An alternate range, when present, replaces both the base check and the detection-radius
        // check.
        if (arenaBehaviour != null && arenaBehaviour.hasAlternateRange) {
            return arenaBehaviour.IsInAlternateRange(targetCharacter);
        }
        var inRange = base.IsInRange(targetCharacter);
        if (!inRange) {
            var sqrDistance = (targetCharacter.centerPosition2D - centerPosition2D).sqrMagnitude;
            // Example: detectionRange 5 gives sqrDetect 25, so a target offset by (3, 4) has
            // squared distance 25 and counts as in range.
            inRange = sqrDistance <= sqrDetect;
        }
        return inRange;
    }

    protected virtual void Update() {
        // All enemy behaviour stops when there is no mission controller or the mission has
        // finished.
        if (DisposableSingleton<MissionController>.instance == null ||
            DisposableSingleton<MissionController>.instance.missionFinished) {
            return;
        }
        if (behaviour != null) {
            behaviour.UpdateBehaviour();
        }
    }

    public void Retreat() {
        var arenaBehaviour = behaviour as ArenaEnemyBehaviour;
        if (arenaBehaviour == null) {
            Log.Error("behaviour does not implement Retreat()");
            return;
        }
        arenaBehaviour.Retreat();
    }

    public void SetRetreatTimer(float retreatTimer) {
        // The flag and timer are set before the behaviour check, so even a non-arena enemy reports
        // hasRetreatTimer and takes the timed frenzy value.
        _hasRetreatTimer = true;
        enemyTimer = Mathf.CeilToInt(retreatTimer);
        var arenaBehaviour = behaviour as ArenaEnemyBehaviour;
        if (arenaBehaviour == null) {
            Log.Error("behaviour does not implement SetRetreatTimer()");
            return;
        }
        ArenaEnemyEventPointsDM enemyPointsDM;
        if (ClientDataModel.current.arenaEnemyEventPointsDM.TryGetValue(enemyDM.id, out enemyPointsDM)) {
            // Scales the cached points and rounds up, for example 10 × 1.5 = 15; each call scales
            // the current value again.
            _cachedArenaEventPoints = Mathf.CeilToInt(_cachedArenaEventPoints * enemyPointsDM.timedMultiplier);
        }

        arenaBehaviour.SetRetreatTimer(retreatTimer);

        // A timer display is attached to the enemy and configured with the same duration as the
        // retreat.
        var display = DisposableSingleton<CharacterDisplayFactory>.instance.CreateGenericCharacterDisplay(this, CharacterDisplayItem.ItemType.TIMER);
        var retreatController = display.GetComponentInChildren<RetreatTimerController>();
        if (retreatController == null) {
            Log.Error("RetreatTimerController is null");
            return;
        }
        retreatController.Configure(retreatTimer);
    }

    public void UpdateWalking(bool shouldUpdateRotation = true) {
        if (DisposableSingleton<MissionController>.instance.missionFinished) {
            // After the mission ends, the enemy plays idle instead of walking.
            PlayAnimation(BaseAssetController.AnimationId.idle, null, null, maxMovementSpeedValue);
            return;
        }
        if (walkModule != null) {
            walkModule.UpdateWalking(shouldUpdateRotation);
        }
        else {
            Log.Warning("UpdateWalking: null walk module");
        }
    }

    protected override void RegisterDeath(AttackParams attackParams) {
        // The kill is credited to interacterDM whenever both are present, even for skill damage or
        // when there is no executioner.
        if (attackParams != null && attackParams.interacterDM != null) {
            attackParams.interacterDM.AddKill(enemyDM.id, createdFromSkill);
        }
        
        if (attackParams == null || attackParams.executioner == null) {
            return;
        }

        // Only non-skill kills by a hero grant that hero the enemy's energyCdr as a flat cooldown
        // reduction.
        if (attackParams.isDamageFromSkill) {
            return;
        }
        
        if (!(attackParams.executioner is HeroEntity)) {
            return;
        }
        var hero = attackParams.executioner as HeroEntity;
        if (UIManager.instance != null) {
            UIManager.instance.ApplyCooldownReduction(hero, enemyDM.energyCdr, AmountType.QUANTITY);
        }
    }

    protected override void Remove() {
        base.Remove();

        // Each listed tutorial step that waits for the field to clear advances once enemiesCounter
        // reaches 0 at this removal.
        if (!TutorialState.IsDone) {
            if (TutorialState.currentStep == TutorialState.Step.MissionA_FirstWave && EntityFactory.instance.enemiesCounter == 0) {
                TutorialState.Advance();
            }
            else if (TutorialState.currentStep == TutorialState.Step.MissionA_StartSecondWave && EntityFactory.instance.enemiesCounter == 0) {
                TutorialState.Advance();
            }
            else if (TutorialState.currentStep == TutorialState.Step.MissionB_FirstWave && EntityFactory.instance.enemiesCounter == 0) {
                TutorialState.Advance();
            }
            else if (TutorialState.currentStep == TutorialState.Step.MissionB_SecondWaveFinish && EntityFactory.instance.enemiesCounter == 0) {
                TutorialState.Advance();
            }
        }
    }
    
    public override bool IsInInteractRange(CharacterEntity targetCharacter) {
        // Non-melee enemies, and any enemy targeting the player HQ, use the wider IsInRange check.
        // Only melee attacks on other targets use the base interact range.
        if (this.attackType != AttackType.MELEE || targetCharacter is PlayerHQEntity) {
            return IsInRange(targetCharacter);
        }
        return base.IsInInteractRange(targetCharacter);
    }

    public override void UpdateDetectionRange() {
        // Call after detection modifiers change, so the cached square matches detectionRange
        // again.
        sqrDetect = detectionRange * detectionRange;
    }

    #endregion methods
}
