/*
 * Hero stub for tests with fixed stats: 100 max hp, zero attack damage, always in range, and no
 * data model, sounds or asset name. Initialize puts it on the PLAYER team and SetTarget assigns
 * its target directly, while the empty Update does no per-frame work. Death plays the particle and
 * animation, then returns to idle.
 */
using UnityEngine;

public class TestHeroEntity : HeroEntity
{
	public override IInteracterDM interacterDM { get { return null; } }

	protected override float normalAttackBulletSpeed
	{
		get { return 400f; }
	}

	/// <summary>
	/// Normal attacks bypass dodge, armor and shield, so hit outcomes do not depend on the target's
	/// defenses.
	/// </summary>
	public override bool NormalAttackIgnoresDodge
    {
		get
		{
			return true;
		}
    }

	public override bool NormalAttackIgnoresArmor
    {
		get
		{
			return true;
		}
    }

	public override bool NormalAttackIgnoresShield
    {
		get
		{
			return true;
		}
    }

	public override AttackSoundDM onStartNormalAttackSoundDM { get{ return null; } }
	public override AttackSoundDM onStartSpecialAttackSoundDM { get{ return null; } }
	public override AttackSoundDM onFireNormalAttackSoundDM { get{ return null; } }
	public override AttackSoundDM onFireSpecialAttackSoundDM { get{ return null; } }
	public override AttackSoundDM onHitNormalAttackSoundDM { get{ return null; } }

	protected override float specialAttackBulletSpeed { get { return 400f; } }
	protected override string assetName { get { return null; } }
	protected override int bundleId { get { return -1; } }
	public override float detectionRange { get { return 1000f; } }
	public override float movementSpeed { get { return 0f; } }
	public override float attackSpeed { get { return 1f; } }
	public override float hpRegenerationRate { get { return 0f; } }
	public override float armor { get { return 0f; } }
	public override int shield { get { return 0; } }
	public override float dodge { get { return 0f; } }
	public override float criticalChance { get { return 0f; } }
	public override float criticalDamage { get { return 0f; } }
	public override Collider tapCollider { get{ return null; } }
	public override bool useAutoAttack { get{ return true; } }
	public override float disengageTime { get { return 0f; } }

	public override float treasureFind { get { return 0f; } }

	public override int maxHp { get { return 100; } }
	public override int attackDamage { get { return 0; } }

	public void Initialize()
	{
		team = TEAM.PLAYER;
	}

	override protected void Update()
	{
	}

	public void SetTarget(EnemyEntity enemy)
	{
		targetCharacter = enemy;
	}

	/// <summary>
	/// Both range checks always pass, so any target counts as reachable at any distance.
	/// </summary>
	public override bool IsInInteractRange(CharacterEntity targetCharacter)
	{
		return true;
	}

	public override bool IsInRange(CharacterEntity targetCharacter)
	{
		return true;
	}

	/// <summary>
	/// Ignores playDeathAnimation and always plays the death animation; its callback switches to
	/// idle whatever didAnimationFinish reports.
	/// </summary>
	public override void Die(bool playDeathAnimation = true)
	{
		PlayDeathParticle();
		PlayAnimation(BaseAssetController.AnimationId.death, (bool didAnimationFinish) =>
		{
			PlayAnimation(BaseAssetController.AnimationId.idle, null, null, maxMovementSpeedValue, false);
		}, null, maxMovementSpeedValue, false);
	}
}
