/*
 * Tutorial entry scene. It forces the light side and waits until online; when the tutorial
 * finishes, it restores the profile's side and moves to side selection.
 */
using UnityEngine;
using System.Collections;

public class TutorialBeginController : SceneController {
	
	private IEnumerator Start() {
		ForceSideUIController.SetSide(ForceSide.LIGHT_SIDE);
		yield return StartCoroutine(InitializationManager.instance.WaitForOnline());
	}
	
	// callbacks
	private void OnNameCreation() {
		PopupManager.ShowPopup(SceneRegistry.ChangeNamePopUpScene.EmptyModel());
	}
	
	private void OnTutorialDone() {
		StartCoroutine(OnTutorialDoneCoroutine());
	}
	private IEnumerator OnTutorialDoneCoroutine() {
		ForceSideUIController.SetSide(UserProfileManager.instance.userProfile.currentSide);
		// The history is cleared and the loading popup is fully faded in before the side selection
		// scene is pushed.
		SceneTransitionManager.ClearHistory();
		yield return StartCoroutine(LoadingPopupManager.ShowLoadingPopUpWithFadeIn (SceneTransition.TransitionType.ScreenShot, null, LoadingParams.Full | LoadingParams.BgmMusic));
		SceneTransitionManager.PushToScene(SceneRegistry.SideSelectionScene);
	}
}
