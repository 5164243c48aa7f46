using UnityEngine;

/// <summary>
/// The home button of the menus: back to the planet map, dropping the screens opened since.
/// </summary>
public class HomeButtonController : MonoBehaviour
{
	public void OnHomeButton()
	{
		SceneTransitionManager.PopToScene(SceneRegistry.PlanetSelectionScene);
	}
}
