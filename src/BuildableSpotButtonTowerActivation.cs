/*
 * A button for an arena timed tower. It reads the tower from the current spot, shows its arena
 * cost and activates its timed component once the player confirms. Configure() must run before
 * price or the description is used. Update runs every frame and enables or dims the button from
 * the wallet balance, but only when the confirmation feature is off.
 */
using UnityEngine;

public class BuildableSpotButtonTowerActivation : BuildableSpotButton {
    TowerEntity tower;

    /// <summary>
    /// Whether a confirmation step is needed depends on a client feature flag.
    /// </summary>
    protected override bool needConfirmation { get { return ClientDataModel.current.IsFeatureEnabled(FeatureType.ARENA_TOWER_CONFIRMATION); } }

    public override int price {
        get { return tower.arenaTimedTowerComponent.towerDetails.towerCost; }
    }

    public override void Configure(TowerDM towerDm) {
        Log.Error("We should not configure the button with a tower dm");
        Update();
    }

    protected override void ConfigureDescription(BuildableSpotDescription description) {
        // The description uses the arena tower details and the tower's current level, not the
        // player's profile stats.
        description.Configure(tower.towerDM, tower.arenaTimedTowerComponent.towerDetails, tower.towerInstance.level);
    }

    public void Configure() {
        tower = DisposableSingleton<BuildableSpotDisplayFactory>.instance.actualSpot.occupant as TowerEntity;
        if (tower == null) {
            Log.Error("debris is null!");
            return;
        }
        // The "N0" format adds group separators and drops decimals, so 12500 shows as "12,500" in
        // an English culture.
        label.text = tower.arenaTimedTowerComponent.towerDetails.towerCost.ToString("N0");
       
    }
    
    public override void YesAction() {
        if (tower == null) {
            Log.Error(this, "tower is null?");
            return;
        }

        tower.arenaTimedTowerComponent.Activate();
    }

	void Update () {
		// When confirmation is on, the button stays enabled even if the player cannot afford it.
		if(!needConfirmation && !DisposableSingleton<Wallet>.instance.HasEnoughCoins(price)) {
			button.isEnabled = false;
			button.UpdateColor(false, true);
			isDimmed = true;
		}  else {
			button.UpdateColor(true, true);
			button.isEnabled = true;
			isDimmed = false;
		}
	}
}
