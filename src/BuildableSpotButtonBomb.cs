/*
 * A spot button that clears debris. It reads the debris from the current spot's occupant, shows
 * and charges that debris's bomb cost, and bombs it once the player confirms. The parameterless
 * Configure must run before price or the description is read, because the TowerDM overload only
 * logs an error.
 */
using UnityEngine;

public class BuildableSpotButtonBomb : BuildableSpotButton {
    DebrisEntity debris;

    protected override bool needConfirmation { get { return true; } }

    public override int price {
        get { return debris.GetBombCost(); }
    }

    public override void Configure(TowerDM towerDm) {
       Log.Error("We should not configure the button with a tower dm");
    }

    protected override void ConfigureDescription(BuildableSpotDescription description)
    {
        description.Configure(debris);
    }

    public void Configure() {
        debris = DisposableSingleton<BuildableSpotDisplayFactory>.instance.actualSpot.occupant as DebrisEntity;
        if (debris == null) {
            Log.Error("debris is null!");
            return;
        }
        // The label shows the bomb cost, not a tower build cost.
        label.text = debris.GetBombCost().ToString();
    }
    
    public override void YesAction() {
       if (debris == null) {
            Log.Error("debris is null!");
            return;
        }

        // The debris captured in Configure is bombed, even if the spot's occupant has changed
        // since then.
        debris.Bomb();
    }
}
