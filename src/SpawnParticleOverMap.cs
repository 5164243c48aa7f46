/*
 * Spawns prefabs along the map paths found under the PathList object. Awake gathers the splines
 * and helper components, and OnEnable samples each spline into evenly spaced points and starts one
 * spawning coroutine per path, so the paths fill in parallel. Each coroutine loads a randomly
 * picked prefab at each point in turn, optionally checks for enemy hits there, and waits between
 * points. The total animation duration reported through AnimDurationGetter depends on the damage
 * timing and on the longest path's point count.
 */
using UnityEngine;

[RequireComponent(typeof(AnimDurationGetter))]
public class SpawnParticleOverMap : MonoBehaviour
{
    public enum RunType
    {
        FromStartToLast,
        FromLastToStart
    }

    public enum DamageType
    {
        OnStart,
        OnHit,
        OnEnd
    }

    GameObject gameObjectToSpawn
    {
        get
        {
            // Picks uniformly among the configured prefabs, since the integer Random.Range
            // excludes max; an empty or missing list yields null.
            int max = gameObjectsToSpawn == null ? 0 : gameObjectsToSpawn.Count;
            if (max == 0)
            {
                return null;
            }

            int random = UnityEngine.Random.Range(0, max);
            return gameObjectsToSpawn[random];
        }
    }

    [Tooltip("Objects to spawn over map")]
    public System.Collections.Generic.List<GameObject> gameObjectsToSpawn;

    [Tooltip("Distance between each spawn point")]
    public float distanceBetweenSpawnPoints = 100;

    [Tooltip("Delay in seconds between each spawn placement. If \"Use Map Path\" is set to true, delay is applied per each map path")]
    public float delaySeconsBetweenEachSpawnPoint = 0.1f;

    [Tooltip("Default direction for spawn points")]
    public RunType runType;

    [Tooltip("Use Map routes as path for spawn points?")]
    public bool useMapPath = true;

    [Tooltip("Use projected z depth (GetPosition3D using x and y axis) or prefab default z depth?")]
    public bool useAutoDepth = true;

    [Tooltip("Starts inmediately when this script is initialized?")]
    public bool autoStart = true;

    [Tooltip("If it has an enemy hit component, damage is dealt when gameobject spawns or when it hits the ground?")]
    public DamageType damageType = DamageType.OnEnd;

    /// <summary>
    /// Starts at -1 and only grows through Mathf.Max as paths are sampled, so it holds the largest
    /// point count seen.
    /// </summary>
    float maxPositionList = -1;
    AnimDurationGetter animDurationGetter;
    EnemyHitComponent enemyHitComponent;
    System.Collections.Generic.List<UniSplineComponent> mapSplines;

    void Awake()
    {
        animDurationGetter = gameObject.GetComponent<AnimDurationGetter>();
        if (animDurationGetter == null)
        {
            animDurationGetter = gameObject.AddComponent<AnimDurationGetter>();
        }

        enemyHitComponent = gameObject.GetComponent<EnemyHitComponent>();

        var pathListGameObject = GameObject.Find("PathList");
        // Splines are looked up here in Awake, and OnEnable reuses this list.
        mapSplines = new System.Collections.Generic.List<UniSplineComponent>(pathListGameObject.GetComponentsInChildren<UniSplineComponent>());

        if (mapSplines.Count == 0)
        {
            Log.Warning("Spline not found");
            return;
        }
    }

    void OnEnable()
    {
        // With autoStart off, or with useMapPath off, enabling spawns nothing.
        if (!autoStart)
        {
            return;
        }

        if (useMapPath)
        {
            System.Collections.Generic.List<System.Collections.Generic.List<UnityEngine.Vector3>> positionsList = GetPositionsToSpawnParticles(mapSplines);

            if (positionsList == null || positionsList.Count == 0)
            {
                // With no paths the longest count is forced to 0, so the OnEnd duration below
                // comes out as 0.
                maxPositionList = 0;
            }


            if (animDurationGetter != null)
            {
                if (damageType == DamageType.OnStart)
                {
                    animDurationGetter.TotalAnimDuration = 0;
                }
                else if (damageType == DamageType.OnHit)
                {
                }
                else if (damageType == DamageType.OnEnd)
                {
                    // Example: a longest path of 12 points and a spawnAnimDuration of 0.5 give 6
                    // seconds. OnStart reports 0, and OnHit leaves the previous value in place.
                    animDurationGetter.TotalAnimDuration = maxPositionList * animDurationGetter.spawnAnimDuration;
                }
            }

            foreach (var positions in positionsList)
            {
                StartCoroutine(SpawnGameObjectsOverPath(positions));
            }
        }
    }

    protected virtual System.Collections.Generic.List<System.Collections.Generic.List<UnityEngine.Vector3>> GetPositionsToSpawnParticles(System.Collections.Generic.List<UniSplineComponent> mapSplines)
    {
        var positionsList = new System.Collections.Generic.List<System.Collections.Generic.List<UnityEngine.Vector3>>();
        if (mapSplines == null || mapSplines.Count == 0)
        {
            return positionsList;
        }
        foreach (var spline in mapSplines)
        {
            if (spline == null)
            {
                Log.Warning("there is no map splines to spawn gameobjects ...");
                continue;
            }

            var splineInterator = spline.Spline.GetIterator();

            float offSet = 0f;

            System.Collections.Generic.List<UnityEngine.Vector3> positions = new System.Collections.Generic.List<UnityEngine.Vector3>();

            // The percent is checked before the next offset is applied, so the sample that first
            // reaches the end of the spline is still added. For example, a path of length 250
            // sampled every 100 yields samples at offsets 0, 100, 200 and 300.
            while (splineInterator.GetOffsetPercent() < 1f)
            {
                splineInterator.SetOffset(offSet);

                offSet += distanceBetweenSpawnPoints;

                var position = splineInterator.GetPosition();

                if (useAutoDepth)
                {
                    // Auto depth replaces the spline's z with the depth derived from x and y.
                    position = ((Vector2)position).GetEntityPosition3D();
                }

                positions.Add(position);
            }

            // Counted before any reversal, which changes the order but not the count.
            maxPositionList = Mathf.Max(maxPositionList, positions.Count);

            if (runType == RunType.FromLastToStart)
            {
                positions.Reverse();
            }

            positionsList.Add(positions);
        }

        return positionsList;
    }


    protected virtual System.Collections.IEnumerator SpawnGameObjectsOverPath(System.Collections.Generic.List<UnityEngine.Vector3> positionsList)
    {
        if (gameObjectsToSpawn == null || gameObjectsToSpawn.Count == 0)
        {
            Log.Error(gameObject, "Unable to spawn particles. Particles list is empty. GameObject: {0}", gameObject.PathName()); 
            yield break;
        }

        for (int count = 0, max = positionsList.Count; count < max; count++)
        {
            // A fresh random pick is made for each point, and a null pick skips the point without
            // the delay below.
            var tmpGameObject = gameObjectToSpawn;

            if (tmpGameObject == null)
            {
                continue;
            }

            var result = Singleton<AssetFactory>.instance.LoadAsset(new AssetFactory.AssetFactoryParams
            {
                prefabGameObject = tmpGameObject,
                timeForSelfDestruct = 5 /* default 5 seconds */,
                usePrefabTransform = true
            });

            // Waits for the load so the result can be parented and moved. A failed load is
            // skipped, but the hit check and the delay still run.
            yield return StartCoroutine(result.WaitForCompletition());

            if (!result.error && result.value != null && result.value.Prefab != null)
            {
                result.value.transform.parent = gameObject.transform;
                // usePrefabTransform keeps the prefab's own position, so the path point is added
                // to it as an offset.
                result.value.transform.position += positionsList[count];
            }

            if (enemyHitComponent != null)
            {
                enemyHitComponent.CheckHitEnemies(positionsList[count], distanceBetweenSpawnPoints, animDurationGetter.spawnAnimDuration, false);
            }

            // The wait runs inside each path's own coroutine, so the delay applies per point
            // within a path while the paths proceed side by side.
            yield return StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(delaySeconsBetweenEachSpawnPoint));
        }
    }
}
