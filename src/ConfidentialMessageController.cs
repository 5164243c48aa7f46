using UnityEngine;

/// <summary>
/// Shows the confidential label only while the side selection scene is current; with no current
/// scene it stays hidden.
/// </summary>
public class ConfidentialMessageController : MonoBehaviour
{
    public UILabel confidentialLabel;

    private void Update()
    {
        if (SceneTransitionManager.CurrentSceneDM == null)
        {
            confidentialLabel.gameObject.SetActive(false);
        }
        else if (SceneTransitionManager.CurrentSceneDM._scene == SceneRegistry.SideSelectionScene)
        {
            confidentialLabel.gameObject.SetActive(true);
        }
        else
        {
            confidentialLabel.gameObject.SetActive(false);
        }
    }
}
