/*
 * Switches between the planet selection UI and the stage selection UI whenever the director's
 * stage changes.
 */
using UnityEngine;

public class StageSelectionUIManager
    : MonoBehaviour
{
    public PlanetSelectionScenePlanetSelectionUIController planetSelectionUIController;
    public PlanetSelectionSceneStageSelectionUIController stageSelectionUIController;

    private void Start()
    {
        DisposableSingleton<StageSelectionDirector>.instance.onStageChange +=
            HandleonStageChange;
        // Subscribed first so that, if ChangeStage raises onStageChange, the initial planet
        // selection stage is handled here too.
        DisposableSingleton<StageSelectionDirector>.instance.ChangeStage(
        StageSelectionDirector.STAGES.PLANET_SELECTION);
    }

    private void HandleonStageChange()
    {
        // Stages other than these two leave both controllers as they are.
        switch (DisposableSingleton<StageSelectionDirector>.instance.actualStage)
        {
            case StageSelectionDirector.STAGES.PLANET_SELECTION:
                planetSelectionUIController.show();
                stageSelectionUIController.hide();
                break;

            case StageSelectionDirector.STAGES.STAGE_SELECTION:
                planetSelectionUIController.hide();
                stageSelectionUIController.show();
                break;
        }
    }
}
