/*
 * Fits this camera's viewport to the screen rectangle that two corner transforms span in a source
 * camera, so this camera renders only inside that frame. Each LateUpdate turns the corners into a
 * normalized rect, clamps it to the screen, sets it on the camera and sets the orthographic size
 * to the clamped height. Clamping shifts what the camera shows. After the first update, the camera
 * is therefore moved by the change in that clamping offset between frames, which uses the
 * unclamped rect stored last frame.
 */
using UnityEngine;

public class ScrollableListViewport : MonoBehaviour {
    public Camera sourceCamera;
    public Transform corner1;
    public Transform corner2;

	/// <summary>
	/// While true, the next LateUpdate skips the position correction, because previousRect has not
	/// yet been set from a frame. LateUpdate then clears it, and setting it again restarts that
	/// skip.
	/// </summary>
	[System.NonSerialized]
	public bool firstUpdate = true;
    private Camera targetCamera;
    private Rect previousRect;
    
	void Start() {
		this.targetCamera = this.camera;
		if(this.sourceCamera == null) {
			// A missing source camera falls back to Camera.main.
			this.sourceCamera = Camera.main;
		}
    }

    void LateUpdate() {
		if(this.corner1 == null || this.corner2 == null) {
			return;
		}

        float minX = Mathf.Min(corner1.position.x, corner2.position.x);
        float maxX = Mathf.Max(corner1.position.x, corner2.position.x);
        float minY = Mathf.Min(corner1.position.y, corner2.position.y);
        float maxY = Mathf.Max(corner1.position.y, corner2.position.y);
        
        Vector3 worldTopLeft = new Vector3(minX, maxY, corner1.transform.position.z);
        Vector3 worldBottomRight = new Vector3(maxX, minY, corner1.transform.position.z);
        Vector3 topLeft = sourceCamera.WorldToScreenPoint(worldTopLeft);
        Vector3 bottomRight = sourceCamera.WorldToScreenPoint(worldBottomRight);
        // Normalized rect with its origin at the bottom left. Screen y grows upward, so y comes
        // from the bottom corner and the height runs up to the top corner.
        Rect unclampedRect = new Rect(topLeft.x / Screen.width, bottomRight.y / Screen.height,
                                      (bottomRight.x - topLeft.x) / Screen.width, (topLeft.y - bottomRight.y) / Screen.height);
        
        // If rect is parcially or totally offscreen, calculate rect with values clamped to screen borders.
        topLeft.x = Mathf.Clamp(topLeft.x, 0f, Screen.width);
        topLeft.y = Mathf.Clamp(topLeft.y, 0f, Screen.height);
        bottomRight.x = Mathf.Clamp(bottomRight.x, 0f, Screen.width);
        bottomRight.y = Mathf.Clamp(bottomRight.y, 0f, Screen.height);
        Rect clampedRect = new Rect(topLeft.x / Screen.width, bottomRight.y / Screen.height,
                                    (bottomRight.x - topLeft.x) / Screen.width, (topLeft.y - bottomRight.y) / Screen.height);
        
        // Skipped on the first update, and after another script sets firstUpdate again.
        if (!this.firstUpdate) {
        	// Dragcamera presents a problem. The scene objects are changed before the UI objects are moved, breaking continuity in viewportRects.
        	// The correction to these view differences has to be applied to the camera.

            Vector3 rectOffset = this.CalculateRectOffset(clampedRect, unclampedRect);
            // targetCamera.rect still holds last frame's clamped rect here, so this pairs it with
            // last frame's unclamped rect.
            Vector3 previousRectOffset = this.CalculateRectOffset(this.targetCamera.rect, this.previousRect);
            Vector3 movementDifference = rectOffset - previousRectOffset;
            if (movementDifference != Vector3.zero) {
                // The camera moves only by how much the clamping offset changed, so a steady clamp
                // causes no drift.
                this.targetCamera.transform.position += movementDifference;
            }
		}
		this.firstUpdate = false;
        
        float view = clampedRect.height;
        if (clampedRect != this.targetCamera.rect) {
        	// Clamped rect should be used to avoid rendering things offscreen.
            this.targetCamera.rect = clampedRect;
        }
        if (targetCamera.orthographicSize != view) {
        	// Keep the orthographic size matching the height of the scroll frame.
            targetCamera.orthographicSize = view;
        }

        // Kept for the next frame, where it is paired with the clamped rect set on the camera
        // above.
        this.previousRect = unclampedRect;
    }
    
    /// <summary>
    /// Sums the shifts of both edges along each axis. x is multiplied by the screen aspect so that
    /// both components are fractions of the screen height; for example, a rect cut by 0.1 of the
    /// width at the left edge gives x1 0.1 and x2 0, so x is 0.1 times the aspect.
    /// </summary>
    private Vector3 CalculateRectOffset(Rect clampedRect, Rect unclampedRect) {
        float x1 = clampedRect.x - unclampedRect.x;
        float x2 = (clampedRect.x + clampedRect.width) - (unclampedRect.x + unclampedRect.width);
        float y1 = clampedRect.y - unclampedRect.y;
        float y2 = (clampedRect.y + clampedRect.height) - (unclampedRect.y + unclampedRect.height);
        float aspect = (float)Screen.width / (float)Screen.height;
        return new Vector3((x2 + x1) * aspect, y2 + y1, 0f);
    }

    /// <summary>
    /// Draws the corner rectangle in yellow at z 0 in the editor.
    /// </summary>
    void OnDrawGizmos() {
        if(this.corner1 == null || this.corner2 == null) {
            return;
        }

        Vector3 corner1 = new Vector3(this.corner1.position.x, this.corner1.position.y, 0);
        Vector3 corner2 = new Vector3(this.corner2.position.x, this.corner2.position.y, 0);
        Vector3 corner3 = new Vector3(this.corner1.position.x, this.corner2.position.y, 0);
        Vector3 corner4 = new Vector3(this.corner2.position.x, this.corner1.position.y, 0);

        Gizmos.color = Color.yellow;
        Gizmos.DrawLine(corner1, corner3);
        Gizmos.DrawLine(corner3, corner2);
        Gizmos.DrawLine(corner2, corner4);
        Gizmos.DrawLine(corner4, corner1);
    }
}
