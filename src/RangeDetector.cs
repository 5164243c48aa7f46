/*
 * Tracks which entities are inside a tower's detection colliders and tells subscribers when one
 * first enters or finally leaves. ColliderListener objects report contacts through OnEntityEntered
 * and OnEntityExited, each tagged with a listener id. entityCounter keeps the set of ids
 * overlapping each entity, so an entity touching several colliders enters and exits once. After
 * each change the detector drops null or dead entries and rebuilds the entity and ally lists that
 * towers read every frame. Configure creates the listeners once, and ShowRangeIndicator adds a
 * tinted indicator sized to the range.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class RangeDetector : MonoBehaviour
{
    public enum DetectorType
    {
        PlayerDetector,
        EnemyDetector,
        NeutralDetector
    }
	
	public delegate void EntityEnterHandler(Entity e);
    public delegate void EntityExitHandler(Entity e);

    public GameObject rangeIndicatorPrefab;
	
	protected ColliderListener[] colliderListeners;
    protected GameObject rangeIndicatorGameObject;
    private Entity _targetInRange;
    private EntityEnterHandler entityEnterEvent;
    private EntityExitHandler entityExitEvent;
    /// <summary>
    /// Maps each entity to the ids of the listeners currently overlapping it; an entity counts as
    /// in range while its set is non-empty.
    /// </summary>
    private Dictionary<Entity, HashSet<int>> entityCounter = new Dictionary<Entity, HashSet<int>>();
    /// <summary>
    /// Rebuilt as new lists on every change rather than edited in place, so a list a caller already
    /// holds keeps its old contents.
    /// </summary>
    private List<Entity> entitiesInRangeCached = new List<Entity>();
    private List<CharacterEntity> alliesInRangeCached = new List<CharacterEntity>();

    public event EntityEnterHandler onEntityEnter
    {
        add
        {
            entityEnterEvent += value;
        }
        remove
        {
            entityEnterEvent -= value;
        }
    }

    public event EntityExitHandler onEntityExit
    {
        add
        {
            entityExitEvent += value;
        }
        remove
        {
            entityExitEvent -= value;
        }
    }

    public List<Entity> entitiesInRange
    {
        get
        {
            return entitiesInRangeCached;
        }
    }

    public List<CharacterEntity> alliesInRange
    {
        get
        {
            return this.alliesInRangeCached;
        }
    }

    private void SetEntitiesInRange()
    {
        List<Entity> entities = new List<Entity>();

        foreach (KeyValuePair<Entity, HashSet<int>> entry in entityCounter)
        {
            entities.Add(entry.Key);
        }

        this.entitiesInRangeCached = entities;
    }

    /// <summary>
    /// Keeps only characters on the PLAYER team, whatever the detector's own type is.
    /// </summary>
    private void SetAlliesInRange()
    {
        List<CharacterEntity> allies = new List<CharacterEntity>();

        for (int i = 0, count = entitiesInRange.Count; i < count; i++)
        {
            CharacterEntity character = entitiesInRange[i] as CharacterEntity;

            if (character != null && character.team == Entity.TEAM.PLAYER)
            {
                allies.Add(character);
            }
        }

        this.alliesInRangeCached = allies;
    }

    /// <summary>
    /// Order matters: SetAlliesInRange reads entitiesInRange, so the entity list must be rebuilt
    /// first.
    /// </summary>
    private void UpdateCachedLists()
    {
        SetEntitiesInRange();
        SetAlliesInRange();
    }

    /// <summary>
    /// Filters into a new list on each call; the result is not cached.
    /// </summary>
    public List<Entity> GetEntitiesInRangeByTeam(Entity.TEAM currentTeam)
    {
        List<Entity> entities = new List<Entity>();
        
        for (int i = 0, count = entitiesInRange.Count; i < count; i++)
        {
            if (entitiesInRange[i].team == currentTeam)
                entities.Add(entitiesInRange[i]);
        }
        
        return entities;
    }

	/// <summary>
	/// A repeat contact from another collider only adds its id and raises no enter event; the
	/// caches are rebuilt only if the prune removed something. A first contact creates the entry,
	/// prunes, rebuilds and then raises onEntityEnter, so handlers already see the entity in
	/// entitiesInRange.
	/// </summary>
	public void OnEntityEntered(int colliderListenerId, Entity target)
    {
        if (entityCounter.ContainsKey(target))
        {
            if (!entityCounter[target].Contains(colliderListenerId))
            {
                entityCounter[target].Add(colliderListenerId);
            }

            if (this.CheckForDeadEntities())
            {
                UpdateCachedLists();
            }
            return;
        }

        entityCounter[target] = new HashSet<int>();
        //set count to 1 to prevent multiple calls to update cached collections
        entityCounter[target].Add(colliderListenerId);

        //Clean Dictionary
        CheckForDeadEntities();

        UpdateCachedLists();

        if (entityEnterEvent != null)
        {
            entityEnterEvent(target);
        }
    }

    /// <summary>
    /// A contact for an unknown entity or id only triggers a prune. The exit event fires only when
    /// the last overlapping collider leaves: with two listeners touching an entity, the first exit
    /// just shrinks its set from 2 ids to 1.
    /// </summary>
    public void OnEntityExited(int colliderListenerId, Entity target)
    {
        if (!entityCounter.ContainsKey(target) || !entityCounter[target].Contains(colliderListenerId))
        {
            if (this.CheckForDeadEntities())
            {
                UpdateCachedLists();
            }
            return;
        }

        entityCounter[target].Remove(colliderListenerId);

        if (entityCounter[target].Count > 0)
        {
            if (this.CheckForDeadEntities())
            {
                UpdateCachedLists();
            }
            return;
        }
        entityCounter.Remove(target);

        //Clean Dictionary
        CheckForDeadEntities();

        UpdateCachedLists();

        if (entityExitEvent != null)
        {
            entityExitEvent(target);
        }
    }

    /// <summary>
    /// Entities removed here as null or dead never raise onEntityExit. Returns true when it removed
    /// any, and callers use that to decide whether to rebuild the cached lists.
    /// </summary>
    private bool CheckForDeadEntities()
    {
        // Entries are collected first because a Dictionary cannot be modified while it is being
        // enumerated.
        List<Entity> invalidEntities = new List<Entity>();

        foreach (KeyValuePair<Entity, HashSet<int>> entry in entityCounter)
        {
            if (entry.Key == null)
            {
                invalidEntities.Add(entry.Key);
            }
            else
            {
                CharacterEntity character = entry.Key as CharacterEntity;

                if (character != null && character.deadFlag)
                {
                    invalidEntities.Add(entry.Key);
                }
            }
        }

        if (invalidEntities.Count == 0)
        {
            return false;
        }

        for (int i = invalidEntities.Count - 1; i >= 0; i--)
        {
            //set the HashSet of the entity to NULL... to release memory ASAP
            entityCounter[invalidEntities[i]] = null;
            entityCounter.Remove(invalidEntities[i]);
        }
        return true;
    }

	/// <summary>
	/// Maps the flag to EnemyDetector or PlayerDetector; the enum name is later used as the layer
	/// name.
	/// </summary>
	public void Configure(float range, bool isVisible, bool isEnemy)
	{
		var detectorType = isEnemy ? RangeDetector.DetectorType.EnemyDetector : RangeDetector.DetectorType.PlayerDetector;
		Configure(range, isVisible, detectorType);
	}

	/// <summary>
	/// Only the first call builds a listener; later calls just change its range and ignore
	/// isVisible, detectorType and defaultColor.
	/// </summary>
	public void Configure(float range, bool isVisible, DetectorType detectorType, Color defaultColor = default (Color))
	{
		if (colliderListeners == null)
		{
			this.transform.DestroyChildren();
            colliderListeners = new ColliderListener[1];

            var go = new GameObject();
            // Unity reports trigger contacts only when one of the colliders has a Rigidbody;
            // gravity is off so the object does not fall.
            var rigidbody = go.AddComponent<Rigidbody>();
            rigidbody.useGravity = false;
            rigidbody.isKinematic = false;
           
            colliderListeners[0] = go.AddComponent<ColliderListener>();
            colliderListeners[0].rangeDetector = this;
            go.transform.parent = transform;
            go.transform.localPosition = Vector3.zero;
			// The layer is looked up by the enum's name, so a layer with that exact name, such as
			// EnemyDetector, must exist for the lookup to find it.
			go.layer = LayerMask.NameToLayer (detectorType.ToString ());
            colliderListeners[0].Configure(range);
            
            if (isVisible)
			{
				ShowRangeIndicator(range, defaultColor);
			}
		}
		else
		{
			colliderListeners[0].Configure(range);
		}
	}

	public void Configure(SphereCollider[] c, bool isEnemy)
	{
		var detectorType = isEnemy ? RangeDetector.DetectorType.EnemyDetector : RangeDetector.DetectorType.PlayerDetector;
		Configure(c, detectorType);
	}

	/// <summary>
	/// Gives each supplied collider its own Rigidbody and ColliderListener; does nothing if
	/// listeners already exist.
	/// </summary>
	public void Configure(SphereCollider[] c, DetectorType detectorType)
	{
		if (colliderListeners == null)
        {
            transform.DestroyChildren();
            colliderListeners = new ColliderListener[c.Length];

			for (var j = 0; j < c.Length; ++j)
			{
				var go = c[j].gameObject;
				go.layer = LayerMask.NameToLayer (detectorType.ToString ());

                var rigidbody = go.AddComponent<Rigidbody>();
                rigidbody.useGravity = false;
                rigidbody.isKinematic = false;

                colliderListeners[j] = go.AddComponent<ColliderListener>();
                colliderListeners[j].rangeDetector = this;
                colliderListeners[j].Configure(c[j]);
			}
		}
	}

	/// <summary>
	/// Falls back to the manager's prefab, and logs an error and returns if neither exists. Each
	/// call instantiates a new indicator and keeps only the latest one in rangeIndicatorGameObject.
	/// </summary>
	public void ShowRangeIndicator(float radius, Color color = default (Color))
	{
        if (rangeIndicatorPrefab == null)
        {
			if (MiniGameManager.instance.rangeDetectorPrefab != null)
			{
				rangeIndicatorPrefab = MiniGameManager.instance.rangeDetectorPrefab.gameObject;
			}
			
			if (rangeIndicatorPrefab == null)
			{
				Log.Error("ShowRangeIndicator: missing prefab");
				return;
			}
        }

        // A passed color equal to default(Color), transparent black, cannot be told apart from no
        // color, so it is also replaced by the side color.
        if (color == default (Color)) // if color not specified use default one
        {
            switch (Singleton<UserProfileManager>.instance.userProfile.currentSide)
            {
                case ForceSide.LIGHT_SIDE:
                    color = Color.blue;
                    break;

                case ForceSide.DARK_SIDE:
                    color = Color.cyan;
                    break;

                default:
                    color = Color.grey;
                    break;
            }
        }

        var go = (GameObject)Instantiate(rangeIndicatorPrefab);
        go.transform.parent = transform;
        go.transform.localPosition = Vector3.zero;
        var target = go.transform.position;
        target.z += 100f;
        go.transform.rotation = Quaternion.Euler(45f, 0, 0);
        go.transform.position = target;
        // Scale is the diameter: radius 3 gives a scale of 6 on each axis.
        go.transform.localScale = Vector3.one * radius * 2f;
        rangeIndicatorGameObject = go;

        MeshRenderer renderer = go.GetComponent<RangeDetectorPrefabComponent>().rangeDetectorMeshRenderer;
        // Reading renderer.material gives this indicator its own material copy, so tinting it
        // leaves other indicators unchanged.
        renderer.material.color = color;
        rangeIndicatorGameObject = go;
    }

    /// <summary>
    /// Destroys only the latest indicator made by ShowRangeIndicator.
    /// </summary>
    public void DestroyRangeIndicator()
    {
        if (rangeIndicatorGameObject != null)
            Destroy(rangeIndicatorGameObject);
    }
	
}
