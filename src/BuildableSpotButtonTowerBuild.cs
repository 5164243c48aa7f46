/*
 * A button that builds a tower on the current spot. Configure runs the base setup and labels the
 * discounted cost. During the tutorial it leaves enabled only the tower type that the current step
 * asks for, adding an arrow for the MissionA steps, and disables every other type. The mini-game's
 * blocked-tower list can then lock it. A tap moves the build steps of the tutorial on and shows a
 * range indicator and a build preview. Confirming starts the spot's build coroutine with the
 * discounted cost.
 */
using UnityEngine;

public class BuildableSpotButtonTowerBuild : BuildableSpotButton {

    public GameObject lockedIcon;

    protected override bool needConfirmation { get { return true; } }
    public override void Configure(TowerDM towerDM) {
        base.Configure(towerDM);
        label.text = buildCost.ToString();
        // This records that the tutorial disabled the button, so the unblocked branch below does
        // not enable it again.
        bool disabledByTutorial = false;

        if(!TutorialState.IsDone) {
            if(TutorialState.currentStep == TutorialState.Step.MissionA_BuildRangedTower1 && towerDM.towerType == TowerType.RANGE) { 
                DisposableSingleton<UIManager>.instance.CreateTutorialArrowDisplayForUI(TutorialState.Step.MissionA_BuildRangedTower1, transform, 0);
            } else if(TutorialState.currentStep == TutorialState.Step.MissionA_BuildRangedTower2 && towerDM.towerType == TowerType.RANGE) {
                DisposableSingleton<UIManager>.instance.CreateTutorialArrowDisplayForUI(TutorialState.Step.MissionA_BuildRangedTower2, transform, 0);
            } else if(TutorialState.currentStep == TutorialState.Step.MissionA_BuildMeleeTower && towerDM.towerType == TowerType.SPAWNER) { 
                DisposableSingleton<UIManager>.instance.CreateTutorialArrowDisplayForUI(TutorialState.Step.MissionA_BuildMeleeTower, transform, 0);
            } else if(TutorialState.currentStep == TutorialState.Step.MissionB_PrepareDefenses && (towerDM.towerType == TowerType.RANGE || towerDM.towerType == TowerType.SPAWNER)) {
                // Este IF debe ser el ultimo
            } else {
                // This is reached by any tower that does not match the step, for example a RANGE
                // tower during MissionA_BuildMeleeTower, and by every tower on other tutorial
                // steps.
                button.isEnabled = false;
                button.enabled = false;
                button.UpdateColor(false, true);
                StartCoroutine(UpdateButtonForTutorial());
                isDimmed = true;
                disabledByTutorial = true;
            }
        }

		// This runs after the tutorial branch; a tower that is not blocked is re-enabled
		// unless the tutorial disabled it.
		if (DisposableSingleton<MiniGameManager>.instance.blockedTowersToBuild.ContainsKey (towerDM.id)) {
			button.isEnabled = false;
			// A blocked tower keeps the enabled colour while isEnabled is false, and the lock icon
			// marks it as blocked.
			button.UpdateColor (true, true);
			lockedIcon.SetActive(true);
		} else {
			if (!disabledByTutorial) {
				button.isEnabled = true;
				button.UpdateColor (true, true);
			}
			lockedIcon.SetActive(false);
		}
	}

    public override void YesAction() {
        // The coroutine runs on EntityFactory and not on this button, and it is passed buildCost
        // so that relic discounts apply.
        DisposableSingleton<EntityFactory>.instance.StartCoroutine(DisposableSingleton<BuildableSpotDisplayFactory>.instance.actualSpot.BuildCoroutine(towerDM, buildCost));
    }

    public override void OnTap() {
        if (!TutorialState.IsDone) {
            if (TutorialState.currentStep == TutorialState.Step.MissionA_BuildMeleeTower || TutorialState.currentStep == TutorialState.Step.MissionA_BuildRangedTower1 || TutorialState.currentStep == TutorialState.Step.MissionA_BuildRangedTower2) {
                // The step is advanced before base.OnTap, whose own tutorial check only matches
                // the sell step.
                TutorialState.Advance();
            }    
        }
        base.OnTap();
        // Build previews always show the range indicator, including for spawner towers.
        display.buidableSpot.ShowRangeIndicator(towerDM.detectionRange, Color.red);
        DisposableSingleton<UIManager>.instance.ShowBuildPreview(towerDM, display.buidableSpot.transform);
    }
}
