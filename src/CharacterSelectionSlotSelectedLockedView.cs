/*
 * Sets up a locked hero slot once, at Start. Index 1 maps to the second slot and 2 to the third;
 * the index picks both the price shown and the mission that unlocks the slot for the user's
 * current force side. The unlock label receives that mission's index and its world name as
 * localization parameters.
 */
using UnityEngine;

public class CharacterSelectionSlotSelectedLockedView : MonoBehaviour
{
    public UILabel priceLabel;
    public UILabel unlockLabel;
    public int index;

    // Use this for initialization
    void Start()
    {
        GeneralConfigDM generalConfig = ClientDataModel.current.generalConfigDM;
        // Any index other than 1 or 2 shows a price of "0" and picks no unlock mission.
        switch (index)
        {
            case 1:
                priceLabel.text = generalConfig.heroSecondSlotPrice.ToString();
                break;
            case 2:
                priceLabel.text = generalConfig.heroThirdSlotPrice.ToString();
                break;
            default:
                priceLabel.text = "0";
                break;
        }

        // UPDATE UNLOCK LABEL
        var missionControlVarDM = ClientDataModel.current.missionsControlVarsDM;
        string missionId = string.Empty;

        // Any side other than LIGHT_SIDE uses the dark-side mission ids.
        if (UserProfileManager.instance.userProfile.currentSide == ForceSide.LIGHT_SIDE)
        {
            switch (index)
            {
                case 1:
                    missionId = missionControlVarDM.lightSideSecondSlotUnlock;
                    break;
                case 2:
                    missionId = missionControlVarDM.lightSideThirdSlotUnlock;
                    break;
            }
        }
        else
        {
            switch (index)
            {
                case 1:
                    missionId = missionControlVarDM.darkSideSecondSlotUnlock;
                    break;
                case 2:
                    missionId = missionControlVarDM.darkSideThirdSlotUnlock;
                    break;
            }
        }

        MissionDM missionDM;
        // When the mission id is not found in missionsDM, the unlock label keeps its authored
        // text.
        if (ClientDataModel.current.missionsDM.TryGetValue(missionId, out missionDM))
        {
            int missionIndex = MissionUtils.GetMissionIndex(missionDM);
            string worldName = missionDM.worldDM.name;
            unlockLabel.SetLocalizationParameters(new object[] { missionIndex, worldName });
        }
    }
}
