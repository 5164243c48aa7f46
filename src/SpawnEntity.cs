/*
 * Runs a character unit built from a SpawnEntityDM. Most combat stats and sounds are read straight
 * from that data. Hit points and damage are scaled by level along a curve, and the base class's
 * plus and factor modifiers are then applied. ConfigureCoroutine must run first: it sets team,
 * level and data, initializes, creates the optional skill and starts the lifetime timer. Each
 * frame, Update heals, may follow the caster, then picks a target from the range detector and
 * attacks it or walks toward it, and otherwise walks back to the guard position. isBusy holds the
 * AI still during configuration, upgrades and the first walk out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;

public class SpawnEntity : CharacterEntity 
{
	public const float ATTACK_MAX_VERTICAL_OFFSET = 6f;

	/// <summary>
	/// Set by OnGuardPositionChanged. While true, Update skips targeting so the unit walks home,
	/// and it is cleared only when position2D equals guardPosition exactly.
	/// </summary>
	private bool needstoReturnToGuardPos;

	public SpawnEntityDM spawnDM;
	
	/// <summary>
	/// Set in ConfigureCoroutine and fed into the curve for maxHp and attackDamage.
	/// </summary>
	private int level;

	/// <summary>
	/// Filled by allSkillsDM on its first successful lookup and returned as-is from then on.
	/// </summary>
	private List<SkillDM> _allSkills;
	
	/// <summary>
	/// Set only by the two-argument SetGuardPosition, and gates UpdateRangeDetectorPosition so only
	/// those spawns pin their detector to the guard center.
	/// </summary>
	private bool isTowerSpawn;
	private Vector2 _guardPosition;
	/// <summary>
	/// Point the guard positions surround. It places the range detector and sets the facing on
	/// arrival.
	/// </summary>
	private Vector2 guardCenterPosition;

	public override AttackType attackType
	{
		get
		{
			return this.spawnDM.attackType;
		}
	}
	
	protected override AttackType specialAttackType
	{
		get
		{
			return this.spawnDM.special_AttackType;
		}
	}
	
	protected override float normalAttackBulletSpeed
	{
		get
		{
			return this.spawnDM.normalAttackBulletSpeed;
		}
	}
	
	public override bool NormalAttackIgnoresDodge
	{
		get
		{
			return this.spawnDM.undodgeable;
		}
	}
	
	public override bool NormalAttackIgnoresArmor
	{
		get
		{
			return this.spawnDM.armorPenetration;
		}
	}
	
	public override bool NormalAttackIgnoresShield
	{
		get
		{
			return this.spawnDM.shieldPenetration;
		}
	}

	public override AttackSoundDM onStartNormalAttackSoundDM
	{
		get 
		{
			return spawnDM.onStartNormalAttackSoundDM;
		}
	}
	
	public override AttackSoundDM onStartSpecialAttackSoundDM
	{
		get 
		{
			return spawnDM.onStartSpecialattackSoundDM;
		}
	}
	
	public override AttackSoundDM onFireNormalAttackSoundDM
	{
		get 
		{
			return spawnDM.onFireNormalAttackSoundDM;
		}
	}
	
	public override AttackSoundDM onFireSpecialAttackSoundDM 
	{
		get 
		{
			return spawnDM.onFireSpecialAttackSoundDM;
		}
	}
	
	public override AttackSoundDM onHitNormalAttackSoundDM 
	{
		get 
		{
			return spawnDM.onHitNormalattackSoundDM;
		}
	}

    protected override float specialAttackBulletSpeed
    {
        get { return spawnDM.specialAttackBulletSpeed; }
    }

    public override IInteracterDM interacterDM
    {
        get { return spawnDM; }
    }

	/// <summary>
	/// The additive bonus is applied and clamped at zero before the factor. Example: range 100,
	/// plus -120, factor 1.5 gives max(-20, 0) * 1.5 = 0.
	/// </summary>
	public override float detectionRange
	{
		get
		{
			return Mathf.Max(spawnDM.detectionRange + attackRangePlusQuantity, 0f) * attackRangeFactor;
		}
	}

    protected override string assetName
    {
        get
        {
			return spawnDM.GetAssetInfo(GetFaction()).assetName;
        }
    }

    protected override int bundleId
    {
        get
        {
			return spawnDM.GetAssetInfo(GetFaction()).bundleId;
        }
    }

	/// <summary>
	/// Uses the current mission's world faction when a MiniGameManager exists and its world is not
	/// null. Otherwise the profile's side decides: LIGHT_SIDE gives REPUBLIC and any other side
	/// gives SEPARATIST. assetName and bundleId both go through this, so the loaded model matches
	/// the faction.
	/// </summary>
	private Faction GetFaction()
	{
		WorldDM world = null;
		if (DisposableSingleton<MiniGameManager>.instance != null)
		{
			world = DisposableSingleton<MiniGameManager>.instance.missionDM.worldDM;
		}
		
		return world == null ? (Singleton<UserProfileManager>.instance.userProfile.currentSide == ForceSide.LIGHT_SIDE ? Faction.REPUBLIC : Faction.SEPARATIST) : world.faction;
	}
	
	public override int maxHp 
	{
		get 
		{
            // The level-based curve value is shifted by the plus bonus, floored at 1, multiplied
            // by the factor and rounded up. Example: curve 100, plus 10, factor 1.25 gives 137.5,
            // which becomes 138. With plus -150 and factor 2 the floor gives 1 * 2 = 2.
            float _maxHp = UserProfile.CalculateCurveValueInt(spawnDM.minBaseHP, spawnDM.maxBaseHP, ClientDataModel.current.entitiesControlVarsDM.spawnsMaxLevel, level, ClientDataModel.current.entitiesControlVarsDM.spawnsHpCurveMod);
            _maxHp = Mathf.Max(_maxHp + maxHpPlusQuantity, 1f) * maxHpFactor;
            return Mathf.CeilToInt(_maxHp);
		}
	}
	
	public override int attackDamage
	{
		get 
		{
            // Same pipeline as maxHp, but the floor is 0, so damage can end up 0.
            float _attackDamage = UserProfile.CalculateCurveValueInt(spawnDM.minDamage, spawnDM.maxDamage, ClientDataModel.current.entitiesControlVarsDM.spawnsMaxLevel, level, ClientDataModel.current.entitiesControlVarsDM.spawnsDamageCurveMod);
            _attackDamage = Mathf.Max(_attackDamage + attackDamagePlusQuantity, 0f) * attackDamageFactor;
            return Mathf.CeilToInt(_attackDamage);
		}
	}
	
	public override float attackSpeed
	{
		get 
		{
            float _attackSpeed = spawnDM.attackSpeed; 
            // Not level-scaled; only the plus bonus (floored at 0) and the factor apply.
            _attackSpeed = Mathf.Max(_attackSpeed + attackSpeedPlusQuantity, 0f) * attackSpeedFactor;
            return _attackSpeed;
		}
	}

	public override float movementSpeed 
	{
		get
		{
			float _movementSpeed = spawnDM.movementSpeed;
            _movementSpeed = Mathf.Max(_movementSpeed + movementSpeedPlusQuantity, 0f) * movementSpeedFactor;
			// The clamp means even a zero result after modifiers still moves at 0.5.
			return Mathf.Clamp(_movementSpeed, 0.5f, maxMovementSpeedValue);
		}
	}
	
	public override float hpRegenerationRate 
	{
		get 
		{
			return spawnDM.hpRegenerationRate;
		}
	}
	
	public override float armor 
	{
		get 
		{
			return spawnDM.armor;
		}
	}
	
	public override int shield 
	{
		get 
		{
			return spawnDM.shield;
		}
	}
	
	public override float dodge 
	{
		get 
		{
			return spawnDM.dodge;
		}
	}
	
	public override float criticalChance 
	{
		get 
		{
			return spawnDM.criticalChance;
		}
	}
	
	public override float criticalDamage 
	{
		get 
		{
			return spawnDM.criticalDamage;
		}
	}
	
	public override Collider tapCollider 
	{
		get 
		{
			return mainCollider;
		}
	}
	
	public override bool useAutoAttack 
	{
		get
		{
			return true;
		}
	}
	
	public override float disengageTime 
	{
		get 
		{
			return ClientDataModel.current.entitiesControlVarsDM.spawnDisengageTime;
		}
	}
	
	public override List<SkillDM> allSkillsDM 
	{
		get 
		{
			// Returns null rather than an empty list when there is no skill id or the id is
			// unknown. In that case the lookup is retried on every call until it succeeds.
			if (_allSkills != null)
				return _allSkills;
			
			if (spawnDM == null || string.IsNullOrEmpty(spawnDM.skillId))
				return null;
			
			SkillDM skillDM = ClientDataModel.current.skillsDM.TryGetValue(spawnDM.skillId);
			if (skillDM == null)
				return null;
			
			_allSkills = new List<SkillDM>();
			_allSkills.Add(skillDM);
			
			return _allSkills;
		}
	}

    public Vector2 guardPosition
    {
        get { return _guardPosition; }
    }

    protected virtual SpawnRelocationType spawnRelocationType
    {
        get
        {
            return spawnDM.spawnRelocationType;
        }
    }

    /// <summary>
    /// Order matters: team and spawnDM are set before InitCoroutine, because the overridden
    /// properties read spawnDM during init. isBusy stays true so Update does nothing until setup
    /// ends. A lifeTime of 0 or less means the unit never dies of age.
    /// </summary>
    public IEnumerator ConfigureCoroutine(SpawnEntityDM _spawnDM, int _level, float lifeTime)
	{
		team = GetTeamFromCasterDefinition(_spawnDM);
		isBusy = true;
		
		level = _level;
		
		spawnDM = _spawnDM;
		yield return StartCoroutine(InitCoroutine());
		
		if (!string.IsNullOrEmpty(spawnDM.skillId))
		{
			Skill skill = DisposableSingleton<SkillFactory>.instance.CreateSkill(this, ClientDataModel.current.skillsDM[spawnDM.skillId]);
			skill.casterTeam = team;
		}
		
		if (lifeTime > 0f)
		{
			StartCoroutine(SelfDestroyCoroutine(lifeTime));
		}
		
		isBusy = false;
	}

	/// <summary>
	/// A live caster reference wins. Otherwise the caster type decides: player-side types give
	/// PLAYER, Enemy and EnemySpawn give ENEMY, and any other type stays NONE.
	/// </summary>
	private Entity.TEAM GetTeamFromCasterDefinition(SpawnEntityDM _spawnDM)
	{
		Entity.TEAM myTeam = Entity.TEAM.NONE;
		if (_spawnDM.casterReference != null)
		{
			myTeam = _spawnDM.casterReference.team;
		}
		else
		{
			switch (_spawnDM.casterEntityType)
			{
			case EntityType.Hero:
			case EntityType.Tower:
			case EntityType.Debris:
			case EntityType.Consumable:
			case EntityType.HeroSpawn:
			case EntityType.TowerSpawn:
			case EntityType.ConsumableSpawn:
				myTeam = Entity.TEAM.PLAYER;
				break;
			case EntityType.Enemy:
			case EntityType.EnemySpawn:
				myTeam = Entity.TEAM.ENEMY;
				break;
			}
		}
		return myTeam;
	}
	
	private IEnumerator SelfDestroyCoroutine(float time)
	{
		yield return StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(time));
		
		// The Unity null check covers the object being destroyed during the wait, and deadFlag
		// avoids a second death.
		if (this != null && !deadFlag)
		{
			Die(true);
		}
	}

	/// <summary>
	/// Only for these caster types with a live reference: if the caster is farther than the
	/// configured distance from guardPosition, the guard position jumps to the caster and the unit
	/// is sent back. Example: limit 50 and caster 60 away gives 3600 &gt; 2500, so the unit
	/// relocates. The one-argument overload leaves the range detector and center untouched.
	/// </summary>
	private void CheckForCurrentCasterPosition()
	{
		float defaultMaxDistanceFromCaster = ClientDataModel.current.generalConfigDM.defaultSpawnMaxDistanceFromCaster;
		switch (spawnDM.casterEntityType)
		{
		case EntityType.Hero:
		case EntityType.Enemy:
		case EntityType.HeroSpawn:
		case EntityType.EnemySpawn:
		case EntityType.TowerSpawn:
			if (spawnDM.casterReference != null)
			{
				Vector2 newCasterPosition = spawnDM.casterReference.position2D;
				float sqrDistance = (newCasterPosition - guardPosition).sqrMagnitude;
				if (sqrDistance > defaultMaxDistanceFromCaster * defaultMaxDistanceFromCaster)
				{
					SetGuardPosition(newCasterPosition);
					OnGuardPositionChanged();
				}
			}
			break;
		}
	}

	protected virtual void Update()
    {
        if (this == null || deadFlag)
        {
            return;
        }
		
		// Healing runs even while busy; everything after it is skipped while busy.
		UpdateAutoHeal();

        if (isBusy)
        {
            return;
        }
		
		if (spawnRelocationType == SpawnRelocationType.FOLLOW_ITS_CASTER)
		{
			CheckForCurrentCasterPosition();
		}
		
		UpdateRangeDetectorPosition();

		if (isAbleToTarget && canAttack && !needstoReturnToGuardPos)
		{
			// UpdateCurrentTarget may drop or swap the target first; FindTarget runs only when
			// none is left.
			UpdateCurrentTarget();
			if (targetCharacter == null)
			{
				targetCharacter = FindTarget();
			}
			
			if (targetCharacter != null)
			{
				if (IsInInteractRange(targetCharacter))
				{
					Attack();
				}
				else
				{
					// FIXED units never move; they only turn toward an out-of-range target.
					if (spawnRelocationType != SpawnRelocationType.FIXED)
					{
						UpdateWalkStraightToPosition(targetCharacter.position2D);
					}
					else
					{
						FaceTowards(targetCharacter.position2D);
					}
					
					// If this frame's step brought the target into range, the unit goes idle and
					// attacks on the next frame.
					if (IsInInteractRange(targetCharacter))
					{
						PlayAnimation(BaseAssetController.AnimationId.idle);
					}
				}
			}
		}
		else if (!isAbleToTarget && targetCharacter != null)
		{
			// Dropping the target lets the block below walk the unit home.
			targetCharacter = null;
		}
		// Arrival is tested with exact vector equality right after the walk step, so the idle pose
		// and the clearing of needstoReturnToGuardPos happen only on the frame the walk lands on
		// the point.
		if (targetCharacter == null)
		{
			if (position2D != guardPosition)
			{
				if (spawnRelocationType != SpawnRelocationType.FIXED)
				{
					UpdateWalkStraightToPosition(guardPosition);
				}
				if (position2D == guardPosition)
				{
					// 2 * pos - center equals pos + (pos - center), a point beyond the guard spot
					// on the line from the center, so the unit faces outward. Example: center
					// (0,0) and pos (25,0) gives a facing point of (50,0).
					FaceTowards(2 * position2D - guardCenterPosition);
					PlayAnimation(BaseAssetController.AnimationId.idle);
					needstoReturnToGuardPos = false;
				}
			}
		}
	}

	/// <summary>
	/// Clearing the target makes Update stop fighting and head for the new guard position. A busy
	/// unit is switched to idle at once.
	/// </summary>
	public void OnGuardPositionChanged()
	{
		needstoReturnToGuardPos = true;
		targetCharacter = null;
		if (isBusy)
		{
			PlayAnimation(BaseAssetController.AnimationId.idle, null, null, maxMovementSpeedValue, true);
		}
	}

	/// <summary>
	/// Chooses a living, targetable, non-drone adversary on the map, other than the current target,
	/// that this unit can hit (fliers only if canAttackFliers). It prefers the fewest attackers,
	/// and among ties the nearest. The squared-distance bound starts at maxMovementSpeedValue and
	/// restarts there whenever a lower attacker count appears. Example: A with 2 attackers at
	/// squared distance 9 and B with 1 at 16: B wins, provided 16 is within the bound.
	/// </summary>
	private CharacterEntity FindTarget()
	{
		int priority = int.MaxValue;
		float distanceToGuardPos = maxMovementSpeedValue;
		CharacterEntity characterTarget = null;
		foreach (Entity entity in rangeDetector.entitiesInRange)
		{
			CharacterEntity character = entity as CharacterEntity;
			if (character == null || character.deadFlag)
			{
				continue;
			}

            if (character.isUntargetable)
            {
                continue;
            }

            if (character is DroneEntity)
            {
                continue;
            }
			
			if (character == this.targetCharacter)
			{
				continue;
			}
			
			if (!this.IsAdversary(character))
			{
				continue;
			}

            if (!character.IsOnMap())
            {
                continue;
            }

            if (!this.canAttackFliers && character.isFlier)
            {
                continue;
            }

            if (character.attackerCharacters.Count > priority)
            {
                continue;
            }

            if (character.attackerCharacters.Count < priority)
            {
                distanceToGuardPos = maxMovementSpeedValue;
            }
            
			priority = character.attackerCharacters.Count;

            float sqrDistPos = (character.position2D - this.position2D).sqrMagnitude;

            if (sqrDistPos > distanceToGuardPos)
            {
                continue;
            }
            
			distanceToGuardPos = sqrDistPos;

			characterTarget = character;
		}
		
		return characterTarget;
	}

	/// <summary>
	/// Drops a target that is dead, untargetable, off the map or out of range. When more than one
	/// unit attacks it, the target switches only if the candidate's attacker count plus one is
	/// still lower. Example: current 3, candidate 1 gives 2 &lt; 3, so it switches; a candidate
	/// with 2 gives 3, so it stays.
	/// </summary>
	private void UpdateCurrentTarget()
	{
		if (targetCharacter == null)
        {
            return;
        }
		
		if (targetCharacter.deadFlag)
		{
			targetCharacter = null;
			return;
		}
		
		if (targetCharacter.isUntargetable)
		{
			targetCharacter = null;
			return;
		}

        if (!targetCharacter.IsOnMap())
        {
            targetCharacter = null;
            return;
        }
		
		if (!IsInRange(targetCharacter))
		{
			targetCharacter = null;
			return;
		}
		
		if (targetCharacter.attackerCharacters.Count > 1)
		{
			CharacterEntity candidateCharacterTarget = FindTarget();
			if (candidateCharacterTarget != null && candidateCharacterTarget.attackerCharacters.Count + 1 < targetCharacter.attackerCharacters.Count)
			{
				targetCharacter = candidateCharacterTarget;
			}
		}
	}
	
	/// <summary>
	/// Marks the unit as tower-guarded and moves its detector to the center immediately.
	/// </summary>
	public void SetGuardPosition(Vector2 guardPos, Vector2 centerPos)
	{
		isTowerSpawn = true;

		_guardPosition = guardPos;
		guardCenterPosition = centerPos;
		
		UpdateRangeDetectorPosition();
	}
	
	/// <summary>
	/// Changes only the guard point; the center and detector stay as they are.
	/// </summary>
	public void SetGuardPosition(Vector2 guardPos)
	{
		_guardPosition = guardPos;
	}
	
	/// <summary>
	/// Pins the detector to the guard center, so targeting range is measured around the center
	/// rather than the moving unit. The transform is written only when it differs.
	/// </summary>
	public void UpdateRangeDetectorPosition()
	{
		if (!isTowerSpawn)
		{
			return;
		}

		if (rangeDetector.transform.position != VectorUtils.GetEntityPosition3D(guardCenterPosition))
		{
			rangeDetector.transform.position = VectorUtils.GetEntityPosition3D(guardCenterPosition);
		}
	}

	public void Upgrade(SpawnEntityDM upgradeDM)
	{
		StartCoroutine(UpgradeCoroutine(upgradeDM));
	}
	
	/// <summary>
	/// Waits for any running work, then stops if the unit died meanwhile. It waits for the halo
	/// effect's callback before swapping data. Facing and animation are saved first so the new
	/// model resumes them. On an asset error it clears isBusy and stops, with spawnDM already
	/// replaced.
	/// </summary>
	public IEnumerator UpgradeCoroutine(SpawnEntityDM upgradeDM)
	{
		while (isBusy)
		{
			yield return null;
		}
		
		if (deadFlag)
		{
			yield break;
		}
		
		isBusy = true;
		
		bool waiting = true;
		DisposableSingleton<EntityFactory>.instance.CreateHaloEffect(position2D, EntityFactory.EFFECT_TYPE.SPAWN_UPGRADE, () => 
		{
			waiting = false;
		});
		
		while (waiting)
		{
			yield return null;
		}
		
		Vector2 lastFacedDirection = assetController.lastFacedDirection;
		BaseAssetController.AnimationId currentAnimationId = assetController.currentAnimationId;

		spawnDM = upgradeDM;

        AsyncResult<GameObject> result = ConfigureRenderAsset();
        yield return StartCoroutine(result.WaitForCompletition());

        if(result.error)
        {
            isBusy = false;
            yield break;
        }

		assetController = result.value.GetComponentInChildren<BaseAssetController>();
		
		Transform rangeDetectorTransform = transform.FindChild("Transformer/Colliders/RangeDetector");
		RangeDetector rangeDetector = rangeDetectorTransform.GetComponent<RangeDetector>();
		rangeDetector.Configure(detectionRange, false, team == Entity.TEAM.ENEMY);
		
		ConfigureMainCollider();
		
		FaceTowards(position2D + lastFacedDirection);
		PlayAnimation(currentAnimationId);
		
		// Heals the gap to the new maximum. Example: maxHp goes from 100 to 150 with currentHp 80,
		// giving a heal of 70.
		float deltaHP = maxHp - currentHp;
		if (deltaHP > 0f)
		{
			ApplyHeal(deltaHP, false);
		}
		
		isBusy = false;
	}
	
	/// <summary>
	/// Walks only to the exit point, stepping once per frame until positions are exactly equal.
	/// Once isBusy clears, Update walks the unit on to its guard position.
	/// </summary>
	public IEnumerator GoToGuardPositionFirstRun(Vector2 nearestExitPoint)
	{
		isBusy = true;
		UpdateWalkStraightToPosition(nearestExitPoint);
		while (position2D != nearestExitPoint)
		{
			yield return null;
			UpdateWalkStraightToPosition(nearestExitPoint);
		}
		isBusy = false;
	}

    /// <summary>
    /// Reapplies the current detectionRange, for example after modifiers change. The last argument
    /// is true for enemy-team units.
    /// </summary>
    public override void UpdateDetectionRange()
    {
        rangeDetector.Configure(detectionRange, false, team == Entity.TEAM.ENEMY);
    }
}
