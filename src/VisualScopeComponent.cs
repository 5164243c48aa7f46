/*
 * Base for scopes with an on-screen indicator. The show methods are empty hooks, while update and
 * hide act on whatever visualizer a subclass has set.
 */
using UnityEngine;

public class VisualScopeComponent : ScopeSkillComponent
{
	protected ScopeVisualizer scopeVisualizer;
    protected GameObject distanceLimitDisplay;

    public virtual void ShowDistanceLimit() {
    }
	
	public virtual void ShowScope() {
	}
	
	public virtual void UpdateScope() {
		if (scopeVisualizer != null) {
			// Turns the indicator toward the mouse's world point, flattened to the indicator's own
			// z so the rotation stays in that plane.
			scopeVisualizer.gameObject.transform.LookAt(Vector3.Scale(DisposableSingleton<InputManager>.instance.mousePositionWorld, Vector3.one - Vector3.forward) + Vector3.forward * scopeVisualizer.transform.position.z, -Vector3.forward);
		}
	}
	
	public virtual void HideScope() {
        if (distanceLimitDisplay != null) {
            Destroy(distanceLimitDisplay);
        }
		if (scopeVisualizer != null) {
			scopeVisualizer.Hide(0.3f);
		} else {
			Log.Debug(gameObject, "ScopeVisualizer is null, is this right?");
		}
	}
}
