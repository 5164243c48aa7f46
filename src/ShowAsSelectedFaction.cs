/*
 * Once in Start, shows the object for the player's current side and hides the other one.
 * InvertFaction swaps the sides first, so a dark-side player then sees LightSideGo.
 */
using UnityEngine;

public class ShowAsSelectedFaction : MonoBehaviour
{
    public GameObject DarkSideGo;
    public GameObject LightSideGo;
    public bool InvertFaction = false;
    // Use this for initialization
    void Start()
    {
        var faction = Singleton<UserProfileManager>.instance.userProfile.currentSide;
        if (InvertFaction)
        {
            switch (faction)
            {
                case ForceSide.DARK_SIDE:
                    faction = ForceSide.LIGHT_SIDE;
                    break;
                case ForceSide.LIGHT_SIDE:
                    faction = ForceSide.DARK_SIDE;
                    break;
            }
        }
        // Any side other than light or dark leaves both objects untouched.
        switch (faction)
        {
            case ForceSide.LIGHT_SIDE:
                DarkSideGo.SetActive(false);
                LightSideGo.SetActive(true);
                break;
            case ForceSide.DARK_SIDE:
                DarkSideGo.SetActive(true);
                LightSideGo.SetActive(false);
                break;
        }
    }
}
