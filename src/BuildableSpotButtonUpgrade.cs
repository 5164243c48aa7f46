/*
 * A button that upgrades the tower on the current spot to the definition it was configured with.
 * The label shows the discounted cost, and confirming calls the occupant's Upgrade with it. An
 * unfinished tutorial always disables the button, and a blocked definition also locks it. A tap
 * shows the range indicator except for spawner towers.
 */
using UnityEngine;

public class BuildableSpotButtonUpgrade : BuildableSpotButton {
    public GameObject lockedIcon;
    protected override bool needConfirmation { get { return true; } }
    public override void Configure(TowerDM towerDM) {
        base.Configure(towerDM);
        label.text = buildCost.ToString();
        if(!TutorialState.IsDone) {
            // Unlike the build button, this one has no tutorial step that leaves it enabled.
            button.isEnabled = false;
            button.enabled = false;
            button.UpdateColor(false, true);
            StartCoroutine(UpdateButtonForTutorial());
        }

		// This only sets the locked state. An unblocked tower leaves the button and lockedIcon as
		// they were.
		if (DisposableSingleton<MiniGameManager>.instance.blockedTowersToBuild.ContainsKey (towerDM.id)) {
			button.isEnabled = false;
			button.UpdateColor (true, true);
			lockedIcon.SetActive(true);
		}
    }

    public override void YesAction() {

        var tower = DisposableSingleton<BuildableSpotDisplayFactory>.instance.actualSpot.occupant as TowerEntity;
        if (tower == null) {
            Log.Error("tower is null!");
            return;
        }
        // The upgrade is charged the cost after relic discounts.
        tower.Upgrade(towerDM, buildCost);
    }

    public override void OnTap() {
        base.OnTap();
        if (towerDM.towerType != TowerType.SPAWNER) {
            display.buidableSpot.ShowRangeIndicator(towerDM.detectionRange, Color.red);
        }
    }
}
