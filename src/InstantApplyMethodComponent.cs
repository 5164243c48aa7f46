/*
 * Executes the skill as soon as it starts, without any tap handling. It then clears the firing
 * flag when an InputManager exists and fires OnEnd.
 */
using UnityEngine;

public class InstantApplyMethodComponent : ApplyMethodComponent {

    public override void OnStart() {
        skill.Execute(); //Executes the skill
        if (DisposableSingleton<InputManager>.instance != null)
            DisposableSingleton<InputManager>.instance.isFiringSkill = false;
        FireOnEnd();
    }
}
