/*
 * Button handler that pushes the event reward scene onto the scene stack.
 */
using UnityEngine;

public class EventCenterRewardButtonController : MonoBehaviour
{
    public void GotToRewardScene()
    {
        SceneTransitionManager.PushToScene(SceneRegistry.EventRewardScene);
    }
}
