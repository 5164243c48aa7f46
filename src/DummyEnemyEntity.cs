/*
 * Test enemy that walks to positions set through DummyWalkingModule at a speed set by
 * SetMovementSpeed, and loses exactly 1 hp per hit whatever the damage, armor or shield. Update
 * only runs its behaviour, skipping the base update.
 */
using System.Collections;
using UnityEngine;

public class DummyEnemyEntity : EnemyEntity
{
    private float myMovementSpeed;

    public override float movementSpeed
    {
        get
        {
            // Negative sums are floored at 0 before scaling, and the result is clamped to at least
            // 0.5. For example, speed 3, bonus -1 and factor 2 give 4.
            return Mathf.Clamp(Mathf.Max(myMovementSpeed + movementSpeedPlusQuantity, 0f) * movementSpeedFactor,
                0.5f, maxMovementSpeedValue);
        }
    }

    public override IEnumerator ConfigureCoroutine(EntityFactory.CreateEnemyParams enemyParams)
    {
        yield return StartCoroutine(base.ConfigureCoroutine(enemyParams));
        SplineWalkingModule tdwalk = gameObject.AddComponent<DummyWalkingModule>();
        tdwalk.target = this;
        tdwalk.Init(enemyParams.isFirstOfSubwave);
        walkModule = tdwalk;
        
        SetBehaviour(new BaseEnemyBehaviour());
    }

    public void SetMovementSpeed(float _movementSpeed)
    {
        myMovementSpeed = _movementSpeed;
    }

    protected override void Update()
    {
        if(behaviour != null)
        {
            behaviour.UpdateBehaviour();
        }
    }

    public void SetTargetPos(Vector2 pos)
    {
        (walkModule as DummyWalkingModule).SetTargetPos(pos);
    }

	public override void ApplyDamageFromInteracterEntity(AttackParams attackParams)
	{
        if (deadFlag) 
        {
            return;
        }
        // Every hit removes 1 hp and the notifier always reports 1, whatever the hit's damage.
        currentHp--;
        if (currentHp <= 0)
        {
            Die();
        }
		if (DebugController.areMiniGameDamageNotifiersActive)
		{
			DisposableSingleton<HpChangeNotifierService>.instance.NotifyDamage(attackParams.executioner, this, 1, attackParams.isCritical);
		}
    }
}
