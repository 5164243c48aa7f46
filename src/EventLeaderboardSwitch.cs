/*
 * Two-state indicator that shows either its on sprite or its off sprite, never both.
 */
using UnityEngine;

public class EventLeaderboardSwitch : MonoBehaviour
{
    public GameObject onSprite;

    public GameObject offSprite;

    public void SetActive(bool active)
    {
        onSprite.SetActive(active);
        offSprite.SetActive(!active);
    }
}
