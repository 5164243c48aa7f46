// Stand-in for NGUI's UIDragCamera: passes presses and drags on its object to the draggable camera that scrolls it.
using UnityEngine;

public class UIDragCamera : MonoBehaviour
{
	public UIDraggableCamera draggableCamera;

	void OnPress(bool isPressed)
	{
		if (enabled && draggableCamera != null)
		{
			draggableCamera.Press(isPressed);
		}
	}

	/// A drag by a screen distance scrolls the camera by as much of what it shows, so its content follows the touch
	/// (NGUI's pixel size adjustment, for a camera whose view is not sized in pixels).
	void OnDrag(Vector2 delta)
	{
		if (enabled && draggableCamera != null)
		{
			Camera cam = draggableCamera.GetComponent<Camera>();
			draggableCamera.Drag(delta * (2f * cam.orthographicSize / cam.pixelHeight / draggableCamera.transform.lossyScale.y));
		}
	}
}
