/*
 * Drives one option button in the fast level-up popup. Configure fills it from a model built by
 * the popup. A tap first runs the popup's callback, which clears the other buttons' highlight, and
 * then highlights this button.
 */
using UnityEngine;

public class FastLevelUpButtonController : MonoBehaviour
{
    public class FastLevelUpButtonModel
    {
        public int buttonIndex;
        public FastLevelUpStepsDM step;
        public string normalCostText;
        public string finalCostText;
        public bool isEnabled;
        public bool isOnSale;
        public System.Action onSelectedParentAction;
    }

    public UIButton button;

    public GameObject normalStateContainer;
    public GameObject selectedStateContainer;
    public GameObject normalCostContainer;
    public UILabel normalCostLabel;
    public GameObject saleCostContainer;
    public UILabel normalCostOnSaleLabel;
    public UILabel saleCostLabel;
    public UILabel levelAmountLabel;
    public UILabel selectedLevelAmountLabel;


    public FastLevelUpButtonModel datamodel;

    [HideInInspector]
    public bool isSelected;
    
    /// <summary>
    /// Every configure starts unselected and shows exactly one of the normal and sale cost
    /// containers. The normal cost text goes to both, so the sale layout can show it beside the
    /// reduced price.
    /// </summary>
    public void Configure( FastLevelUpButtonModel model )
    {
        this.datamodel = model;


        HighlightSelected( false );
        normalCostContainer.SetActive( !datamodel.isOnSale );
        saleCostContainer.SetActive( datamodel.isOnSale );

        normalCostLabel.text = datamodel.normalCostText;
        normalCostOnSaleLabel.text = datamodel.normalCostText;
        saleCostLabel.text = datamodel.finalCostText;
        
        // A step with levels -1 means leveling to the cap and shows the localized max text. Any
        // other count fills the amount format, e.g. 5 is passed into "FastLevelUp_Amount".
        levelAmountLabel.text = datamodel.step.levels != -1
            ? string.Format( Singleton<AppLocalization>.instance.Get("FastLevelUp_Amount"), datamodel.step.levels )
            : Singleton<AppLocalization>.instance.Get("FastLevelUp_Max");

        selectedLevelAmountLabel.text = levelAmountLabel.text;
        button.isEnabled = datamodel.isEnabled;
    }

    public void OnButtonTap()
    {
        if( datamodel.onSelectedParentAction != null )
        {
            datamodel.onSelectedParentAction();
        }
        // Runs after the parent callback, so this button ends up highlighted even if the parent's
        // pass touched it.
        HighlightSelected( true );
    }

    public void HighlightSelected( bool shouldHighlight )
    {
        this.isSelected = shouldHighlight;
        this.selectedStateContainer.SetActive( shouldHighlight );
        this.normalStateContainer.SetActive( ! shouldHighlight );
    }

}
