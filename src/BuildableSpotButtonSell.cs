/*
 * A button that sells the tower on the current spot. The label shows that tower's sell price, and
 * confirming calls its OnSell. During the tutorial, only the sell step shows an arrow on it; every
 * other step disables it. The description panel is hidden for this button.
 */
using UnityEngine;

public class BuildableSpotButtonSell : BuildableSpotButton {

    protected override bool needConfirmation { get { return true; } }
    public override void Configure(TowerDM towerDM) {
        var tower = DisposableSingleton<BuildableSpotDisplayFactory>.instance.actualSpot.occupant as TowerEntity;
        
        // Only the definition is stored, so the discount fields are not reset here.
        _towerDM = towerDM;
        label.text = tower.sellPrice.ToString();
        isDimmed = false;

        if(!TutorialState.IsDone) {
            if (TutorialState.currentStep == TutorialState.Step.MissionA_SellRangeTower) {
                DisposableSingleton<UIManager>.instance.CreateTutorialArrowDisplayForUI(TutorialState.Step.MissionA_SellRangeTower, transform, 0);
            } else {
                // The button is disabled, its colour is forced to the disabled look and then
                // repainted over the next frames.
                button.enabled = false;
                button.UpdateColor(false, true);
                StartCoroutine(UpdateButtonForTutorial());
            }
        }
    }

    public override void YesAction() {
        // The occupant is read again at confirmation time, not taken from Configure.
        var tower = DisposableSingleton<BuildableSpotDisplayFactory>.instance.actualSpot.occupant as TowerEntity;
        if (tower == null) {
            Log.Error("tower is null!");
            return;
        }
        tower.OnSell();
    }

    protected override void ConfigureDescription(BuildableSpotDescription description) {
        // Selling shows no description, so the panel is hidden.
        description.gameObject.SetActive(false);
    }
}
