/*
 * Facebook-connect screen shown inside a popup. Start counts how often the screen has been seen in
 * analytics storage. Each action reports that count, and a successful Facebook sync confirms
 * through the parent popup's right button. Closing reports PLAY and uses the parent's left button.
 */
using System.Collections;
using Facebook;
using Mobage;
using UnityEngine;

public class SecondLoginPopUpController : MonoBehaviour {
	private const string FB_SCREEN_TIMES_SEEN = "FB_TIMES_SEEN";

	private bool loginLock = false;
	/// <summary>
	/// Found in Start by searching up the hierarchy. The button handlers rely on it being there.
	/// </summary>
	private PopupController parentPopUpController;
	private int timesSeen = 0;

	/// <summary>
	/// Increments the stored counter before saving it: on a first view the stored 0 becomes 1, and
	/// 1 is what the reports carry.
	/// </summary>
	private void Start() {
		parentPopUpController = gameObject.GetComponentInParent<PopupController>();
		var analyticsStorage = KeyValueStorage.Instance(KeyValueStorage.Storage.ANALYTICS);
		timesSeen = analyticsStorage.GetValue<int>(FB_SCREEN_TIMES_SEEN, 0);
		analyticsStorage.SetValueAsync(FB_SCREEN_TIMES_SEEN, ++timesSeen);
	}

	public void LoginWithFB() {
		Log.Debug("LoginPopUpController.LoginWithFB .. loginLock {0}", loginLock);
		if(loginLock) {
			return;
		}
		Reporting.FBLoginScreen(Reporting.FBLoginAction.FBLOGIN, timesSeen);
		StartCoroutine(LoginWithFBCoroutine());
	}

	public void ClosePopUpButton() {
		Reporting.FBLoginScreen(Reporting.FBLoginAction.PLAY, timesSeen);
		parentPopUpController.OnLeftButton();
	}

	/// <summary>
	/// Closes the fading loading popup and shows the login scene again.
	/// </summary>
	private void RecallLoginPopUpScene() {
		LoadingPopupManager.CloseLoadingPopupWithFadeIn();
		PopupManager.ShowPopup(PopupDataModel.EmptyModel(SceneRegistry.LoginPopUpScene));
	}

	/// <summary>
	/// The lock covers only the wait for Facebook initialisation. It is released as soon as the
	/// sync has started, not when the sync's callback runs.
	/// </summary>
	private IEnumerator LoginWithFBCoroutine() {
		loginLock = true;
		while (!Singleton<InitializationManager>.instance.fbInitialized) {
			yield return null;
		}

		Singleton<FacebookManager>.instance.SyncSocialAccount(false, delegate (bool error) {
			if (!error) {
				parentPopUpController.OnRightButton();
			}
		});
		loginLock = false;
	}

	/// <summary>
	/// Reports INFO and runs the same sync with its first argument set to true. A result with no
	/// error confirms the parent popup.
	/// </summary>
	public void ShowFacebookConnectMoreInfoPopUp() {
		Reporting.FBLoginScreen(Reporting.FBLoginAction.INFO, timesSeen);
		Singleton<FacebookManager>.instance.SyncSocialAccount(true, delegate (bool error) {
			if (!error) {
				parentPopUpController.OnRightButton();
			}
		});
	}

	public void OnTermsOfUseButton() {
		Mobage.SocialService.openCustomerRelationPage( "TERMS_AND_USE" );
	}

	public void OnPrivacyPolicyButton() {
		Mobage.SocialService.openCustomerRelationPage( "PRIVACY_POLICY" );
	}

	/// <summary>
	/// Writes true under SplashSceneController.LOGGED_WITH_MOBAGE in preferences storage,
	/// asynchronously.
	/// </summary>
	private void PersistMobageLogin() {
		var preferencesStorage = KeyValueStorage.Instance(KeyValueStorage.Storage.PREFERENCES);
		preferencesStorage.SetValueAsync(SplashSceneController.LOGGED_WITH_MOBAGE, true);
	}
}
