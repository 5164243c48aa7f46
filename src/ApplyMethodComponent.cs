/*
 * Handles the input phase of a skill once it starts. OnStart subscribes to the InputManager's tap
 * start, stay and end events. A visual scope, when present, shows its range and follows the tap.
 * Ending a tap finishes the skill: CancelInputMethod removes the same three handlers, clears
 * isFiringSkill and hides the scope, and then OnEnd fires. CancelSkill runs the same teardown but
 * fires OnCancel instead and destroys the Skill component; subclasses override OnStart or
 * HandleonEndTap to change when the skill executes.
 */
using UnityEngine;

public class ApplyMethodComponent : SkillComponent {

    public event OnEndHandler OnEnd;
    public event OnEndHandler OnCancel;

    public delegate void OnEndHandler();

    public virtual void OnStart() {
        DisposableSingleton<InputManager>.instance.onStartTap += HandleonStartTap;
        DisposableSingleton<InputManager>.instance.onStayTap += HandleonStayTap;
        DisposableSingleton<InputManager>.instance.onEndTap += HandleonEndTap;

        // The distance limit is shown at once, and the input manager's selected spot is cleared
        // before aiming begins.
        if (skill.scope is VisualScopeComponent) {
            VisualScopeComponent visualScope = skill.scope as VisualScopeComponent;
            visualScope.ShowDistanceLimit();
            DisposableSingleton<InputManager>.instance.UntapSelectedSpot();
        }
    }

    protected virtual void HandleonStartTap() {
        if (skill.scope is VisualScopeComponent) {
            VisualScopeComponent visualScope = skill.scope as VisualScopeComponent;
            visualScope.ShowScope();
        }
    }

    protected virtual void HandleonStayTap() {
        if (skill.scope is VisualScopeComponent) {
            VisualScopeComponent visualScope = skill.scope as VisualScopeComponent;
            visualScope.UpdateScope();
        }
    }

    protected virtual void HandleonEndTap() {
        Finish();
    }

    public void Finish() {
        CancelInputMethod();
        FireOnEnd();
    }

    /// <summary>
    /// This must remove exactly the handlers OnStart added, or later taps would keep calling this
    /// component after the skill has ended.
    /// </summary>
    protected void CancelInputMethod() {
        DisposableSingleton<InputManager>.instance.onStartTap -= HandleonStartTap;
        DisposableSingleton<InputManager>.instance.onStayTap -= HandleonStayTap;
        DisposableSingleton<InputManager>.instance.onEndTap -= HandleonEndTap;

        DisposableSingleton<InputManager>.instance.isFiringSkill = false;
        if (skill.scope is VisualScopeComponent) {
            VisualScopeComponent visualScope = skill.scope as VisualScopeComponent;
            visualScope.HideScope();
        }
    }


    public void CancelSkill() {
        CancelInputMethod();
        if (OnCancel != null) {
            OnCancel();
        }
        // This destroys the Skill component itself, not its GameObject.
        GameObject.Destroy(skill);
    }

    public void FireOnEnd() {
        if (OnEnd != null) {
            OnEnd();
        }
    }
}
