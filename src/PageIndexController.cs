/*
 * Page indicator whose active icon is shown or hidden by SetEnabled.
 */
using UnityEngine;

public class PageIndexController: MonoBehaviour
{
    public GameObject activeIcon;

    public void SetEnabled(bool enabled)
    {
        activeIcon.SetActive(enabled);
    }
}
