/*
 * One row of the friend list, holding several user slots, each with a name label, picture, send
 * checkbox and resend timer. The popup calls SetActive and Configure per slot, and Configure runs
 * SetData as a coroutine. SetData fills the slot, turns the last send time into a cooldown end,
 * sets the timer through SetTimers and loads the avatar. Checkbox changes go back through
 * onCheckCallBack, and timers that run out re-enable their checkbox in CheckEndTimers and fire
 * onEndTimerCallback. Timer handlers are removed when the row is disabled or destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class SelectableUserItemController : MonoBehaviour {
	
	
	[Serializable]
	public struct CheckBoxOption
	{
		public AskAndSendLivesPopUpController.ItemType name;
		public GameObject optionContainer;
		public UIToggle optionTogle;
		public GameObject optionEnabledState;
		public GameObject optionDisabledState;
		
		private bool _isActive;
		
		public bool isSelected { get {return optionTogle.value;} set{optionTogle.value = value;}}
		
		/// <summary>
		/// Setting isActive shows the enabled-state object and hides the disabled-state one, or the
		/// reverse.
		/// </summary>
		public bool isActive{get{return _isActive;} set {
				_isActive = value;
				optionEnabledState.SetActive(_isActive);
				optionDisabledState.SetActive(!_isActive);
			}  }
		
		private bool defaultPositionSet;
		private Vector3 defaultPosition;
		
		/// <summary>
		/// The first call caches the container's local position; each call then moves it to x 0,
		/// keeping y and z. RestorePosition does nothing until that cache exists.
		/// </summary>
		public void MoveToCenter()
		{
			if(!defaultPositionSet)
			{
				defaultPosition = optionContainer.transform.localPosition;
				defaultPositionSet = true;
			}
			optionContainer.transform.localPosition = new Vector3(0,defaultPosition.y,defaultPosition.z);
		}
		
		public void RestorePosition()
		{
			if(defaultPositionSet)
			{
				optionContainer.transform.localPosition = defaultPosition;
			}
		}
	}
	
	[Serializable]
	public class ItemData
	{
		public GameObject root;
		public string userId;
		public string fbId;
		public long lastTimeTs;
		public UILabel userNameLabel;
		
		public GameObject timerRoot;
		public TimerController timerLabel;
		
		public UITexture userPicture;
		
		public CheckBoxOption sendOption;
		
		/// <summary>
		/// Every slot in one row gets the same group id, the row index passed by the popup.
		/// </summary>
		public void SetOptionGroupId(int id)
		{
			this.sendOption.optionTogle.group = id;
		}
		
	}
	
	/// <summary>
	/// One entry per user slot in the row; its count sets how many friends the popup puts in a row.
	/// </summary>
	[SerializeField]
	public List<SelectableUserItemController.ItemData> items;
	
	/// <summary>
	/// onCheckCallBack receives the slot's fbId and checkbox state; onEndTimerCallback fires when
	/// at least one timer has run out.
	/// </summary>
	public Action<string,bool> onCheckCallBack;
	public Action onEndTimerCallback;
	
	Texture defaultPicture;

	// Use this for initialization
	void Start () {
		// The first slot's starting picture serves as the placeholder for every slot.
		if (this.items != null && items.Count >0)
			this.defaultPicture = items [0].userPicture.mainTexture;
	}
	
	
	public void Configure(int index, int instanceId,FriendData data,AskAndSendLivesPopUpController.ItemType itemType,bool isEnergySelected)
	{
		StartCoroutine (SetData(index ,instanceId, data.userId,data.name,data.fbId,data.pictureUrl,data.lastTimeTs,itemType,isEnergySelected));
	}

	public void SetActive(int instanceId,bool active)
	{
		items [instanceId].root.SetActive (active);
	}
	
	IEnumerator SetData(int index, int instanceId, string userId,string userName,string fbId,string pictureUrl,long lastTimeTs, AskAndSendLivesPopUpController.ItemType itemType, bool isSelected)
	{
		if (this.items != null && items.Count> instanceId) 
		{
			items[instanceId].fbId = fbId;
			items[instanceId].userId=userId;
			items[instanceId].SetOptionGroupId(index);

			// Stores when the cooldown ends, not when the request was sent: a send at 1000 with a
			// delay of 3600 gives 4600. A zero or not-yet-past send time stores 0, meaning no
			// cooldown.
			if(lastTimeTs>0 && lastTimeTs < TimeUtility.ServerTs)
				items[instanceId].lastTimeTs = lastTimeTs + ClientDataModel.current.generalConfigDM.facebookResendDelayTime;
			else
				items[instanceId].lastTimeTs = 0;
			items[instanceId].sendOption.isSelected=isSelected;

			// The label falls back to noname plus userId, then to fb_ plus fbId.
			if(!string.IsNullOrEmpty(userName))
			{
				items[instanceId].userNameLabel.text = userName;
			}else if(!string.IsNullOrEmpty (userId))
			{
				items[instanceId].userNameLabel.text = string.Format("noname{0}",userId);
			}else if(!string.IsNullOrEmpty (fbId))
			{
				items[instanceId].userNameLabel.text = string.Format("fb_{0}",fbId);
			}

			this.SetTimers(instanceId);
			
			// Waits until the slot is active in the hierarchy before touching its picture.
			while(!items[instanceId].root.activeInHierarchy)
			{
				yield return null;
			}

			// Resets to the placeholder first, so a reused slot does not keep the previous
			// friend's picture while downloading; a failed lookup also falls back to it.
			this.items [instanceId].userPicture.mainTexture = defaultPicture;

			if (!string.IsNullOrEmpty (pictureUrl) ) {
				yield return StartCoroutine (LeaderBoards.UserAvatarsManager.DownloadUserAvatar (userId, fbId, pictureUrl));
				Texture newPicture = LeaderBoards.UserAvatarsManager.GetUserPicture (userId, fbId);
				if (newPicture != null) {
					
					this.items [instanceId].userPicture.mainTexture = newPicture;
				} else {
					this.items [instanceId].userPicture.mainTexture = defaultPicture;
				}
			}
		}
	}
	
	void SetTimers(int instanceId)
	{
		// A cooldown end of 4600 at server time 2000 shows the timer and disables the checkbox
		// until 4600. An end at or before now, or 0, enables the checkbox and hides the timer.
		if (this.items [instanceId].lastTimeTs > 0) {
			
			long serverTs= TimeUtility.ServerTs;
			if(this.items [instanceId].lastTimeTs <= serverTs)
			{
				this.items [instanceId].sendOption.isActive = true;
				this.items[instanceId].timerRoot.SetActive(false);
			}else
			{
				this.items[instanceId].timerRoot.SetActive(true);
				this.items [instanceId].sendOption.isActive = false;

				// The reached-zero handler is added only while the timer reports an end time of 0,
				// so reconfiguring a running timer does not add it again.
				if(this.items [instanceId].timerLabel.GetEndTime ()==0)
				{
					items[instanceId].timerLabel.onReachedZero += CheckEndTimers;
				}
				
				this.items[instanceId].timerLabel.SetEndTime(this.items [instanceId].lastTimeTs);
			}
		}else
		{
			this.items[instanceId].timerRoot.SetActive(false);
			this.items [instanceId].sendOption.isActive = true;
		}
		
	}
	
	/// <summary>
	/// For each slot whose cooldown has ended while its timer is still shown, this hides the timer,
	/// enables the checkbox and removes this handler from that timer. The owner is notified once if
	/// anything changed.
	/// </summary>
	void CheckEndTimers()
	{
		long serverTs = TimeUtility.ServerTs;
		bool changed = false;
		for (int i=0; i<this.items.Count; i++) {
			if (this.items[i].lastTimeTs != 0 && this.items[i].lastTimeTs <= serverTs && this.items[i].timerRoot.activeSelf) //excedeed time
			{
					this.items[i].timerRoot.SetActive(false);
					this.items[i].sendOption.isActive=true;
					this.items[i].timerLabel.onReachedZero -= this.CheckEndTimers;
					changed = true;
			}
		}
		if (changed && this.onEndTimerCallback != null) {
			this.onEndTimerCallback();
		}
	}
	
	public void OnUserProfileButton()
	{
		ItemData data = null;
		
		for (int i=0; i<this.items.Count; i++) {
			// The slot is the one whose root is the clicked button's parent; with no match, a
			// warning is logged.
			if(this.items[i].root == UIButton.current.gameObject.transform.parent.gameObject)
			{
				data = this.items[i];
			}
		}
		
		if(data == null)
		{
			Log.Warning("Unable to find known parent for button: {0}",UIButton.current.gameObject.PathName());
			return;
		}
		
		if(string.IsNullOrEmpty (data.userId))
		{
			Log.Warning("Unable to show user profile, userId not found or empty");
			return;
		}
		// Fetches the user from the server and opens the profile popup with the already cached
		// avatar.
		Singleton<SessionManager>.instance.GetUser(data.userId,delegate(UserGetUserResponse response) {
			Texture texture = LeaderBoards.UserAvatarsManager.GetUserPicture(data.userId,null);
			PopupManager.ShowPopup(PopupDataModel.UserProfilePopUp (data.userId,response.payload,texture,SceneRegistry.UserProfilePopUpScene));
		});
	}
	
	public void OnChange()
	{
		
		// The slot is the one owning the toggle that raised the change.
		ItemData data = items.Find(w=>
		                           w.sendOption.optionTogle==UIToggle.current
		                           );

		StartCoroutine (this.OnChangeCoroutine (data));
	}

	IEnumerator OnChangeCoroutine(ItemData selectedData)
	{
		// The callback runs one frame later and reads the checkbox value at that time.
		yield return null;
		if (this.onCheckCallBack != null) {
			this.onCheckCallBack(selectedData.fbId,selectedData.sendOption.isSelected);
		}
	}

	/// <summary>
	/// Removes CheckEndTimers from timers still counting down, pairing with the subscription in
	/// SetTimers; called on disable and on destroy.
	/// </summary>
	void DisableTimers()
	{
		long serverTs = TimeUtility.ServerTs;
		for (int i=0; i<this.items.Count; i++) {
			if(this.items[i].lastTimeTs != 0 && this.items[i].lastTimeTs >= serverTs && this.items[i].timerRoot.activeSelf)
			{
				items[i].timerLabel.onReachedZero -= CheckEndTimers;
			}
		}
	}

	void OnDestroy()
	{
		DisableTimers();
		
	}

	void OnDisable()
	{
		DisableTimers();
	}
}
