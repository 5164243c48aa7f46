/*
 * Toggles between the active and inactive frenzy visuals. It sets them once after the game is
 * online, then polls the profile each frame and updates them only when the frenzy flag changes.
 */
using System.Collections;

using UnityEngine;


public class EventFrenzyMarker : MonoBehaviour
{
    public GameObject activeFrenzy;
    public GameObject inactiveFrenzy;

    /// <summary>
    /// Last seen frenzy state; comparing against it keeps SetActive from running every frame.
    /// </summary>
    private bool isInFrenzyOld;

    private UserProfile userProfile { get { return UserProfileManager.instance.userProfile; } }

    private IEnumerator Start()
    {
        yield return StartCoroutine(InitializationManager.instance.WaitForOnline());
        isInFrenzyOld = userProfile.IsInFrenzy;
        activeFrenzy.SetActive(isInFrenzyOld);
        inactiveFrenzy.SetActive(!isInFrenzyOld);
    }

    void Update()
    {
        if (userProfile != null && isInFrenzyOld != userProfile.IsInFrenzy)
        {
            isInFrenzyOld = userProfile.IsInFrenzy;
            activeFrenzy.SetActive(isInFrenzyOld);
            inactiveFrenzy.SetActive(!isInFrenzyOld);
        }
    }
}
