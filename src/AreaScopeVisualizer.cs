/*
 * Sizes and tints an area scope indicator for a given radius. Setup picks a color from the
 * player's current side, then either places and scales a child range-detector mesh or, when there
 * is none, scales the object's own UISprite. Show does nothing, so all the work happens in Setup.
 */
using UnityEngine;

public class AreaScopeVisualizer : ScopeVisualizer
{
	public void Setup(float radius) {
		Color color;
        switch(Singleton<UserProfileManager>.instance.userProfile.currentSide) {
            case ForceSide.LIGHT_SIDE:
                color = Color.blue;
                break;
            case ForceSide.DARK_SIDE:
                color = Color.cyan;
                break;
            default:
                color = Color.grey;
                break;
        }

        RangeDetectorPrefabComponent rangeDetectorPrefabComponent = GetComponentInChildren<RangeDetectorPrefabComponent>();
        if (rangeDetectorPrefabComponent != null) {
            rangeDetectorPrefabComponent.gameObject.transform.localPosition = Vector3.zero;

            Vector3 position = rangeDetectorPrefabComponent.gameObject.transform.position;
            position.z += 100;

            rangeDetectorPrefabComponent.gameObject.transform.rotation = Quaternion.Euler(45f, 0f, 0f);
            rangeDetectorPrefabComponent.gameObject.transform.position = position;
            // The scale is the diameter: radius 3 gives a uniform scale of 6.
            rangeDetectorPrefabComponent.gameObject.transform.localScale = Vector3.one * radius * 2f;
            rangeDetectorPrefabComponent.rangeDetectorMeshRenderer.material.color = color;
        } else {
            UISprite scopeVisualizerSprite = GetComponent<UISprite>();
            Vector3 localScale = scopeVisualizerSprite.transform.localScale;
            // The sprite's existing x and y scale are multiplied, not replaced, so calling Setup
            // twice compounds the radius.
            localScale.x *= radius;
            localScale.y *= radius;
            scopeVisualizerSprite.transform.localScale = localScale;
            scopeVisualizerSprite.transform.rotation = Quaternion.Euler(45f, 0f, 0f);
        }
	}
	
	public override void Show() {
	}
}
