/*
 * Turns the Escape key into a back action. When nothing blocks input and no popup is open, it
 * sends OnBackButton to an active alternate target, or else tries to pop the scene and asks to
 * quit if that returns false.
 */
using UnityEngine;

public class BackButton : MonoBehaviour
{
	float lastClickTime = 0f;
	public GameObject alternateTarget;

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			if (!UICamera.IsBlockingInput() && PopupManager.PopupCount == 0 && !LoadingPopupManager.ShouldBlockInput)
			{
				OnClick();
			}
		}
	}

	protected virtual void OnClick()
	{
		if (UICamera.IsBlockingInput())
			return;

		// Debounce: a back press within 0.75 seconds of the last accepted one is ignored.
		if (Time.time - lastClickTime < 0.75f)
			return;
		
		lastClickTime = Time.time;


		if (alternateTarget != null && alternateTarget.activeInHierarchy) { 
			// With RequireReceiver, Unity logs an error if no component on the target handles
			// OnBackButton.
			alternateTarget.SendMessage("OnBackButton", SendMessageOptions.RequireReceiver);
		} else { 
			if (PopupManager.PopupCount == 0 && !SceneTransitionManager.PopScene(null))
				ConfirmQuitApplication();
		}
	}

	public static void ConfirmQuitApplication()
	{
		string title = Singleton<AppLocalization>.instance.Get("QuitApp_title");
		string quitMsg = Singleton<AppLocalization>.instance.Get("QuitApp_message");
		var ccp = PopupDataModel.CancelOk(title, quitMsg, () => {
			QuitUtility.Quit();
		}, null, SceneRegistry.PopUpScene);

		PopupManager.ShowPopup(ccp);
	}
}
