/*
 * Runs the end-of-minigame popup by playing the star animation chosen by the popup model's star
 * count. A static flag goes true once the animator leaves its idle state. Without a model it falls
 * back to two stars.
 */
using System.Collections;
using UnityEngine;

public class MiniGameEndingPopUpController : PopupController
{
    public const float onScreenTime = 3;

    /// <summary>
    /// Reset in Start and set by WaitForAnimationComplete.
    /// </summary>
    public static bool starsAnimationCompleted { get; private set; }

    public GameObject challengeContainer;
    public Animator animator;
    public string animatorIdleState;
    public string[] animatorTriggers;

    Model popupModel;
    bool showDifficultyUnlocked;

    protected override void Start()
    {
        starsAnimationCompleted = false;

        base.Start();
        if (!TutorialState.IsDone && TutorialState.currentStep == TutorialState.Step.MissionB_SpawnMoreHeroes)
        {
            Reporting.TutorialStep("TutorialMission2CompleteDisplayed", 44, string.Empty);
        }

        popupModel = PopupManager.CurrentPopupDM as Model;
        if (popupModel == null)
        {
            popupModel = new Model { stars = 2 };
        }

        challengeContainer.SetActive(popupModel.isChallengeEvent);

        // The star count indexes animatorTriggers directly, so 0 stars uses the first trigger.
        // Counts at or above the array length log an error and close through the right button.
        if (popupModel.stars >= animatorTriggers.Length)
        {
            Log.Error("Animation not found for {0} stars", popupModel.stars);
            this.OnRightButton();
            return;
        }

        this.animator.SetTrigger(animatorTriggers[popupModel.stars]);

        this.StartCoroutine(WaitForAnimationComplete());
    }

    IEnumerator WaitForAnimationComplete()
    {
        // Polls every frame until layer 0 is no longer in the idle state, which marks the start of
        // the triggered animation.
        while (this.animator.GetCurrentAnimatorStateInfo(0).IsName(animatorIdleState))
        {
            yield return null;
        }
        MiniGameEndingPopUpController.starsAnimationCompleted = true;
    }

    /// <summary>
    /// Left unimplemented, so the left button does nothing in this popup.
    /// </summary>
    public override void OnLeftButton()
    {
    }

    public class Model : PopupDataModel
    {
        public int stars;
        public bool isChallengeEvent;
    }
}
