/*
 * Holds the mesh renderer that ShowRangeIndicator tints on the range indicator prefab.
 */
using UnityEngine;

public class RangeDetectorPrefabComponent : MonoBehaviour
{
    public MeshRenderer rangeDetectorMeshRenderer;
    public Material rangeDetectorMaterial;
}
