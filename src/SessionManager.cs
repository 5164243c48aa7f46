/*
 * Runs the client's connect sequence and sends the game's server calls through one serialized
 * request pipeline. Connect starts ConnectCoroutine, which chains these steps: Mobage login, a
 * temporary token request, a data model check, token authorization, a Facebook data lookup, the
 * server login and a balance query. It sets Connected only if it reaches its end, and
 * connectionError is the shared failure flag every step reads or sets. Each public request method
 * builds a Thrift message, wraps it with BaseRequest into a NetworkQueue.Request whose callback
 * parses the reply and routes errors, and passes it to QueueRequest. QueueRequest keeps one
 * ordinary request in flight in currentRequest and parks the rest in requestQueue.
 * ProcessNextRequest advances the pipeline after a reply, RetryCurrentRequest resends the
 * in-flight request and ClearRequestQueue flushes the backlog.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using Thrift.Protocol;

public class SessionManager : Singleton<SessionManager>
{
	/// <summary>
	/// Reported through ConnectionEvent. Within this class only Connecting and Connected are ever
	/// assigned. Tutorial is read in QueueRequest, where it keeps the session out of outgoing
	/// requests.
	/// </summary>
	public enum ConnectedState
	{
		Offline,
		Connecting,
		Connected,
		Tutorial
	}
	
	/// <summary>
	/// BaseRequest reads this value in only two places: the Communication error branch and the
	/// final fallback for error codes that no earlier branch handles. SessionExpired,
	/// DataModelUpdateRequired, DuplicateSession, BinaryUpdateRequired, Maintenance, OutOfSync and
	/// Flood are handled the same way in both modes.
	/// </summary>
	public enum RequestType
	{
		
		/**
		 * This enum value defines how requests will handle potential server communication errors.
		 * If using this value, the following will happen when an error is returned from the server:
		 *    - A popup with the error information will be shown, the only option showed to the user
		 *    will be to retry submitting the same request.
		 *    - The request handler with the error will not be called.
		 * Use this error handling mode when you cannot for any reason cancel the operation that
		 * sent the request.
		 */
		FatalOnError,
		
		/** 
		 * In this mode, all error handling is deferred to the request handler.
		 */
		HandleError
	}

	/// <summary>
	/// Shared failure flag for the whole connect sequence. Connect clears it. RequestTempToken,
	/// WaitForMobageLogin, the authorize and login callbacks and DownloadDataModelFile set it.
	/// ConnectCoroutine's waits exit on it, and Connect's completion step reads it to choose
	/// between the retry popup and the follow-up callback.
	/// </summary>
	private bool connectionError;
	/// <summary>
	/// Latest session returned by the server. BaseRequest copies into it from every parsed reply
	/// that carries one, and Connect resets it to null. QueueRequest attaches it to outgoing
	/// requests outside Tutorial state. CheckIfDMNeedsUpdate and UpdateDataModelFile read its data
	/// model hash, version and URL.
	/// </summary>
	private SWServer.Session serverSession;
	
	/// <summary>
	/// Ordinary requests waiting, in arrival order, while currentRequest is in flight.
	/// ProcessNextRequest takes from the front and ClearRequestQueue empties it.
	/// </summary>
	private Queue<NetworkQueue.Request> requestQueue = new Queue<NetworkQueue.Request>();
	
	/// <summary>
	/// Counts Mobage session reestablishment errors within one ConnectCoroutine run, which resets
	/// it to zero. WaitForMobageLogin gives up once the count exceeds 3.
	/// </summary>
	private int mobageFailCount;
	
	/// <summary>
	/// The ordinary request currently handed to NetworkQueue, or null when the pipeline is idle.
	/// Forced requests never occupy it, and RetryCurrentRequest resends whatever it holds.
	/// </summary>
	private NetworkQueue.Request currentRequest;

	public delegate void ConnectionCallback(ConnectedState connectedState);
	/// <summary>
	/// Raised by SetConnectedState only when the state actually changes, with the new state as
	/// argument.
	/// </summary>
	public event ConnectionCallback ConnectionEvent;

	
	/// <summary>
	/// Starts as Connecting, so the first Connect call's SetConnectedState(Connecting) changes
	/// nothing and raises no event.
	/// </summary>
	private ConnectedState _connectedState = ConnectedState.Connecting;
	public ConnectedState connectedState{get{return _connectedState;}}
	
	/// <summary>
	/// Repeated values are ignored, so listeners are told only about real transitions. The field is
	/// written before the event fires, so a handler that reads connectedState already sees the new
	/// value.
	/// </summary>
	void SetConnectedState(ConnectedState connectedState)
	{
		if(connectedState == _connectedState)
			return;
		
		_connectedState = connectedState;
		
		if(ConnectionEvent != null)
			ConnectionEvent(connectedState);
	}
	
	
	
	/// <summary>
	/// Connects with no follow-up action; the private overload holds the logic.
	/// </summary>
	public void Connect()
	{
		Connect(null);
	}
	
	/// <summary>
	/// Resets the session and the error flag, runs ConnectCoroutine through ExecuteAfterCoroutine,
	/// then judges the outcome by connectionError. On failure it shows the network error popup,
	/// whose action calls Connect again with the same cb, so the follow-up survives any number of
	/// retries. On success cb runs if one was given. BaseRequest passes RetryCurrentRequest as cb
	/// on SessionExpired, so the interrupted request is resent once the reconnect succeeds.
	/// </summary>
	private void Connect(Action cb)
	{	
		SetConnectedState(ConnectedState.Connecting);
		// Cleared so QueueRequest attaches no old session while reconnecting. The temp token reply
		// refills it through BaseRequest's CopySession.
		serverSession = null;
		connectionError = false;
		
		
		ExecuteAfterCoroutine(ConnectCoroutine(), ()=>
		{
			if(connectionError)
			{
				PopupManager.ShowPopup(PopupDataModel.NetworkError(()=>Connect(cb)));				
			}
			else
			{
				if(cb != null)
					cb();
			}
		});		
	}
	
	/// <summary> Request a temporal token from mobage server</summary>
	/// <returns>string aware with the token</returns>
	public AsyncResult<string> RequestTempToken ()
	{
		// Returned at once and filled in later by the MobageTokenRequest callback; callers wait on
		// its WaitForCompletition. isDone is set on every path. A request error and an empty
		// payload both set toRet.error and connectionError, so ConnectCoroutine stops and Connect
		// shows its retry popup.
		AsyncResult<string> toRet = new AsyncResult<string>();
		
		MobageTokenRequest ((Error err, SessionOauthTempTokenResponse status) => {
			if (err != null) {
				Log.Error ("SessionManager.MobageTokenRequest error. Details: {0}", err.ToString ());
				toRet.error = true;
				connectionError = true;
			} else if (string.IsNullOrEmpty (status.payload)) {
				Log.Warning ("SessionManager.RequestTempToken: request temp token is empty");
				toRet.error = true;
				connectionError = true;
			} else {
				Log.Info ("requestTempToken: " + status.payload + ", length: " + status.payload.Length);
				toRet.value = status.payload;
			}
			toRet.isDone = true;
		});
		
		return toRet;
	}
	
	/// <summary> Coroutine that retrieves the facebook data or null if user has not logged with facebook </summary>
	/// <param name="AsyncResult<SocialData>">AsyncResult handler with the callback </param>
	/// <returns>An enumerator for a coroutine to yield with</returns>
	private IEnumerator GetUserFacebookDataCoroutine(AsyncResult<SocialData> result) 
	{	
		// The Mobage callback sets requestReady, and the loop below yields one frame at a time
		// until then. On an error status toReturn stays null, so the result ends up with a null
		// value and error set.
		bool requestReady = false;
		SocialData toReturn = null;
		Mobage.SocialService.getSocialAccount(
			(Mobage.SimpleAPIStatus status, Mobage.Error error, List<string> keys, List<string> values) =>
		{
			if(status == Mobage.SimpleAPIStatus.SimpleAPIStatusError)
			{
				result.error = true;
				string errorText = "There was an error while checking facebook data";
				if(error != null)
				{
					errorText += string.Format("\nCode: {0}\nDescription: {1}",
						error.code,
						error.description);
				}
				Log.Info(errorText);
			}
			else
			{
				toReturn = new SocialData();
				// keys and values are parallel lists: the key at index i names the value at the
				// same index. Only the three keys below are copied. Any other key is skipped, and
				// a key that is absent leaves its field unset.
				for(int i=0; i<keys.Count; i++)
				{
					string key = keys[i];					
					switch(key)
					{
						case "userId":
							toReturn.userId = values[i];
							break;
						case "facebookId":							
							toReturn.facebookId = values[i];
							break;
						
						case "facebookAccessToken":
							toReturn.facebookAccessToken = values[i];
							break;
					}					
				}
			}
			requestReady = true;
		});
		
		while(!requestReady)
		{
			yield return 0;
		}
		
		// Both branches publish the same value and set isDone. The first only adds a debug log, so
		// a result without a facebookId still reaches the caller as a non-error value.
		if(toReturn == null || string.IsNullOrEmpty(toReturn.facebookId))
		{
			result.value = toReturn;
			result.isDone = true;
			Log.Debug("There is no facebook related data");
			yield break;
		}
			
		result.value = toReturn;
		result.isDone = true;
	}
	
	/// <summary> Coroutine that wait for mobage login </summary>
	/// <param>Callback to execute after login success</param>
	/// <returns>An enumerator for a coroutine to yield with </returns>
	private IEnumerator WaitForMobageLogin(Action callback = null) 
	{
		// ready records that ReestablishSession has answered. loginRetry records that the answer
		// was an error and another attempt is due.
		bool ready = false;
		bool loginRetry = false;
		
		// Already logged in: the callback runs synchronously and no session request is made.
		if(MobageHelper.Instance.LoggedIn) {
			Log.Debug("Skipping wait for mobage login. already logged in");
			if(callback != null)
				callback();
			yield break;
		}
		
		MobageHelper.Instance.ReestablishSession(status =>
		{
			// Error: counted and retried. Cancel: the login popup is shown and no retry is made.
			// Any other status just ends the wait.
			if(status == Mobage.CancelableAPIStatus.CancelableAPIStatusError)
			{
				mobageFailCount++;
				loginRetry = true;
			}
			else if(status == Mobage.CancelableAPIStatus.CancelableAPIStatusCancel)
			{
				PopupManager.ShowPopup(PopupDataModel.EmptyModel(SceneRegistry.LoginPopUpScene));
			}			
			ready = true;
		});
		
		while(!ready) 
		{
			yield return 0;
		}
		
		// Worked count: ConnectCoroutine resets mobageFailCount to 0, and each error adds 1 and
		// starts a nested attempt. The fourth consecutive error makes it 4, which exceeds 3. That
		// sets connectionError and ends this level without calling the callback, and
		// ConnectCoroutine's login wait then exits on connectionError.
		if(mobageFailCount > 3)
		{
			connectionError = true;
			yield break;
		}
		if(loginRetry)
		{
			// The nested attempt gets no callback. After it returns, this level polls LoggedIn
			// below and then calls its own callback, so each top-level call fires its callback at
			// most once.
			yield return StartCoroutine(WaitForMobageLogin());
		}
		
		// Reached after a success, a cancel or a finished retry. The callback waits for LoggedIn
		// to become true rather than trusting the status alone.
		while(!MobageHelper.Instance.LoggedIn) 
		{
			yield return 0;
		}
		if(callback != null)
			callback();
	}
	
	/// <summary> Whole application connection proces. Must like this or went extremaly interrupt and handly
	/// this verry verry large asynchronous proces. Single actions was handle by IEnumerator function: </summary>
	/// <returns>An enumerator for a coroutine to yield with </returns>
	private IEnumerator ConnectCoroutine()
	{
		//////////////////////////////////
		// Wait for mobage login in a parallel coroutine
		bool mobageLoginDone = false;
		// Each step below follows one pattern: start an asynchronous call whose callback sets a
		// local flag, yield one frame at a time until the flag is set, then check connectionError
		// to decide whether to stop. Yielding a StartCoroutine call waits until that nested
		// coroutine finishes.
		Log.Info("SessionManager.Starting MobageLogin");
		// Reset here so the limit in WaitForMobageLogin counts only failures of this connect
		// attempt.
		mobageFailCount = 0;
		// Started without yield, so the Mobage login runs alongside the token request.
		// mobageLoginDone is polled only after the token has arrived.
		StartCoroutine(WaitForMobageLogin(()=>
		{
			mobageLoginDone = true;
		}));

		//////////////////////////////////
		// Request the temporal token from mobage server
		Log.Info("SessionManager.RequestTemporalToken");
		// This reply, parsed in BaseRequest, is what refills serverSession, which
		// CheckIfDMNeedsUpdate reads a few steps later, so the token request has to come before
		// that check.
		AsyncResult<string> requestTempTokenResult = RequestTempToken();
		yield return StartCoroutine(requestTempTokenResult.WaitForCompletition());
		// RequestTempToken has already set connectionError on this path, so Connect shows the
		// retry popup.
		if(requestTempTokenResult.error) 
			yield break;
		//////////////////////////

		// Wait till mobage login is there

		while(!mobageLoginDone && !connectionError) 
		{
			yield return 0;
		}			
		if(connectionError)
		{
			yield break;
		}	
			
		// Compares the local data model hash and version with serverSession's and downloads a new
		// data model file when they differ. A download failure sets connectionError, which this
		// coroutine next checks after the authorize step.
		yield return StartCoroutine(CheckIfDMNeedsUpdate());	
			
		// Runs only after any data model update has finished.
		yield return StartCoroutine(Singleton<InitializationManager>.instance.DataModelCacheData());

		//////////////////////////////////
		// Verify the server our mobile login
		bool requestDone = false;
		Log.Info("SessionManager.authorize");
		string mobageVerifier = string.Empty;		

		// Exchanges the temp token for a verifier through Mobage; LoginServerRequest sends that
		// verifier. On error mobageVerifier stays empty and the connectionError check below ends
		// the sequence.
		Mobage.Auth.authorizeToken (requestTempTokenResult.value, (Mobage.SimpleAPIStatus status, Mobage.Error error,  string verifier) => {
			if (error == null) {
				mobageVerifier = verifier;
			} else {
				connectionError = true;
				Log.Error ("SessionManager.authorizeToken error. Details: {0}", error.localizedDescription);
			}

			requestDone = true;
		});

		while(!requestDone) 
		{
			yield return 0;
		}

		if(connectionError)
		{
			yield break;
		}
		//////////////////////////

		// Registro el listener para el evento Updated del userprofile.
		// En el caso en el que la llamada a getFriends escriba esta variable
		// antes de tiempo, me voy a quedar esperando en un loop infinito. 
		// Entonces registro esta variable para ser  modificada solamente al final
		// de este proceso de conexion en el cual,  el usuario esta totalmente
		// cargado en memoria.
		bool userProfileUpdated = false;
		// Declared before it is assigned so the lambda can refer to itself and unsubscribe after
		// its first call.
		UserProfileManager.UpdatedCallback userProfileUpdatedHandler = null;
		userProfileUpdatedHandler = (UserProfile newUserProfile) => {
			userProfileUpdated = true;
			Singleton<UserProfileManager>.instance.Updated -= userProfileUpdatedHandler;
		};
		Singleton<UserProfileManager>.instance.Updated += userProfileUpdatedHandler;

		//////////////////////////////////
		// Try to get the facebook info. Only if user has logged with facebook.
		AsyncResult<SocialData> facebookResult = new AsyncResult<SocialData>();
		// Started on its own; the next line waits on facebookResult's WaitForCompletition until
		// the coroutine marks it done.
		StartCoroutine(GetUserFacebookDataCoroutine(facebookResult));
		yield return StartCoroutine(facebookResult.WaitForCompletition());

		//////////////////////////////////
		// Send our login information to swams server
		Log.Info("SessionManager.SWLogin");
		requestDone = false;		

		if(facebookResult != null) {
			if(facebookResult.error)
			{
				Log.Warning("FacebookResult error: {0}", facebookResult.error);	
			}		
		}

		// Example: after a Mobage error, or with no social data, the login goes out with an empty
		// Facebook token. Otherwise it carries the token read from the social account, which stays
		// null if that key was absent.
		string FBAccessToken = !facebookResult.error && facebookResult.value != null
									? facebookResult.value.facebookAccessToken
									: string.Empty;
		// Forced past the request queue, like the token request. On failure the callback also sets
		// userProfileUpdated, because the wait below needs both flags. On success the payload
		// becomes the profile's playingFriends.
		LoginServerRequest(mobageVerifier, FBAccessToken, 
		(error, response)=>
		{
			if(error != null)
			{				
				Log.Error("SessionManager.LoginServerRequest failed: {0}", error.ToString());
				connectionError = true;
				userProfileUpdated = true;
			}
			else
			{
				Singleton<UserProfileManager>.instance.userProfile.playingFriends = response.payload;				
			}			

			requestDone = true;
		});			

		// Wait till the login request is answered and the user profile is updated
		while(!requestDone || !userProfileUpdated) 
		{
			yield return 0;
		}

		UserProfile userProf = Singleton<UserProfileManager>.instance.userProfile;

		// Skipped when the Facebook lookup failed, which leaves socialData untouched. A successful
		// lookup with no data sets socialData to null.
		if(userProf != null && !facebookResult.error)
		{
			userProf.socialData = facebookResult.value;
			if(userProf.IsLoggedWithFacebook)
			{
				// Asynchronous: hasFacebookFriendsAccess is written whenever FacebookManager
				// answers, which may be after this coroutine has finished.
				Singleton<FacebookManager>.instance.CheckForPermissions((existsPermission)=>
				{
					userProf.socialData.hasFacebookFriendsAccess = existsPermission;
				});
				SetAgeRangeAndGender(userProf);
			}

			StartCoroutine(Singleton<UserProfileManager>.instance.DownloadSelfUserPicture());
			
			//Update current server user picture
			SocialData newSocialData = userProf.socialData;
			// basicUserData gates both the new-user report and the avatar update. The avatar
			// update also needs a picture in socialData.
			if(userProf.basicUserData != null)
			{
				if(userProf.basicUserData.isNewUser)
				{
					Reporting.GameRegisterEvent(); //Tenemos que llamar al parche de SAP para registrar los usuarios nuevos.
				}

				if(newSocialData != null && newSocialData.userPicture != null)
				{
					LeaderBoards.UserAvatarsManager.SetUserPicture(userProf.basicUserData._id.ToString(),
					                                          null,
					                                          newSocialData.userPicture);
				}
			}
		}

		// Runs before the connectionError check, so the two stores are cleared whenever no event
		// is current, even after a failed login.
		if(Singleton<SWTDEventManager>.instance.currentEvent == null)
		{
			KeyValueStorage.Instance(KeyValueStorage.Storage.HOW_TO_PLAY_PAGES).RemoveAllKeys();
			KeyValueStorage.Instance(KeyValueStorage.Storage.EVENT_LAST_DAY_REWARDS).RemoveAllKeys();
		}

		// Login failures end here, after the profile steps above, and the state stays Connecting.
		if(connectionError)
		{
			yield break;
		}
		//////////////////////////
		
		//////////////////////////////////
		// Initialize gold and platinum currencies
		requestDone = false;
		// A failed balance query leaves hardCurrentyAmount unchanged and does not stop the
		// connect. The coroutine only waits for an answer.
		Mobage.SocialService.getCurrentBalance((Mobage.SimpleAPIStatus status, Mobage.Error error, string currencyName,string currencyIconUrl, int balance)=>
		{
			if(status == Mobage.SimpleAPIStatus.SimpleAPIStatusSuccess && error == null)
			{
				Singleton<UserProfileManager>.instance.userProfile.hardCurrentyAmount = balance;
			}
			requestDone = true;
			});	

		// Wait till the balance is received
		while(!requestDone)
		{
			yield return 0;
		}
		//////////////////////////////////

		Log.Info("SessionManager.SWLoginDone");			
		// Only place in the class that sets Connected, which tells ConnectionEvent listeners the
		// session is ready.
		SetConnectedState(ConnectedState.Connected);
	}

	/// <summary>
	/// Asks FacebookManager for both age bounds and gender and stores them in socialData when it
	/// answers; a false result leaves both untouched. The stored range depends only on which bounds
	/// are non-empty, not on their values. Max only gives "-18", both give "18-21", min only gives
	/// "+21", and neither leaves ageRange as it was. Example: min "18" with max "20" yields
	/// "18-21".
	/// </summary>
	private void SetAgeRangeAndGender(UserProfile userProf) 
	{
		List<string> fieldIds = new List<string>();
		fieldIds.Add("age_range.min");
		fieldIds.Add("age_range.max");
		fieldIds.Add("gender");

		Singleton<FacebookManager>.instance.GetAdditionalData(fieldIds, (bool result, Dictionary<string, string> returnFields) =>
		{
			if(!result)
			{
				return;
			}

			userProf.socialData.gender = returnFields.TryGetValue("gender");

			string minAge = returnFields.TryGetValue("age_range.min");
			string maxAge = returnFields.TryGetValue("age_range.max");

			if(string.IsNullOrEmpty(minAge) && !string.IsNullOrEmpty(maxAge))
			{
				userProf.socialData.ageRange = "-18";
			}
			else if(!string.IsNullOrEmpty(minAge) && !string.IsNullOrEmpty(maxAge)) 
			{
				userProf.socialData.ageRange = "18-21";
			}
			else if(!string.IsNullOrEmpty(minAge) && string.IsNullOrEmpty(maxAge)) 
			{
				userProf.socialData.ageRange = "+21";
			}
		});
	}
	
	/// <summary>
	/// Gets the fake worlds and friends data using the local dm.
	/// </summary>
	/// <returns></returns>
	private WorldsFriends GetFakeWorldsAndFriendsData()
	{
		// Builds one WorldFriends entry per world in ClientDataModel.current.worldsDM, keyed by
		// the same world id, without any server call. Each entry has exactly four pictures, with
		// userIds Gamer_0 to Gamer_3 and one shared fixed picture URL.
		WorldsFriends toReturn = new WorldsFriends();
		toReturn.worlds = new Dictionary<string, WorldFriends>();
		foreach(KeyValuePair<string, WorldDM> pair in ClientDataModel.current.worldsDM)
		{
			WorldFriends world = new WorldFriends(pair.Key);
			world.pictures = new FriendPicture[4];
			for(int i=0; i< 4; i++)
			{
				world.pictures[i] = new FriendPicture();
				world.pictures[i].userId = string.Format("Gamer_{0}", i);
				world.pictures[i].picture = "https://cdn.example/profile/placeholder_50x50.jpg";
			}
			toReturn.worlds.Add(pair.Key, world);
		}		
		
		return toReturn;
	}
		
	/// <summary>
	/// Starts an update when either the hash or the version from serverSession differs from
	/// InitializationManager's; when both match nothing happens. It turns the callback-based
	/// UpdateDataModelFile into a coroutine by polling requestDone each frame. It reads
	/// serverSession, so a session must already be stored.
	/// </summary>
	private IEnumerator CheckIfDMNeedsUpdate()
	{
		if(Singleton<InitializationManager>.instance.dataModelHash != serverSession.dataModelHash || Singleton<InitializationManager>.instance.dataModelVersion != serverSession.dataModelVersion)
		{
			bool requestDone = false;
			UpdateDataModelFile(()=>requestDone = true);

			while(!requestDone) 
			{
				yield return 0;
			}				
						
			if(connectionError)
			{
				yield break;
			}			
		}
	}

	/// <summary>
	/// Update current data model file to the new version.
	/// Contains retry logic.
	/// </summary>
	/// <param name="action"></param>
	private void UpdateDataModelFile(Action action)
	{
		// Downloads from serverSession.dataModelUrl. If connectionError is clear afterwards, it
		// runs DataModelConnect and then action. Otherwise action runs at once with the flag still
		// set, so callers must check connectionError themselves.
		Log.Warning("SessionManager.UpdateDataModelFile");

		DownloadDataModelFile(serverSession.dataModelUrl, () => {

			if(!connectionError)
			{				
				Log.Info("SessionManager.UpdateDataModelFileDone");				
				ExecuteAfterCoroutine(Singleton<InitializationManager>.instance.DataModelConnect(), action);	
			}
			else
			{
				action();
			}	
		});
	}

	/// <summary>
	/// Downloads the data model file from the specified url and
	/// calls the specified action once done.
	/// Includes retries of the download.
	/// </summary>
	/// <param name="url"></param>
	/// <param name="action"></param>
	private void DownloadDataModelFile(string url, Action action) {
		Log.Debug("SessionManager.DownloadDataModelFile");

		// retries counts the repeats still allowed. With networkRetries = 2, the first failure
		// makes it 1 and retries (logged as 2 more), and the second makes it 0 and retries (1
		// more). The third makes it -1, which sets connectionError and calls action. That is at
		// most networkRetries + 1 downloads; with 0, the first failure is final.
		int retries = AppConfig.networkRetries;
		// Declared null first so the lambda can pass itself to DownloadThriftDynamic for the next
		// attempt.
		Action<string> cb = null;

		// This callback will be called every time ThriftDynamic finishes.
		// Keep repeating until we reach the number of retries.
		// If errors, call the action.
		cb = (string error) => {
			if(error != null) {
				retries--;
				if(retries >= 0) {
					Log.Warning("DownloadDataModelFile failed, will retry {0} more times. Error: {1}", retries+1, error);
					Singleton<DataModelFile>.instance.DownloadThriftDynamic(url, cb);
				}
				else {
					Log.Error("DownloadDataModelFile failed: " + error);
					connectionError = true;
					action();
				}
			}
			else {
				Log.Info("SessionManager.DownloadDataModelFileDone");
				action();
			}
		};

		Singleton<DataModelFile>.instance.DownloadThriftDynamic(url, cb);
	}
	
	/// <summary>
	/// Update the data model file and use the dm connect to 
	/// read the file and start caching the web references.
	/// </summary>
	/// <param name="action"></param>
	private void UpdateDataModelFileAndCacheData(Action action)
	{
		Log.Info("SessionManager.UpdateDataModelFileAndCacheData");
		// Adds DataModelCacheData after a successful update. BaseRequest uses this for
		// DataModelUpdateRequired with RetryCurrentRequest as action, so the interrupted request
		// is resent after the refresh, or straight away if the update failed.
		UpdateDataModelFile(()=>
		{
			if(!connectionError)
			{							
				ExecuteAfterCoroutine(Singleton<InitializationManager>.instance.DataModelCacheData(), action);	
			}
			else
			{
				action();
			}	
		});
	}
	
	/// <summary>
	/// Overload for callers that want only successful responses. It wraps cb so it runs only when
	/// error is null. Such callers therefore learn of errors only through the popups and retries of
	/// the main overload. With HandleError the error is dropped, yet the queue still advances.
	/// </summary>
	private NetworkQueue.Request BaseRequest<ResponseType>(string requestMethod, string endpoint, Thrift.Protocol.TBase requestMessage, float showLoadingPopupDelay, RequestType requestType, Action<ResponseType> cb) where ResponseType : Thrift.Protocol.TBase, new()
	{
		return BaseRequest<ResponseType>(requestMethod, endpoint, requestMessage, showLoadingPopupDelay, requestType, (Error error, ResponseType response) =>
		{
			if(error == null)
			{
				cb(response);
			}
		});
	}

	/// <summary>
	/// Builds a request for endpoint with a binary Thrift body and attaches the reply handler. It
	/// sends nothing, so callers must pass the result to QueueRequest. The body is serialized here,
	/// so later changes to the caller's message or collections do not alter what is sent. The
	/// request's processNextRequest flag decides whether a success advances the queue.
	/// </summary>
	private NetworkQueue.Request BaseRequest<ResponseType>(string requestMethod, string endpoint, Thrift.Protocol.TBase requestMessage, float showLoadingPopupDelay, RequestType requestType, Action<Error, ResponseType> cb) where ResponseType : Thrift.Protocol.TBase, new()
	{
		// endpoint is appended as given, so it must carry its own leading slash.
		string url = AppConfig.serverUrl + endpoint;

		NetworkQueue.Request req = new NetworkQueue.Request(url, requestMethod);
		req.showLoadingPopupDelay = showLoadingPopupDelay;
		req.requestType = requestType;
		req.bodyBytes = ThriftUtility.SerializeBinary(requestMessage);
		// The JSON copy is made only when tracing is on; it holds the same message as text.
		if(req.trace)
		{
			req.traceBodyBytes = System.Text.Encoding.UTF8.GetString(ThriftUtility.SerializeJson(requestMessage));
		}
		
		req.Callback((NetworkQueue.Response res) =>
		{
			SWServer.ParseNetworkResponse<ResponseType>(res, (Error error, ResponseType response, SWServer.Session session) =>
			{				
				// Cleared before any branch, so the loading popup from QueueRequest also goes away
				// on the error paths that open another popup.
				LoadingPopupManager.ClearLoadingPopup(req.loadingPopupId);
				
				// Any reply that carries a session refreshes serverSession, error replies
				// included. This happens before error handling, so retries and reconnects send the
				// newest session.
				if(session != null)
				{
					SWServer.CopySession(ref serverSession, session);
				}
				
				if(error != null)
				{
					// DataModelUpdateRequired and SessionExpired both recover first and then
					// resend currentRequest through RetryCurrentRequest. Neither calls cb nor
					// ProcessNextRequest here, so queued requests keep waiting behind it until the
					// resend.
					if(error.code == ErrorCode.DataModelUpdateRequired)
					{						
						UpdateDataModelFileAndCacheData(RetryCurrentRequest);						
					}
					else if(error.code == ErrorCode.SessionExpired)
					{
						Connect(RetryCurrentRequest);
					}
					else if(error.code == ErrorCode.DuplicateSession)
					{
						// DuplicateSession, BinaryUpdateRequired and Maintenance only show a
						// popup. cb is not called and the queue does not advance.
						PopupManager.ShowPopup(PopupDataModel.One("Login error", "Other device has logged in to this account", "OK", () => QuitUtility.Quit()));
					}
					else if(error.code == ErrorCode.BinaryUpdateRequired)
					{
						PopupManager.ShowPopup(PopupDataModel.BinaryUpdateRequired(error.extraData));
					}
					else if(error.code == ErrorCode.Maintenance)
					{
						PopupManager.ShowPopup(PopupDataModel.Maintenance(error.extraData));
					}
					else if(error.code == ErrorCode.Communication)
					{
						Log.Error("Communication error on endpoint: {0}, Error: {1}", res.request.url, error);
						// FatalOnError: the popup's only action resends the request, so the caller
						// never sees the failure. HandleError: the popup's action delivers the
						// error to cb and then moves the queue on.
						if(requestType == RequestType.FatalOnError)
						{
							PopupManager.ShowPopup(PopupDataModel.NetworkError(RetryCurrentRequest));
						}
						else
						{
							PopupManager.ShowPopup(
								PopupDataModel.NetworkErrorNonFatal(
									() => {
										cb(error, default(ResponseType));
										ProcessNextRequest();
									}
								)
							);
						}
					}
					else if(error.code == ErrorCode.OutOfSync)
					{
						// OutOfSync goes to cb directly, with no popup and no ProcessNextRequest.
						cb(error, default(ResponseType));
					}
					else if(error.code == ErrorCode.Flood)
					{
						// Flood waits for the popup to be acknowledged before delivering the error
						// and advancing the queue, whatever requestType is.
						PopupManager.ShowPopup(PopupDataModel.NetworkErrorFlood(
							() => {
								cb(error, default(ResponseType));
								ProcessNextRequest();
								}
							)
						);
					}
					else if(requestType == RequestType.HandleError)
					{
						// Any other code on a HandleError request reaches cb immediately, and the
						// queue advances.
						cb(error, default(ResponseType));
						ProcessNextRequest();
					}
					else
					{
						// Remaining case: an unhandled code on a FatalOnError request. Nothing
						// more happens until the popup's action runs. It clears scene history,
						// calls GoOnline, hands cb an OutOfSync error in place of the original,
						// answers every queued request through ClearRequestQueue, clears popups
						// and returns to the splash scene.
						Log.Error("Error on endpoint: {0}, Error: {1}", res.request.url, error);
						Action tryAgainAction = ()=>
						{
							SceneTransitionManager.ClearHistory();
							Singleton<InitializationManager>.instance.GoOnline();
							error = Error.OutOfSync();
							cb(error, default(ResponseType));
							ClearRequestQueue();
								PopupManager.ClearAllPopUps();
							SceneTransitionManager.PopToScene(SceneRegistry.SplashScene);
						};
						// verboseErrors swaps the generic out-of-sync popup for one that shows the
						// raw error text; both run the same action.
						if(!AppConfig.verboseErrors)
							PopupManager.ShowPopup(PopupDataModel.OutOfSync(tryAgainAction));
						else
							PopupManager.ShowPopup(PopupDataModel.One("Network Error", "Debug Code: "+error, "OK",tryAgainAction));
					}
				}
				else
				{					
					// Success: cb gets the response, then ProcessNextRequest runs unless the
					// request opted out.
					cb(null, response);
					if(req.processNextRequest)
					{
						ProcessNextRequest();
					}
				}
			});
		});

		return req;
	}

	/// <summary>
	/// Opens the request's delayed loading popup and adds the common headers and a unique id. The
	/// session is added except in Tutorial state or while none is stored. Forced requests go
	/// straight to NetworkQueue without touching currentRequest. Otherwise the request is sent and
	/// becomes currentRequest if the pipeline is idle, or waits in requestQueue. Example: three
	/// ordinary calls in a row send the first and queue two, and ProcessNextRequest releases one
	/// per finished reply.
	/// </summary>
	private void QueueRequest(NetworkQueue.Request request, bool forceEnqueue = false)
	{
		// Stored on the request so BaseRequest's reply handler can clear this popup. A retried
		// request gets a new popup each time it passes through here.
		request.loadingPopupId = LoadingPopupManager.ShowLoadingPopup(request.showLoadingPopupDelay, LoadingParams.Small);

		SWServer.AddCommonHeadersToRequest(request);
		SWServer.AddUniqueRequestId(serverSession, request);
		if(_connectedState != ConnectedState.Tutorial && serverSession != null)
		{
			SWServer.AddSessionToRequest(serverSession, request);
		}
		
		if(forceEnqueue)
		{
			Singleton<NetworkQueue>.instance.Enqueue(request);
		}
		else if(currentRequest == null)
		{
			currentRequest = request;
			Singleton<NetworkQueue>.instance.Enqueue(request);
		}
		else
		{
			requestQueue.Enqueue(request);
		}
	}
	
	/// <summary>
	/// Called from reply handlers once a request is finished with. With an empty backlog it marks
	/// the pipeline idle, so the next QueueRequest sends at once. Otherwise it sends the oldest
	/// waiting request, whose headers and popup were set when it was queued.
	/// </summary>
	private void ProcessNextRequest()
	{
		if(requestQueue.Count == 0)
		{
			currentRequest = null;
			return;
		}
		
		currentRequest = requestQueue.Dequeue();
		Singleton<NetworkQueue>.instance.Enqueue(currentRequest);
	}
	
	/// <summary>
	/// Answers every waiting request instead of dropping it. Each queued callback receives one
	/// shared synthetic response marked success "false", whose body is a serialized OutOfSync
	/// error, and runs it through its own BaseRequest parsing. The in-flight request is not
	/// answered here; it is only forgotten when currentRequest is cleared.
	/// </summary>
	public void ClearRequestQueue()
	{
		NetworkQueue.Response response = new NetworkQueue.Response();
		response.headers["success"] = "false";
		response.bodyBytes = ThriftUtility.SerializeBinary(Error.OutOfSync());

		foreach(NetworkQueue.Request req in requestQueue)
		{
			req.callback(response);
		}

		// Cleared after the loop, because changing a Queue while enumerating it throws.
		requestQueue.Clear();
		currentRequest = null;
	}
	
	/// <summary>
	/// Detaches the in-flight request from currentRequest first, so QueueRequest sees an idle
	/// pipeline and sends it at once instead of queueing it behind others. ResetState is called on
	/// the same object before it goes out again, and QueueRequest then adds a fresh popup, headers
	/// and request id.
	/// </summary>
	private void RetryCurrentRequest()
	{
		NetworkQueue.Request retryRequest = currentRequest;
		currentRequest = null;
		retryRequest.ResetState();
		QueueRequest(retryRequest);
	}

	// Requests
	
	public void ChangeForceSideRequest(ForceSide newForceSide, string accessToken, Action<UserChangeForceSideResponse> cb)
	{
		// Like most request methods below, this one builds the Thrift message, wraps it with
		// BaseRequest and queues it; only the endpoint, loading delay, RequestType and callback
		// shape differ. Loading delays here are either 0 or float.MaxValue.
		UserChangeForceSideRequest requestMessage;
		NetworkQueue.Request req;

		requestMessage = new UserChangeForceSideRequest();
		requestMessage.forceSide = newForceSide;
		requestMessage.facebookAccessToken = accessToken;

		req = BaseRequest<UserChangeForceSideResponse>("POST", "/user/changeForceSide", requestMessage, 0f, RequestType.FatalOnError, cb);
		QueueRequest(req);
	}

	/// <summary>
	/// Used by RequestTempToken during connect. Forced past the queue, so it goes out even while an
	/// ordinary request blocks the pipeline. processNextRequest is off, so its reply does not
	/// release a queued request it never held back. HandleError lets RequestTempToken's callback
	/// see failures.
	/// </summary>
	public void MobageTokenRequest(Action<Error, SessionOauthTempTokenResponse> cb)
	{
		NetworkQueue.Request req = BaseRequest<SessionOauthTempTokenResponse>("POST", "/session/oauthTempToken", new DefaultRequest(), float.MaxValue, RequestType.HandleError, cb);
		req.processNextRequest = false;
		QueueRequest(req, true);
	}

	/// <summary>
	/// Sent the same forced way as the temp token request. ConnectCoroutine waits for its reply,
	/// and the verifier comes from Mobage.Auth.authorizeToken.
	/// </summary>
	public void LoginServerRequest(string mobageTokenVerifier,string facebookAccessToken, Action<Error, SessionLoginResponse> cb)
	{
		SessionLoginRequest requestMessage;
		NetworkQueue.Request req;
		
		requestMessage = new SessionLoginRequest();
		requestMessage.mobageTokenVerifier = mobageTokenVerifier;
		requestMessage.facebookAccessToken = facebookAccessToken;
		
		req = BaseRequest<SessionLoginResponse>("POST", "/session/login", requestMessage, float.MaxValue, RequestType.HandleError, cb);
		req.processNextRequest = false;
		QueueRequest(req, true);
	}
	
	/// <summary>
	/// lo debe llamar cuando realiza un intento de compra en el estado antes de AuthorizePurchase.
	/// </summary>
	/// <param name="itemPackId"></param>
	public void BuyItem(string itemPackId,Action<DefaultResponse> cb)
	{
		BankBuyItemRequest requestMessage;
		requestMessage = new BankBuyItemRequest();
		requestMessage.itemPackId = itemPackId;
		// Success-only callback: the Action<DefaultResponse> overload of BaseRequest never passes
		// errors on, and FatalOnError offers only a retry on communication failure.
		QueueRequest(BaseRequest<DefaultResponse>("POST", "/bank/buyItem", requestMessage, 0f, RequestType.FatalOnError, cb));
	}

	public void GetInbox(long lastUpdateTs, System.Action<SocialGetInboxResponse> cb)
	{
		SocialGetInboxRequest requestMessage;
		requestMessage = new SocialGetInboxRequest();
		requestMessage.lastUpdate = lastUpdateTs;
		// lastUpdateTs is sent unchanged as lastUpdate.
		QueueRequest(BaseRequest<SocialGetInboxResponse>("POST", "/social/getInbox", requestMessage, float.MaxValue, RequestType.FatalOnError, cb));
	}

	public void CheckGachaAvailability(ForceSide forceSide, System.Action<BankGetHeroBoxesResponse> cb)
	{
		BankGetHeroBoxesRequest requestMessage;
		requestMessage = new BankGetHeroBoxesRequest();
		requestMessage.forceSide = forceSide;
		QueueRequest(BaseRequest<BankGetHeroBoxesResponse>("POST", "/bank/getHeroBoxes", requestMessage, 0f, RequestType.FatalOnError, cb));
	}

	/// <summary> Estas son para mandar los appRequesto para enviar vidas o para reclutar amogos</summary>
	/// <param name="friendIds"></param>
	/// <param name="appRequest"></param>
	/// <param name="cb"></param>
	public void SendEnergyAndReinforcements(string[] friendIds, string appRequest, Action<Error, DefaultResponse> cb)
	{
		SocialSendEnergyAndReinforcementRequest requestMessage;
		requestMessage = new SocialSendEnergyAndReinforcementRequest();
		requestMessage.friendIds = friendIds;
		requestMessage.appRequest = appRequest;
		// Error-aware callback with FatalOnError, so cb sees errors only on the OutOfSync and
		// Flood paths and in the fallback popup's action.
		QueueRequest(BaseRequest<DefaultResponse>("POST", "/social/sendEnergyAndReinforcement", requestMessage, 0f, RequestType.FatalOnError, cb));
	}

	/// <summary> Estas son para mandar los appRequesto para enviar vidas o para reclutar amogos</summary>
	/// <param name="friendIds"></param>
	/// <param name="appRequest"></param>
	/// <param name="cb"></param>
	public void AksForEnergyAndReinforcements(string[] friendIds, string appRequest, Action<Error, DefaultResponse> cb)
	{
		SocialAskEnergyAndReinforcementRequest requestMessage;
		requestMessage = new SocialAskEnergyAndReinforcementRequest();
		requestMessage.friendIds = friendIds;
		requestMessage.appRequest = appRequest;
		// Same error behaviour as SendEnergyAndReinforcements, on the ask endpoint.
		QueueRequest(BaseRequest<DefaultResponse>("POST", "/social/askEnergyAndReinforcement", requestMessage, 0f, RequestType.FatalOnError, cb));
	}

	public void AcceptRequest(string[] messageIds, Action<DefaultResponse> cb)
	{
		SocialAcceptMessagesRequest requestMessage;
		requestMessage = new SocialAcceptMessagesRequest();
		requestMessage.messageIds = messageIds;
		QueueRequest(BaseRequest<DefaultResponse>("POST", "/social/acceptMessages", requestMessage, float.MaxValue, RequestType.FatalOnError, cb));
	}

	public void NotifyUpgradedGuestAccountUsingFacebook(string accessToken, Action<Error, DefaultResponse> cb)
	{
		SocialUpgradeFacebookAccountRequest requestMessage;
		requestMessage = new SocialUpgradeFacebookAccountRequest();
		requestMessage.accessToken = accessToken;
		// HandleError with an error-aware callback: every error code without its own branch goes
		// straight to cb and the queue moves on.
		QueueRequest(BaseRequest<DefaultResponse>("POST", "/social/upgradeFacebookAccount", requestMessage, 0f, RequestType.HandleError, cb));
	}

	public void UpgradeHero(string heroId, Action<DefaultResponse> cb)
	{
		BankUpgradeHeroRequest requestMessage;
		requestMessage = new BankUpgradeHeroRequest();
		requestMessage.heroId = heroId;
		QueueRequest(BaseRequest<DefaultResponse>("POST", "/bank/upgradeHero", requestMessage, 0f, RequestType.FatalOnError, cb));
	}

	public void HeroFastLevelUp(string heroId, string stepId, Action<DefaultResponse> cb)
	{
		BankFastLevelUpRequest requestMessage;
		requestMessage = new BankFastLevelUpRequest();
		requestMessage.heroId = heroId;
		requestMessage.stepId = stepId;

		QueueRequest(BaseRequest<DefaultResponse>("POST", "/bank/fastLevelUp", requestMessage, 0f, RequestType.FatalOnError, cb));
	}
	
	public void HeroEquipRelic(string heroId, List<RelicEquipSlot> relics, Action<DefaultResponse> cb)
	{
		HeroEquipRelicsRequest requestMessage;
		NetworkQueue.Request req;

		requestMessage = new HeroEquipRelicsRequest();
		requestMessage.heroId = heroId;
		// Copied to an array because the message field is an array.
		requestMessage.relicSlots = relics.ToArray();

		req = BaseRequest<DefaultResponse>("POST", "/hero/equipRelics", requestMessage, 0f, RequestType.FatalOnError, cb);

				QueueRequest(req);
		}

	public void SellRelic(RelicInstance relic, Action<DefaultResponse> cb)
	{
		RelicSellRequest requestMessage;
		NetworkQueue.Request req;

		requestMessage = new RelicSellRequest();
		// Only the relic's id is sent.
		requestMessage.relicId = relic.id;

		req = BaseRequest<DefaultResponse>("POST", "/relic/sell", requestMessage, 0f, RequestType.FatalOnError, cb);

		QueueRequest(req);
		}
	
	public void GetWorldFacebookFriendsRanking(string worldId, string facebookAccessToken, Action<Error, RankingWorldFbFriendsRankingResponse> cb)
	{
		RankingWorldFbFriendsRankingRequest requestMessage;
		NetworkQueue.Request req;

		requestMessage = new RankingWorldFbFriendsRankingRequest();		
		requestMessage.worldId = worldId;
		requestMessage.accessToken = facebookAccessToken;

		// Error-aware callback with HandleError, shown only after the reply because of the
		// float.MaxValue loading delay passed to ShowLoadingPopup.
		req = BaseRequest<RankingWorldFbFriendsRankingResponse>("POST", "/ranking/worldFbFriendsRanking", requestMessage, float.MaxValue, RequestType.HandleError, cb);
		
		QueueRequest(req);
	}

	public void GetMissionTopRanking(string missionId, Action<RankingMissionTopRankingResponse> cb)
	{
		RankingMissionTopRankingRequest requestMessage;
		NetworkQueue.Request req;

		requestMessage = new RankingMissionTopRankingRequest();
		requestMessage.missionId = missionId;

		req = BaseRequest<RankingMissionTopRankingResponse>("POST", "/ranking/missionTopRanking", requestMessage, float.MaxValue, RequestType.FatalOnError, cb);

		QueueRequest(req);
	}
	
	public RankingWorldFbFriendsRankingResponse GetFakeWorldFacebookFriendsRankingresponse()
	{
		// Builds a response locally without any request: world C01W01 with 11 missions. The first
		// 10 get ids made by appending i+1 after "C01W01M0", so i = 0 gives C01W01M01 and i = 9
		// gives C01W01M010, and five scores each. The last slot gets id "0" and a single score.
		RankingWorldFbFriendsRankingResponse requestMessage = new RankingWorldFbFriendsRankingResponse();
		requestMessage.payload = new WorldLeaderboard();
		requestMessage.payload.worldId = "C01W01";
		
		requestMessage.payload.missions = new MissionLeaderboard[11];
		for(int i=0; i<requestMessage.payload.missions.Length-1; i++)
		{
			requestMessage.payload.missions[i] = new MissionLeaderboard();
			requestMessage.payload.missions[i].missionId = "C01W01M0" + (i+1);	
			requestMessage.payload.missions[i].scores = new UserScore[5];
			List<string> names = new List<string>();
			for(int j=0; j<requestMessage.payload.missions[i].scores.Length; j++)
			{
				requestMessage.payload.missions[i].scores[j] = new UserScore();
				requestMessage.payload.missions[i].scores[j].userId = "userId" + j;
				requestMessage.payload.missions[i].scores[j].score = UnityEngine.Random.Range(0,100);
				string newName = string.Empty;
				do
				{
					// Random.Range with int bounds excludes the maximum, so names run from
					// gamer_1000 to gamer_1099 and scores from 0 to 99. The do-while redraws until
					// the name is unused in this mission, which always ends because only five of
					// the hundred names are taken.
					newName = "gamer_" + UnityEngine.Random.Range(1000,1100);
				}while(names.FindIndex((s)=> s == newName) >= 0);

				requestMessage.payload.missions[i].scores[j].name = newName;
				names.Add(newName);
				requestMessage.payload.missions[i].scores[j].pictureUrl = "https://cdn.example/profile/placeholder_50x50.jpg";
			}
		}

		// Filled after the loop, which stops one short of the array end to leave this slot free.
		requestMessage.payload.missions[requestMessage.payload.missions.Length-1] = new MissionLeaderboard();
		requestMessage.payload.missions[requestMessage.payload.missions.Length-1].missionId = "0";
		requestMessage.payload.missions[requestMessage.payload.missions.Length-1].scores = new UserScore[1];
		requestMessage.payload.missions[requestMessage.payload.missions.Length-1].scores[0] = new UserScore();
		requestMessage.payload.missions[requestMessage.payload.missions.Length-1].scores[0].name = "0gamer_" + UnityEngine.Random.Range(1000,1100);
		requestMessage.payload.missions[requestMessage.payload.missions.Length-1].scores[0].userId = "userId0";
		requestMessage.payload.missions[requestMessage.payload.missions.Length-1].scores[0].score = UnityEngine.Random.Range(0,100);
		requestMessage.payload.missions[requestMessage.payload.missions.Length-1].scores[0].pictureUrl = "https://cdn.example/profile/placeholder_50x50.jpg";
		return requestMessage;
	}

	public void GetFacebookPlayingFriends(string fbAccessToken, SocialRequestAction action, Action<Error, SocialGetPlayingFacebookFriendsResponse> cb)
	{
		SocialGetPlayingFacebookFriendsRequest requestMessage;
		NetworkQueue.Request req;
			
		requestMessage = new SocialGetPlayingFacebookFriendsRequest();		
		requestMessage.accessToken = fbAccessToken;
		requestMessage.socialAction = action;
		
		req = BaseRequest<SocialGetPlayingFacebookFriendsResponse>("POST", "/social/getPlayingFacebookFriends", requestMessage, 0f, RequestType.HandleError, cb);
		
		QueueRequest(req);
	}

	public SocialGetPlayingFacebookFriendsResponse GetFakeFacebookPlayingFriends()
	{
		// Local list of 15 friends with ids "0" to "14". Each fbId is a fixed prefix followed by
		// the index, so i = 12 gives "10000000000000012". Even indices get a lastTimeTs between
		// 3,481,000 and 3,599,000 below TimeUtility.ServerTs, since Random.Range(1, 120) yields 1
		// to 119; odd indices get 0.
		List<FriendData> friends = new List<FriendData>();
		for(int i = 0; i<15; i++)
		{
			friends.Add(new FriendData() {
				userId = i.ToString(),
				name = "gamer_" + i,
				fbId = "100000000000000" + i.ToString(),
				pictureUrl = "https://cdn.example/profile/placeholder_50x50.jpg",
				lastTimeTs = ( i % 2 == 0) ? TimeUtility.ServerTs - 1000 * (3480 + UnityEngine.Random.Range(1, 120)) : 0
			});
		}
		return new SocialGetPlayingFacebookFriendsResponse() {
			payload = friends.ToArray()
		};
	}
	
	/// <summary>
	/// Does not contact the server: cb runs synchronously, before this method returns, with a null
	/// error and the locally built response.
	/// </summary>
	public void GetUserInfo(string userId, Action<Error, SocialGetUserInfoResponse> cb)
	{	
		SocialGetUserInfoResponse requestMessage = FakeGetUserInfo();
		
		cb(null, requestMessage);
	}

	
	/// <summary>
	/// Deck size is the smaller of 5 and the number of heroes in heroesDM; 3 heroes give a 3-slot
	/// deck and none leaves currentDeck unset. Heroes are taken in the dictionary's enumeration
	/// order, with full maxBaseHP and maxDamage, xp 10 and one shared instance id. rankPoints is
	/// always 300.
	/// </summary>
	private SocialGetUserInfoResponse FakeGetUserInfo()
	{
		SocialGetUserInfoResponse requestMessage = new SocialGetUserInfoResponse();
		requestMessage.payload = new SocialGetUserInfoPayload();
		
		int deckSize = Mathf.Min(5, ClientDataModel.current.heroesDM.Count);
		if(deckSize > 0)
		{
			requestMessage.payload.currentDeck = new HeroInstance[deckSize];
			int index = 0;
			foreach(KeyValuePair<string, HeroDM> pair in ClientDataModel.current.heroesDM)
			{
				if(index >= deckSize)
					break;
				
				HeroDM heroDM = pair.Value;
				requestMessage.payload.currentDeck[index++] = new HeroInstance() {id = "61651651", heroId = heroDM.id, heroDM = heroDM, hp = heroDM.maxBaseHP, attack = heroDM.maxDamage, xp = 10};
			}
		}
		
		requestMessage.payload.rankPoints = 300;
		
		return requestMessage;
	}
	
	/// <summary>
	/// Converts the id to int for the other overload. A non-numeric id such as "abc" is only
	/// logged: no request is queued and cb is never called.
	/// </summary>
	public void GetUser(string userId, Action<UserGetUserResponse> cb)
	{
		int id;
		if(int.TryParse(userId, out id)) {
			GetUser(id, cb);
		} else {
			Log.Error("Could not parse userId {0}", userId);
		}
	}

	/// <summary>
	/// Success-only callback with HandleError: errors without their own branch reach the wrapper,
	/// which drops them, and the queue still advances.
	/// </summary>
	public void GetUser(int userId, Action<UserGetUserResponse> cb)
	{
		UserGetUserRequest requestMessage;
		NetworkQueue.Request req;

		requestMessage = new UserGetUserRequest();
		requestMessage.userId = userId;

		req = BaseRequest<UserGetUserResponse>("POST", "/user/getUser", requestMessage, 0f, RequestType.HandleError, cb);

		QueueRequest(req);
	}
	
	public void BeginMission(string missionId, List<string> heroIds, int difficulty, List<string> passiveConsumableIds, Action<DefaultResponse> cb)
	{
		MissionBeginRequest requestMessage;
		NetworkQueue.Request req;

		requestMessage = new MissionBeginRequest();
		requestMessage.missionId = missionId;
		requestMessage.difficulty = difficulty;
		requestMessage.deck = heroIds.ToArray();
		requestMessage.passiveItems = passiveConsumableIds.ToArray();

		// FatalOnError with a float.MaxValue loading delay, so a communication failure leaves the
		// player with only the retry popup.
		req = BaseRequest<DefaultResponse>("POST", "/mission/begin", requestMessage, float.MaxValue, RequestType.FatalOnError, cb);

		QueueRequest(req);
	}
	
	public void EndMission(string missionId, MissionResult missionResult, Dictionary<string, HeroKills> heroKills, 
		Dictionary<TowerClass, TowerKills> towerKills, Dictionary<string, ConsumableKills> consumableKills,
		List<string> seenEnemies, int headQuarterHPRemaining, List<TowerPlacement> towerPlacements, 
		List<TowerPlacement> towerSales, Dictionary<string, int> spawnedEnemies, List<string> soldTowerSpots, 
		Dictionary<string, UpgradedTowerSpots> _upgradedTowerSpots, int coinsForEarlyWaves,Action<MissionCompleteResponse> cb)
	{
		MissionCompleteRequest requestMessage;
		NetworkQueue.Request req;

		requestMessage = new MissionCompleteRequest();
		requestMessage.missionId = missionId;
		requestMessage.missionResult = missionResult;
		requestMessage.heroKills = heroKills;
		requestMessage.towerKills = towerKills;
		requestMessage.consumableKills = consumableKills;
		requestMessage.seenEnemies = seenEnemies.ToArray();
		requestMessage.headQuarterHPRemaining = headQuarterHPRemaining;
		requestMessage.towerPlacements = towerPlacements.ToArray();
		requestMessage.towerSales = towerSales.ToArray();
		requestMessage.spawnedEnemies = spawnedEnemies;
		requestMessage.soldTowerSpots = soldTowerSpots.ToArray();
		requestMessage.upgradedTowerSpots = _upgradedTowerSpots;
		requestMessage.coinsForEarlyWaves = coinsForEarlyWaves;

		// Lists are turned into arrays and dictionaries are passed as they are. Either way the
		// message is serialized inside BaseRequest, so what is sent is fixed when this method
		// returns.
		req = BaseRequest<MissionCompleteResponse>("POST", "/mission/complete", requestMessage, float.MaxValue, RequestType.FatalOnError, cb);

		QueueRequest(req);
	}
	
	public void RateMission(string missionId, int rating, Action<DefaultResponse> cb)
	{
		MissionRateRequest requestMessage;
		NetworkQueue.Request req;

		requestMessage = new MissionRateRequest();
		requestMessage.missionId = missionId;
		requestMessage.rating = rating;

		req = BaseRequest<DefaultResponse>("POST", "/mission/rate", requestMessage, 0f, RequestType.FatalOnError, cb);

		QueueRequest(req);
	}
	
	public void UseConsumable(string consumableId, int livesTaken, Action<DefaultResponse> cb)
	{
		UserUseItemRequest requestMessage;
		NetworkQueue.Request req;

		requestMessage = new UserUseItemRequest();
		requestMessage.itemId = consumableId;
		requestMessage.livesTaken = livesTaken;

		req = BaseRequest<DefaultResponse>("POST", "/user/useItem", requestMessage, float.MaxValue, RequestType.FatalOnError, cb);

		QueueRequest(req);
	}
	
	public void MarkTutorialAsViewed(string[] tutorialIds, Action<DefaultResponse> cb)
	{
		UserMarkTutorialAsViewedRequest requestMessage;
		NetworkQueue.Request req;

		requestMessage = new UserMarkTutorialAsViewedRequest();
		requestMessage.tutorialIds = tutorialIds;

		// HandleError with a success-only callback: failures are dropped after the popup branches
		// run, and the queue moves on.
		req = BaseRequest<DefaultResponse>("POST", "/user/markTutorialAsViewed", requestMessage, float.MaxValue, RequestType.HandleError, cb);

		QueueRequest(req);
	}
	
	public void RedeemPromoCode(string promoCode, Action<DefaultResponse> cb)
	{
		UserRedeemPromoCodeRequest requestMessage;
		NetworkQueue.Request req;

		requestMessage = new UserRedeemPromoCodeRequest();
		requestMessage.promoCode = promoCode;

		// Same callback shape as MarkTutorialAsViewed, so a request the server rejects produces no
		// callback.
		req = BaseRequest<DefaultResponse>("POST", "/user/RedeemPromoCode", requestMessage, float.MaxValue, RequestType.HandleError, cb);

		QueueRequest(req);
	}

    public void BuyOfferSoftCurrency(string sku, Action<DefaultResponse> cb)
    {
        BankBuyOfferSoftCurrencyRequest requestMessage;

        requestMessage = new BankBuyOfferSoftCurrencyRequest();
        requestMessage.sku = sku;
        
        // Same endpoint as the overload below; this one leaves currencyId unset in the message.
        QueueRequest(BaseRequest<DefaultResponse>("POST", "/bank/buyOfferSoftCurrency", requestMessage, 0f, RequestType.FatalOnError, cb));
    }

    public void BuyOfferSoftCurrency(string sku, string currencyId, Action<DefaultResponse> cb)
    {
        BankBuyOfferSoftCurrencyRequest requestMessage;

        requestMessage = new BankBuyOfferSoftCurrencyRequest();
        requestMessage.sku = sku;
        // currencyId is sent alongside the sku.
        requestMessage.currencyId = currencyId;

        QueueRequest(BaseRequest<DefaultResponse>("POST", "/bank/buyOfferSoftCurrency", requestMessage, 0f, RequestType.FatalOnError, cb));
    }

	public void BuyOfferAsc(string sku, Action<BankBuyOfferAscResponse> cb)
	{
		BankBuyOfferAscRequest requestMessage;
		requestMessage = new BankBuyOfferAscRequest();
		requestMessage.sku = sku;
		QueueRequest(BaseRequest<BankBuyOfferAscResponse>("POST", "/bank/buyOfferAsc", requestMessage, 0f, RequestType.FatalOnError, cb));
	}
	
	public void CloseTransaction(string transactionId, Action<DefaultResponse> cb)
	{
		BankCloseTransactionRequest requestMessage;
		requestMessage = new BankCloseTransactionRequest();
		requestMessage.transactionId = transactionId;
		QueueRequest(BaseRequest<DefaultResponse>("POST", "/bank/closeTransaction", requestMessage, 0f, RequestType.FatalOnError, cb));
	}
	
	public void GiveASCRequest(Action<GiftCodeForASCResponse> cb)
	{
		QueueRequest(BaseRequest<GiftCodeForASCResponse>("POST", "/bank/toBeDefined", new DefaultRequest(), 0f, RequestType.FatalOnError, cb));
	}

	public void TowerEquipRelic(Dictionary<TowerClass, List<RelicEquipSlot>> towerRelics, Action<DefaultResponse> cb)
	{
		// Each tower's slot list is copied into an array under the same key, because the message
		// maps towers to arrays; an empty input sends an empty map.
		Dictionary<TowerClass, RelicEquipSlot[]> towerRelicsMap = new Dictionary<TowerClass, RelicEquipSlot[]>();

		foreach(KeyValuePair<TowerClass, List<RelicEquipSlot>> kvp in towerRelics)
		{
			towerRelicsMap[kvp.Key] = kvp.Value.ToArray();
		}

		TowerEquipRelicsRequest requestMessage;
		NetworkQueue.Request req;

		requestMessage = new TowerEquipRelicsRequest();
		requestMessage.towerRelics = towerRelicsMap;
		   
		req = BaseRequest<DefaultResponse>("POST", "/tower/equipRelics", requestMessage, 0f, RequestType.FatalOnError, cb);

		QueueRequest(req);
	}

	public void TowerUpgrade(Action<DefaultResponse> cb)
	{
		NetworkQueue.Request req = BaseRequest<DefaultResponse>("POST", "/bank/upgradeTowers", new DefaultRequest(), 0f, RequestType.FatalOnError, cb);

		QueueRequest(req);
	}

	public void UnlockHeroSlot(Action<DefaultResponse> cb){
		// Posts an empty DefaultRequest; the server's reply carries the result.
		NetworkQueue.Request req = BaseRequest<DefaultResponse>("POST", "/bank/unlockHeroSlot", new DefaultRequest(), 0f, RequestType.FatalOnError, cb);
		QueueRequest(req);
	}

	public void ActivateItems(string[] _itemIds, Action<DefaultResponse> cb) {
		UserActivateItemsRequest request = new UserActivateItemsRequest();
		request.itemIds = _itemIds;
		NetworkQueue.Request req = BaseRequest<DefaultResponse>("POST", "/user/activateItems", request, 0f, RequestType.FatalOnError, cb);
		QueueRequest(req);
	}

	public void ChangeName(string newName, Action<Error, DefaultResponse> cb) {
		UserChangeNameRequest requestMessage;
		NetworkQueue.Request req;
		
		requestMessage = new UserChangeNameRequest();
		requestMessage.name = newName;
		
		// Error-aware HandleError: server errors without their own branch reach cb with their
		// Error.
		req = BaseRequest<DefaultResponse>("POST", "/user/changeName", requestMessage, 0f, RequestType.HandleError, cb);
		
		QueueRequest(req);
	}

	public void EndTutorial(Action<DefaultResponse> cb) {
		NetworkQueue.Request req = BaseRequest<DefaultResponse>("POST", "/user/endTutorial", new DefaultRequest(), 0f, RequestType.HandleError, cb);
		QueueRequest(req);
	}

	public void DebugGiveAllHeroes(Action<Error, DefaultResponse> cb) {
		// The debug requests from here on use HandleError and an error-aware callback, so errors
		// without their own branch reach cb. All post an empty DefaultRequest except DebugGiveASC
		// and DebugGiveRankPoints, which send an amount.
		NetworkQueue.Request req = BaseRequest<DefaultResponse>("POST", "/Debug/addAllHeroes", new DefaultRequest(), 0f, RequestType.HandleError, cb);
		QueueRequest(req);
	}
	
	public void DebugGiveSoftCurrency(Action<Error, DefaultResponse> cb) {
		NetworkQueue.Request req = BaseRequest<DefaultResponse>("POST", "/Debug/addSoftCurrency", new DefaultRequest(), 0f, RequestType.HandleError, cb);
		QueueRequest(req);
	}
	
	public void DebugGiveEventCurrency(Action<Error, DefaultResponse> cb) {
		NetworkQueue.Request req = BaseRequest<DefaultResponse>("POST", "/Debug/addTickets", new DefaultRequest(), 0f, RequestType.HandleError, cb);
		QueueRequest(req);
	}
	
    public void DebugGiveEPBoostCurrency(Action<Error, DefaultResponse> cb) {
        NetworkQueue.Request req = BaseRequest<DefaultResponse>("POST", "/Debug/addEPBoost", new DefaultRequest(), 0f, RequestType.HandleError, cb);
        QueueRequest(req);
    }
    
	public void DebugGiveAllRelics(Action<Error, DefaultResponse> cb) {
		NetworkQueue.Request req = BaseRequest<DefaultResponse>("POST", "/Debug/addAllRelics", new DefaultRequest(), 0f, RequestType.HandleError, cb);
		QueueRequest(req);
	}
	
	public void DebugGiveAllConsumables(Action<Error, DefaultResponse> cb) {
		NetworkQueue.Request req = BaseRequest<DefaultResponse>("POST", "/Debug/addAllConsumables", new DefaultRequest(), 0f, RequestType.HandleError, cb);
		QueueRequest(req);
	}
	
	public void DebugUnlockHeroSlot(Action<Error, DefaultResponse> cb) {
		NetworkQueue.Request req = BaseRequest<DefaultResponse>("POST", "/Debug/unlockHeroSlot", new DefaultRequest(), 0f, RequestType.HandleError, cb);
		QueueRequest(req);
	}
	
	public void DebugUnlockAllMission(Action<Error, DefaultResponse> cb) {
		NetworkQueue.Request req = BaseRequest<DefaultResponse>("POST", "/Debug/unlockAllMissions", new DefaultRequest(), 0f, RequestType.HandleError, cb);
		QueueRequest(req);
	}
	
	public void DebugGiveAllEnemies(Action<Error, DefaultResponse> cb) {
		NetworkQueue.Request req = BaseRequest<DefaultResponse>("POST", "/Debug/addAllEnemies", new DefaultRequest(), 0f, RequestType.HandleError, cb);
		QueueRequest(req);
	}
	
	public void DebugGiveASC(int amount, Action<Error, DefaultResponse> cb) {
		BankGiftASCAmountRequest requestMessage;
		NetworkQueue.Request req;

		requestMessage = new BankGiftASCAmountRequest();
		requestMessage.amount = amount;

		// Unlike the other debug calls, it goes to a bank endpoint, with the amount in the
		// message.
		req = BaseRequest<DefaultResponse>("POST", "/bank/giftASCAmount", requestMessage, 0f, RequestType.HandleError, cb);
		
		QueueRequest(req);
	}
	public void DebugGiveTokens(Action<Error, DefaultResponse> cb) {
		NetworkQueue.Request req = BaseRequest<DefaultResponse>("POST", "/Debug/addTokens", new DefaultRequest(), 0f, RequestType.HandleError, cb);
		QueueRequest(req);
	}

	public void DebugGiveRankPoints(int amount, Action<Error, DefaultResponse> cb) {
		DebugGiveRankPointsRequest requestMessage;
		NetworkQueue.Request req;
		
		requestMessage = new DebugGiveRankPointsRequest();
		requestMessage.amount = amount;

		req = BaseRequest<DefaultResponse>("POST", "/Debug/giveRankPoints", requestMessage, 0f, RequestType.HandleError, cb);
		
		QueueRequest(req);
	}

	public void DebugGiveEnergy(Action<Error, DefaultResponse> cb) {
		NetworkQueue.Request req = BaseRequest<DefaultResponse>("POST", "/Debug/replenishEnergy", new DefaultRequest(), 0f, RequestType.HandleError, cb);
		QueueRequest(req);
	}

	public void DebugResetPreTutorial(Action<Error, DefaultResponse> cb) {
		NetworkQueue.Request req = BaseRequest<DefaultResponse>("POST", "/Debug/resetUser", new DefaultRequest(), 0f, RequestType.HandleError, cb);
		QueueRequest(req);
	}

	public void DebugUpgradeTowers(Action<Error, DefaultResponse> cb) {
		NetworkQueue.Request req = BaseRequest<DefaultResponse>("POST", "//Debug/upgradeTowers", new DefaultRequest(), 0f, RequestType.HandleError, cb);
		QueueRequest(req);
	}	

	public void DebugLevelUpHeroes(Action<Error, DefaultResponse> cb) {
		NetworkQueue.Request req = BaseRequest<DefaultResponse>("POST", "//Debug/levelUpHeroes", new DefaultRequest(), 0f, RequestType.HandleError, cb);
		QueueRequest(req);
	}

	public void DebugFullyEvolveHeroes(Action<Error, DefaultResponse> cb) {
		NetworkQueue.Request req = BaseRequest<DefaultResponse>("POST", "//Debug/fullyEvolveHeroes", new DefaultRequest(), 0f, RequestType.HandleError, cb);
		QueueRequest(req);
	}

	public void DebugLevelDownHeroes(Action<Error, DefaultResponse> cb) {
		NetworkQueue.Request req = BaseRequest<DefaultResponse>("POST", "//Debug/levelDownHeroes", new DefaultRequest(), 0f, RequestType.HandleError, cb);
		QueueRequest(req);
	}

	public void EventLand(string eventId, Action<Error, EventLandResponse> cb)
	{
		EventLandRequest requestMessage;
		NetworkQueue.Request req;

		requestMessage = new EventLandRequest();
		requestMessage.eventId = eventId;

		// Error-aware HandleError with no loading delay; the reply reaches cb either way.
		req = BaseRequest<EventLandResponse>("POST", "/event/land", requestMessage, 0f, RequestType.HandleError, cb);

		QueueRequest(req);
	}

	public void EventGetFriendsLeaderboard(string eventId, string accessToken, Action<Error, EventGetFriendsLeaderboardResponse> cb)
	{
		EventGetFriendsLeaderboardRequest requestMessage;
		NetworkQueue.Request req;

		requestMessage = new EventGetFriendsLeaderboardRequest();
		requestMessage.eventId = eventId;
		requestMessage.accessToken = accessToken;

		req = BaseRequest<EventGetFriendsLeaderboardResponse>("POST", "/event/getFriendsLeaderboard", requestMessage, float.MaxValue, RequestType.HandleError, cb);

		QueueRequest(req);
	}

	public void EventGetDailyLeaderboard(string eventId, Action<Error, EventGetDailyLeaderboardResponse> cb)
	{
		EventGetDailyLeaderboardRequest requestMessage;
		NetworkQueue.Request req;
		
		requestMessage = new EventGetDailyLeaderboardRequest();
		requestMessage.eventId = eventId;
		
		req = BaseRequest<EventGetDailyLeaderboardResponse>("POST", "/event/getDailyLeaderboard", requestMessage, float.MaxValue, RequestType.HandleError, cb);
		
		QueueRequest(req);
	}

	public void ArenaGetFriendsRanking(string eventId, string accessToken, Action<Error, ArenaGetFriendsRankingResponse> cb)
	{
		ArenaGetFriendsRankingRequest requestMessage;
		requestMessage = new ArenaGetFriendsRankingRequest();
		requestMessage.eventId = eventId;
		requestMessage.accessToken = accessToken;
		NetworkQueue.Request req = BaseRequest<ArenaGetFriendsRankingResponse>("POST", "/arena/getFriendsRanking", requestMessage, float.MaxValue, RequestType.HandleError, cb);
		QueueRequest(req);
	}

	public void ArenaGetDailyLeaderboard(string eventId, Action<Error, ArenaGetDailyLeaderboardResponse> cb)
	{
		ArenaGetDailyLeaderboardRequest requestMessage;
		requestMessage = new ArenaGetDailyLeaderboardRequest();
		requestMessage.eventId = eventId;
		NetworkQueue.Request req = BaseRequest<ArenaGetDailyLeaderboardResponse>("POST", "/arena/getDailyLeaderboard", requestMessage, float.MaxValue, RequestType.HandleError, cb);
		QueueRequest(req);
	}

	public void ArenaGetDailyTopRanking(string eventId, Action<Error, ArenaGetDailyTopRankingResponse> cb)
	{
		DefaultRequest requestMessage = new DefaultRequest();
		NetworkQueue.Request req = BaseRequest<ArenaGetDailyTopRankingResponse>("POST", "/arena/getDailyTopRanking", requestMessage, float.MaxValue, RequestType.HandleError, cb);
		QueueRequest(req);
	}

	public void EventChallengeBegin(string eventId, string challengeId, string[] deck, string[] passiveItems, bool eventBooster, Dictionary<string, int> tickets, ChallengeDifficulty difficulty, Action<Error, EventChallengeBeginResponse> cb)
	{
		EventChallengeBeginRequest requestMessage = new EventChallengeBeginRequest();
		requestMessage.eventId = eventId;
		requestMessage.challengeId = challengeId;
		requestMessage.deck = deck;
		requestMessage.passiveItems = passiveItems;
		requestMessage.eventBooster = eventBooster;
		requestMessage.tickets = tickets;
		requestMessage.challengeDifficulty = difficulty;
		
		NetworkQueue.Request req = BaseRequest<EventChallengeBeginResponse>("POST", "/Event/challengeBegin", requestMessage, 0f, RequestType.FatalOnError, cb);
		QueueRequest(req);
	}

	public void EventChallengeComplete(string eventId, string challengeId, MissionResult missionResult,
	                                   Dictionary<string, HeroKills> heroKills,
	                                   Dictionary<TowerClass, TowerKills> towerKills,
	                                   Dictionary<string, ConsumableKills> consumableKills,
	                                   string[] seenEnemies,
	                                   TowerPlacement[] towerPlacements,
	                                   TowerPlacement[] towerSales,
	                                   Dictionary<string, int> spawnedEnemies,
	                                   bool didStoppedSpecialWave,
	                                   int remainingHp,
	                                   Action<Error, EventChallengeCompleteResponse> cb)
	{
		EventChallengeCompleteRequest requestMessage = new EventChallengeCompleteRequest();
		requestMessage.eventId = eventId;
		requestMessage.challengeId = challengeId;
		requestMessage.missionResult = missionResult;
		requestMessage.heroKills = heroKills;
		requestMessage.towerKills = towerKills;
		requestMessage.consumableKills = consumableKills;
		requestMessage.seenEnemies = seenEnemies;
		requestMessage.towerPlacements = towerPlacements;
		requestMessage.towerSales = towerSales;
		requestMessage.spawnedEnemies = spawnedEnemies;
		requestMessage.didStoppedSpecialWave = didStoppedSpecialWave;
		requestMessage.remainingHp = remainingHp;
		// totalSoftCurrency is always sent as 0; every other field is copied from the arguments
		// unchanged.
		requestMessage.totalSoftCurrency = 0;
		NetworkQueue.Request req = BaseRequest<EventChallengeCompleteResponse>("POST", "/Event/challengeComplete", requestMessage, 0f, RequestType.HandleError, cb);
		QueueRequest(req);
	}

	public void EventHistoricalResults(string eventId, Action<Error, EventGetHistoricalResultResponse> cb)
	{
		EventGetHistoricalResultRequest requestMessage;
		NetworkQueue.Request req;
		
		requestMessage = new EventGetHistoricalResultRequest();
		requestMessage.eventId = eventId;
		
		req = BaseRequest<EventGetHistoricalResultResponse>("POST", "/event/getHistoricalResult", requestMessage, 0f, RequestType.HandleError, cb);
		
		QueueRequest(req);
	}

	public void EventLastDayRewards(string eventDayId, Action<Error, EventGetLastDayRewardsResponse> cb)
	{
		EventGetLastDayRewardsRequest requestMessage;
		NetworkQueue.Request req;
		
		requestMessage = new EventGetLastDayRewardsRequest();
		requestMessage.eventDayId = eventDayId;
		
		req = BaseRequest<EventGetLastDayRewardsResponse>("POST", "/event/getLastDayRewards", requestMessage, 0f, RequestType.HandleError, cb);
		
		QueueRequest(req);
	}

	public void EventUseConsumable(string eventId, string consumableId, int livesTaken, Action<Error, DefaultResponse> cb)
	{
		EventUseItemRequest requestMessage;
		NetworkQueue.Request req;
		
		requestMessage = new EventUseItemRequest();
		requestMessage.eventId = eventId;
		requestMessage.itemId = consumableId;
		requestMessage.livesTaken = livesTaken;
		
		req = BaseRequest<DefaultResponse>("POST", "/event/useItem", requestMessage, float.MaxValue, RequestType.HandleError, cb);
		
		QueueRequest(req);
	}

	public void ArenaHistoricalResults(string eventId, Action<Error, ArenaGetHistoricalResultResponse> cb)
	{
		ArenaGetHistoricalResultRequest requestMessage;
		NetworkQueue.Request req;
		
		requestMessage = new ArenaGetHistoricalResultRequest();
		requestMessage.eventId = eventId;
		
		req = BaseRequest<ArenaGetHistoricalResultResponse>("POST", "/arena/getHistoricalResult", requestMessage, 0f, RequestType.HandleError, cb);
		
		QueueRequest(req);
	}

	public void ArenaLand(string eventId, Action<Error, ArenaLandResponse> cb)
	{
		ArenaLandRequest requestMessage;
		NetworkQueue.Request req;
		
		requestMessage = new ArenaLandRequest();
		requestMessage.eventId = eventId;
		
		req = BaseRequest<ArenaLandResponse>("POST", "/arena/land", requestMessage, 0f, RequestType.HandleError, cb);
		
		QueueRequest(req);
	}
	
	public void ArenaBegin(string eventId, string[] deck, int epBoost, string ticketId, Action<ArenaBeginResponse> cb)
	{
		ArenaBeginRequest requestMessage = new ArenaBeginRequest();
		requestMessage.eventId = eventId;
		requestMessage.deck = deck;
		requestMessage.epBoost = epBoost;
		requestMessage.ticketId = ticketId;
		
		// Success-only callback with FatalOnError: cb runs only when the arena start succeeds.
		NetworkQueue.Request req = BaseRequest<ArenaBeginResponse>("POST", "/arena/begin", requestMessage, 0f, RequestType.FatalOnError, cb);
		QueueRequest(req);
	}

	public void ArenaUseConsumable(string eventId, string consumableId, Action<Error, DefaultResponse> cb)
	{
		ArenaUseItemRequest requestMessage;
		NetworkQueue.Request req;
		
		requestMessage = new ArenaUseItemRequest();
		requestMessage.eventId = eventId;
		requestMessage.itemId = consumableId;
		
		req = BaseRequest<DefaultResponse>("POST", "/arena/useItem", requestMessage, float.MaxValue, RequestType.HandleError, cb);
		
		QueueRequest(req);
	}

	public void EventArenaComplete(ArenaCompleteRequest request, Action<Error, ArenaCompleteResponse> cb)
	{
		// Takes an already built ArenaCompleteRequest and sends it unchanged, with HandleError and
		// an error-aware callback.
		NetworkQueue.Request req = BaseRequest<ArenaCompleteResponse>("POST", "/arena/complete", request, 0f, RequestType.HandleError, cb);
		
		QueueRequest(req);
	}
}
