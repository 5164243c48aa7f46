/*
 * Runs one area status placed by StatusAreaFactory. Init adds a RangeDetector of the given radius,
 * subscribes to its enter and exit events, and applies the status to entities already in range.
 * Characters met while off the map are kept in a list and rechecked every Update until they are on
 * the map, dead or gone. Each affected entity gets at most one Status, tracked in a dictionary so
 * that exits can remove it. The area destroys its own GameObject after the status duration.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StatusInstance : MonoBehaviour
{
	public RangeDetector detector;
	
	/// <summary>
	/// Maps each entity to the Status this area gave it; the value is null when the entity dodged.
	/// </summary>
	private Dictionary<InteracterEntity, Status> entitiesAffectedDictionary = new Dictionary<InteracterEntity, Status>();

    private StatusDM statusDef;
    private InteracterEntity casterEntity;
    private Entity.TEAM casterTeam;
    private SkillDM skillDef;

    /// <summary>
    /// Characters seen in range while off the map, waiting for IsOnMap to return true.
    /// </summary>
    private List<CharacterEntity> entitiesOutsideMap;

    public void Init(SkillDM skillDef, StatusDM statusDef, float radius, InteracterEntity casterEntity, Entity.TEAM casterTeam = Entity.TEAM.NONE)
    {
		bool showDebugSprite = DebugController.areMiniGameAreaAttackHelpersActive;

        this.casterTeam = casterTeam;
        this.skillDef = skillDef;
        this.statusDef = statusDef;
        this.casterEntity = casterEntity;

        detector = gameObject.AddComponent<RangeDetector>();
        // The last argument tells the detector whether the caster is on the ENEMY team.
        detector.Configure(radius, showDebugSprite, casterTeam == Entity.TEAM.ENEMY);

        detector.onEntityEnter += HandleonEntityEnter;
        detector.onEntityExit += HandleonEntityExit;

        entitiesOutsideMap = new List<CharacterEntity>();

        // Called directly so that entities already inside the radius are handled during Init.
        Start();
    }

    private void HandleonEntityEnter(Entity e)
    {
        var characterEntity = e as CharacterEntity;
        if(characterEntity != null && (!characterEntity.IsOnMap()) )
        {
            entitiesOutsideMap.Add(characterEntity);
            return;
        }

        // Fliers are skipped while the caster's current attack action is an ArtilleryAttackAction.
        if (casterEntity != null && casterEntity.currentAttackAction is ArtilleryAttackAction && e.isFlier)
        {
            return;
        }

        ApplyStatus(e);
    }

    private void HandleonEntityExit(Entity e)
    {
        UnapplyStatus(e);
    }

    private void ApplyStatus(Entity e)
    {
        var interacterEntity = e as InteracterEntity;
        if(interacterEntity == null)
        {
            return;
        }
        // An entity is affected once per area, so re-entering or a later recheck does not stack
        // the status.
        if(entitiesAffectedDictionary.ContainsKey(interacterEntity))
        {
            return;
        }

        // If status apply only to leader, or apply only to members, check here
        if (!ApplyStatusEffectSkillComponent.CanApplyStatusEffectToTarget(casterTeam, interacterEntity, skillDef.scope.skillScopeTeam, statusDef.effect))
        {
            return;
        }

        // The result is stored even when it is null, which still marks the entity as handled.
        entitiesAffectedDictionary.Add(interacterEntity, DisposableSingleton<StatusFactory>.instance.AddStatus(interacterEntity, statusDef.id, casterEntity));
    }

    private void UnapplyStatus(Entity e)
    {
        // Only EnemyEntity exits remove the status; an exit by any other type returns here with no
        // change.
        var enemyEntity = e as EnemyEntity;
        if(enemyEntity == null)
        {
            return;
        }
        
        if ( !entitiesAffectedDictionary.ContainsKey(enemyEntity) )
        {
            Log.Warning("Trying to remove an status from an entity that doesn't have it: Status: {0}, Entity: {1}", gameObject.name, e.name);
            return;
        }

        DisposableSingleton<StatusFactory>.instance.RemoveStatus(enemyEntity, entitiesAffectedDictionary[enemyEntity]);
        entitiesAffectedDictionary.Remove(enemyEntity);
    }

    public void Start()
	{
		foreach (var e in detector.entitiesInRange)
        {
            if (e.IsOnMap())
            {
                ApplyStatus(e);
            }
            else
            {
                entitiesOutsideMap.Add(e as CharacterEntity);
            }
        }

        // The area's lifetime of statusDef.duration on the mini-game clock starts here.
        StartCoroutine(Destroy());
	}

    void Update()
    {
        CheckEntitiesOutsideMap();
    }

    private void CheckEntitiesOutsideMap()
    { 
        if(entitiesOutsideMap == null || entitiesOutsideMap.Count == 0)
        {
            return;
        }

        // Drops destroyed and dead characters first, so the loop below never calls IsOnMap on
        // them.
        entitiesOutsideMap.RemoveAll(w => w == null || (w != null && w.deadFlag));
        
        // To save which entities we remove just after casting the status ...
        List<CharacterEntity> removedEntities = new List<CharacterEntity>();

        // Matches are collected and removed after the loop, because removing inside it would shift
        // indexes past the cached count l.
        for(int i = 0, l = entitiesOutsideMap.Count; i < l; ++i)
        {
            if(entitiesOutsideMap[i].IsOnMap())
            {
                ApplyStatus(entitiesOutsideMap[i]);
                removedEntities.Add(entitiesOutsideMap[i]);
            }
        }

        // ... to operate here
        if(removedEntities != null && removedEntities.Count > 0)
        {
            for(int i = 0, l = removedEntities.Count; i < l; ++i)
            {
                entitiesOutsideMap.Remove(removedEntities[i]);
            }
        }
    }

    private IEnumerator Destroy()
	{
		yield return StartCoroutine(MiniGameRealTime.instance.Wait(statusDef.duration));
		Destroy(gameObject);
	}
}
