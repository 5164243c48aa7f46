/*
 * Enemy stub for tests that joins the ENEMY team on Start and does nothing per frame, on death
 * registration or on damage.
 */
using UnityEngine;

public class TestEnemyEntity : EnemyEntity
{
	private void Start()
	{
		team = TEAM.ENEMY;
	}

	public void ConfigureForTest()
	{
		ConfigureMainCollider();
	}

	override protected void Update()
	{
	}

	override protected void RegisterDeath(AttackParams attackParams)
	{
	}

	public override void ApplyDamageFromInteracterEntity(AttackParams attackParams)
	{
	}
}
