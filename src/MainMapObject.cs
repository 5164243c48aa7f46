using PigeonCoopToolkit.Navmesh2D;
using UnityEngine;

/// <summary>
/// Creates the simple map with the Layers and Background
/// </summary>
[ExecuteInEditMode]
public class MainMapObject : MonoBehaviour
{
    public static string WalkableLayerName = "MiniGameBackground";
    public static string CollisionLayerName = "CollisionObjects";

    #region Public Properties

    public GameObject NewMap;
    public GameObject Background;
    public GameObject NodePointForTowers;
    public GameObject NodePoint1ForPaths;
    public GameObject NodePoint2ForPaths;

    public float mapWidth;
    public float mapHeight;
    public bool showDetails;

    #endregion

    #region Public Methods

    /// <summary>
    /// Returns null on an empty id. Otherwise it builds a map object under this one with a
    /// background quad sized to the map.
    /// </summary>
    public MapObject CreateMap(string mapId, Material material)
    {
        if (string.IsNullOrEmpty(mapId))
        {
            Log.Warning(" Wrong or empty mapId ");
            return null;
        }

        NewMap = new GameObject(mapId);
        NewMap.transform.parent = transform;
        MapObject map = NewMap.AddComponent<MapObject>();
        map.id = mapId;

        Background = GameObject.CreatePrimitive(PrimitiveType.Quad);
        Background.name = "Background";
        Background.transform.parent = NewMap.transform;
        Background.layer = LayerMask.NameToLayer(WalkableLayerName);
        Background.GetComponent<MeshRenderer>().sharedMaterial = material;
        // The quad's 3D MeshCollider is swapped for a 2D BoxCollider on the walkable layer.
        DestroyImmediate(Background.GetComponent<MeshCollider>());
        Background.AddComponent<BoxCollider2D>();
        FixeSizeAndPosition();

        return map;
    }

    /// <summary>
    /// Reuses the first NavMesh2DBehaviour in the scene: it renames it and moves it and the
    /// collision data under the map.
    /// </summary>
    public GameObject AddNavMesh2DAsChild(MapObject mapObject, GameObject collisionData, string NavMesh2DName)
    {
        if (mapObject == null)
        {
            Log.Warning("There is no MapObject object to attach Navmesh2D Behavior");
            return null;
        }
        var nav = FindObjectOfType(typeof(NavMesh2DBehaviour)) as NavMesh2DBehaviour;
        if (nav == null)
        {
            Log.Warning("There is no NavMesh2D Behavior to attach to MapObject object");
            return null;
        }
        nav.name = NavMesh2DName;
        collisionData.transform.parent = nav.transform;
        nav.transform.parent = mapObject.transform;
        return nav.gameObject;
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Size is fixed at 1024 by 768, and the quad is centred at half that, 512 by 384, so the map
    /// spans from the origin.
    /// </summary>
    private void FixeSizeAndPosition()
    {
        mapWidth = 1024;
        mapHeight = 768;
        Background.transform.localScale = new Vector3(mapWidth, mapHeight, 0);
        Background.transform.position = new Vector3(mapWidth / 2f, mapHeight / 2f, 0);
        NewMap.GetComponent<MapObject>().SetSize(mapWidth, mapHeight);
    }

    #endregion
}
