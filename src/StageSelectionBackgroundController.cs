using UnityEngine;

/// <summary>
/// Holds the transforms for the stage selection background.
/// </summary>
public class StageSelectionBackgroundController : MonoBehaviour
{
    public Transform[] points;
}
