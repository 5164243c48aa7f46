// Stand-in for NGUI's UIDragCamera: passes presses on its object to the draggable camera that scrolls it.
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
}
