using UnityEngine;

public class TextureGizmo : MonoBehaviour {

	public Texture GizmoTexture;
	float width;
	float height;

	/* shows the gizmo of the entity in the UNITY editor */
	public void DrawGizmos(Color color) {
		Gizmos.color = color;
		if (GizmoTexture != null) {
			height = GizmoTexture.height;
			width = GizmoTexture.width;

            Vector3 position = this.transform.position;
			// A negative height flips the texture upright, and adding half the height centres the
			// icon on the object.
			Gizmos.DrawGUITexture (new Rect (position.x - width / 2f, this.transform.position.y + height / 2f, width, -height), this.GizmoTexture);
		}
	}
	
	public void OnDrawGizmos() {
		this.DrawGizmos (Color.grey);
	}
	
	void OnDrawGizmosSelected() {
		this.DrawGizmos (Color.blue);
	}
}
