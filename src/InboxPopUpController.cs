using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ExtensionsUtils;

/// <summary>
/// Inbox popup: loads the inbox, lets the player pick messages, credits them locally, then tells
/// the server and refreshes the paid-currency balance when needed.
/// </summary>
public class InboxPopUpController : PopupController {

	public ScrollableList table;
	public UIButton acceptButton;
	public UIButton acceptAllButton;
	public GameObject noMessagesLabel;
    public GameObject upArrowSprite;
    public GameObject downArrowSprite;

	private List<InboxRecord> messages;
	private List<InboxRecord> selectedMessages;
	private int loadingPopUpId;
	private int inboxNumber = 0;

	protected override void Start () {
		// The list camera is drawn one step above the popup camera so rows render over the popup
		// background.
		table.camera.depth = this.camera.depth + 1;
		PopupManager.popupIdCounter++; //nasty: has to be done in Start to insert between button camera and the rest of the popupcontroller camera.
		selectedMessages = new List<InboxRecord>();
		acceptButton.isEnabled = false;
		acceptAllButton.isEnabled = false;
		inboxPopUpDM = PopupManager.CurrentPopupDM as InboxPopUpDM;
        UpdateUI ();
        noMessagesLabel.SetActive(false);
		Singleton<InitializationManager>.instance.ExecuteOnState( InitializationManager.State.OnlineReady, Initialize);
		// Without a popup data model the popup was not opened through the manager, so going online
		// is started here once booting finishes.
		if (PopupManager.CurrentPopupDM == null) {
			Singleton<InitializationManager>.instance.ExecuteOnState (InitializationManager.State.BootReady, () => {
				Singleton<InitializationManager>.instance.GoOnline ();
			});
		}

	}

    protected override void Update()
    {
        base.Update();
        if (this.table != null)
        {
            upArrowSprite.SetActive(!table.IsOnBeginningPosition());
            downArrowSprite.SetActive(!table.IsOnEndPosition());
        }
        else
        {
            upArrowSprite.SetActive(false);
            downArrowSprite.SetActive(false);
        }
    }

	/* Not putting the logic on the popupManager since when no inbox sent, the popup is not destroyed */
	/* Not putting the logic on the popup activate because when a server retry is generated the logic is not reached again */
	private void Initialize(){
		StartCoroutine(InitializeCoroutine());
	}
	IEnumerator InitializeCoroutine(){
		bool ready = false;
		Inbox inbox = null;
		// The small loading overlay stays up until the forced inbox update calls back.
		loadingPopUpId = LoadingPopupManager.ShowLoadingPopup (0f, LoadingParams.Small);
		Singleton<InboxManager>.instance.ForceUpdate ((Inbox _inbox) => {
            inbox = _inbox;
			ready = true;
		});
		while (!ready) {
			yield return null;
		}
        LoadingPopupManager.ClearLoadingPopup (loadingPopUpId);
        UpdateInbox(inbox);
    }

	private void UpdateInbox(Inbox inbox){
		if (inbox == null) {
			return;
		}
		if (inbox.messages != null && inbox.messages.Length > 0) {
			// Rows are built from the manager's inbox copied into a new list, so removing accepted
			// messages here does not change the manager's array.
			messages = Singleton<InboxManager>.instance.inbox.messages.ToArray().ToList ();
			inboxNumber = messages.Count;
			ConfigureTable ();
		} else {
			table.ReloadData (0);
		}
		UpdateUI ();
	}

	private void UpdateUI(bool afterAcceptButton = false){
		acceptButton.isEnabled = selectedMessages.Count > 0;
		acceptAllButton.isEnabled = messages != null && messages.Count > 0;
		noMessagesLabel.SetActive (!acceptAllButton.isEnabled);
		//enough to check once
		if (afterAcceptButton) {
			// After an accept, an empty inbox closes the popup.
			if (messages == null || messages.Count == 0) {
				OnLeftButton ();
			}
		}
	}

	private void ConfigureTable () {		
		table.SetConfigureInstanceDelegate (ConfigureInstance);
		table.ReloadData (messages.Count);
		table.GotoTop ();
	}

	private void ConfigureInstance (Transform t, int pos) {
		InboxListItemController ilic = t.GetComponent<InboxListItemController> ();
        ilic.Configure(messages[pos], selectedMessages.Contains(messages[pos]), SelectInboxRecord);
	}

	private void SelectInboxRecord( InboxRecord record ){
		if (selectedMessages.Contains (record)) {
			selectedMessages.Remove (record);
		} else {
			selectedMessages.Add(record);
		}
		UpdateUI();
	}

	public void OnAcceptSingle () {
		StartCoroutine(AcceptMessages (selectedMessages));

	}

	public void OnAcceptAll () {
		StartCoroutine (AcceptMessages (messages));
	}

	IEnumerator AcceptMessages(List<InboxRecord> msgAccepted){
		// When every message is accepted, the cached inbox messages are cleared before the server
		// answers.
		if (messages.Count == msgAccepted.Count) {
			Singleton<InboxManager>.instance.inbox.messages = null;
		}
		// The count reported to the caller is worked out before removal; for example 7 messages
		// with 2 accepted reports 5.
		inboxNumber = messages.Count - msgAccepted.Count;
		if (inboxPopUpDM != null && inboxPopUpDM.updateCallback != null)
			inboxPopUpDM.updateCallback (inboxNumber);
		// The accepted list is copied first, because msgAccepted may be selectedMessages, which is
		// cleared a few lines below.
		List<InboxRecord> acceptedMessages = new List<InboxRecord> (msgAccepted);
		acceptedMessages.ForEach (item => {
			messages.Remove (item);	
		});

		table.ReloadData (messages.Count);
		selectedMessages.Clear ();
		UpdateUI (true);

        bool shouldUpdateHardCurrency = false;

		foreach (InboxRecord record in acceptedMessages) 
		{
            if (record.rewardItem != null && record.rewardItem.rewardType == RewardType.ASC_POUCH)
                shouldUpdateHardCurrency = true;
			// Rewards are credited locally before the server call and whatever it returns, since
			// the response is not checked.
			HandleMessageAccept (record);
		}


		Reporting.ClaimsRewards (acceptedMessages);

		bool ready = false;
		Singleton<SessionManager>.instance.AcceptRequest( acceptedMessages.Select(s => s.id).ToArray(), (DefaultResponse resp) => {
			ready = true;
		});

		while (!ready) {
			yield return null;
		}

		// A null callback only refreshes the manager's inbox; this popup's list is not rebuilt
		// from the result.
		Singleton<InboxManager>.instance.ForceUpdate(null);

		// We nefer know if accepting the message has changed the hard currency balance, check if one of the messages was a pouch to update balance
		if( !shouldUpdateHardCurrency ) yield break;

		// The balance is read from Mobage only when a pouch was accepted; on failure the local
		// amount added for the pouch stays.
		loadingPopUpId = LoadingPopupManager.ShowLoadingPopup(0f, LoadingParams.Small);
		ready = false;
		Mobage.SocialService.getCurrentBalance((status, error, currencyName, currencyIconUrl, balance)=>{
			if(status == Mobage.SimpleAPIStatus.Success && error == null){
				Singleton<UserProfileManager>.instance.userProfile.hardCurrentyAmount = balance;
			}
			ready = true;
		});
		while(!ready){
			yield return null;
		}
		LoadingPopupManager.ClearLoadingPopup(loadingPopUpId);
	}
	

	/// <summary>
	/// Handles the message accept locally, adding the rewards to the user and removing the
	/// message from the user inbox, independently of the server.
	/// This method should be called even if the server accept fails.
	/// WARNING: We are updating all the data locally here and we store it once je make the popup disappear,
	/// we are going to rely on what the servers says in the future.
	/// </summary>
	private void HandleMessageAccept (InboxRecord message) {
		if (message.rewardItem == null) {
			return;	
		}

		RewardItem reward = message.rewardItem;

		if (message.inboxType == InboxType.REWARD) {
			switch (reward.rewardType) {
				case RewardType.CURRENCY:
					SWTDEventDM swtdEvent = Singleton<SWTDEventManager>.instance.currentEvent;
					// Only REWARD messages credit anything; requests are accepted with no local
					// change.
					if (reward.rewardId == KnownCurrency.playingEnergy.ToString ()) {
						Singleton<UserProfileManager>.instance.userProfile.AddMissionEnergy(reward.rewardAmount);
					} else if (reward.rewardId == KnownCurrency.softCurrency.ToString ()) {
						Singleton<UserProfileManager>.instance.userProfile.AddSoftCurrency(reward.rewardAmount);
					} else if (swtdEvent != null && reward.rewardId == swtdEvent.free_CurrencyId) {
						Singleton<UserProfileManager>.instance.userProfile.AddEventEnergy(reward.rewardAmount);
					} else if( reward.rewardId == KnownCurrency.EPBoost.ToString() ){
						//do nothing
					} else {
						Log.Warning ("Unknown currency type {0}, unable to accept message", reward.rewardId);
					}	
					break;

                case RewardType.ASC_POUCH:
                     AscPackDM asc_pack_dm = ClientDataModel.current.ascPacksDM.TryGetValue(reward.rewardId);

                     if( asc_pack_dm != null )
                     {
                            
                            int amountOfHardCurrency = (asc_pack_dm.amount * reward.rewardAmount);
                            Singleton<UserProfileManager>.instance.userProfile.hardCurrentyAmount += amountOfHardCurrency;
                     }
                    else
                    {
                        Log.Error("ASC_POUCH not found in datamodel \"{0}\", amount: {1}", reward.rewardId, reward.rewardAmount);
                    }                   

                    break;
			}
		}

	}

	public class InboxPopUpDM : PopupDataModel{
		public System.Action<int> updateCallback;
		public System.Action closeCallback;
	}
	private InboxPopUpDM inboxPopUpDM;

	/// <summary>
	/// Undoes the counter increment from Start and clears any loading overlay that is still
	/// showing, for example when the popup closes during an accept.
	/// </summary>
	void OnDestroy() {
		PopupManager.popupIdCounter--; //silly itemPopupController on camera correcting hack
		if (inboxPopUpDM != null && inboxPopUpDM.closeCallback != null)
			inboxPopUpDM.closeCallback ();
		LoadingPopupManager.ClearLoadingPopup (loadingPopUpId);
	}

}
