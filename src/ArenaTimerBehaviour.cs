/*
 * Plays feedback when a time booster granted by the arena-timer skill is acquired: the added-time
 * label fades in, slides to its parent's origin and hides, while the timer container briefly grows
 * and shrinks back. Start caches the label's resting position and the container's resting scale
 * before subscribing to the booster event, so every later animation resets to those values.
 */
using UnityEngine;

public class ArenaTimerBehaviour : MonoBehaviour
{
    #region Attributes
    public GameObject timeContainer;
    public UILabel timeAddedLabel;

    private Vector3 timeAddedLabelLocalPosition;
    private Vector3 containerLocalScale;
    #endregion Attributes

    #region Unity Methods
    private void Start()
    {
        // Cached here, not read per booster, so a booster arriving while an earlier tween is
        // mid-flight still resets to the true resting position and scale.
        timeAddedLabelLocalPosition = timeAddedLabel.transform.localPosition;
        containerLocalScale = timeContainer.transform.localScale;

        DisposableSingleton<MiniGameManager>.instance.onBoosterSpawnAcquired += HandleOnBoosterSpawnAcquired;
    }
    #endregion Unity Methods

    #region Private Methods
    private void AnimateTimeAddedLabelAlpha(float newAlpha, float duration)
    {
        Holoville.HOTween.HOTween.To(timeAddedLabel, duration, new Holoville.HOTween.TweenParms().Prop("alpha", newAlpha));
    }
    #endregion Private Methods
    
    #region Callbacks
    private void HandleOnBoosterSpawnAcquired(BoosterSpawnPoint boosterSpawnPoint)
    {
        if (boosterSpawnPoint == null) return;

        // Means that booster is not time related
        if (boosterSpawnPoint.powerUpType != ArenaPowerUpType.Time) return;

        // This means the skill is not ArenaTimer related. But PowerUp.Time COULD be used by other skill
        if (boosterSpawnPoint.skillInstance.datamodel.scope.skillScopeType != SkillScopeType.MINIGAME_VALUE_ARENA_TIMER) return;

        // A zero or negative amount shows no feedback at all.
        if (boosterSpawnPoint.amountValueFromSkill <= 0f) return;

        timeAddedLabel.SetLocalizationParameters(boosterSpawnPoint.amountValueFromSkill);
        // The 0.1 second fade-in runs alongside the 0.35 second move started next; neither waits
        // for the other.
        AnimateTimeAddedLabelAlpha(1f, 0.1f);

        // Animate text and container
        Holoville.HOTween.HOTween.To(timeAddedLabel.transform, 0.35f, new Holoville.HOTween.TweenParms().Prop("localPosition", Vector3.zero).Ease(Holoville.HOTween.EaseType.EaseInExpo).OnComplete(() =>
        {
            // After the move ends the label is hidden and snapped back to its cached spot, ready
            // for the next booster.
            timeAddedLabel.alpha = 0;
            timeAddedLabel.transform.localPosition = timeAddedLabelLocalPosition;
        }));

        // Pulse example: a resting scale of (1,1,1) grows to (1.1,1.1,1.1) over 0.1 seconds, then
        // returns to (1,1,1) over 0.15 seconds; targeting the cached scale keeps overlapping
        // pulses from compounding.
        Holoville.HOTween.HOTween.To(timeContainer.transform, 0.1f, new Holoville.HOTween.TweenParms().Prop("localScale", containerLocalScale * 1.1f)
                                    .OnComplete(() => {
                                        Holoville.HOTween.HOTween.To(timeContainer.transform, 0.15f, new Holoville.HOTween.TweenParms().Prop("localScale", containerLocalScale));
                                    }));
    }
    #endregion Callbacks
}
