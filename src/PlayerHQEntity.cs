/*
 * Represents a stationary player-team headquarters. It has no attack, movement, armor or
 * regeneration, and takes its detection range and max HP from its data model. Each frame it pulls
 * nearby enemies that are not already under attack onto itself. ConfigureCoroutine sets the data
 * model and team and then runs the shared initialization, which also sets up the range detector
 * that Update reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerHQEntity : CharacterEntity, IBuilding
{
	public HeadQuartersEntityDM headQuartersDM;
    private List<SkillDM> _allSkillsDM;
    private BuildableSpot _occupiedSpot;

    protected override string assetName 
	{ 
		get 
		{ 
            return headQuartersDM.assetName;	
	    }
    }

    protected override int bundleId {
        get {
            return headQuartersDM.bundleId;
        }
    }

    public override AttackType attackType {get { return AttackType.NONE;}}
	
    protected override AttackType specialAttackType {get { return AttackType.NONE;}}

    protected override float normalAttackBulletSpeed {get { return 0f; } }
    
    public override bool NormalAttackIgnoresDodge {get { return false; } }
    public override bool NormalAttackIgnoresArmor {get { return false; } }
    public override bool NormalAttackIgnoresShield {get { return false; } }

    public override AttackSoundDM onStartNormalAttackSoundDM { get { return null; } }
    public override AttackSoundDM onStartSpecialAttackSoundDM { get { return null; } }
    public override AttackSoundDM onFireNormalAttackSoundDM { get { return null; } }
    public override AttackSoundDM onFireSpecialAttackSoundDM { get { return null; } }
    public override AttackSoundDM onHitNormalAttackSoundDM { get { return null; } }

	protected override float specialAttackBulletSpeed {get { return 0f; } }

	public override IInteracterDM interacterDM { 
		get {
			return null;
		}
	}

    public override float detectionRange
	{
		get
		{
            // Clamps base range plus bonus at zero before scaling: base 5 with bonus -7 gives 0
            // for any factor, while base 5 with bonus 1 and factor 1.5 gives 9.
            return Mathf.Max(headQuartersDM.detectionRange + attackRangePlusQuantity, 0f) * attackRangeFactor;
		}
	}

	public override float movementSpeed
	{
		get
		{
			return 0f;
		}
	}

	public override float attackSpeed
	{
		get
		{
			return 0f;
		}
	}

	public override float hpRegenerationRate
	{
		get
		{
			return 0f;
		}
	}
	
	public override float armor
	{
		get
		{
			return 0f;
		}
	}

	public override int shield
	{
		get
		{
			return 0;
		}
	}
	
	public override float dodge
	{
		get
		{
			return 0f;
		}
	}

	public override float criticalChance { get { return 0f; } }
	public override float criticalDamage { get { return 0f; } }

	public override bool useAutoAttack {
		get {
			return false;
		}
	}

	public override int attackDamage
	{
		get
		{
			return 0;
		}
	}

	public override int maxHp
	{
		get
		{
			return headQuartersDM.maxBaseHP;
		}
	}

    /// <summary>
    /// Builds a fresh one-item list from the active skill on every read; with no skill it returns
    /// null rather than an empty list.
    /// </summary>
    public override List<SkillDM> allSkillsDM
    {
        get
        {
            if (activeSkill == null)
            {
                return null;
            }
            _allSkillsDM = new List<SkillDM>();
            _allSkillsDM.Add(activeSkill.datamodel);
            return _allSkillsDM;
        }
    }

    public BuildableSpot occupiedSpot
    {
        get
        {
            return _occupiedSpot;
        }
    }

    public IEnumerator ConfigureCoroutine(HeadQuartersEntityDM _headQuartersDM)
    {
        // isBusy stays true through initialization, so InteractCoroutine waits and canAttack is
        // false until setup finishes.
        isBusy = true;

        headQuartersDM = _headQuartersDM;

        // Team must be set before InitCoroutine, because ConfigureRangeDetector reads it for the
        // detector's enemy flag.
        team = TEAM.PLAYER;

		yield return StartCoroutine(InitCoroutine());

        isBusy = false;
    }

    /// <summary>
    /// Sets every living adversary in range with no attackers of its own to target this
    /// headquarters; a character already being attacked by someone keeps its target.
    /// </summary>
    public void Update()
    {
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

			if (character.attackerCharacters.Count > 0) {
				continue;
			}

			character.targetCharacter = this;
        }
    }

    public override void UpdateDetectionRange()
	{
    }
    
    /// <summary>
    /// An HQ occupies at most one spot; a second call logs an error and keeps the first spot.
    /// </summary>
    public void OccupySpot(BuildableSpot spot)
    {
        if (_occupiedSpot != null)
        {
            Log.Error("OccupySpot...hq is already occuping a spot.");
            return;
        }
        
        _occupiedSpot = spot;
        spot.Occupy(this);
    }
}
