using UnityEngine;

public class HeroInitialSpot : MonoBehaviour {
	
	public Texture GizmoTexture;
	float width;
	float height;
	/* shows the gizmo of the entity in the UNITY editor */
	public void DrawGizmos() {
		if (GizmoTexture != null) {
			height = GizmoTexture.height;
			width = GizmoTexture.width;

            Vector3 position = this.transform.position;
            // Unlike the booster icon, this rect starts a full height above the spot, so the
            // icon's bottom edge sits on the spot.
            Gizmos.DrawGUITexture (new Rect (position.x - width / 2f, this.transform.position.y + height, width, -height), this.GizmoTexture);
		}
	}
	
	public void OnDrawGizmos() {
		this.DrawGizmos ();
	}
	
	void OnDrawGizmosSelected() {
		this.DrawGizmos ();
	}
}
