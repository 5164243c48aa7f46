using System;
using System.Collections.Generic;
using PigeonCoopToolkit.Navmesh2D;
using UnityEngine;

/// <summary>
/// MapObject is stored as a GameObject on the scene:
/// - The script creates the gizmos that help to visualize the map
/// - Creates the layers of the MapObject, the one of towers and enemies, the paths to follow by enemies and the safe zone
/// - When minigame init, instantiates the terrain (background), the entities and safe zone that will be effective
/// </summary>
[ExecuteInEditMode]
public class MapObject : MonoBehaviour
{
    public static string COLLISION_LAYER_NAME = "CollisionObjects";

    #region Public Properties

    [HideInInspector]
    public List<UnityEngine.Object> collisionTextureArray = new List<UnityEngine.Object>();

    public string id;

    public Vector2 mapSize;

    public bool updatePaths = false;

    public bool showSafeZone = false;
    public bool showDetails = true;
    private float rows;
    private float columns;

    private GameObject TowerPoint;
    private GameObject PathElement;
    private GameObject HeroPoint;
    private GameObject CurrentExitIndicator;

    //NavMesh2D
    public NavMesh2DBehaviour currentNavMeshInstance;
    public NavMesh2DBehaviour[] navMeshInstances;

    #endregion

    #region Private Properties

    private GameObject TowerPointList;
    private GameObject PathList;
    private GameObject HeroPointList;
    private GameObject ExitIndicatorList;

    private BuildableSpot[] towerEntities;
    private UniSplineComponent[] pathsEntities;

    [NonSerialized]
    public Texture uiSafeZoneGizmo;
    [NonSerialized]
    public BoxCollider floorCollider;

    [HideInInspector]
    public List<BuildableSpot> buildableSpots;

    public List<PolygonCollider2D> polygons2D;

    [NonSerialized]
    public GameObject exitIndicators;

    public HeroInitialSpot[] heroInitialSpots;
    [NonSerialized]
    public SpawnEnemyObject[] enemySpawnPoints;

    private float sizeRows = 100.0f;

    [HideInInspector]
    public Dictionary<string, UniSplineComponent> paths;
    [HideInInspector]
    private List<List<Vector3>> pathsGizmos;
    private bool pathGizmosUpdated = false;
    private int gizmosFrameCounter;
    private int gizmosFrameSkip = 5;// we draw the paths lines every (frame) X the gizmosFrameSkip
    #endregion

    #region Public Methods

    public void SetSize(float width, float height)
    {
        mapSize.x = width;
        mapSize.y = height;
    }


    void OnDrawGizmos()
    {
        if (!showDetails) { return; }
        Vector3 pos = transform.position;
        float z = 0;

        Gizmos.color = Color.red;
        // Outline of the area 100 units outside the map. Its far corners use mapSize rather than
        // pos, so it lines up only when the map sits at the origin.
        Gizmos.DrawLine(new Vector3(pos.x - 100, pos.y - 100, z), new Vector3(mapSize.x + 100, -100, z));
        Gizmos.DrawLine(new Vector3(pos.x - 100, mapSize.y + 100, z), new Vector3(mapSize.x + 100, mapSize.y + 100, z));
        Gizmos.DrawLine(new Vector3(pos.x - 100, pos.y - 100, z), new Vector3(pos.x - 100, mapSize.y + 100, z));
        Gizmos.DrawLine(new Vector3(mapSize.x + 100, pos.y - 100, z), new Vector3(mapSize.x + 100, mapSize.y + 100, z));

        Gizmos.color = Color.black;

        // One line every 100 units. A 1024 by 768 map gives floor(7.68) = 7 rows and 10 columns,
        // so 8 and 11 lines, and the last strip is left open.
        rows = Mathf.Floor(mapSize.y / sizeRows);
        columns = Mathf.Floor(mapSize.x / sizeRows);
        float cont = 0;
        for (float i = 0; i < rows + 1; i++)
        {
            Gizmos.DrawLine(new Vector3(pos.x, pos.y + cont, z), new Vector3(mapSize.x, pos.y + cont, z));
            cont += 100;
        }

        cont = 0;
        for (float i = 0; i < columns + 1; i++)
        {
            Gizmos.DrawLine(new Vector3(pos.x + cont, pos.y, z), new Vector3(pos.x + cont, mapSize.y, z));
            cont += 100;
        }
        if(updatePaths)OnDrawPathsGizmos();
    }


    //Creates a new TowerPoint GameObject and add a TowerPoint Script to it. Return this TowerPoint
    public BuildableSpot AddNewTowerPoint(Texture textureGizmo)
    {
        // New tower points go under the parent of the first existing one, or under a new
        // TowerPointList if there is none.
        towerEntities = transform.GetComponentsInChildren<BuildableSpot>();
        if (towerEntities == null || towerEntities.Length == 0)
        {
            TowerPointList = new GameObject("TowerPointList");
            TowerPointList.transform.parent = gameObject.transform;
        }
        else {
            TowerPointList = towerEntities[0].gameObject.transform.parent.gameObject;
        }
        // Names come from the child count, so a name can repeat after a sibling is deleted.
        string nameTowerPoint = "towerPoint" + TowerPointList.transform.childCount;

        TowerPoint = new GameObject(nameTowerPoint);
        TowerPoint.transform.parent = TowerPointList.transform;
        BuildableSpot tower = TowerPoint.AddComponent<BuildableSpot>();
        tower.GizmoTexture = textureGizmo;
        return tower;
    }

    //Creates a new Path GameObject and add a UnitySpline to it. Return this UnitySpline
    public UniSplineComponent AddNewPath()
    {
        pathsEntities = transform.GetComponentsInChildren<UniSplineComponent>();
        if(pathsEntities == null || pathsEntities.Length == 0)
        {
            PathList = new GameObject("PathList");
            PathList.transform.parent = gameObject.transform;
        }
        else
        {
            PathList = pathsEntities[0].transform.parent.gameObject;
        }
        int pathIndex = PathList.transform.childCount;
        string namePath = "path" + pathIndex;
        while (Array.Exists(pathsEntities, p => p.uniSplineId == namePath))
        {
            namePath = "path" + (++pathIndex);
        }
        
        PathElement = new GameObject(namePath);
        PathElement.transform.parent = PathList.transform;
        UniSplineComponent path = PathElement.AddComponent<UniSplineComponent>();
        path.uniSplineId = PathElement.transform.name;
        // The new spline is added to the paths dictionary at once, keyed by its name.
        UpdatePaths(); // we need to recalc all paths after creating new one
        return path;
    }

    public HeroInitialSpot AddNewHeroPoint(Texture gizmoTexture)
    {
        HeroInitialSpot[] heroInitialSpots = transform.GetComponentsInChildren<HeroInitialSpot>();
        if(heroInitialSpots.Length == 0)
        {
            HeroPointList = new GameObject("HeroPointList");
            HeroPointList.transform.parent = gameObject.transform;
        }
        else
        {
            HeroPointList = heroInitialSpots[0].transform.parent.gameObject;
        }
        string nameHeroPoint = "heroPoint" + HeroPointList.transform.childCount;

        HeroPoint = new GameObject(nameHeroPoint);
        HeroPoint.transform.parent = HeroPointList.transform;
        HeroInitialSpot heroInitialSpot = HeroPoint.AddComponent<HeroInitialSpot>();
        heroInitialSpot.GizmoTexture = gizmoTexture;
        return heroInitialSpot;
    }

    public void ActivateCurrentNavMesh2DInstance()
    {
        NavMesh2D.SetNewNavMeshInstance(currentNavMeshInstance);
    }

    public GameObject AddCollisionTexture(Texture2D collisionTexture)
    {
        return CreateMapCollisionObjects(collisionTexture);
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Any earlier CollisionObjects child is destroyed first; the new root is returned without a
    /// parent.
    /// </summary>
    private GameObject CreateMapCollisionObjects(Texture2D texture)
    {               
        var previousCollisionObjectsTransform = transform.FindChild("CollisionObjects");
        //primero tenemos que destruir objetos de collisiones anteriores
        if(previousCollisionObjectsTransform != null)
        {
            DestroyImmediate(previousCollisionObjectsTransform.gameObject);
        }
        
        GameObject CollisionObjects = new GameObject("CollisionObjects");

        GameObject mapCollisions = new GameObject("MapCollisions");
        mapCollisions.layer = LayerMask.NameToLayer(COLLISION_LAYER_NAME);
        mapCollisions.transform.parent = CollisionObjects.transform;
        SpriteRenderer renderer = mapCollisions.AddComponent<SpriteRenderer>() as SpriteRenderer;
        // Scaled by 100 before extraction, so the polygons come out in map units; renderer and
        // extractor are removed once the polygons exist.
        mapCollisions.transform.localScale = new Vector3(100, 100, 0);
        renderer.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));

        Polygon2DExtractor polygonExtactor = mapCollisions.AddComponent<Polygon2DExtractor>() as Polygon2DExtractor;
        polygonExtactor.AddNewPolygons();

        DestroyImmediate(renderer);
        DestroyImmediate(polygonExtactor);

        return CollisionObjects;
    }

    public GameObject AddNavMesh2DAsChild(GameObject collisionData, string NavMesh2DName)
    {
        var nav = FindObjectOfType(typeof(NavMesh2DBehaviour)) as NavMesh2DBehaviour;
        if (nav == null)
        {
            Log.Warning("There is no NavMesh2D Behavior to attach to MapObject object");
            return null;
        }
        nav.name = NavMesh2DName;
        collisionData.transform.parent = nav.transform;
        nav.transform.parent = transform;
        return nav.gameObject;
    }


    #endregion

    #region Lifecycle Methods

    /// <summary>
    /// Initializes friendly properties
    /// </summary>
    public float width
    {
        get { return mapSize.x; }
    }
    public float height
    {
        get { return mapSize.y; }
    }

    public Vector2 mapCenter
    {
        get { return mapSize/2; }
    }
    
    /// <summary>
    /// Assumes the map size is already set and a MiniGameManager mission exists; the floor trigger
    /// covers the map from its origin.
    /// </summary>
    public void Configure()
    {
        VectorUtils.SetMapHeight(height);
        //all right, sometimes I'm too smart, playing with z v y, these were the prefabs defaults, works with old 512 maps
        //and is shared with UI :)
        transform.position = new Vector3(transform.position.x, 0, transform.position.z);

        //AddMapCollider
        floorCollider = gameObject.AddComponent(typeof(BoxCollider)) as BoxCollider;
        floorCollider.isTrigger = true;

        floorCollider.center = new Vector3(width / 2f, height / 2f, 0);
        floorCollider.size = new Vector3(width, height, 0);

        

        buildableSpots = new List<BuildableSpot>(transform.GetComponentsInChildren<BuildableSpot>());
        foreach (var buildableSpot in buildableSpots)
        {
            buildableSpot.ConfigureForMinigame(DisposableSingleton<MiniGameManager>.instance.missionDM.missionType);
        }

        // Inactive navmeshes are included too, so switching instances later finds a quad tree
        // already built.
        navMeshInstances = transform.GetComponentsInChildren<NavMesh2DBehaviour>(true);
        foreach (var navMeshInstance in navMeshInstances)
        {
            navMeshInstance.NodeNodeIndexQuadTree.GenerateQuadTree(navMeshInstance.GenerationInformation.ObstructionColliderLayer, 6);
        }

        enemySpawnPoints = transform.GetComponentsInChildren<SpawnEnemyObject>();

        // Must come before the exit indicators, which read the paths dictionary.
        UpdatePaths(); //calc all paths

        //instantiate ExitIndicators at map configure time
        exitIndicators = new GameObject("ExitIndicators");
        exitIndicators.transform.parent = transform;
        exitIndicators.transform.localScale = Vector3.one;
        exitIndicators.transform.localPosition = Vector3.zero;
        foreach (var path in paths.Values)
        {
            if (!path.showExitIndicator)
            {
                continue;
            }
            DisposableSingleton<ExitIndicatorFactory>.instance.CreateExitIndicator(path.GerExitIndicatorPoint(), path.GerExitIndicatorDirection(), exitIndicators.transform);
        }

        heroInitialSpots = transform.GetComponentsInChildren<HeroInitialSpot>();
    }
    
    //in the editor this is serialized as is, at runtime the shader change is handled via code
    private void FixBGTexture()
    {
        var child = transform.FindChild("Background");
        if (child == null)
        {
            return;
        }

        var meshRenderer = child.gameObject.GetComponent<MeshRenderer>();
        if (meshRenderer == null)
        {
            return;
        }

        meshRenderer.material.shader = Shader.Find("Unlit/Texture");
    }

    #endregion
    public BuildableSpot GetBuildableSpot(string name)
    {
        BuildableSpot buildable = null;
        foreach(var gameObject in buildableSpots)
        {
            if (gameObject.gameObject.name == name)
            {
                buildable = gameObject;
                break;
            }
        }
        return buildable;
    }

    public void UpdatePaths()
    {
        // GameObject.Find gives back inactive gameobjects, we don't want that, use GetComponentsInChildren, it only gives back active components
        paths = new Dictionary<string, UniSplineComponent>();
        UniSplineComponent[] allSplineComponentPaths = transform.GetComponentsInChildren<UniSplineComponent>();
        
        if (allSplineComponentPaths == null || allSplineComponentPaths.Length == 0)
        {
            return;
        }

        foreach (UniSplineComponent each in allSplineComponentPaths)
        {
            // A duplicate uniSplineId throws here, so every spline id must be unique.
            paths.Add(each.uniSplineId, each);
        }

        pathsGizmos = null;
        pathGizmosUpdated = true;
    }
    private void OnDrawPathsGizmos()
    {
        if (!pathGizmosUpdated) UpdatePaths();
        if (paths == null || paths.Count == 0)
        {
            return;
        }
        if (paths != null && paths.Count > 0)
        {
            // Sampling every spline is costly, so the point lists are rebuilt only every fifth
            // gizmo frame and the cached lists are drawn in between.
            if (++gizmosFrameCounter % gizmosFrameSkip == 0)
            {
                CreatePathsGizmos();
            }
        }
        if (pathsGizmos == null || pathsGizmos.Count == 0)
        {
            return;
        }
        Gizmos.color = Color.red;
        foreach (var points in pathsGizmos)
        {
            // Stops at Count - 2, so the final segment of each offset line is left out.
            for (int i = 0; i < points.Count - 2; i++)
            {
                Gizmos.DrawLine(points[i], points[i + 1]);
            }
        }
    }

    private void CreatePathsGizmos()
    {
        pathsGizmos = new List<List<Vector3>>();
        foreach (UniSplineComponent path in paths.Values)
        {
            // Draws two lines at ±35 units to each side of the spline, showing a path width of 70.
            pathsGizmos.Add(CreatePointsFromPath(path, 35.0f));
            pathsGizmos.Add(CreatePointsFromPath(path, -35.0f));
        }
    }

    private static List<Vector3> CreatePointsFromPath(UniSplineComponent path, float offset)
    {
        List<Vector3> result = new List<Vector3>();
        // Empty splines give an empty list and draw nothing.
        if (path.Spline.Length == 0)
            return result;

        float separation = 20.0f;

        BaseSpline.SplineIterator iterator = path.Spline.GetIterator();
        float accumulatedDistance = 0;

        int iterations = 0;
        // Points are sampled every 20 units along the spline. The 400-step cap stops at about 8000
        // units, so a longer path or a stuck iterator cannot loop forever.
        while (iterator.GetOffsetPercent() < 1)
        {
            if (iterations > 400)
            {
                Log.Error("iterations exceeded the limit, path: " + path.name);
                break;
            }
            var direction = iterator.GetTangent();
            direction.z = 0;
            // Crossing with forward gives the in-plane normal to the tangent; a positive offset
            // moves to its left.
            Vector3 lateralDir = Vector3.Cross(Vector3.forward, direction).normalized;
            Vector3 lateralDist = lateralDir * offset;

            Vector3 nextpos = iterator.GetPosition() + lateralDist;
            //apparently this move the object one floor higer
            nextpos.z = 20;
            //we need to use x,y here
            result.Add(nextpos.GetPosition2D());

            // The first two samples both come from offset 0, because the iterator is placed after
            // sampling.
            iterator.SetOffset(accumulatedDistance);
            accumulatedDistance += separation;
            iterations++;
        }
        return result;
    }
}
