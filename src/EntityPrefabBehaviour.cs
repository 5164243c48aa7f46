using UnityEngine;

/// <summary>
/// Sits on the root of an entity prefab and points at its parts: the proxy that loads the visual
/// asset and the containers for colliders, particles, skills, actions and the on-screen display.
/// </summary>
public class EntityPrefabBehaviour : MonoBehaviour
{
	public PrefabProxy prefabProxy;
	public Transform colliders;
	public Transform particlesContainer;
	public Transform skills;
	public Transform actionsContainer;
	public Transform characterDisplay;
	/// <summary>
	/// Marker shown under a hero while it is selected.
	/// </summary>
	public GameObject heroSelector;
}
