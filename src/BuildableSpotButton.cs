/*
 * A dimmable button on a buildable spot's menu that holds a tower definition, shows what it costs
 * and passes a tap on to the current spot's display. Configure stores the definition and clears
 * any discount, and ApplyRelic then lowers the cost and rewrites the label. OnTap registers
 * YesAction as the display's confirmation callback before asking the display to act. Subclasses
 * change the behaviour by overriding YesAction, price, needConfirmation and ConfigureDescription.
 */
using UnityEngine;
using System.Collections;

public class BuildableSpotButton : DimmableButton {
    private float discountQuantity = 0;
    private float discountFactor;

    protected TowerDM _towerDM = null;

    protected int buildCost {
        get {
            // The flat discount is applied first and clamped at zero, then scaled by the factor.
            // For example, a cost of 100 with discountQuantity -20 and a factor of 0.75 gives 80 *
            // 0.75 = 60.
            float cost = Mathf.Max(0, towerDM.buildCost + discountQuantity) * discountFactor;
            // Rounding away from zero shows a cost of 62.5 as 63, where the default banker's
            // rounding would give 62.
            return (int)System.Math.Round(cost, System.MidpointRounding.AwayFromZero);
        }
    }


    public BuildableSpotDisplay display { get; set; }
    public TowerDM towerDM {
        get { return _towerDM; }
    }

    public override int price {
      get { return buildCost; }
    }
    
    public virtual void Configure(TowerDM towerDM) {
        _towerDM = towerDM;
        foreground.spriteName = towerDM.icon;
        isDimmed = false;

        // Resetting here means a reused button does not carry relic discounts over from the tower
        // it showed before.
        discountQuantity = 0;
        discountFactor = 1;
    }


    public void ApplyRelic(RelicStatsManager relicManager, RelicModifierType relicType) {
        StatsManagerInfo info;
        if (relicManager.TryGetInfo(relicType, out info)) {
            discountQuantity -= info.statPlus;
            // Factors from several relics add up and are clamped at zero. Two relics of 0.25 leave
            // a factor of 0.5, and a total above 1 makes the cost 0.
            discountFactor = Mathf.Max(0, discountFactor - info.statFactor);
        }

        label.text = buildCost.ToString();
    }
   
    public override void OnTap() {
        if (!TutorialState.IsDone && TutorialState.currentStep == TutorialState.Step.MissionA_SellRangeTower) {
            TutorialState.Advance();
        }
        display.selectedButton = this;
        // The callback is set before MakeAction, so that confirming on the shared display acts on
        // this button.
        DisposableSingleton<BuildableSpotDisplayFactory>.instance.actualSpot.display.yesAction = YesAction;
        DisposableSingleton<BuildableSpotDisplayFactory>.instance.actualSpot.display.MakeAction(this, needConfirmation, ConfigureDescription);
    }

    protected virtual void ConfigureDescription(BuildableSpotDescription description) {
        description.Configure(towerDM);
    }

    public override void YesAction() {
    }

    /// <summary>
    /// Repaints the button's colour once more on each of the next two frames.
    /// </summary>
    protected IEnumerator UpdateButtonForTutorial() {
        yield return null;
        button.UpdateColor(button.isEnabled, true);
        yield return null;
        button.UpdateColor(button.isEnabled, true);
        yield return null;
    }
}
