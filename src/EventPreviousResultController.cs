/*
 * Shows the outcome of a finished event day: a promotion notice when the bracket changed and one
 * instantiated item per reward, or an empty panel when there is neither. With no scene model it
 * builds a sample one with diamond bracket and nine random rewards. Leaving the scene, by button
 * or back, is routed by the model flag and the scene that pushed this one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EventPreviousResultController : SceneController {

    public class Model : SceneModel {
        public EventCollectedData eventDataCollect;
        /// <summary>
        /// When true, leaving always pops back to the event center, whatever the previous scene
        /// was.
        /// </summary>
        public bool forceEventCenter;
    }

    public GameObject eventRewardItem;
    public GameObject rewardContainer;
    public GameObject emptyContainer;
    public GameObject promotionContainer;
    public UILabel promotionLabel;

    private EventRewardItemController[] rewards;

    private Model model;

    IEnumerator Start() {

        yield return StartCoroutine(InitializationManager.instance.WaitForOnline());

        model = SceneTransitionManager.CurrentSceneDM as Model;
        //if model == null means we are calling this scene directly from the AssetBroswer
        if(model == null) {
            model = new Model();
            model.eventDataCollect = new EventCollectedData();
            model.eventDataCollect.change = false;
            model.eventDataCollect.bracket = Bracket.DIAMOND;
            model.eventDataCollect.rewards = RewardUtils.CreateRandomRewards(9);
            model.forceEventCenter = false; 
        }

        // The empty panel shows only when there is no bracket change and no reward at all.
        emptyContainer.SetActive(!(model.eventDataCollect.change || model.eventDataCollect.rewards.Length > 0));
            LoadRewards();
        

    }

    void LoadRewards() {
        if(model.eventDataCollect.change) {
            promotionContainer.SetActive(true);
            // The promotion text gets the localized bracket name, from the key "Bracket_" plus the
            // bracket value.
            promotionLabel.SetLocalizationParameters(AppLocalization.instance.Get("Bracket_" + ((int)model.eventDataCollect.bracket)));
        }
        foreach(RewardItem ri in model.eventDataCollect.rewards) {
            EventRewardItemController newItemController = CreateRewardItem();
            newItemController.SetRewardItem(ri);
        }
    }

    EventRewardItemController CreateRewardItem() {
        GameObject goReward = Instantiate(eventRewardItem) as GameObject;
        EventRewardItemController controller = goReward.GetComponent<EventRewardItemController>();
        // Setting transform.parent keeps the world scale, so localScale is reset to one afterwards
        // to match the container.
        goReward.transform.parent = rewardContainer.transform;
        goReward.transform.localScale = Vector3.one;
        return controller;
    }

    #region UI Event

    /// <summary>
    /// From planet selection it pushes the event center, and from the third pre-battle scene it
    /// returns to the board. Any other scene uses the base back behaviour.
    /// </summary>
    public void GotToNextScene() {
        if(model.forceEventCenter) {
            SceneTransitionManager.PopToScene(SceneRegistry.EventCenterScene);
        }
        else {
            if(model._previous._scene == SceneRegistry.PlanetSelectionScene) {
                SceneTransitionManager.PushWithPromotions(SceneRegistry.EventCenterScene, null, false);
            }else if(model._previous._scene == SceneRegistry.PreBattleThirdScene) {
                SWTDEventManager.instance.ReturnToBoard();
            }
            else {
                // Calls the base class directly. Calling OnBackButton here would run the override
                // below again and loop back into this method.
                base.OnBackButton();
            }
        }
    }

    public override void OnBackButton() {
        GotToNextScene();
    }

    #endregion

}
