/*
 * Login popup that offers Facebook, Mobage and guest login. Each button ignores presses while
 * loginLock is set and otherwise starts its own coroutine. The Facebook path waits for Facebook to
 * initialise, runs the Facebook login, and then runs a Mobage login of the facebook type behind a
 * loading popup. The Mobage and guest paths close the popup first and reopen the login scene if
 * the login fails. Any successful login stores a preferences flag.
 */
using System.Collections;
using Facebook;
using Mobage;
using UnityEngine;

public class LoginPopUpController : PopupController {

	#region Public members

	public GameObject mobageButton;

	#endregion

	#region Private members

	/// <summary>
	/// Set while a login is running, so repeated taps do not start a second login.
	/// </summary>
	private bool loginLock = false;
	/// <summary>
	/// Marks the Facebook path, the only one whose lock is released when the app pauses.
	/// </summary>
	private bool logginWithFB = false;

	#endregion

	protected override void Start() {
		mobageButton.SetActive(false);
	}

	public void LoginWithFB() {
		Log.Debug("LoginPopUpController.LoginWithFB .. loginLock {0}", loginLock);
		if(loginLock) {
			return;
		}
		StartCoroutine(LoginWithFBCoroutine());
	}
	public void LoginWithMobge() {
		Log.Debug("LoginPopUpController.LoginWithMobage .. loginLock {0}", loginLock);
		if (loginLock) {
			return;
		}
		StartCoroutine(LoginWithMobageCoroutine());
	}
	public void LoginAsGuest() {
		Log.Debug("LoginPopUpController.LoginAsGuest .. loginLock {0}", loginLock);
		if (loginLock) {
			return;
		}
		StartCoroutine(LoginAsGuestCoroutine());
	}

	/// <summary>
	/// Login Failed !
	/// Mobage Popup closed but we are not loggin in yet thus we have to perform a new login
	/// </summary>
	private void RecallLoginPopUpScene() {
		LoadingPopupManager.CloseLoadingPopupWithFadeIn();
		PopupManager.ShowPopup(PopupDataModel.EmptyModel(SceneRegistry.LoginPopUpScene));
	}

	private IEnumerator LoginWithFBCoroutine() {
		// Waits until the app's InitializationManager reports Facebook as initialised, then waits
		// again for this FB.Init callback.
		while (!Singleton<InitializationManager>.instance.fbInitialized) {
			yield return null;
		}

		bool fbInit = false;
		FB.Init(() => {
			fbInit = true;
		});
		while (!fbInit) {
			yield return null;
		}

		loginLock = true;
		logginWithFB = true;
		bool requestReady = false;
		bool simpleFbLoginOk = false;

		// Every outcome sets requestReady. Only a result with no error and a logged-in session
		// sets simpleFbLoginOk.
		FB.Login("public_profile,email,user_friends", /* Facebook UI */ delegate(FBResult fbSimpleLoginResult) {
			Log.Debug("login result ... : {0}", fbSimpleLoginResult.Text);
			loginLock = true;
			if (!string.IsNullOrEmpty(fbSimpleLoginResult.Error)) {
				Log.Warning("There was an error while login with facebook.> simple access.\n{0}", fbSimpleLoginResult.Error);
				requestReady = true;
			}
			else if (!FB.IsLoggedIn) {
				Log.Warning("User rejected facebook login... recall loginPopUp");
				requestReady = true;
			}
			else {
				simpleFbLoginOk = true;
				requestReady = true;
			}
		});

		while (!requestReady) {
			yield return null;
		}

		// If the Facebook step fails or is declined, both flags are cleared and the popup stays
		// open for another try.
		if (!simpleFbLoginOk) {
			logginWithFB = false;
			loginLock = false;
			yield break;
		}

		int loadingId = LoadingPopupManager.ShowLoadingPopup(0.0f, LoadingParams.Small);

		requestReady = false;

		// On success, this clears the loading popup and destroys this popup. Either outcome ends
		// the wait below.
		MobageHelper.Instance.ExecuteLogin(MobageHelper.LoginType.facebook, delegate(CancelableAPIStatus status) {
			if (status == CancelableAPIStatus.CancelableAPIStatusSuccess) {
				PersistMobageLogin();
				LoadingPopupManager.ClearLoadingPopup(loadingId);
				Log.Debug("LoadingPopUp cleared!");
				PopupManager.DestroyPopup(model);
				requestReady = true;
			}
			else {
				requestReady = true;
			}
		});

		while (!requestReady) {
			yield return null;
		}

		loginLock = false;
		yield break;
	}

	/// <summary>
	/// The popup is destroyed before the login starts. A failure reopens the login scene through
	/// RecallLoginPopUpScene, and the coroutine itself returns at once.
	/// </summary>
	private IEnumerator LoginWithMobageCoroutine() {
		logginWithFB = false;
		loginLock = true;
		PopupManager.DestroyPopup(model);
		MobageHelper.Instance.ExecuteLogin(
			MobageHelper.LoginType.mobage,
			delegate(CancelableAPIStatus status) {
				if (status == CancelableAPIStatus.CancelableAPIStatusSuccess) {
					PersistMobageLogin();
				}
				else {
					RecallLoginPopUpScene();
				}
			});
		yield break;
	}
	private IEnumerator LoginAsGuestCoroutine() {
		logginWithFB = false;
		loginLock = true;
		PopupManager.DestroyPopup(model);

		MobageHelper.Instance.ExecuteLogin(
			MobageHelper.LoginType.guest,
			delegate(CancelableAPIStatus status) {
				if (status == CancelableAPIStatus.CancelableAPIStatusSuccess) {
					PersistMobageLogin();
				}
				else {
					RecallLoginPopUpScene();
				}
			});
		yield break;
	}

	/// <summary>
	/// The left button asks for confirmation in a Cancel/Ok popup before quitting.
	/// </summary>
	public override void OnLeftButton() {
		string titleString = "QUIT GAME";
		string msgString = "DO YOU REALLY WANT TO QUIT THE GAME?";
		PopupManager.ShowPopup( PopupDataModel.CancelOk(titleString, msgString, QuitUtility.Quit, null, SceneRegistry.PopUpScene ) );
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

	/// <summary>
	/// If the app pauses during the Facebook path, the lock is released so the buttons respond
	/// again. The running coroutine keeps waiting on its callbacks.
	/// </summary>
	private void OnApplicationPause(bool pause) {
		if (logginWithFB && loginLock) {
			if (pause) {
				loginLock = false;
			}
		}
	}

}
