/*
 * Shows one difficulty tier of a world's star progress and opens that tier's achievement popup on
 * click. Configure compares earned stars with the world's maximum and finds the first visible
 * planetary-stars achievement for this world and tier.
 */
using UnityEngine;

public class PlanetProgressItemController : MonoBehaviour
{
    public UILabel difficultyLabel;
    public UILabel progressLabel;
    public GameObject completeContainer;
    public GameObject incompleteContainer;

    /// <summary>
    /// Difficulty tier handled by this item; it also picks the label and the matching achievement.
    /// </summary>
    public int index;

    private AchievementDM achievement;

    private WorldDM worldDM;

    public void Configure(WorldDM _worldDM, int stars)
    {
        worldDM = _worldDM;
        
        difficultyLabel.text = MissionUtils.LocalizeDifficulty(index);

        // The maximum is the mission count times the stars per mission; for example, 5 missions at
        // 3 stars give 15, so 15 or more stars shows the complete container.
        int missions = (worldDM.missionIds.Length * ClientDataModel.maxStars);
        progressLabel.SetLocalizationParameters(stars, missions);

        completeContainer.SetActive(stars >= missions);
        incompleteContainer.SetActive(stars < missions);

        foreach (PlanetaryStarsAchievementDM plsAchievementDM in ClientDataModel.current.planetaryStarsAchievementDM.Values)
        {
            // Only the first visible match for this world and tier is kept.
            if (plsAchievementDM.worldId == worldDM.id && plsAchievementDM.difficulty == index && plsAchievementDM.isVisibleInCollection)
            {
                achievement = plsAchievementDM.achievementDM;
                break;
            }
        }
    }
    
    private void OnClick()
    {
        // With no achievement found, a click only logs a warning.
        if (achievement == null)
        {
            Log.Warning("Couldn't find planetary stars achievement for dificulty {0}", index);
            return;
        }

        Reporting.PlanetaryAchClicked(worldDM, index);
        PopupManager.ShowPopup(PopupDataModel.AchievementPopUpModel(achievement, SceneRegistry.PlanetAchievementPopUpScene));
    }
}
