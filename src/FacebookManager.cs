/*
 * Wraps the Facebook SDK: it links a guest account to Facebook, posts feeds, sends app requests
 * and parses their JSON replies, queries Graph fields and permissions, and downloads profile
 * pictures. Several public calls return an AsyncResult that an SDK callback later fills in and
 * marks isDone, so callers poll it or wait on WaitForCompletition. The account sync is a coroutine
 * that runs these steps in order, each waiting on a flag set by its callback: an optional
 * confirmation popup, FB.Init, FB.Login, the Mobage social sync, a permission check and a server
 * notification. State shared between calls is the latest sync result and a delegate that can
 * release a pending login wait. Profile data is read from and written to UserProfileManager's
 * userProfile.
 */
using LitJson;
using System.Collections;
using System.Collections.Generic;

public class FacebookManager : Singleton<FacebookManager> 
{
	//---------------------------------------------------------------------

	private const string userFriendsPermission = "user_friends";
	/// <summary>
	/// Result of the most recent SyncSocialAccount call; each call replaces it, and the running
	/// coroutine keeps its own copy.
	/// </summary>
	private AsyncResult<string> currentAsyncResult;

	//---------------------------------------------------------------------

	public static string GetStringBetweenTexts(string baseTxt, string beginFilter, string endFilter, bool fromFirstCharacter = true)
	{
		// Empty input or a missing beginFilter gives an empty string. Example: baseTxt
		// "facebookErrorCode: 4201, x", beginFilter "facebookErrorCode: " and fromFirstCharacter
		// false give indexBegin 0 + 19 = 19, then "," is found 4 characters later, so the result
		// is "4201". With fromFirstCharacter true the begin filter itself is kept in the result.
		if(string.IsNullOrEmpty(baseTxt)) 
		{
			return string.Empty;
		}

		int indexBegin = 0;
		if(!string.IsNullOrEmpty(beginFilter))
		{
			indexBegin = baseTxt.IndexOf(beginFilter);
			if(indexBegin != -1 && !fromFirstCharacter)
			{
				indexBegin += beginFilter.Length;
			}
		}

		if(indexBegin == -1) 
		{
			return string.Empty;
		}

		// The end filter is searched only from indexBegin onward, then shifted back into baseTxt
		// coordinates.
		int indexEnd = baseTxt.Substring(indexBegin).IndexOf(endFilter);
		if(indexEnd == -1)
		{
			return string.Empty;
		}
		indexEnd += indexBegin;

		return baseTxt.Substring(indexBegin, indexEnd - indexBegin);
	}

	//---------------------------------------------------------------------

	private System.Action currentSyncStop;

	public void SyncSocialAccount(bool showMoreInfoPopUp, System.Action<bool> callback)
	{
		StartCoroutine(SyncSocialAccountCoroutine(showMoreInfoPopUp, callback));
	}
	
	/// <summary>
	/// Runs the AsyncResult-based overload and reports only its error flag. The already-logged-in
	/// path sets just value and isDone.
	/// </summary>
	private IEnumerator SyncSocialAccountCoroutine(bool showMoreInfoPopUp, System.Action<bool> callback)
	{
		AsyncResult<string> asyncResult = SyncSocialAccount(showMoreInfoPopUp);
		yield return StartCoroutine(asyncResult.WaitForCompletition());
		
		if(callback != null)
		{
			callback(asyncResult.error);
		}
	}
	
	public AsyncResult<string> SyncSocialAccount(bool showMoreInfoPopUp)
	{
		// If an earlier sync is still waiting on FB.Login, this releases its wait loop so it goes
		// on to check FB.IsLoggedIn. The delegate is assigned only after FB.Login starts, so it
		// cannot stop the earlier stages.
		if(currentSyncStop != null && currentAsyncResult != null && !currentAsyncResult.isDone )
		{
			currentSyncStop();
			currentSyncStop = null;
		}

		//create a new instance of AsyncResult class for a new SyncSocialAccount instance
		currentAsyncResult = new AsyncResult<string>();

		StartCoroutine(SyncSocialAccountCoroutine(showMoreInfoPopUp));
	
		return currentAsyncResult;
	}

	//-------------------------------------------------------------

	public enum SyncSocialAccountErrorCode
	{
		/// <summary>
		/// Compared against the Mobage error code; a match logs the user out of Facebook.
		/// </summary>
		BadRequest = 400,
	}

	//-------------------------------------------------------------
		
	public class SocialAccountKeys
	{
		/// <summary>
		/// These names are matched against the keys that Mobage returns from the social sync.
		/// </summary>
		public const string userId = "userId";
		public const string facebookId = "facebookId";
		public const string facebookAccessToken = "facebookAccessToken";
	}

	//-------------------------------------------------------------
		
	private IEnumerator SyncSocialAccountCoroutine(bool showMoreInfoPopUp)
	{
		// Taking a local copy means a newer SyncSocialAccount call that replaces the field does
		// not redirect this coroutine's writes.
		AsyncResult<string> currentAsyncResult = this.currentAsyncResult;
		currentAsyncResult.Initialize();
		if(Singleton<UserProfileManager>.instance.userProfile.IsLoggedWithFacebook)
		{
			currentAsyncResult.value = "User is already logged with a facebook account";
			currentAsyncResult.isDone = true;
			yield break;
		}

		if(showMoreInfoPopUp) 
		{
			bool confirmReady = false;
			bool rejectedFacebookLogin = false;
			
			// Both buttons set confirmReady, and only the reject button also sets
			// rejectedFacebookLogin. When there is no current scene data model,
			// SceneRegistry._NULL is passed.
			PopupManager.ShowPopup(PopupDataModel.FBUpSellModel(() => { confirmReady = true; }, () => { rejectedFacebookLogin = true; confirmReady = true; }, SceneTransitionManager.CurrentSceneDM == null ? SceneRegistry._NULL : SceneTransitionManager.CurrentSceneDM._scene ));
			while(!confirmReady) 
			{
				yield return null;
			}

			// Marked as seen whichever button closed the popup.
			KeyValueStorage.Instance(KeyValueStorage.Storage.PREFERENCES).SetValue<bool>("FACEBOOK_UPSELL_PROMO_SEEN", true);
			if(rejectedFacebookLogin) 
			{
				Log.Info("FacebookManager.User rejected facebook login confirmation popUp");
				currentAsyncResult.error = true;
				currentAsyncResult.value = string.Empty;
				currentAsyncResult.isDone = true;
				yield break;
			}
		}

		bool fbInit = false;
		FB.Init(() => { fbInit = true; });
		while(!fbInit) 
		{
			yield return null;
		}
		
		bool simpleFacebookLoginDone = false;
		// The login callback ignores its result; success is judged afterwards by FB.IsLoggedIn,
		// which also covers a wait released through currentSyncStop.
		FB.Login("public_profile,email,user_friends", (simpleFbLoginResult) => { simpleFacebookLoginDone = true; } );
		currentSyncStop = () => { simpleFacebookLoginDone = true; };

		while(!simpleFacebookLoginDone) 
		{
			yield return null;
		}

		if(!FB.IsLoggedIn)
		{
			currentAsyncResult.error = true;
			currentAsyncResult.value = string.Empty;

			Log.Warning("User rejected default facebook login");

			currentAsyncResult.isDone = true;
			yield break;
		}
		
		// The loading popup exists only from here on, so each later exit path must clear it.
		int currentLoadingPopUp = LoadingPopupManager.ShowLoadingPopup(0, LoadingParams.Small);
		Log.Debug("Now user is logged with facebook...");

		bool mobageSyncReady = false;
		// The Mobage outcome becomes this sync's outcome, including its error message in value.
		SyncSocialAccountWithMobage(asyncResult => 
		                             {
			currentAsyncResult.error = asyncResult.error;
			currentAsyncResult.value = asyncResult.value;

			mobageSyncReady = true;
		});

		while(!mobageSyncReady)
		{
			yield return null;
		}

		if(currentAsyncResult.error)
		{
			currentAsyncResult.isDone = true;
			LoadingPopupManager.ClearLoadingPopup(currentLoadingPopUp);
			yield break;
		}

		bool userPermissionsCheckOk = false;
		CheckForPermissions((bool existsFriendsPermission) => {
			Singleton<UserProfileManager>.instance.userProfile.socialData.hasFacebookFriendsAccess = existsFriendsPermission;
			userPermissionsCheckOk = true;
		});
		
		// The picture download is started but not waited for; only the permission check blocks
		// completion.
		StartCoroutine(Singleton<UserProfileManager>.instance.DownloadSelfUserPicture());
		
		while(!userPermissionsCheckOk) 
		{
			yield return null;
		}

		// The notification's reply is ignored and does not delay isDone.
		Singleton<SessionManager>.instance.NotifyUpgradedGuestAccountUsingFacebook(Singleton<UserProfileManager>.instance.userProfile.socialData.facebookAccessToken, 
		( Error error, DefaultResponse response ) => {
		});

		currentAsyncResult.isDone = true;
		LoadingPopupManager.ClearLoadingPopup(currentLoadingPopUp);
	}

	/// <summary>
	/// Replaces the profile's socialData with a new SocialData built from the SDK's current user id
	/// and token, then calls cb synchronously with a result that has only isDone set.
	/// </summary>
	private void SaveFacebookAccountInfo(System.Action<AsyncResult<string>> cb)
	{
		AsyncResult<string> result = new AsyncResult<string>();

		SocialData data = new SocialData();
		data.facebookId			= FB.UserId;
		data.facebookAccessToken = FB.AccessToken;

		Singleton<UserProfileManager>.instance.userProfile.socialData = data;

		result.isDone	= true;

		cb(result);
	}

	/// <summary>
	/// Asks Mobage to sync a Facebook social account and calls cb once with the result, on success
	/// and on failure.
	/// </summary>
	private void SyncSocialAccountWithMobage(System.Action<AsyncResult<string>> cb)
	{
		Mobage.Error syncError = null;
		
		AsyncResult<string> result = new AsyncResult<string>();

		Mobage.SocialService.syncSocialAccountWithParams(
			new List<string> { "SOCIAL_ACCOUNT_TYPE" },
			new List<string> { "facebook" },
			( Mobage.SimpleAPIStatus status, Mobage.Error error, List<string> resultKeys, List<string> resultValues ) => { 
				syncError = error; 

				if (status != Mobage.SimpleAPIStatus.OK) 
				{
					result.error = true;
				}
				else 
				{
					Log.Info("User social account sync succeeded!");
					
					SocialData data = new SocialData();
					// resultKeys and resultValues are read as parallel lists, and keys not in
					// SocialAccountKeys are ignored. The profile's socialData is replaced as a
					// whole, so fields Mobage omits stay unset.
					for(int i = 0; i < resultKeys.Count; i++)
					{
						switch(resultKeys[i])
						{
						case SocialAccountKeys.userId:
							data.userId = resultValues[i];
							break;
						case SocialAccountKeys.facebookId:
							data.facebookId = resultValues[i];
							break;
						case SocialAccountKeys.facebookAccessToken:
							data.facebookAccessToken = resultValues[i];
							break;
						}
					}
					
					Singleton<UserProfileManager>.instance.userProfile.socialData = data;
				}

				if(result.error) 
				{
					string msg = string.Empty;
					if(syncError != null)
					{
						msg = string.Format("User social account sync failed with code {0}, Message: {1}\nDetails: {2}", syncError.code, syncError.description, syncError.localizedDescription);
					}
					else 
					{
						msg = "An unknown error has occurred ... there is no data for Mobage.Error class";
					}
					
					Log.Warning(msg);

					result.value = msg;

					// A 400 code from Mobage also ends the Facebook SDK session.
					if(syncError != null && syncError.code == (int)SyncSocialAccountErrorCode.BadRequest) 
					{
						Log.Debug("Log out current facebook session");
						FB.Logout();
					}
				}

				if(cb != null)
				{
					cb(result);
				}
		});
	}

	//--------------------------Feed-------------------------

	public class FacebookFeedMsg
	{
		public string fbId { get; set; }

		public string link { get; set; }

		public string linkName { get; set; }

		public string linkDescription { get; set; }

		public string pictureURL { get; set; }
	}
	
	/// <summary>
	/// value always holds the raw FBResult; error is set only when the SDK reports a non-empty
	/// Error. The unused SDK parameters are passed as empty strings or null.
	/// </summary>
	public AsyncResult<FBResult> Feed(FacebookFeedMsg feedMsg)
	{
		AsyncResult<FBResult> result = new AsyncResult<FBResult>();

		FB.Feed(feedMsg.fbId, feedMsg.link, feedMsg.linkName, string.Empty, feedMsg.linkDescription, feedMsg.pictureURL, string.Empty, string.Empty, string.Empty, string.Empty, null, (FBResult fbResult) => 
		{
			if(!string.IsNullOrEmpty(fbResult.Error))
			{
				result.error = true;
			}

			result.value = fbResult;
			result.isDone = true;
		});
		return result;
	}

	//-------------------AppRequest--------------------------------------

	public struct FacebookGraphError
	{
		/// <summary>
		/// Fields mirror a Graph error object. Code -1 is set locally for a cancelled request or
		/// one with no recipients.
		/// </summary>
		public string 	message;
		public string 	type;
		public int 		code;
		public int 		error_subcode;

		public string	internalErrorData;
	} 

	public enum AppRequestErrorCode
	{
		/// <summary>
		/// Example value extracted from error text by ParseError.
		/// </summary>
		UserCancel = 4201
	}

	public class AppRequestResult
	{
		public string requestId;
		public string[] usersIds;

		public FacebookGraphError facebookGraphError;

		public AppRequestResult() {}

		/// <summary>
		/// The request fields are parsed first, and the error checks run afterwards, so an "error"
		/// or "error_code" entry overwrites any -1 error that ParseAppRequestResult set.
		/// </summary>
		public AppRequestResult(string jsonToParse)
		{
			Log.Debug("JsonToParse: {0}", jsonToParse);

			JsonData parsedData = JsonMapper.ToObject(jsonToParse);
			ParseAppRequestResult(parsedData);
			
			if(parsedData.Contains("error")) //SDK error path
			{
				facebookGraphError = ParseError(parsedData["error"]);
			}
			else if(parsedData.Contains("error_code"))  //Our error path
			{
				facebookGraphError = ParseError(parsedData); 
			}
		}

		/// <summary>
		/// A cancelled reply leaves requestId unset. A reply with a request id but a missing or
		/// empty "to" array keeps the id and records a -1 error.
		/// </summary>
		private void ParseAppRequestResult(JsonData data)
		{
			if(data.Contains("cancelled") && data["cancelled"].IsBoolean && data["cancelled"].GetBoolean())
			{
				Log.Debug("AppRequest canceled by user");
				usersIds = null;
				facebookGraphError = new FacebookGraphError();
				facebookGraphError.code = -1;
				facebookGraphError.message  = "User has cancelled this app request!";
				return;
			}

			if(data.Contains("request") && data["request"].IsString)
			{
				requestId = data["request"].GetString();

				if(data.Contains("to") && data["to"].IsArray && data["to"].Count > 0)
				{
					usersIds = new string[data["to"].Count];
					for(int i = 0, count = data["to"].Count; i < count; i++)
					{
						usersIds[i] = (string)data["to"][i];
					}
				}
				else
				{
					Log.Warning("Fetched requestId {0} but without users?", requestId);
					facebookGraphError = new FacebookGraphError();
					facebookGraphError.code = -1;
					facebookGraphError.message = "User list is empty for this app request";
				}
			}
		}

		private FacebookGraphError ParseError(JsonData errorData)
		{
			FacebookGraphError error = new FacebookGraphError();
			// A string error is free text. Code and type are cut out between their labels and the
			// next comma; a code that does not parse leaves 0, and a type with no trailing comma
			// comes out empty.
			if(errorData.IsString)
			{
				error.internalErrorData = errorData.GetString();
				if(!string.IsNullOrEmpty(error.internalErrorData))
				{
					string errorCode = FacebookManager.GetStringBetweenTexts(error.internalErrorData, "facebookErrorCode: ", ",", false);
					if(!string.IsNullOrEmpty(errorCode))
					{
						int codeNum = 0;
						int.TryParse(errorCode, out codeNum);
						error.code = codeNum;
					}
					error.type = FacebookManager.GetStringBetweenTexts(error.internalErrorData, "facebookErrorType: ", ",", false);

					Log.Debug("facebookErrorCode: {0}, errorType: {1}", error.code, error.type);
				}
			}
			else
			{
				if( errorData.Contains("error_code") )
				{
					error.code = int.Parse( errorData["error_code"].GetString() );
				}
				
				// Checked after "error_code", so "code" wins when both are present. In the same
				// way, "error_message" overrides "message".
				if( errorData.Contains("code") )
				{
					error.code = int.Parse( errorData["code"].GetString() );
				}				
				
				if( errorData.Contains("error_subcode") )
				{
					error.error_subcode = int.Parse( errorData["error_subcode"].GetString() );
				}
				
				if( errorData.Contains("message") )
				{
					error.message = errorData["message"].GetString() ;
				}
				
				if( errorData.Contains("error_message") )
				{
					error.message = errorData["error_message"].GetString() ;
				}
				
				if( errorData.Contains("type") )
				{
					error.type = errorData["type"].GetString();
				}
			}

			return error;
		}
	}

	public struct FacebookAppRequestMsg
	{
		public string msg;
		public string friendSelectorTitle;
		public Facebook.OGActionType actionType;
		public string objectId;
		public string customData;
		public string[] destinationIds;		
	}
	
	public AsyncResult<AppRequestResult> SendCustomAppRequest(FacebookAppRequestMsg appRequestMsg)
	{
		AsyncResult<AppRequestResult> result = new AsyncResult<AppRequestResult>();

		// error is set when the SDK reports an error or when the reply text contains "error"
		// anywhere. In either case internalErrorData is then replaced by fbResult.Error, even if
		// ParseError filled it.
		Facebook.FacebookDelegate appRequestCallback = (FBResult fbResult) => {

			if( !string.IsNullOrEmpty(fbResult.Error) ) 
			{
				result.error = true;
				Log.Warning("Facebook request returned error status: {0}", fbResult.Error);
			}
			else if(fbResult.Text.Contains("error"))
			{
				result.error = true;
			}

			result.value = new AppRequestResult(fbResult.Text);
			if(result.error)
			{
				result.value.facebookGraphError.internalErrorData = fbResult.Error;
			}

			result.isDone = true;
		};

		//Exception in FB SDK if destinationIds is only empty, a bug in the SDK consider a empty string as destinationIds key, change in case the SDK fix it
		if(appRequestMsg.destinationIds != null && appRequestMsg.destinationIds.Length > 0)
		{
			FB.AppRequest(appRequestMsg.msg, appRequestMsg.actionType, appRequestMsg.objectId, appRequestMsg.destinationIds, appRequestMsg.customData, appRequestMsg.friendSelectorTitle, appRequestCallback);
		}
		else
		{
			// Null filters, excluded ids and max recipients let the friend selector choose the
			// recipients.
			FB.AppRequest(appRequestMsg.msg, appRequestMsg.actionType, appRequestMsg.objectId, (List<object>)null, (string[])null, (int?)null, appRequestMsg.customData, appRequestMsg.friendSelectorTitle, appRequestCallback);
		}
		return result;
	}

	public AsyncResult<AppRequestResult> SendSimpleAppRequest(FacebookAppRequestMsg appRequestMsg)
	{
		AsyncResult<AppRequestResult> result = new AsyncResult<AppRequestResult>();
		
		Facebook.FacebookDelegate appRequestCallback = ( FBResult fbResult ) => {
			
			if( !string.IsNullOrEmpty(fbResult.Error) ) 
			{
				result.error = true;
				Log.Warning("Facebook request returned error status: {0}", fbResult.Error);
			}
			else if(fbResult.Text.Contains("error"))
			{
				result.error = true;
			}
			
			result.value = new AppRequestResult(fbResult.Text);
			if(result.error)
			{
				result.value.facebookGraphError.internalErrorData = fbResult.Error;
			}

			result.isDone = true;
		};
		
		// This uses the overload without action type or object id, and passes destinationIds as
		// given, including null.
		FB.AppRequest(appRequestMsg.msg, appRequestMsg.destinationIds, (List<object>)null, (string[])null, (int?)null, appRequestMsg.customData, appRequestMsg.friendSelectorTitle, appRequestCallback);

		return result;
	}

	//------------------------Request Functions----------------------------

	public void GetAdditionalData(List<string> fields, System.Action<bool, Dictionary<string, string>> callback)
	{
		// The callback gets false and null when the user is not logged in with Facebook or no
		// fields are requested.
		if(!Singleton<UserProfileManager>.instance.userProfile.IsLoggedWithFacebook)
		{
			callback(false, null);
			return;
		}
		if(fields == null || fields.Count == 0)
		{
			callback(false, null);
			return;
		}

		string cvsFields = string.Empty;
		// For ["id","name"] this builds "id,name," before passing it to RemoveLastChar with ','.
		fields.ForEach( f => cvsFields += string.Format("{0},", f));
		cvsFields = ReportingUtils.RemoveLastChar(cvsFields, ',');
		string query = string.Format("me?fields={0}&access_token={1}", cvsFields, Singleton<UserProfileManager>.instance.userProfile.socialData.facebookAccessToken);
		FB.API(query, Facebook.HttpMethod.GET, 
		       ( result ) => {
				if(!string.IsNullOrEmpty(result.Error))
				{
					Log.Warning("Unable to fetch data: {0}", result.Error);
					callback(false, null);
					return;
				}

				JsonData jsonData = JsonMapper.ToObject(result.Text);
				if(!jsonData.IsObject)
				{
					Log.Warning( "Invalid data returned ... {0}", jsonData.ToJson());
					callback(false, null);
					return;
				}

				Dictionary<string, string> toReturn = new Dictionary<string, string>();
				// Each requested field gets an entry; dotted fields are resolved by GetJsonString,
				// and missing keys map to an empty string.
				fields.ForEach( f => toReturn[f] = GetJsonString(f, jsonData) );
				callback(true, toReturn);
			}
		);
	}

	/// <summary>
	/// Walks nested objects one dot segment at a time. Example: "location.name" reads
	/// jsonData["location"] and then recurses with "name". The leaf is returned through ToString.
	/// </summary>
	private string GetJsonString(string key, JsonData jsonData)
	{
		int numDotSeparator = key.IndexOf(".");
		if(numDotSeparator == -1) 
		{
			JsonData childJson = jsonData.Contains(key) ? jsonData[key] : null;
			if(childJson != null)
			{
				return childJson.ToString();
			}
			Log.Warning("key not found: {0}", key);
			return string.Empty;
		}

		string[] splittedKeys = key.Split('.');
		string firstKey = splittedKeys[0];
		string nextKeys = key.Replace(firstKey + ".", string.Empty);

		if(!jsonData.Contains(firstKey))
		{
			Log.Warning("key not found: {0}", key);
			return string.Empty;
		}
		jsonData = jsonData[firstKey];
		return GetJsonString(nextKeys, jsonData);
	}

	/// <summary>
	/// Reports false without a network call when the user is not logged in, and also on an API
	/// error or a reply that is not an array.
	/// </summary>
	public void CheckForPermissions(System.Action<bool> callback)
	{
		if(!Singleton<UserProfileManager>.instance.userProfile.IsLoggedWithFacebook)
		{
			callback(false);
			return;
		}

		FB.API("me/permissions?access_token=" + Singleton<UserProfileManager>.instance.userProfile.socialData.facebookAccessToken, Facebook.HttpMethod.GET, (result) => 
		       {
					if(!string.IsNullOrEmpty(result.Error))
					{
						Log.Warning("Permission denied?: {0}", result.Error);
						callback(false);
						return;
					}

					JsonData parsedData = JsonMapper.ToObject(result.Text);
					// Unwraps the "data" array when present, so both reply shapes below are
					// checked on the same array.
					if(parsedData["data"] != null)
					{
						parsedData = parsedData["data"];
					}

					if(parsedData.IsArray)
					{
						//if the first element has permission key
						//format is: {"data":[{ "permission":"user_friends", "status":"granted"}]}
						bool hasFBFriendPermission = false;
						for(int i = 0; i < parsedData.Count; i++)
						{
							if((string)parsedData[i]["permission"] == userFriendsPermission)
							{
								hasFBFriendPermission = ((string)parsedData[i]["status"] == "granted");
								break;
							}
						}

						//if the first element contains permission key
						//format is: { "user_friends":"1" }
						if(!hasFBFriendPermission && parsedData.Count > 0 && parsedData[0].Contains(userFriendsPermission))
						{
							hasFBFriendPermission = parsedData[0][userFriendsPermission].ToString() == "1";
						}

						callback(hasFBFriendPermission);
					} 
					else 
					{
						callback(false);
					}
				}
		);
	}

	/// <summary>
	/// Returns the stored token at once when friends access is already known; otherwise it asks for
	/// user_friends and returns the new token, or an empty string on error or refusal.
	/// </summary>
	public void GetPermission(System.Action<string> callback)
	{
		UserProfile currentProfile = Singleton<UserProfileManager>.instance.userProfile;

		if(currentProfile.HasFacebookFriendsAccess)
		{
				callback (currentProfile.socialData.facebookAccessToken);
				return;
		}

		FB.Login (userFriendsPermission, (result) => {
			
			if(!string.IsNullOrEmpty(result.Error))
			{
				Log.Warning("============>>>>>> Unable to get permission access!!!");
				callback (string.Empty);
				return;
			}
			
			// The permission check uses the token stored before this login; the new token is saved
			// only once the permission is confirmed.
			CheckForPermissions((hasPermissionEnabled) => {
				if(hasPermissionEnabled)
				{
					JsonData data = JsonMapper.ToObject (result.Text);
					string access_token = (string)data ["access_token"];

					Singleton<UserProfileManager>.instance.userProfile.socialData.facebookAccessToken = access_token;
					Singleton<UserProfileManager>.instance.userProfile.socialData.hasFacebookFriendsAccess = true;
					callback (access_token);
				} 
				else
				{
					callback (string.Empty);
				}
			});
		});
	}

	/// <summary>
	/// Each value is used as both width and height in pixels.
	/// </summary>
	public enum PictureSize
	{
		VERY_SMALL	= 16,
		SMALL		= 32,
		MEDIUM		= 64,
		BIG			= 128,
		EXTRA_BIG	= 256
	}

	/// <summary>
	/// Member names are sent verbatim through ToString as the type parameter.
	/// </summary>
	public enum PictureType
	{
		square,
		small,
		normal,
		large
	}
	
	/// <summary>
	/// The caller supplies the AsyncResult and must run this as a coroutine for isDone to be set.
	/// Example: id "123", MEDIUM, square gives
	/// "/123/picture?g&amp;width=64&amp;height=64&amp;type=square".
	/// </summary>
	public IEnumerator DownloadUserPicture(string facebookId, PictureSize size, PictureType type, AsyncResult<UnityEngine.Texture> result)
	{
		int width		= (int)size;
		int height		= (int)size;
		string url 		= string.Format("/{0}/picture", facebookId);
		string query	= "&width=" + width.ToString();
		query 			+= "&height=" + height.ToString();
		query			+= "&type=" + type.ToString();
		if(query != string.Empty)
		{
			url += "?g" + query;
		}

		bool requestDone = false;
		FB.API(url, Facebook.HttpMethod.GET, (fbresult) => 
		{
			// Failure here is a non-null Error, whereas the other calls test for a non-empty one.
			if(fbresult.Error != null)
			{
				Log.Warning("Error while fetching facebook picture for user with facebookId: {0}\n{1}", facebookId, fbresult.Error);
				result.error = true;
			}
			else
			{
				result.value = fbresult.Texture;
			}

			requestDone = true;
		});

		while(!requestDone)
		{
			yield return null;
		}

		result.isDone = true;
	}

	#region FB INIVITE
	public void OnFBInvite()
	{
		StartCoroutine(OnFBInviteCoroutine());
	}

	/// <summary>
	/// Sends the localized invite with no destination ids, so the user picks friends. The invite is
	/// reported only when the request succeeds.
	/// </summary>
	private IEnumerator OnFBInviteCoroutine()
	{
		FacebookAppRequestMsg appRequest = new FacebookAppRequestMsg();
		appRequest.friendSelectorTitle = Singleton<AppLocalization>.instance.Get("UI_Friend_Invite_Request_Title");
		appRequest.msg = Singleton<AppLocalization>.instance.Get("UI_Friend_Invite_Request_Msg");

		AsyncResult<AppRequestResult> asyncResult = Singleton<FacebookManager>.instance.SendSimpleAppRequest(appRequest);
		yield return StartCoroutine(asyncResult.WaitForCompletition());

		if(asyncResult.error) 
		{
			yield break;
		}

		//Track Facebook Invitation
		Reporting.FriendInvite(ReportingUtils.FriendInviteScene.STAGE, asyncResult.value);
	}
	#endregion
}
