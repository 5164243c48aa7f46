/*
 * Single lazily created wrapper around the Mobage SDK. Start initialises the SDK with AppConfig
 * values and subscribes to its login, logout and UI-visibility notifications. Start is an ordinary
 * method, because the class is not a MonoBehaviour, so it runs only when called. Each login sends
 * executeLoginWithParams one LOGIN_TYPE parameter whose value is a LoginType name. GenericCallback
 * turns the SDK result into the caller's callback and records loggedIn. A logout notification
 * cancels the app's queues, shows a localized Ok popup, then deletes persisted files and quits.
 */
using System;
using System.Collections.Generic;
using Mobage;
using System.IO;
using UnityEngine;

public class MobageHelper {

	private const string LOGIN_TYPE_REQ_KEY = "LOGIN_TYPE";

	/// <summary>
	/// LoginType allowed values
	/// </summary>
	public enum LoginType {
		facebook,
		guest,
		mobage,
		establish_session
	}

	#region singleton implementation
	private static MobageHelper _instance;

	/// <summary>
	/// Private, so instances come only from Instance.
	/// </summary>
	private MobageHelper() {
		loggedIn = false;
	}

	public void Start() {
		InitializeMobage();
		InitializeNotificationListeners();
	}

	/// <summary>
	/// Created on first access and kept for the life of the process.
	/// </summary>
	public static MobageHelper Instance {
		get {
			if (_instance == null) {
				_instance = new MobageHelper();
			}
			return _instance;
		}
	}

	#endregion

	#region public methods

	/// <summary>
	/// Guest and mobage logins go through ExecuteMobageLogin, and facebook goes through
	/// LogIntoMobageWithFacebook. This method ignores establish_session, which is handled by
	/// ReestablishSession.
	/// </summary>
	public void ExecuteLogin(LoginType loginType, Action<CancelableAPIStatus /* status */> callback) {
		if (loginType == LoginType.guest || loginType == LoginType.mobage) {
			ExecuteMobageLogin(loginType.ToString(), GenericCallback(callback, loginType));
		}
		else if (loginType == LoginType.facebook) {
			LogIntoMobageWithFacebook(callback);
		}
	}

	public bool LoggedIn {
		get {
			return loggedIn;
		}
	}

	#endregion

	#region helper methods

	/// <summary>
	/// Builds the same one-pair request as ExecuteMobageLogin, with the value fixed to facebook.
	/// </summary>
	private void LogIntoMobageWithFacebook(Action<CancelableAPIStatus /* status */> callback) {
		var requestKeys = new List<string>();
		var requestValues = new List<string>();

		requestKeys.Add(MobageHelper.LOGIN_TYPE_REQ_KEY);
		requestValues.Add(LoginType.facebook.ToString());

		Log.Info("MobageHelper.LogIntoMobageWithFacebook");

		Mobage.SocialService.executeLoginWithParams(requestKeys, requestValues, GenericCallback(callback, LoginType.facebook));
	}

	private void ExecuteMobageLogin(string loginType, SocialService.executeLoginWithParams_onCompleteCallback callback) {
		var requestKeys = new List<string>();
		var requestValues = new List<string>();

		requestKeys.Add(LOGIN_TYPE_REQ_KEY);
		requestValues.Add(loginType);

		Mobage.SocialService.executeLoginWithParams(requestKeys, requestValues, callback);
	}

	/// <summary>
	/// On Error, logs the error code and forwards the status without changing loggedIn. On Cancel,
	/// sets loggedIn to false, and on Success sets it to true. Any other status never reaches the
	/// caller's callback.
	/// </summary>
	private SocialService.executeLoginWithParams_onCompleteCallback GenericCallback(Action<CancelableAPIStatus> callback, LoginType type) {
		return delegate(CancelableAPIStatus status, Mobage.Error error) {
			switch (status) {
				case CancelableAPIStatus.CancelableAPIStatusError:
					Log.Info("MobageHelper.GenericCallback. Type {0}  Error: {1}, {2}", type.ToString(), error.code, error.localizedDescription);
					callback(CancelableAPIStatus.CancelableAPIStatusError);
					break;
				case CancelableAPIStatus.CancelableAPIStatusCancel:
					Log.Info("MobageHelper.GenericCallback. Type {0} .. Cancel", type.ToString());
					loggedIn = false;
					callback(CancelableAPIStatus.CancelableAPIStatusCancel);
					break;
				case CancelableAPIStatus.CancelableAPIStatusSuccess:
					Log.Info("MobageHelper.GenericCallback. Type {0} .. Success .. trying to collect user info", type.ToString());
					loggedIn = true;
					callback(CancelableAPIStatus.CancelableAPIStatusSuccess);
					break;
				default:
					break;
			}
		};
	}

	/// <summary>
	/// Uses the same request path, sending establish_session as the login type.
	/// </summary>
	public void ReestablishSession(Action<CancelableAPIStatus /* status */> callback) {
		ExecuteMobageLogin(LoginType.establish_session.ToString(), GenericCallback(callback, LoginType.establish_session));
	}

	/// <summary>
	/// Stores the returned user for CurrentUser and hands the error, possibly null, to the
	/// callback; the log prints "null" when there is none.
	/// </summary>
	private void CollectUserInfo(Action<Mobage.Error> callback) {
		Mobage.People.getCurrentUser(
			delegate(SimpleAPIStatus
			         status, Mobage.Error
			         error, Mobage.User currentUser) {
				var err = error != null ? "code :" + error.code + ", description: " + error.localizedDescription : "null"; 
				Log.Info("MobageHelper.CollectUserInfo.getCurrentUser callback status: {0}, error: {1}", status.ToString(), err);
				this.currentUser = currentUser;
				callback(error);
			});
	}

	public Mobage.User CurrentUser {
		get {
			return currentUser;
		}
	}

	#endregion

	#region Inheritance initialization-hook

	private void InitializeMobage() {
		Mobage.Mobage.initializeMobageWithStandardParameters(
		AppConfig.mobageServerEnvironment,
			AppConfig.appId,
			AppConfig.clientVersion,
			AppConfig.oauthKey,
			AppConfig.oauthKeySecret);
	}

	private void InitializeNotificationListeners() {
		Mobage.Auth.UserLogin += new Mobage.Auth.UserLoginNotificationDelegate(delegate(Auth.UserLoginNotification notification) {
			Log.Info("UserLogin notification delegate called");
		});

		Mobage.Auth.UserLogout += new Mobage.Auth.UserLogoutNotificationDelegate(MobageLogoutNotification);

		// When the SDK UI appears while a fading loading popup plays, this shows a small loading
		// popup and keeps its id. Any other notification clears the popup with the kept id, which
		// starts at 0.
		Mobage.Mobage.MobageUIVisible += new Mobage.Mobage.MobageUIVisibleNotificationDelegate(delegate(Mobage.Mobage.MobageUIVisibleNotification notification) {
			if (notification.visible && LoadingPopupManager.playingLoadingPopUpWithFade) {
				loadingPopUpId = LoadingPopupManager.ShowLoadingPopup(0.0f, LoadingParams.Small);
			}
			else {
				LoadingPopupManager.ClearLoadingPopup(loadingPopUpId);
			}
		});

	}

	/// <summary>
	/// The queued job does nothing, and its response handler does the work.
	/// </summary>
	private void MobageLogoutNotification(Auth.UserLogoutNotification notification) {
		Log.Info("MobageHelper.UserLogout notification delegate called");
		Reporting.Logout();

		WorkQueue.Do(
			delegate() {
				// Perform Job
				return null;
			},
			delegate(WorkQueue.Response response) {
				// HandleResponse

				//Clear queues
				Singleton<WorkQueue>.instance.CancelAll();
				Singleton<NetworkQueue>.instance.CancelAll();
				Singleton<AssetBundleQueue>.instance.CancelAll();

				string logoutTitle = Singleton<AppLocalization>.instance.Get("Logout_Title");
				string logoutMsg = Singleton<AppLocalization>.instance.Get("Logout_Msg");

				PopupManager.ShowPopup(
					PopupDataModel.Ok(
					logoutTitle,
					logoutMsg,
					delegate() {
						// Deletes each file directly under persistentDataPath, but not
						// subdirectories. A file that fails to delete is skipped, and the app
						// quits afterwards.
						foreach (string file in Directory.GetFiles(Application.persistentDataPath)) {
							try { File.Delete(file); }
							catch { }
						}
						QuitUtility.Quit();
					},
					SceneRegistry.PopUpScene));
			});
	}

	#endregion

	#region private members
	private bool loggedIn;
	private Mobage.User currentUser;
	/// <summary>
	/// Id of the loading popup opened while the SDK UI is visible.
	/// </summary>
	private int loadingPopUpId = 0;
	#endregion
}
