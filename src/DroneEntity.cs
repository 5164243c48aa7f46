/*
 * Drone that circles its owner's last known position with a radius of 40 at π/2 rad/s, one turn
 * every 4 s, and attacks the first acceptable adversary in range whenever its cooldown allows.
 * ConfigureCoroutine runs the base spawn setup, then collects the status ids of the active skill's
 * effects so the drone skips targets that already carry those statuses. Update follows the owner,
 * repositions the drone and then tries to attack. An optional appear-from-behind animation grows
 * the orbit over 2 seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class DroneEntity : SpawnEntity
{
    private const float OFFSET_RADIUS = 40f;
    private const float ANGULARS_SPEED = Mathf.PI / 2f;

    private Entity owner;

    private float currentOffsetAngleRad;
    private Vector2 ownerCharacterLastPos2D;
    private float radius;

    private List<string> statusIds = new List<string>();
    
    
    private Vector2 offsetPos = Vector2.zero;

    private float verticalAxisFactor = 1f;

    public IEnumerator ConfigureCoroutine(SpawnEntityDM _spawnDM, Entity _owner, int _level, float lifeTime, float initialOffsetAngleRad)
    {
        yield return StartCoroutine(ConfigureCoroutine(_spawnDM, _level, lifeTime));
        // Kept true across the configuration so Update does not attack before the owner and status
        // ids are set.
        isBusy = true;
        
        radius = OFFSET_RADIUS;
        currentOffsetAngleRad = initialOffsetAngleRad;
        Log.Debug("currentOffsetAngleRad" + currentOffsetAngleRad);
        owner = _owner;
        ownerCharacterLastPos2D = owner.position2D;

        if (activeSkill != null && activeSkill.effectList != null)
        {
            foreach (var effect in activeSkill.datamodel.effectList)
            {
                foreach (var statusId in effect.statusIds)
                {
                    statusIds.Add(statusId);
                }
            }
        }

        isBusy = false;

        if (spawnDM.appearsFromBehind)
        {
            AppearFromBehind();
        }
    }

    /// <summary>
    /// Ignores the base rule: the only conditions are the attack cooldown time and the busy flag.
    /// </summary>
    public override bool canAttack
    {
        get
        {
            return Singleton<MiniGameRealTime>.instance.time >= nextAttackTime && !isBusy;
        }
    }

    private void AppearFromBehind()
    {
        StartCoroutine(AppearFromBehindCoroutine());
    }

    /// <summary>
    /// The factor falls from 1 to 0 over 2 s. For example, at factor 0.5 the offset is 3.5 up, the
    /// radius is 20 and the vertical squash is 0.25, so the drone unfolds from a point above the
    /// owner into the full orbit.
    /// </summary>
    private IEnumerator AppearFromBehindCoroutine()
    {
        var maxOffsetPos = Vector2.up * 7f; 
        radius = 0f;
        verticalAxisFactor = 0f;
        float totalTime = 2f;
        float remainingTime = totalTime;
        while (remainingTime > 0)
        {
            var factor = Mathf.Clamp(remainingTime / totalTime, 0f, 1f);

            offsetPos = maxOffsetPos * factor;
            radius = ((1f - factor)) * OFFSET_RADIUS;
            
            remainingTime -= Singleton<MiniGameRealTime>.instance.deltaTime;
            verticalAxisFactor = (1f - factor) * (1f - factor);
            yield return null;
        }
    }
    
    protected override void Update()
    {
		if(deadFlag)
		{
			return;
		}

        // With no owner, the drone keeps orbiting the last recorded position.
        if(owner != null)
        {
            ownerCharacterLastPos2D = owner.position2D;
        }

        // Position updates before the busy check, so a busy drone still moves.
        UpdatePosition();

        if (isBusy)
        {
            return;
        }

        if (!canAttack) 
        {
            return;
        }

        targetCharacter = FindTarget();
        if (targetCharacter == null) 
        {
            return;
        }

        Attack();
    }
    
    /// <summary>
    /// Returns the first entity in the range detector's order that passes every filter. It skips
    /// dead, friendly, untargetable, drone, off-map and enemy HQ entities, fliers when the drone
    /// cannot hit them, and entities already carrying one of the drone's statuses.
    /// </summary>
    private CharacterEntity FindTarget()
    {
        if (isAbleToTarget == false)
        {
            return null;
        }
        CharacterEntity target = null;
        for (int i = 0; i < rangeDetector.entitiesInRange.Count; ++i ) 
        {
            var possibleTarget = rangeDetector.entitiesInRange[i] as CharacterEntity;
            if (possibleTarget == null || possibleTarget.deadFlag) 
            {
                continue;
            }
            if (!IsAdversary(possibleTarget)) 
            {
                continue;
            }
            if (possibleTarget.isUntargetable) 
            {
                continue;
            }
             
            if (possibleTarget is DroneEntity) 
            {
                continue;
            }
                     
            if (!possibleTarget.IsOnMap())
            {
                continue;
            }
            
            if (!canAttackFliers && possibleTarget.isFlier)
            {
                continue;
            }
            
            if (HasStatusAppliedCharacter(possibleTarget)) 
            {
                continue;
            }

            if (possibleTarget as EnemyHQEntity != null) 
            {
                continue;
            }

            target = possibleTarget;
            break;
        }
        return target;
    }

    private bool HasStatusAppliedCharacter(CharacterEntity entity)
    {
        foreach (var stadusId in statusIds) {
            if (entity.statusList.Exists(w => w.datamodel.id == stadusId))
            {
                return true;
            }
        }

        return false;
    }

    private void UpdatePosition()
    {
        currentOffsetAngleRad += Singleton<MiniGameRealTime>.instance.deltaTime * ANGULARS_SPEED;
        position2D = CalculatePosition(ownerCharacterLastPos2D);
    }

    /// <summary>
    /// Sine drives x and cosine drives y, so angle 0 puts the drone directly above the owner and
    /// π/2 puts it to the right, e.g. (40, 0) at full radius. The vertical part is scaled by
    /// verticalAxisFactor before offsetPos is added.
    /// </summary>
    public Vector2 CalculatePosition(Vector2 ownerpos2D)
    {        
        Vector2 displacement = new Vector2(Mathf.Sin(currentOffsetAngleRad), Mathf.Cos(currentOffsetAngleRad)) * radius;
        displacement.Scale(new Vector2(1f, verticalAxisFactor));
        Vector2 pos = offsetPos + ownerpos2D + displacement;

        return pos;
    }
}
