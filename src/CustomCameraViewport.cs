using UnityEngine;


/// <summary>
/// Custom HUD camera viewport script.
/// 
/// This allow us to define a custom area for a camera inside the GUI.
/// 
/// Attach this to a GameObject with a camera. The top right corner of the
/// camera's rect will display in the top right corner of the screen. Same for
/// the bottom left position.
/// 
/// The camera's position will stay the same, while the rect is modified.
/// We will first attempt to cleanly fit the rect within the screen bounds.
/// If the rect has to be clamped to fit within the screen, the camera will be
/// moved so the bounding box on the screen will stay the same, though at a
/// slightly different aspect ratio.
/// </summary>
public class CustomCameraViewport : MonoBehaviour {

	/// <summary>
	/// The source camera, which the corners use to convert world positions
	/// into rect dimensions. If null, we'll use the main camera.
	/// </summary>
	public Camera sourceCamera;
    
    /// <summary>
    /// The transforms that describe the bounds of the viewport.
    /// </summary>
    public Transform corner1, corner2;
    
	/// <summary>
	/// The custom camera, which this script is attached to. We will set its
	/// rect so it takes up the specified space.
	/// </summary>
	private Camera targetCamera;

	/// <summary>
	/// Stores the last set rect. We'll use this to determine how much, if any,
	/// we should adjust the camera's position to keep the bounds of the
	/// area in the screen consistent.
	/// </summary>
	private Rect previousRect;

	/// <summary>
	/// If this is the first update which we're processing.
	/// </summary>
	private bool firstUpdate = true;
    
    private void Start()
    {
        // This GameObject must have a Camera; its rect is rewritten every frame.
        targetCamera = camera;

		if(sourceCamera == null)
		{
			sourceCamera = Camera.main;
		}
    }
    
    /// <summary>
    /// LateUpdate runs after the corners have moved this frame.
    /// </summary>
    private void LateUpdate()
    {
        //Only run this if corner 1 and corner 2 exist.
        if (corner1 != null && corner2 != null)
        {
            //Calculate the world bounds of corner1 and corner2
            float xMin = Mathf.Min(corner1.position.x, corner2.position.x);
            float xMax = Mathf.Max(corner1.position.x, corner2.position.x);
            float yMin = Mathf.Min(corner1.position.y, corner2.position.y);
            float yMax = Mathf.Max(corner1.position.y, corner2.position.y);
            
			//Get the world positions of the top left and bottom right corners.
			Vector3 topLeftWorld = new Vector3(xMin, yMax, corner1.transform.position.z);
			// Both corners use corner1's depth, so corner2's z never matters.
			Vector3 bottomRightWorld = new Vector3(xMax, yMin, corner1.transform.position.z);

			//Switch from world position to screen position.
			Vector3 topLeftScreen = sourceCamera.WorldToScreenPoint(topLeftWorld);
			// Screen y rises upward, so the bottom-right y is the rect's lower edge.
			Vector3 bottomRightScreen = sourceCamera.WorldToScreenPoint(bottomRightWorld);
			
			//Calculate and store the unclamped rect.
            Rect unclampedRect = new Rect(topLeftScreen.x / Screen.width,
                                     bottomRightScreen.y / Screen.height,
                                     (bottomRightScreen.x - topLeftScreen.x) / Screen.width,
                                     (topLeftScreen.y - bottomRightScreen.y) / Screen.height);
            
			//Clamp the corners of the screen.
			topLeftScreen.x = Mathf.Clamp(topLeftScreen.x, 0, Screen.width);
			// Clamping to the screen may shrink the rect; the camera is shifted later to keep
			// content in place.
			topLeftScreen.y = Mathf.Clamp(topLeftScreen.y, 0, Screen.height);
			bottomRightScreen.x = Mathf.Clamp(bottomRightScreen.x, 0, Screen.width);
			bottomRightScreen.y = Mathf.Clamp(bottomRightScreen.y, 0, Screen.height);
			
			//Calculate and store the clamped rect.
            Rect clampedRect = new Rect(topLeftScreen.x / Screen.width,
			                         bottomRightScreen.y / Screen.height,
                                     (bottomRightScreen.x - topLeftScreen.x) / Screen.width,
                                     (topLeftScreen.y - bottomRightScreen.y) / Screen.height);

			//Offset the camera if we're not on our first update (no previous rect set).
			//Do this before storing the newly calculated clamped rect.
			if(!firstUpdate)
			{
	            //Calculate the offset, and then calculate the already applied offset.
	            //Diff the two and shift the camera accordingly.
	            Vector3 newOffset = CalculateRectOffset(clampedRect, unclampedRect);
	            // The last offset is measured from the current rect against the last unclamped
	            // rect, so only the change since then is applied.
	            Vector3 oldOffset = CalculateRectOffset(targetCamera.rect, previousRect);
	            Vector3 offsetDifference = newOffset - oldOffset;
	            
	            if(offsetDifference != Vector3.zero)
	            {
	                // The offset is added straight to the world position, as viewport fractions
	                // with x scaled by aspect, not in world units.
	                targetCamera.transform.position += offsetDifference;
	            }
            }

			//We've processed an update, unset firstUpdate.
			firstUpdate = false;

			//Check if the newly calculated rect is already set, and set it if it isn't.
			if(clampedRect != targetCamera.rect)
			{
				// The rect is only written when it changes, so unchanged frames make no
				// assignment.
				targetCamera.rect = clampedRect;
			}

			//Store the unclamped rect for next update. We'll use this to determine
			//how much, if any, we should adjust the camera's position in the next
			//update.
            previousRect = unclampedRect;
        }
    }
    
    private Vector3 CalculateRectOffset(Rect clampedRect, Rect unclampedRect)
    {
		//Grab the edge offsets between the clamped and unclamped rect. Since the
		//clamped and unclamped rects have the same aspect ratio, we'll get the
		//same readings both for side (left and right) and top and bottom offsets.
        float leftOffset = clampedRect.x - unclampedRect.x;
		// Each offset is zero on an unclamped side. Clamping the left edge by 0.1 gives left 0.1
		// and right 0.
		float rightOffset = clampedRect.x + clampedRect.width - (unclampedRect.x + unclampedRect.width);
		float topOffset = clampedRect.y - unclampedRect.y;
		float bottomOffset = clampedRect.y + clampedRect.height - (unclampedRect.y + unclampedRect.height);

		//Scale the offset up for where we're going. Ignore the scaling for one side, so
		//it's consistent with rect dimensions.

		float screenAspect = (float)(Screen.width) / (float)Screen.height;
		// Horizontal offset is multiplied by the screen aspect: 0.1 at 16:9 gives about 0.178.
		return new Vector3((rightOffset + leftOffset) * screenAspect, (bottomOffset + topOffset), 0);
    }
    
    /// <summary>
    /// Draws the corner bounds in the editor on z = 0, whatever the corners' depth.
    /// </summary>
    private void OnDrawGizmos()
    {
        if(corner1 == null || corner2 == null)
        {
            return;
        }
        
        Vector3 point1 = new Vector3(corner1.position.x, corner1.position.y, 0);
        Vector3 point2 = new Vector3(corner2.position.x, corner2.position.y, 0);
        Vector3 point3 = new Vector3(corner1.position.x, corner2.position.y, 0);
        Vector3 point4 = new Vector3(corner2.position.x, corner1.position.y, 0);
        Gizmos.color = Color.yellow;
        Gizmos.DrawLine(point1, point3);
        Gizmos.DrawLine(point3, point2);
        Gizmos.DrawLine(point2, point4);
        Gizmos.DrawLine(point4, point1);
    }
}
