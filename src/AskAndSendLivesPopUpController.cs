/*
 * Lets the player pick Facebook friends who also play and send them an app request that asks for
 * or sends energy and reinforcements. InitializationCoroutine waits for boot, the online state and
 * friends access, then fetches the friends from SessionManager and fills the scrollable list
 * through ConfigureInstance. Row checkbox callbacks update usersToSendState, and idsToSend and the
 * send button state are derived from it; search filtering and select-all work on the same
 * dictionary. Sending tries a custom app request, falls back to a simple one on error, and
 * HandleAppRequestCoroutine then reports the recipients to the server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AskAndSendLivesPopUpController : PopupController 
{
	public enum RequestActionType
	{
		Send=0,
		Ask=1
	}
	
	/// <summary>
	/// Energy is 1, Reinforcements is 4, and All is -1, which has every bit set and so contains any
	/// flag.
	/// </summary>
	[Flags]
	public enum ItemType
	{
		None=0,
		Energy=1<<0,
		Reinforcements=1<<2,
		All=-1
	}
	
	public class Model:PopupDataModel
	{
		public RequestActionType actionType;
		public ItemType itemType;
	}
	

	public ScrollableList table;

	public UIInput inputSearchText;
	
	public UIButton sendRequestButton;
	public UILabel sendRequestLabel;
	
	public UIButton selectAllButton;
	public UILabel selectedCounter;

	public UIButton addMoreFriends;

	
	/// <summary>
	/// Selection state per friend, keyed by fbId and covering the full friends list, so choices
	/// survive search filtering.
	/// </summary>
	private Dictionary<string,bool> usersToSendState;
	private bool allUsersSelected;

	/// <summary>
	/// friends is the full fetched list; tmpFriendList is the view currently shown, either the same
	/// array or the search result.
	/// </summary>
	private FriendData[] friends;
	private FriendData[] tmpFriendList;

	private AskAndSendLivesPopUpController.Model popUpModel;
	private List<string> idsToSend;
	
	/// <summary>
	/// Number of friends shown per list row, taken from the row prefab's item slots in Start; stays
	/// 1 if the prefab has none.
	/// </summary>
	private int itemsPerObject=1;

	public bool testingFromEditor = false;

	public GameObject upArrowSprite, downArrowSprite;
	public Camera authorizeCamera;
	/// <summary>
	/// Base for outgoing requests; SendAskAppRequestCoroutine sets objectId, action type, title,
	/// message and recipients on it before sending.
	/// </summary>
	private FacebookManager.FacebookAppRequestMsg messageTemplate = new FacebookManager.FacebookAppRequestMsg(){ 
		friendSelectorTitle = string.Empty, 
		msg = "This is an app request sent by star wars tower defense game", 
		actionType = Facebook.OGActionType.Send,
		customData = "{\"nextScene\": \"UserInbox\"}",
		objectId=string.Empty
	};
	
	// Use this for initialization
	protected override void Start () {
		// Sending stays disabled until UpdateSelectedUsers finds at least one selected friend.
		this.sendRequestButton.isEnabled = false;

		testingFromEditor = false;

		popUpModel = PopupManager.CurrentPopupDM as AskAndSendLivesPopUpController.Model;
		if (testingFromEditor) {
			popUpModel = new AskAndSendLivesPopUpController.Model();
			popUpModel.actionType = AskAndSendLivesPopUpController.RequestActionType.Ask;
			popUpModel.itemType=AskAndSendLivesPopUpController.ItemType.All;
		}
		// The table camera draws above the popup camera, and the authorize camera above the table.
		table.camera.depth = camera.depth + 1;
		authorizeCamera.depth = table.camera.depth + 1;

		// Counted while this popup exists; OnDestroy decrements it.
		PopupManager.popupIdCounter++;

		// With a row prefab holding two item slots, itemsPerObject becomes 2.
		SelectableUserItemController item = table.listItemPrefab.GetComponent<SelectableUserItemController> ();;
		if (item != null && item.items != null) {
			itemsPerObject = item.items.Count;
		}

		// Select-all stays disabled until the friend list has loaded and UpdateSelectAllButtons
		// has run.
		this.selectAllButton.isEnabled = false;
		StartCoroutine (InitializationCoroutine());
	}

	protected override void Update ()
	{
		base.Update ();
		// The arrows show that more rows lie above or below the visible part of the list.
		if (this.table != null) { 
			this.upArrowSprite.SetActive(!table.IsOnBeginningPosition ());
			this.downArrowSprite.SetActive(!table.IsOnEndPosition());
		}else
		{
			this.upArrowSprite.SetActive(false);
			this.downArrowSprite.SetActive(false);
		}
	}
	
	public void GetUserFriendsPermission()
	{
		// Asks FacebookManager for permission; the callback ignores the returned token.
		Singleton<FacebookManager>.instance.GetPermission(delegate(string newToken)
		                                                  {
		});
	}
	
	IEnumerator InitializationCoroutine()
	{
		// Polls each frame until the initialization state is at least BootReady, relying on the
		// enum's order.
		while(Singleton<InitializationManager>.instance.CurrentState<InitializationManager.State.BootReady)
		{
			yield return null;
		}
		
		if(this.testingFromEditor && Singleton<InitializationManager>.instance.CurrentState!=InitializationManager.State.OnlineReady)
		{
			Singleton<InitializationManager>.instance.GoOnline();
		}
		
		yield return StartCoroutine(Singleton<InitializationManager>.instance.WaitForOnline());
		
		// The title and button label are localized per action type.
		if(this.popUpModel.actionType == RequestActionType.Ask)
		{
			title.text = Singleton<AppLocalization>.instance.Get("UI_AppRequest_Ask_Title");
			this.sendRequestLabel.text = Singleton<AppLocalization>.instance.Get ("UI_AppRequest_AskForItem");
		}else if (popUpModel.actionType == RequestActionType.Send)
		{
			title.text = Singleton<AppLocalization>.instance.Get("UI_AppRequest_Send_Title");
			this.sendRequestLabel.text =  Singleton<AppLocalization>.instance.Get ("UI_AppRequest_SendRequest");
		}
		
		UserProfile userProfile = Singleton<UserProfileManager>.instance.userProfile;
		
		// Polls every frame, with no timeout, until the profile reports Facebook friends access.
		while((!testingFromEditor) && (!userProfile.HasFacebookFriendsAccess))
		{
			yield return null;
		}
		
		
		
		
		Log.Debug ("Seeing friends for user: {0}", Singleton<UserProfileManager>.instance.userProfile.basicUserData._id);
		if (!testingFromEditor && !Singleton<UserProfileManager>.instance.userProfile.IsLoggedWithFacebook) {
			Log.Warning ("This user isn't logged in with facebook. Unable get facebook friends!");
			yield break;
		}

		SocialData socialData = Singleton<UserProfileManager>.instance.userProfile.socialData;
		bool requestReady = false;
		// Missing social data sends an empty access token.
		string accessToken = socialData==null?string.Empty:socialData.facebookAccessToken;
		SocialRequestAction action = this.popUpModel.actionType == RequestActionType.Ask?SocialRequestAction.Ask:SocialRequestAction.Sent;

		// The callback sets requestReady on success and on error alike. On error friends stays
		// unset, and the wait loop below still ends.
		Singleton<SessionManager>.instance.GetFacebookPlayingFriends( accessToken, action, delegate(Error error, SocialGetPlayingFacebookFriendsResponse response) {
			if (response != null) {
				friends = response.payload;
			} else if (error != null) {
				Log.Warning ("Error: {0}", error.message);
			}

			requestReady = true;
		});
		
		
		while (!requestReady) 
		{
			yield return null;
		}
		
		
		if (this.testingFromEditor) {
			friends = Singleton<SessionManager>.instance.GetFakeFacebookPlayingFriends().payload;
		}
		
		// A missing or empty list shows the invite button and disables the table collider, leaving
		// the list empty.
		if (friends == null || friends.Length==0) 
		{
			Log.Debug("This user [{0}] has no friends in it's facebook account",Singleton<UserProfileManager>.instance.userProfile.basicUserData._id); 
			this.addMoreFriends.gameObject.SetActive(true);
			this.table.collider.enabled = false;
			yield break;
		}
		
		this.addMoreFriends.gameObject.SetActive(false);
		// Every friend starts unselected; Dictionary.Add throws if two friends share an fbId.
		usersToSendState = new Dictionary<string, bool> ();
		for (int count = 0; count < friends.Length; count++) {  
			usersToSendState.Add (friends [count].fbId, false);
		}
		tmpFriendList = friends;

		this.UpdateSelectAllButtons();

		table.SetConfigureInstanceDelegate (ConfigureInstance);
		// The row count is Length/itemsPerObject + Length%itemsPerObject: 5 friends at 2 per row
		// give 2 + 1 = 3 rows.
		table.ReloadData(tmpFriendList.Length/this.itemsPerObject + tmpFriendList.Length%this.itemsPerObject);
		table.GotoTop ();
	}

	void UpdateSelectAllButtons ()
	{
		bool hasUsersToSelect = this.CanSelectFriends ();
		this.selectAllButton.isEnabled = hasUsersToSelect;
	}

	/// <summary>
	/// True when any friend is selectable: never sent to (lastTimeTs 0) or past the resend delay.
	/// With lastTimeTs 1000, a delay of 3600 and server time 5000, 4600 &lt; 5000, so the friend
	/// counts. An empty shown list yields false.
	/// </summary>
	bool CanSelectFriends()
	{
		if (this.tmpFriendList == null || this.tmpFriendList.Length == 0)
			return false;
		long serverTs = TimeUtility.ServerTs;
		foreach (FriendData friendData in this.friends) {
			
			if(friendData.lastTimeTs == 0 || (friendData.lastTimeTs + ClientDataModel.current.generalConfigDM.facebookResendDelayTime) < serverTs)
			{
				return true;
			}
		}
		return false;
	}

	public void OnInputSearchTextChanged()
	{

		if(!Singleton<UserProfileManager>.instance.userProfile.IsLoggedWithFacebook)
			return;

		// Searches made before the friend list has loaded are ignored.
		if (this == null || this.friends == null || this.table==null) {
			Log.Debug ("There is no friends data. unable to search for friends ...");
			return;
		}
		
		string textFilter = this.inputSearchText == null ? string.Empty : this.inputSearchText.value;
		
		// Matching is case-insensitive: the filter and each name are lower-cased, and a friend
		// matches when the filter is a substring of the name. Friends with a null name never
		// match.
		textFilter = textFilter.ToLower ();
		Log.Debug ("NewText: {0}", textFilter);

		// An empty or whitespace-only filter restores the full list.
		if (string.IsNullOrEmpty(textFilter.Trim())) {
			this.tmpFriendList = this.friends;
		} else {
			this.tmpFriendList =friends.Where (w=>w.name != null && w.name.ToLower ().Contains (textFilter)).ToArray();
		}
		
		table.ReloadData(this.tmpFriendList.Length/this.itemsPerObject + this.tmpFriendList.Length%this.itemsPerObject);
		table.GotoTop ();

		// Select-all availability is recomputed after each filter change.
		this.UpdateSelectAllButtons();
		
	}

	void ConfigureInstance(Transform t,int pos)
	{
		SelectableUserItemController controller= t.GetComponent<SelectableUserItemController>();
		
		// Row pos covers friends from pos*itemsPerObject on: with 2 per row, row 3 shows friends 6
		// and 7. Slots past the end of the shown list are hidden.
		for(int i=0;i< this.itemsPerObject;i++)
		{
			int instancePos = pos*this.itemsPerObject + i;
			if (instancePos < tmpFriendList.Length) {
				controller.SetActive(i,true);
				// pos+1 is passed as the row index, which the item uses as its toggle group id;
				// the checkbox state comes from usersToSendState.
				controller.Configure(pos+1,i,this.tmpFriendList[instancePos],this.popUpModel.itemType,usersToSendState[this.tmpFriendList[instancePos].fbId]);
			} else {
				controller.SetActive(i,false);
			}
		}
		
		// Callbacks are reassigned on each configure, so a reused row always reports to this
		// popup.
		controller.onCheckCallBack = this.ChangeSelectedUser;
		controller.onEndTimerCallback = this.UpdateSelectAllButtons;
	}
	
	private void ChangeSelectedUser(string fbId, bool isEnergySelected)
	{
		// Records the checkbox state for this friend, then rebuilds idsToSend.
		this.usersToSendState [fbId] = isEnergySelected;
		
		this.UpdateSelectedUsers();
	}
	
	private void UpdateSelectedUsers()
	{
		// idsToSend is rebuilt from scratch from every entry marked true, including friends hidden
		// by the current filter.
		idsToSend = new List<string> ();
		
		usersToSendState.Where (w => w.Value == true).ToList().ForEach (item => {
			idsToSend.Add (item.Key);
		});
		
		
		this.sendRequestButton.isEnabled = idsToSend.Count > 0;
	}
	
	public void SelectAllUsers()
	{

		if (tmpFriendList.Length == 0){
			return;
			}
		// Alternates between selecting and clearing: the first call selects and the next clears.
		// Only friends in the shown list whose resend delay has passed change, and the flag flips
		// even when none do.
		bool newSelectionState = !this.allUsersSelected;
		
		long serverTs = TimeUtility.ServerTs;
		for (int i=0; i< tmpFriendList.Length; i++) {
			
			if(tmpFriendList[i].lastTimeTs == 0 || (tmpFriendList[i].lastTimeTs + ClientDataModel.current.generalConfigDM.facebookResendDelayTime) < serverTs)
				this.usersToSendState [tmpFriendList [i].fbId] = newSelectionState;
		}
		
		this.UpdateSelectedUsers();
		// The reload redraws the checkboxes with the new states.
		table.ReloadData(tmpFriendList.Length/this.itemsPerObject + tmpFriendList.Length%this.itemsPerObject); 
		this.allUsersSelected = !this.allUsersSelected;
	}
	
	public void OnSendAppRequest()
	{
		StartCoroutine (OnSendAskAppRequestCoroutine ());
	}
	
	private IEnumerator OnSendAskAppRequestCoroutine()
	{

		yield return StartCoroutine (SendAskAppRequestCoroutine ());

	}
	
	IEnumerator SendAskAppRequestCoroutine()
	{
		
		// Nothing is sent when no friend is selected.
		if (this.idsToSend == null || this.idsToSend.Count == 0) {
			yield break;
		}
		
		FacebookManager.FacebookAppRequestMsg sendAskMessage = messageTemplate;
		
		// Both actions use the configured energy-and-reinforcements object id, which
		// HandleAppRequestCoroutine compares against later.
		sendAskMessage.objectId = ClientDataModel.current.generalConfigDM.energyAndReinforcementsFbObjectId.ToString();
		
		if (this.popUpModel.actionType == AskAndSendLivesPopUpController.RequestActionType.Send) {
			sendAskMessage.actionType = Facebook.OGActionType.Send;
			sendAskMessage.friendSelectorTitle = Singleton<AppLocalization>.instance.Get ("UI_AppRequest_Send_Title");
			sendAskMessage.msg = Singleton<AppLocalization>.instance.Get ("UI_AppRequest_Send_Msg");
		} else if (popUpModel.actionType == AskAndSendLivesPopUpController.RequestActionType.Ask) {
			// Ask maps to the AskFor action.
			sendAskMessage.actionType = Facebook.OGActionType.AskFor;
			sendAskMessage.friendSelectorTitle = Singleton<AppLocalization>.instance.Get ("UI_AppRequest_Ask_Title");
			sendAskMessage.msg = Singleton<AppLocalization>.instance.Get ("UI_AppRequest_Ask_Msg");
		}
		
		sendAskMessage.destinationIds = this.idsToSend.ToArray ();
		yield return StartCoroutine (SendAppRequestWithObjectIdCoroutine (sendAskMessage));
		
	}
	
	IEnumerator SendAppRequestWithObjectIdCoroutine(FacebookManager.FacebookAppRequestMsg msg)
	{
		// When not logged in with Facebook, the social account is synced first, and a failed sync
		// ends the send.
		if (!Singleton<UserProfileManager>.instance.userProfile.IsLoggedWithFacebook) {
			AsyncResult<string> syncResult = Singleton<FacebookManager>.instance.SyncSocialAccount(true);
			
			yield return StartCoroutine(syncResult.WaitForCompletition());
			
			if(syncResult.error)
			{
				Log.Warning("User doesn't have facebook account, unable to continue");
				yield break;
			}
			
		}
		AsyncResult<FacebookManager.AppRequestResult> asyncTask = Singleton<FacebookManager>.instance.SendCustomAppRequest (msg);
		
		yield return StartCoroutine(asyncTask.WaitForCompletition());
		
		if(asyncTask.error)
		{
			if(asyncTask.value!=null && asyncTask.value.facebookGraphError.code == 4201)
			{ 
				//User has cancelled request don't show anything
				Log.Debug("User canceled facebook app request!. Not doing nothing!");
				yield break;
			}
			// Any other error is logged, and the simple app request is then tried with the same
			// message.
			if(asyncTask.value!=null)
				Log.Warning("Error while sending custom appRequest\nErrorStatus: {0} -> Details: Text -> {1}",asyncTask.value.facebookGraphError.code,asyncTask.value.facebookGraphError.message);
			Log.Debug ("Trying using simple app request ...");
			yield return StartCoroutine(this.SimpleAppRequestSendCoroutine(msg));
		}else if(asyncTask.value!=null && asyncTask.value.usersIds != null && asyncTask.value.usersIds.Length>0)
		{
			
			// On success, recipients are handled only when Facebook returned at least one user id;
			// otherwise nothing follows.
			yield return StartCoroutine(this.HandleAppRequestCoroutine(msg,asyncTask.value));
			Log.Debug("Custom app request sent!");
		}
	}
	
	/// <summary>
	/// Same login check and cancel handling as the custom request. A success is reported as a
	/// friend invite before the recipients are handled.
	/// </summary>
	IEnumerator SimpleAppRequestSendCoroutine(FacebookManager.FacebookAppRequestMsg msg)
	{
		if (!Singleton<UserProfileManager>.instance.userProfile.IsLoggedWithFacebook) {
			AsyncResult<string> syncResult = Singleton<FacebookManager>.instance.SyncSocialAccount(true);
			
			yield return StartCoroutine(syncResult.WaitForCompletition());
			
			if(syncResult.error)
			{
				Log.Warning("User doesn't have facebook account, unable to continue");
				yield break;
			}
			
		}
		AsyncResult<FacebookManager.AppRequestResult> asyncTask = Singleton<FacebookManager>.instance.SendSimpleAppRequest (msg);
		
		yield return StartCoroutine(asyncTask.WaitForCompletition());
		
		if(asyncTask.error)
		{
			if(asyncTask.value!=null && asyncTask.value.facebookGraphError.code == 4201)
			{ 
				//User has cancelled request don't show anything
				Log.Debug("User canceled facebook app request!. Not doing nothing!");
				yield break;
			}

			if(asyncTask.value!=null)
				Log.Warning("ErrorStatus: {0} -> Details: Text -> {1}\nInternalErrorData: {2}",asyncTask.value.facebookGraphError.code,asyncTask.value.facebookGraphError.message,asyncTask.value.facebookGraphError.internalErrorData);
		}else
		{
			Reporting.FriendInvite(ReportingUtils.FriendInviteScene.REQUEST_ENERGY, asyncTask.value);
			yield return StartCoroutine(this.HandleAppRequestCoroutine(msg,asyncTask.value));
		}
		
	}
	
	IEnumerator HandleAppRequestCoroutine(FacebookManager.FacebookAppRequestMsg msg,FacebookManager.AppRequestResult requestResult)
	{
		// The inherited OnRightButton runs first, even when the result carries no users.
		OnRightButton();

		bool requestDone = false;
		if (requestResult.usersIds == null ||  requestResult.usersIds.Length == 0) {
			Log.Warning ("Request is null or doesn't have users to process. Unable to handle");
			yield break;
		}
		
		// The server is notified only when the message's object id matches the configured one. Its
		// callback sets requestDone on error too, so the wait below ends.
		if(msg.actionType == Facebook.OGActionType.AskFor)
		{
			if(msg.objectId == ClientDataModel.current.generalConfigDM.energyAndReinforcementsFbObjectId.ToString())
			{

				Singleton<SessionManager>.instance.AksForEnergyAndReinforcements(requestResult.usersIds,requestResult.requestId,delegate(Error error, DefaultResponse response) {
					if(error == null)
					{
						Reporting.ReinforcementSend(requestResult.usersIds);
						Reporting.EnergySend(requestResult.usersIds);
					}
					requestDone = true;
				});
			}
		}else if(msg.actionType == Facebook.OGActionType.Send)
		{
			if(msg.objectId == ClientDataModel.current.generalConfigDM.energyAndReinforcementsFbObjectId.ToString())
			{

				Singleton<SessionManager>.instance.SendEnergyAndReinforcements(requestResult.usersIds,requestResult.requestId,delegate(Error error, DefaultResponse response) {
					if(error == null)
					{
						Reporting.EnergyRequest(requestResult.usersIds);
						Reporting.ReinforcementRequest(requestResult.usersIds);
					}
					requestDone = true;
				});
			}
		}else
		{
			// Any other action type is logged and counted as done.
			Log.Warning ("action type not handled: -> {0}",msg.actionType.ToString());
			requestDone = true;
		}

		// Waits one frame at a time for the server callback.
		while (!requestDone) {
			yield return null;
		}

		Log.Debug ("Request Done!");
	}

	void OnDestroy ()
	{
		// Pairs with the increment in Start.
		PopupManager.popupIdCounter--;
	}

	public void OnClickInvite()
	{
		Singleton<FacebookManager>.instance.OnFBInvite();
	}
}
