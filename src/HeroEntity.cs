/*
 * Drives a player-team hero in the battle mini-game. Its stats come from the hero instance's data
 * plus additive and multiplicative modifiers. Each frame, Update runs auto-heal and then either
 * follows a path the player ordered or picks, chases and attacks a target. ConfigureCoroutine must
 * run first: it binds the hero instance, builds the tap collider, applies relic and synergy
 * modifiers and fills HP, with isBusy set so Update skips movement and combat meanwhile. Outside
 * an arena event, targets are scored by walk progress and must lie within detection range of the
 * hero's home position. In the arena, the nearest valid attacker or enemy is chosen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class HeroEntity : CharacterEntity
		{
		public HeroInstance heroInstance;

		/// <summary>
		/// This is a sphere collider on the BattleSceneTap layer, created in ConfigureCoroutine and
		/// null before that.
		/// </summary>
		protected Collider _tapCollider;
		/// <summary>
		/// This is the hero's home point: the spawn position, replaced by each successful
		/// GoToPosition. The hero walks back to it when it has no target, and escape-mode range
		/// checks measure from it rather than from the hero.
		/// </summary>
		protected Vector2 _targetPosition;

		[HideInInspector]
		public bool hasTargetPosition;

		protected float lastHealTime;

		/// <summary>
		/// This is a lazily built one-item cache of the hero's skill, filled by allSkillsDM.
		/// </summary>
		private List<SkillDM> _allSkills;

		public event OnHeroMovedHandler onHeroMovedEvent;

		/// <summary>
		/// Holds the remaining waypoints, with the next node at index 0. It is set to null rather
		/// than left empty once finished or not found, so callers test only for null.
		/// </summary>
		protected List<Vector2> currentPath;

		/// <summary>
		/// Set once during configuration, this chooses between the arena and escape versions of
		/// targeting and range checks.
		/// </summary>
		private bool isInArena;

		/// <summary>
		/// wasSuccessful reports whether a path to the requested position was found.
		/// </summary>
		public delegate void OnHeroMovedHandler (HeroEntity hero, Vector2 finalDirection, bool wasSuccessful);

		public Vector2 targetPosition
		{			
			get { 
				return _targetPosition;
			}
		}

		public HeroDM heroDM
			{
			get {
				return heroInstance.heroDM;
			}
		}
		
		public override AttackType attackType {
			get {
				return heroDM.attackType;
			}
		}
		
		protected override AttackType specialAttackType {
			get {
				return heroDM.special_AttackType;
			}
		}
		
		protected override float normalAttackBulletSpeed {
			get {
				return heroDM.normalAttackBulletSpeed;
			}
		}
		
		public override bool NormalAttackIgnoresDodge {
			get {
				return heroDM.undodgeable;
			}
		}
		
		public override bool NormalAttackIgnoresArmor {
			get {
				return heroDM.armorPenetration;
			}
		}
		
		public override bool NormalAttackIgnoresShield {
			get {
				return heroDM.shieldPenetration;
			}
		}
		
		public override AttackSoundDM onStartNormalAttackSoundDM {
			get {
				return heroDM.onStartNormalAttackSoundDM;
			}
		}
		
		public override AttackSoundDM onStartSpecialAttackSoundDM {
			get {
				return heroDM.onStartSpecialattackSoundDM;
			}
		}
		
		public override AttackSoundDM onFireNormalAttackSoundDM {
			get {
				return heroDM.onFireNormalAttackSoundDM;
			}
		}
		
		public override AttackSoundDM onFireSpecialAttackSoundDM {
			get {
				return heroDM.onFireSpecialAttackSoundDM;
			}
		}
		
		public override AttackSoundDM onHitNormalAttackSoundDM {
			get {
				return heroDM.onHitNormalattackSoundDM;
			}
		}
		
		protected override float specialAttackBulletSpeed {
			get {
				return heroDM.specialAttackBulletSpeed;
			}
		}
		
		public override IInteracterDM interacterDM {
			get {
				return heroDM;
			}
		}

		protected override string assetName {
			get {
				return heroDM.assetName;
			}
		}
		
		protected override int bundleId {
			get {
				return heroDM.bundleId;
			}
		}
		
		#region stats

		// DETECTION RANGE				
		public override float detectionRange {
			get {
				// The base plus modifier is floored at 0 before the factor is applied; for
				// example, 100 + (-20) = 80, and 80 × 1.5 gives 120.
				return Mathf.Max(heroDM.detectionRange + attackRangePlusQuantity, 0) * attackRangeFactor;
			}
		}

		// MOVEMENT SPEED
		public override float movementSpeed {
			get {
				// After the same floor-and-scale step, the speed is clamped between 0.5 and
				// maxMovementSpeedValue.
				return Mathf.Clamp(Math.Max(heroDM.movementSpeed + movementSpeedPlusQuantity, 0) * movementSpeedFactor, 0.5f, maxMovementSpeedValue);
			}
		}
		
		// ATTACK SPEED
		public override float attackSpeed {
			get {
				return Math.Max(heroDM.attackSpeed + attackSpeedPlusQuantity, 0) * attackSpeedFactor;
			}
		}
		
		// HP REGENERATION RATE
		public override float hpRegenerationRate {
			get {
				return heroDM.hpRegenerationRate;
			}
		}
		
		// ARMOR
		public override float armor {
			get {
				return Math.Max(heroDM.armor + armorPlusQuantity, 0) * armorFactor;
			}
		}
		
		// SHIELD
		public override int shield {
			get {
				return heroDM.shield;
			}
		}
		
		// DODGE
		public override float dodge {
			get {
				return Math.Max(heroDM.dodge + dodgePlusQuantity, 0) * dodgeFactor;
			}
		}
		
		// CRITICAL CHANCE
		public override float criticalChance {
			get {
				return Math.Max(heroDM.criticalChance + criticalChancePlusQuantity, 0) * criticalChanceFactor;
			}
		}
		
		// CRITICAL DAMAGE
		public override float criticalDamage {
			get {
				return heroDM.criticalDamage;
			}
		}
		
		public override Collider tapCollider {
			get {
				return _tapCollider;
			}
		}
		
		public override bool useAutoAttack {
			get {
				return heroDM.useAutoAttack;
			}
		}

		public override float disengageTime {
			get {
				return ClientDataModel.current.entitiesControlVarsDM.heroDisengageTime;
			}
		}

		// TREASURE FIND
		public override float treasureFind {
			get {
				return Math.Max(heroDM.treasureFind + treasureFindPlusQuantity, 0) * treasureFindFactor;
			}
		}
		
		public override bool skillsInterruptsAnimation {
			get {
				return true;
			}
		}
		
		// HiT POINTS
		public override int maxHp {
			get {
				var hp = (float)heroInstance.hp;
				// HP is floored at 1 rather than 0 before the factor and then rounded up; for
				// example, 100 + 10 = 110, and 110 × 1.05 = 115.5, which returns 116.
				hp = Math.Max(hp + maxHpPlusQuantity, 1.0f) * maxHpFactor;
				return (int)Math.Ceiling(hp);
			}
		}
		
		public override int attackDamage {
			get {
				var attack = (float)heroInstance.attack;
				attack = Math.Max(attack + attackDamagePlusQuantity, 0) * attackDamageFactor;
				// Rounding up means a scaled attack of 10 × 1.01 = 10.1 becomes 11.
				return (int) Math.Ceiling (attack);
			}
		}

		#endregion

		
		public override List<SkillDM> allSkillsDM {
			get {
				// Once built, the list is reused. While the instance has no skill, null is
				// returned and nothing is cached, so a skill set later is still picked up.
				if (_allSkills != null) {
					return _allSkills;
				}
				
				if(heroInstance.skillDM == null)
				{
					return null;
				}
				
				_allSkills = new List<SkillDM> ();
				_allSkills.Add (heroInstance.skillDM);
				return _allSkills;
			}
		}

		#region INITIALIZATION
		
		public virtual IEnumerator ConfigureCoroutine (HeroInstance _heroInstance, Vector2 _initPos)
		{
			// isBusy keeps Update out of movement and combat until configuration finishes.
			isBusy = true;

			heroInstance = _heroInstance;

			// Remove any default dead hero prefab that could have been left
			DisposableSingleton<MiniGameManager>.instance.RemoveDefaultDeadHeroPrefab (heroInstance.id);
	
			isInArena = DisposableSingleton<MiniGameManager>.instance.IsPlayingEventOfType (SWTDEventType.ARENA);
	
			team = Entity.TEAM.PLAYER;
			
			yield return StartCoroutine (InitCoroutine ());
			
			_targetPosition = _initPos;

			// Builds a child object under the prefab's colliders with a sphere of radius 40 on the
			// BattleSceneTap layer, so taps can hit the hero.
			var tapCollider = new GameObject();
			tapCollider.name = "TapCollider";
			tapCollider.transform.parent = entityPrefabBehaviour.colliders;
			tapCollider.transform.localPosition = Vector3.zero;
			tapCollider.layer = LayerMask.NameToLayer("BattleSceneTap");
			var col = tapCollider.AddComponent<SphereCollider> ();
			col.radius = 40.0f;
			_tapCollider = col;

			// Relic and synergy modifiers are added before HP is set, so currentHp starts at the
			// boosted maxHp.
			RelicStatsManager relicManager = new RelicStatsManager(heroInstance.relics, RelicType.HERO);
			ApplyRelic(relicManager);
			
			SynergyStatsManager synergyManager = new SynergyStatsManager (heroInstance, DisposableSingleton<MiniGameManager>.instance.worldDM.id);
			ApplySynergy(synergyManager);
			
			currentHp = maxHp;
			
			isBusy = false;
		}
		
		protected void ApplySynergy(SynergyStatsManager synergyManager){
			// Each SynergyType value is tried in turn; types the manager has no info for leave the
			// modifiers unchanged.
			foreach (SynergyType type in Enum.GetValues(typeof(SynergyType))){
				StatsManagerInfo synergies;
				if(synergyManager.TryGetInfo(type, out synergies)){
					ModifyValuesBySynergyModifierType(type, synergies.statPlus, synergies.statFactor);
				}
			}
		}
			
		/// <summary>
		/// Modifiers accumulate: plus values and factors are added to the current ones, so a
		/// factorValue of 0.2 raises a factor of 1.0 to 1.2. Synergy types not named in the switch
		/// are ignored.
		/// </summary>
		protected void ModifyValuesBySynergyModifierType(SynergyType type, float additiveValue, float factorValue){
			switch (type){
			case SynergyType.DAMAGE:
				attackDamagePlusQuantity += additiveValue;
				attackDamageFactor += factorValue;
				break;
			case SynergyType.ASPEED:
				attackSpeedPlusQuantity += additiveValue;
				attackSpeedFactor += factorValue;
				break;
			case SynergyType.MVSPEED:
				movementSpeedPlusQuantity += additiveValue;
				movementSpeedFactor += factorValue;
				break;
			case SynergyType.ARMOR:
				armorPlusQuantity += additiveValue;
				armorFactor += factorValue;
				break;
			case SynergyType.DODGE:
				dodgePlusQuantity += additiveValue;
				dodgeFactor += factorValue;
				break;
			case SynergyType.CCHANCE:
				criticalChancePlusQuantity += additiveValue;
				criticalChanceFactor += factorValue;
				break;
			case SynergyType.TFIND:
				treasureFindPlusQuantity += additiveValue;
				treasureFindFactor += factorValue;
				break;
			}
		}
		
		#endregion
						
		#region MONOBEHAVIOUR
		
		protected virtual void Update ()
		{
			if (deadFlag) {
				return;
			}
			
			// Auto-heal runs even while busy; only death stops it.
			UpdateAutoHeal ();
		
			if(isBusy) {
				return;
			}

			// A player move order takes priority over combat. When its path is used up the order
			// ends, and targeting resumes on the next frame.
			if (hasTargetPosition) {
				UpdateWalkingPath ();

				if (currentPath == null) {
					hasTargetPosition = false;
				}
				return;
			}
			
			LookForTarget ();
			
			// Has potential target?
			if (targetCharacter == null) {				
				// With no target, the hero walks back to its home position.
				UpdateReturningToTargetPos();
				return;
			}
			
			// Has a target character withing interaction range? -> Attack!
			if (targetCharacter != null && IsInInteractRange (targetCharacter)) {

				// A target in interact range keeps the hero in place even when it cannot attack
				// yet.
				if (canAttack) {
					Attack ();
				}

				return;
			}

			// The target that can't be directly attacked: is there a path towards it? -> Go!
			if (currentPath != null) {
				UpdateWalkingPath ();
				return;
			}
						
			// I have a target character but I don't know how can I reach it.
			// Melee heroes try to find a path towards it.
			if(attackType == AttackType.MELEE){
				// Only melee heroes seek a path to a target they cannot reach; ranged heroes hold
				// position until it comes into interact range.
				GetPathForTarget();
			}

		}
		
		#endregion
		
		#region TARGET LOGIC
		
		private void LookForTarget ()
		{
			// If the hero can't target, drop the current target
			if (!isAbleToTarget && targetCharacter != null) {
				targetCharacter = null;
				return;
			}

			// Drops the current target if it has become invalid, before a new one is sought.
			UpdateCurrentTarget ();

			// If, by position resolving, we know the target, we can find a real path to it.
			if (targetCharacter == null) {
				SearchForTarget ();

				if (targetCharacter != null) {
					// A newly found target gets a path straight away.
					GetPathForTarget ();

					// Finding a target during the tutorial's MissionB_SecondWave step advances the
					// tutorial.
					if(!TutorialState.IsDone && TutorialState.currentStep == TutorialState.Step.MissionB_SecondWave){
						TutorialState.Advance();
					}

				}
			}
		}
		
		// This method is intented to return the hero to its target position when reaching the end of the range without finding a target
		protected void UpdateReturningToTargetPos(){
			
			// Exact equality works because UpdateWalkingPath snaps the position onto the last
			// node.
			if (position2D == _targetPosition) {
				return;
			}
			
			if (currentPath == null) {				
				// The path home is computed once; later frames keep walking the existing one.
				SetPath (_targetPosition);
			}
			
			UpdateWalkingPath ();
			
		}

		protected void GetPathForTarget()
		{
			// If no path is found, the target is asked to correct its own position and one retry
			// is made. If that also fails, the target is dropped.
			SetPath (targetCharacter.position2D);


			if (currentPath == null) {
				Log.Warning("cannot find path...map not well designed? -> losing target : {0}", targetCharacter.name);
				if (targetCharacter.CorrectPosition ()) {
					Log.Warning ("HeroEntity.SetPath: enemy position Corrected");
					SetPath (targetCharacter.position2D);
				}
				if (currentPath == null) {
					targetCharacter = null;
				}
			}
		}

		
		protected void SetPath (Vector2 destinationPos)
		{
			// An empty result is normalised to null, so later code tests only for null.
			currentPath = NavMesh2D.GetSmoothedPath (position2D, destinationPos);

			// Null check
			if(currentPath != null && currentPath.Count == 0) {
				currentPath = null;
			}


			// Check if we're stuck.
			// If so, try to correct the target position and find the path again.
			if(currentPath == null && CorrectPosition()){
				Log.Warning("HeroEntity.SetPath: Position Corrected");
				currentPath = NavMesh2D.GetSmoothedPath (position2D, destinationPos);
				if(currentPath != null && currentPath.Count == 0) {
					currentPath = null;
				}
			}

			
			// If we didn't found any path to target, just rotate towards it.
			if (currentPath == null) {
				// With no path, the hero still turns to face the destination.
				FaceTowards(destinationPos);
			}
		}

		protected void UpdateWalkingPath ()
		{
			if (currentPath == null) {
				return;
			}
			
			// A frozen hero keeps its path and resumes it once unfrozen.
			if (isFrozen) {
				return;
			}
			
			// We've totaly finished the path? Then do nothing and no throw stupid null exceptions :)
			if (currentPath != null && currentPath.Count == 0) {
				return;
			}
			
			var nextNode = currentPath [0];
			var step = nextNode - position2D;
			// advance is the distance covered this frame; for example, speed 50 × 0.02 s gives 1
			// unit.
			var advance = Singleton<MiniGameRealTime>.instance.deltaTime * movementSpeed;

			// Squared lengths are compared to avoid a square root. A node within this frame's step
			// is snapped onto rather than overshot, and the leftover movement for that frame is
			// dropped.
			if (step.sqrMagnitude <= (advance * advance)) {
				position2D = nextNode;
				currentPath.RemoveAt (0);

				// Reaching the final node ends the path and switches to idle.
				if (currentPath.Count == 0) {
					currentPath = null;
					PlayAnimation (BaseAssetController.AnimationId.idle);
				}
			} else {
				FaceTowards(nextNode);
				PlayAnimation (BaseAssetController.AnimationId.run);
				position2D += step.normalized * advance;
			}
		}
		
		protected void UpdateCurrentTarget ()
		{
			if (isInArena) {
				UpdateCurrentTargetArena ();
			} else {
				UpdateCurrentTargetEscape ();
			}
		}

		protected void UpdateCurrentTargetEscape ()
		{
			var isValidTarget = true;
			
			// Not vulnerable?
			if (!CanTarget(targetCharacter)) {
				isValidTarget = false;
			}
			// Out of range?
			else if (!IsInRange (targetCharacter)) {
				isValidTarget = false;
			}
			
			if (!isValidTarget) {

				// stop pathfinding
				if(targetCharacter!=null){
					// The path is cleared only when a real target is dropped, so a null target
					// leaves a path home intact while idle still plays.
					currentPath = null;
				}

				targetCharacter = null;
				PlayAnimation (BaseAssetController.AnimationId.idle);
			}
		}
		
		private void UpdateCurrentTargetArena ()
		{
			var isValidTarget = true;
			
			// Not vulnerable?
			if (!CanTarget(targetCharacter)) {
				isValidTarget = false;
			} else {
				
				// Out of range?
				bool attackRangeCondition = IsCharacterAnAttacker(targetCharacter);
				// A target that attacks this hero stays valid while this hero is in that target's
				// interact range; any other target must be within this hero's own range.
				if (!attackRangeCondition && !IsInRange (targetCharacter)) {
					isValidTarget = false;
				} else if (attackRangeCondition && !targetCharacter.IsInInteractRange(this)) {
					
					// A melee hero out of reach keeps the target only while walking a path that
					// ends within 1.2 × the two radii of the target's centre; for example, radii
					// 10 and 15 allow 30 units.
					if (attackType != AttackType.MELEE || currentPath == null || currentPath.Count == 0) {
						isValidTarget = false;
					} else {
						
						var distSqr = (targetCharacter.centerPosition2D - currentPath [currentPath.Count - 1]).sqrMagnitude;
						var maxDist = (entityRadius + targetCharacter.entityRadius) * 1.2f;
						isValidTarget = (distSqr <= (maxDist * maxDist));
					}
				}
			}
			
			if (!isValidTarget) {

				// stop pathfinding
				if(targetCharacter!=null){
					currentPath = null;
				}

				targetCharacter = null;
				PlayAnimation (BaseAssetController.AnimationId.idle);
			}
		}

		protected void SearchForTarget()
		{
			if (isInArena) {
				SearchForTargetArena();
			} else {
				SearchForTargetEscape ();
			}
		}
		
		protected void SearchForTargetEscape()
		{
			// No target is picked before the mini-game starts; a missing manager does not block
			// the search.
			if (DisposableSingleton<MiniGameManager>.instance != null && !DisposableSingleton<MiniGameManager>.instance.hasStarted) {
				return;
			}
			
			// Goes through all of the target-able characters
			foreach (var c in attackerCharacters) {
				// Check base actions
				if (!CanTarget(c)) {
					continue;
				}
				
				// Let's check if it's in detection range
				if (!IsInRange (c)) {
					continue;
				}
				
				// We have a VALID TARGET!
				targetCharacter = c;
				break;
			}
			
			if (targetCharacter != null) {
				return;
			}
			
			// No close target. Sets the most advanced adversary in range
			targetCharacter = GetMoreAdvancedAdversaryInRange(); ;
		}
		
		public void SearchForTargetArena()
		{
			if (DisposableSingleton<MiniGameManager>.instance != null && !DisposableSingleton<MiniGameManager>.instance.hasStarted) {
				return;
			}
			
			CharacterEntity target = null;
			// This start value is never compared, because the first valid candidate is always
			// taken. Later candidates replace it when their squared distance is not greater, so
			// ties go to the later one.
			var nearestDistance = maxMovementSpeedValue;
			
			// Goes through all of the target-able characters
			foreach (var c in attackerCharacters) {
				
				// Check base actions
				if (!CanTarget (c)) {
					continue;
				}
				
				// Only attackers that have this hero within their own interact range are
				// considered.
				if (!c.IsInInteractRange(this)) {
					continue;
				}
				
				// Choose the closer.
				var dist = (c.position2D - position2D).sqrMagnitude;
				if (target != null && dist > nearestDistance) {
					continue;
				}
				
				// We have a VALID TARGET!
				target = c;
				nearestDistance = dist;
			}
			
			// Select chosen, closest target
			targetCharacter = target;
			
			if (targetCharacter != null) {
				return;
			}
			
			// No close target. Sets the closest enemy in range
			targetCharacter = GetClosestEnemyArena();
		}
		
		public bool CanTarget (CharacterEntity target)
		{
			// Rejects null, dead, untargetable, drone, unreachable flier and off-map targets. In
			// the arena, the target's position must also hit the path colliders.
			if (target == null || target.deadFlag) {
				return false;
			}
			
			if (target.isUntargetable) {
				return false;
			}
			
			if (target is DroneEntity) {
				return false;
			}
			
			// You can't find me...
			if (!canAttackFliers && target.isFlier) {
				return false;
			}
			
			if (!target.IsOnMap ()) {
				return false;
			}
			
			// ARENA ONLY
			// Can_attack: in arena there is a battlefield limit
			if (isInArena) {
				
				var attackPosAvailable = DisposableSingleton<InputManager>.instance.CollidesWithPathColliders (target.position2D);
				if (!attackPosAvailable) {
					return false;
				}
				
			}
			
			return true;
		}
		
		public override bool IsInRange (CharacterEntity _character)
		{
			if (isInArena) {
				return IsInRangeArena (_character);
			}
			
			if (_character == null || _character.deadFlag) {
				Log.Error ("Trying to target a character that is already dead ...");
				return false;
			}
			
			if (!base.IsInRange (_character)) {
				return false;
			}
						
			// Escape mode adds a leash: the target must also lie within detectionRange plus its
			// own radius of the home position. For example, range 100 and radius 10 allow 110
			// units.
			float realDistance = detectionRange + _character.entityRadius;
			if ((_character.position2D - _targetPosition).sqrMagnitude > realDistance * realDistance) {
				return false;
			}
				
			return true;
		}
		
		public bool IsInRangeArena (CharacterEntity target)
		{
			if (target == null || target.deadFlag) {
				Log.Error ("Trying to target a character that is already dead ...");
				return false;
			}
			if (!base.IsInRange (target)) {
				return false;
			}
			
			return true;
		}
		
		protected virtual CharacterEntity GetMoreAdvancedAdversaryInRange ()
		{
			// Starting below any progress means the first candidate is taken. Equal progress
			// replaces the current pick, so ties go to the later entity.
			float bestProgress = -1f;
			CharacterEntity target = null;
			foreach (var entity in rangeDetector.entitiesInRange) {
				
				// There is an AdversaryHQ in reach. Attack it
				var bpE = entity as EnemyHQEntity;
				// An enemy HQ without a force field is chosen at once and ends the scan, skipping
				// the other checks.
				if (bpE != null && !bpE.hasForceField) {
					target = bpE;
					break;
				}
				
				var e = entity as EnemyEntity;
				// Entities that are not EnemyEntity become null here and fail CanTarget.
				if (!CanTarget (e)) {
					continue;
				}
				
				if (!IsAdversary (e)) {
					continue;
				}
				
				if (!IsInRange (e)) {
					continue;
				}
				
				// We "scored" better than the other candidates; enemies without a walk module have no progress
				float progress = e.walkModule != null ? e.walkModule.progressPercentage : 0f;
				if (bestProgress > progress) {
					continue;
				}
				
				bestProgress = progress;
				target = e;
			}
			
			return target;
		}
		
		protected CharacterEntity GetClosestEnemyArena ()
		{
			var possibleTargets = rangeDetector.entitiesInRange;
			if (possibleTargets == null || possibleTargets.Count == 0) {
				return null;
			}
			
			CharacterEntity target = null;
			// Follows the same nearest-choice rules as SearchForTargetArena, applied to enemies in
			// the range detector; IsInRange takes its arena path here.
			float nearestDistance = maxMovementSpeedValue;
			foreach (var entity in possibleTargets) {
				
				var e = entity as EnemyEntity;
				if (!CanTarget (e)) {
					continue;
				}
				
				if (!IsAdversary (e)) {
					continue;
				}
				
				if (!IsInRange (e)) {
					continue;
				}
				
				// Choose the closer.
				var dist = (e.position2D - position2D).sqrMagnitude;
				if (target != null && dist > nearestDistance) {
					continue;
				}
				
				target = e;
				nearestDistance = dist;
			}
			
			return target;
		}

		#endregion

		public override void OnTap ()
		{
			// While the tutorial runs, a tap advances the MissionB_SelectHero step. Taps are
			// otherwise ignored except during the spawn-more-heroes and activate-skill steps.
			if (!TutorialState.IsDone)
			{
				if (TutorialState.currentStep == TutorialState.Step.MissionB_SelectHero)
				{
					TutorialState.Advance();
				}
				else if (TutorialState.currentStep != TutorialState.Step.MissionB_SpawnMoreHeroes &&
				         TutorialState.currentStep != TutorialState.Step.MissionB_ActivateSkill)
				{
					Log.Debug("OnTap blocked by tutorial");
					return;
				}
			}

			// Selección de héroes
			DisposableSingleton<InputManager>.instance.SelectHero(this);

			entityPrefabBehaviour.heroSelector.SetActive (true);
			DisposableSingleton<UIManager>.instance.ChangeSkillString (heroInstance.skillDM);

			DisposableSingleton<UIManager>.instance.heroIconSelectorUIManager.SelectHeroIconSelector (this);
		}

		public override void OnUnTap ()
		{
			// Untapping is blocked during the tutorial except in the second-wave and
			// spawn-more-heroes steps.
			if (!TutorialState.IsDone &&
			    TutorialState.currentStep != TutorialState.Step.MissionB_SecondWave &&
			    TutorialState.currentStep != TutorialState.Step.MissionB_SpawnMoreHeroes)
			{
				Log.Debug("OnUnTap blocked by tutorial");
				return;
			}

			Log.Debug ("HeroEntity.OnUnTap()");

			// Desselección de héroes
			DisposableSingleton<InputManager>.instance.UnselectHero(this);

			entityPrefabBehaviour.heroSelector.SetActive (false);
			DisposableSingleton<UIManager>.instance.ChangeSkillString (null);

			DisposableSingleton<UIManager>.instance.heroIconSelectorUIManager.UnselectAllHeroIconSelectors ();
		}
		
		public void GoToPosition (Vector2 _position2D)
		{
			// Clears the target and any path first, so a failed order leaves the hero with no
			// target and hasTargetPosition false.
			targetCharacter = null;
			currentPath = null;
			hasTargetPosition = false;
			
			SetPath (_position2D);

			if (currentPath != null) {

				hasTargetPosition=true;
				// The home position moves only when a path was found.
				_targetPosition = _position2D;

				// With the alternate controls flag set, the hero stays selected after an order.
				if(DisposableSingleton<InputManager>.instance!=null && !DebugController.USE_CHAMPIONS_ALTERNATE_CONTROLS) // avoid null when changing scene
				{
					DisposableSingleton<InputManager>.instance.UnselectHero(this);
				}

				if(!DebugController.USE_CHAMPIONS_ALTERNATE_CONTROLS){ 
					entityPrefabBehaviour.heroSelector.SetActive (false);
				}

				PlayAnimation (BaseAssetController.AnimationId.idle, null, null, maxMovementSpeedValue, true);
			}

			// Protocol method invocation
			if (onHeroMovedEvent != null) {
				// Listeners get the requested position and whether a path was found. They are
				// notified, and the move sound plays, even when no path exists.
				onHeroMovedEvent (this, _position2D, hasTargetPosition);
			}

			PlayGoToPositionSound ();
		}

		private void PlayGoToPositionSound ()
		{
			if (DisposableSingleton<InputManager>.instance == null) {
				return;
			}

			if (DisposableSingleton<InputManager>.instance.defaultHeroMoveSound != null) {
				Singleton<AudioManager>.instance.PlaySfx (DisposableSingleton<InputManager>.instance.defaultHeroMoveSound);
			}
		}

		public override void Die (bool playDeathAnimation = true)
		{
			// Selection and the selector object are cleared before the base death handling runs.
			DisposableSingleton<InputManager>.instance.UnselectHero(this);
			entityPrefabBehaviour.heroSelector.SetActive (false);
			base.Die (playDeathAnimation);
		}

		protected override void FinishDeadState ()
		{
			// Leaves a dead-hero prefab at the hero's position; ConfigureCoroutine removes it when
			// the same hero id is configured again.
			DisposableSingleton<MiniGameManager>.instance.PlaceDefaultDeadHeroPrefab (heroInstance.id,
			                                                               VectorUtils.GetEntityPosition3D(position2D));
		}

		public override void UpdateDetectionRange ()
		{
			if (rangeDetector != null) {
				// Reconfigures the detector with the current detectionRange, which already
				// includes modifiers.
				rangeDetector.Configure (detectionRange, false, false);
			}	
		}

		private void OnDrawGizmos ()
		{
			Gizmos.color = Color.blue;
			Gizmos.DrawSphere (this.transform.position, 2.0f);

			if (currentPath == null || currentPath.Count == 0) {
				return;
			}

			// Draws the remaining path in grey, from the current position through each waypoint.
			var fullPath = new List<Vector2>();
			fullPath.Add(position2D);
			fullPath.AddRange(currentPath);

			Gizmos.color = Color.gray;
			for (var i=0; i<fullPath.Count-1 ; i++) {
				Gizmos.DrawLine(VectorUtils.GetEntityPosition3D(fullPath[i]), VectorUtils.GetEntityPosition3D(fullPath[i+1]));
			}
		}
	}
