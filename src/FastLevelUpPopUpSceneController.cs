/*
 * A popup where the player picks one of three fast level-up steps for a hero and confirms paying
 * hard currency for it. Once the online-ready state is reached, each button is configured with its
 * step, whether the hero can use it, and its normal and sale prices. A price is the sum of
 * per-level base costs between the hero's level and the target level, times a base multiplier and
 * a sale multiplier, rounded up. Tapping a button records its index; the confirm handler checks
 * the balance and, after a second confirmation popup, runs the caller's right action once.
 */
using UnityEngine;
using System.Collections.Generic;

public class FastLevelUpPopUpSceneController : PopupController
{
    public class ModelParams
    {
        public int selectedFastLevelUpStepIndex;
        public HeroInstance heroInstance;
        public int heroUpgradeCost;
    }

    public class Model : PopupDataModel
    {
        public ModelParams modelParams;
    }


    /// <summary>
    /// -1 means nothing is selected, which keeps the confirm button disabled until a tap sets this
    /// from the step order.
    /// </summary>
    private int selectedButtonIndex = -1 ;
    
    public GameObject levelUpButton1;
    public GameObject levelUpButton2;
    public GameObject levelUpButton3;
    
    private Model datamodel;
    
    private List<FastLevelUpStepsDM> _fastLevelUpStepsDMList;
    private List<FastLevelUpBaseCostDM> _fastLevelUpBaseCostDMList;
    private List<FastLevelUpButtonController> _fastLevelUpButtonList;
    private UIButton _confirmButton;

    private List<FastLevelUpStepsDM> fastLevelUpStepsDMList
    {
        get {
            if(this._fastLevelUpStepsDMList == null)
            {
                this._fastLevelUpStepsDMList = HeroLevelUpSaleUtils.GetAllHeroLevelUpSteps( );
            }
            return this._fastLevelUpStepsDMList;
        }
    }

    private List<FastLevelUpBaseCostDM> fastLevelUpBaseCostDMList 
    {
        get {
            if(this._fastLevelUpBaseCostDMList == null)
            {
                this._fastLevelUpBaseCostDMList = HeroLevelUpSaleUtils.GetAllLevelUpBaseCosts();
                // Levels are stored as strings, so they are parsed and sorted numerically: "10"
                // sorts after "9" rather than before "2". A level that fails to parse counts as 0
                // and sorts first.
                this._fastLevelUpBaseCostDMList.Sort(delegate(FastLevelUpBaseCostDM x, FastLevelUpBaseCostDM y) {
                    int xLevel;
                    int yLevel;

                    int.TryParse(x.level, out xLevel);
                    int.TryParse(y.level, out yLevel);

                    if (xLevel < yLevel)
                    {
                        return -1;
                    }
                    else if (xLevel > yLevel)
                    {
                        return 1;
                    }
                    return 0;
                });
            }
            return this._fastLevelUpBaseCostDMList;
        }
    }

    /// <summary>
    /// Fixed at three buttons from the three inspector objects. SetFastLevelUpElements indexes the
    /// step list by the same positions, so at least three steps must exist.
    /// </summary>
    private List<FastLevelUpButtonController> fastLevelUpButtonList {
        get {
            if(this._fastLevelUpButtonList == null)
            {
                this._fastLevelUpButtonList = new List<FastLevelUpButtonController>();
                this._fastLevelUpButtonList.Add(levelUpButton1.GetComponent<FastLevelUpButtonController>());
                this._fastLevelUpButtonList.Add(levelUpButton2.GetComponent<FastLevelUpButtonController>());
                this._fastLevelUpButtonList.Add(levelUpButton3.GetComponent<FastLevelUpButtonController>());
            }
            return this._fastLevelUpButtonList;
        }
    }

    /// <summary>
    /// Loads datamodel lazily from the base model. Start's callback reaches this getter first, and
    /// OnRightButton reads datamodel directly, relying on that load having happened.
    /// </summary>
    private HeroInstance heroInstance {
        get {
            if( this.datamodel == null)
            {
                this.datamodel = this.model as Model;
            }
            return this.datamodel.modelParams.heroInstance;
        }
    }

    private int selectedFastLevelUpIndex {
        get {
            if (this.datamodel == null)
            {
                this.datamodel = this.model as Model;
            }
            return this.datamodel.modelParams.selectedFastLevelUpStepIndex;
        }
        // The setter does not resolve datamodel itself, so a getter must have run first.
        set {
            this.datamodel.modelParams.selectedFastLevelUpStepIndex = value;

        }
    }

    private UIButton confirmButton
    {
        get{
            if (this._confirmButton == null)
            {
                this._confirmButton = this.rightButton.GetComponent<UIButton>();
            }
            return this._confirmButton;
        }
    }

    protected override void Start()
    {
        // Setup is deferred until the online-ready state; the callback also triggers the lazy
        // datamodel load through heroInstance.
        Singleton<InitializationManager>.instance.ExecuteOnState(
            InitializationManager.State.OnlineReady, 
            delegate {
                SetFastLevelUpElements( heroInstance );
                });

    }

    /// <summary>
    /// Out-of-range indices, including negatives, return null instead of throwing.
    /// </summary>
    private FastLevelUpStepsDM GetStepLevelByIndex (int stepIndex) {
        if (stepIndex < 0)
        {
            return null;
        }
        if (stepIndex >= this.fastLevelUpStepsDMList.Count)
        {
            return null;
        }
        return this.fastLevelUpStepsDMList [stepIndex];
    }

    private int GetStepLevelsAmountByIndex( int stepIndex )
    {
        FastLevelUpStepsDM toLevelUpStep = GetStepLevelByIndex( stepIndex );
        // -1 stands both for a missing step and for a step whose levels is -1;
        // GetHeroLevelUpBaseCost treats either as leveling to the cap.
        return toLevelUpStep == null ? -1 : toLevelUpStep.levels;
    }

    /// <summary>
    /// Only steps flagged for sale are checked further. Such a step counts as on sale only if the
    /// rounded-up final price is below the unrounded base price: base 100 with sale multiplier 0.8
    /// gives 80 &lt; 100, a sale; multiplier 1 gives 100, not a sale.
    /// </summary>
    private bool IsOnFastLevelUpSale( HeroInstance hero, int stepIndex )
    {
        if( HeroLevelUpSaleUtils.HasFastLevelUpSale(hero.heroId, stepIndex) )
        {
            float rawCost = GetHeroLevelUpBaseCost( hero, stepIndex );
            int finalCost = GetHeroLevelUpCost( hero, stepIndex );

            Log.Debug("IsOnFastLevelUpSale >>>>>>>>> stepIndex: {0}, rawCost:{1}, finalCost:{2}, IS ON SALE? {3}", stepIndex, rawCost, finalCost, (finalCost < rawCost) );

            return finalCost < rawCost;
        }

        return false;
    }

    private int GetFastLevelUpBaseCostIndexByHero(HeroInstance hero)
    {
        return GetFastLevelUpBaseCostIndexByLevel( hero.level );
    }

    /// <summary>
    /// Matches by comparing the level's decimal text with the stored string and returns the first
    /// equal entry, or -1 when none matches.
    /// </summary>
    private int GetFastLevelUpBaseCostIndexByLevel( int level )
    {
        for( int i = 0; i < this.fastLevelUpBaseCostDMList.Count; i++ )
        {
            if(this.fastLevelUpBaseCostDMList[i].level == level.ToString())
            {
                return i;
            }
        }
        return -1;
    }

    private void EnableConfirmButtonBySelection()
    {
        if (this.confirmButton != null)
        {
            this.confirmButton.isEnabled = !(selectedButtonIndex == -1);
        }
    }

    private void SetFastLevelUpElements( HeroInstance heroInstance )
    {
        // Button i is paired with step i in the step list.
        for( int i = 0; i < this.fastLevelUpButtonList.Count; i++ )
        {
            FastLevelUpStepsDM thisStep = this.fastLevelUpStepsDMList[i];
            bool stepEnabledOnHero = HeroLevelUpSaleUtils.IsAbleToUseStep( heroInstance, thisStep );
            bool onSale = IsOnFastLevelUpSale( heroInstance, i ) && stepEnabledOnHero;
            bool isStepOverMaxHeroCapLevel = HeroLevelUpSaleUtils.IsStepOverMaxHeroCap( heroInstance, thisStep );

            //Using an valid price for the normal cost text when the step will go over the max hero cap value.
            int normalCost = !onSale ? GetHeroLevelUpCost( heroInstance, i ) : Extensions.CeilToInt( GetHeroLevelUpBaseCost( heroInstance, i ) );
            int finalCost = !onSale ? normalCost : GetHeroLevelUpCost( heroInstance, i );

            FastLevelUpButtonController fastLevelUpButton = this.fastLevelUpButtonList[ i ];
            fastLevelUpButton.Configure(
                new FastLevelUpButtonController.FastLevelUpButtonModel()
                {
                    buttonIndex = i,
                    step = thisStep,
                    isEnabled = stepEnabledOnHero,
                    isOnSale = onSale,
                    normalCostText = !isStepOverMaxHeroCapLevel ? normalCost.ToString() : string.Empty,
                    finalCostText = finalCost.ToString(),
                    onSelectedParentAction = delegate
                    {
                        // Step order is treated as 1-based and mapped to a button index, which
                        // matches only when order equals the button's position plus one. Every
                        // other button then loses its highlight.
                        this.selectedButtonIndex = thisStep.order - 1;
                        for( int stepIndex = 0; stepIndex < this.fastLevelUpButtonList.Count; stepIndex++ )
                        {
                            FastLevelUpButtonController buttonController = this.fastLevelUpButtonList[ stepIndex ];
                            if ( buttonController.datamodel.buttonIndex == this.selectedButtonIndex )
                            {
                                continue;
                            }
                            else
                            {
                                buttonController.HighlightSelected( false );
                            }
                        }
                        EnableConfirmButtonBySelection();

                    }
                });
        }

        // Runs once after setup, so confirm starts disabled while nothing is selected.
        EnableConfirmButtonBySelection();
    }

    private int GetHeroLevelUpCost(HeroInstance hero, int stepIndex = 0)
    {
        // Rounds the discounted cost up to a whole price, e.g. 89.2 becomes 90.
        return Extensions.CeilToInt( GetHeroLevelUpFullCost( hero, stepIndex ) );
    }

    /// <summary>
    /// Returns -1 when the hero is already at its cap, when the step would pass the cap, or when
    /// either level is missing from the cost table. The target level is the current level plus the
    /// step's levels, or the cap for a -1 step. A zero multiplier is only logged, so the cost comes
    /// out as 0.
    /// </summary>
    private float GetHeroLevelUpBaseCost(HeroInstance hero, int stepIndex = 0)
    {
        if (HeroLevelUpSaleUtils.IsHeroAtMaxActualLevel(hero))
        {
            return -1.0f;
        }
        if( HeroLevelUpSaleUtils.IsStepOverMaxHeroCap( hero, this.GetStepLevelByIndex( stepIndex ) ) )
        {
            return -1.0f;
        }

        int stepLevelsAmount = GetStepLevelsAmountByIndex( stepIndex );

        int desiredhHeroLevel = hero.level + stepLevelsAmount;
        if( stepLevelsAmount == -1 )
        {
            desiredhHeroLevel = hero.actualLevelCap;
        }

        int heroLevelUpBaseCostIndex = GetFastLevelUpBaseCostIndexByHero( hero );
        int wanabeHeroLevelUpBaseCostIndex = GetFastLevelUpBaseCostIndexByLevel( desiredhHeroLevel );

        if (heroLevelUpBaseCostIndex< 0 || wanabeHeroLevelUpBaseCostIndex < 0)
        {
            Log.Error("Hero level or level to get is not found on level up base cost. Current hero level: {0}, Level to get: {1}", hero.level, desiredhHeroLevel);
            return -1.0f;
        }

        float levelUpMultiplier = HeroLevelUpSaleUtils.GetFastLevelUpCostBaseMultiplier( hero.heroId, stepIndex );
        if (levelUpMultiplier == 0.0f)
        {
            Log.Error("Level up base multiplier is zero. Please check data model. Hero: {0}, Fast Level Up Step: {1}", hero.heroId, stepIndex);
        }

        float rawCost = GetRawBaseCost( heroLevelUpBaseCostIndex, wanabeHeroLevelUpBaseCostIndex );

        return rawCost * levelUpMultiplier;
    }

    private float GetHeroLevelUpFullCost(HeroInstance hero, int stepIndex = 0)
    {
        float saleMultiplier = HeroLevelUpSaleUtils.GetFastLevelUpCostSaleMultiplier( hero.heroId, stepIndex );
        // A zero sale multiplier is only logged, so the full cost becomes 0.
        if (saleMultiplier == 0.0f)
        {
            Log.Error("Level up sale multiplier is zero. Please check data model. Hero: {0}, Fast Level Up Step: {1}", hero.heroId, stepIndex);
        }

        return GetHeroLevelUpBaseCost( hero, stepIndex ) * saleMultiplier;
    }

    /// <summary>
    /// Sums baseValue for entries after the current level up to and including the target, bounded
    /// by the list size. With levels 1–20 at indices 0–19, a hero at level 10 (index 9) going to 15
    /// (index 14) pays for levels 11 through 15.
    /// </summary>
    private float GetRawBaseCost( int currentHeroLevelIndex, int wanabeHeroLevelIndex )
    {
        float rawCost = 0.0f;
        for (int i = currentHeroLevelIndex + 1; i <= wanabeHeroLevelIndex && i < this.fastLevelUpBaseCostDMList.Count; i++)
        {
            FastLevelUpBaseCostDM upgradeCostDM = this.fastLevelUpBaseCostDMList [i]; 
            rawCost += upgradeCostDM.baseValue;
        }
        return rawCost;

    }

    public override void OnRightButton()
    {

        Log.Warning( "BUTTON CONFIRM PRESSED, SELECTED BUTTON {0}", this.selectedButtonIndex );
        // Must be stored before the cost is computed, because GetHeroLevelUpCost reads the step
        // index back through selectedFastLevelUpIndex.
        this.datamodel.modelParams.selectedFastLevelUpStepIndex = this.selectedButtonIndex;

        this.datamodel.modelParams.heroUpgradeCost = GetHeroLevelUpCost( this.heroInstance, this.selectedFastLevelUpIndex );
        
        // Balance minus price. Zero means the hero is exactly affordable and moves on to
        // confirmation; only a negative value opens the not-enough-currency flow.
        int missingHard =  Singleton<UserProfileManager>.instance.userProfile.hardCurrentyAmount - this.datamodel.modelParams.heroUpgradeCost;
        
        if (missingHard < 0)
        {
            Singleton<IAPManager>.instance.ShowNotEnoughtHardCurrency();
        }
        else 
        {
            PopupManager.ShowPopup(
                PopupDataModel.CancelOk(
                    Singleton<AppLocalization>.instance.Get("TowerUpgrade_LevelUp"),
                    string.Format( Singleton<AppLocalization>.instance.Get("TowerUpgrade_LevelUp_Msg"), this.datamodel.modelParams.heroUpgradeCost ),
                    delegate
                    {
                        // The caller's action runs at most once because it is cleared after use;
                        // base.OnRightButton then performs the popup's normal right-button
                        // handling.
                        if ( this.datamodel.rightAction != null )
                        {
                            this.datamodel.rightAction();
                            this.datamodel.rightAction = null;
                        }
                        base.OnRightButton();
                    },
                    null,
                    SceneRegistry.PopUpScene )
                );
        }

    }
    
}
