/*
 * Shows one inbox message as a list row with a reward icon, a sender line, a message line and a
 * source line, and lets the row be toggled as selected. A list owner calls Configure for each row
 * it displays, passing the record, whether it is already selected and a callback. Configure
 * creates the icon once per row object and reuses it on later calls, so the same row can be
 * refilled with different records. A click flips the row's highlight and hands the current record
 * back through the stored callback, which the inbox popup uses to add or remove it from its
 * selection.
 */
using UnityEngine;
using ExtensionsUtils;


public class InboxListItemController : MonoBehaviour {

	public UILabel fromLabel;
	public UILabel messageLabel;
	public GameObject selectedSprite;
    public GameObject normalBackground;
    public GameObject highlightBackground;
	public UILabel messageSourceLabel;

    public RewardIconHandler rewardIconHandlerPrefab;
    public Transform rewardIconContainer;   //it can not be previously placed, since we will have more than one item to display
    /// <summary>
    /// Set by Configure and passed back on click, so it always matches the record the row last
    /// displayed.
    /// </summary>
    [HideInInspector] public InboxRecord currentInboxRecord;

    private RewardIconHandler rewardIconHandler;
    private System.Action<InboxRecord> onClickCallBack;
    /// <summary>
    /// Guards the one-time icon creation; later Configure calls on the same row only change the
    /// icon's image.
    /// </summary>
    private bool rewardIconInstantiated;

	private bool _selected;
	/// <summary>
	/// Switches the three visuals together: selected shows the check sprite and highlight, and
	/// hides the normal background.
	/// </summary>
	private bool selected {
		get { return _selected; }
		set { _selected = value; 
			selectedSprite.SetActive (value);
			highlightBackground.SetActive(value);
			normalBackground.SetActive(!value);
		}
	}

    public void Configure (InboxRecord inboxRecord, bool a_selected, System.Action<InboxRecord> cb) {

        if (!rewardIconInstantiated) {
            rewardIconInstantiated = true;
            rewardIconHandler = Instantiate(rewardIconHandlerPrefab) as RewardIconHandler;
            rewardIconContainer.MakeChild(rewardIconHandler.gameObject.transform);
            //The icon is instantiated after the button one, and its neither inheriting the list nor the loading popup layer because of it.
            rewardIconHandler.gameObject.SetLayerOnAllRecursive(this.gameObject.layer);
        }

        // Applied on every Configure so a reused row shows the caller's selection state and not
        // the previous record's.
        selected = a_selected;

        currentInboxRecord = inboxRecord;
        // Replaced on every call; OnClick invokes whichever callback came with the latest record.
        onClickCallBack = cb;

        RewardItem reward = inboxRecord.rewardItem;

        // Without a reward item the row stops here, after the selection state and callback are
        // set, leaving the labels with whatever text they already had.
        if (reward == null) {
            Log.Error ("InboxListItem is InboxType.REWARD, but rewardItem is null.. {0}", inboxRecord.id);
            return;
        }

        // The icon load runs as a coroutine on this row, so it can finish after Configure has
        // returned and the labels are set.
        StartCoroutine(rewardIconHandler.SetIcon(reward.rewardType,reward.rewardId));

        //Stablish sender name, depending on the message type
        if (inboxRecord.inboxType == InboxType.REWARD) {
            // An empty sender name on a reward falls back to a generic title; a non-empty name is
            // inserted into the title template.
            if (string.IsNullOrEmpty(inboxRecord.userName)) {
                fromLabel.text = Singleton<AppLocalization>.instance.Get("Inbox_RewardTitle");
            }else{
                fromLabel.text = string.Format((Singleton<AppLocalization>.instance.Get("Inbox_RewardFromUser_Title")), inboxRecord.userName);
            }
        } else if (inboxRecord.inboxType == InboxType.REQUEST) {
            // A request with no sender name stops here, so neither the sender line nor the message
            // line is set for it.
            if (string.IsNullOrEmpty(inboxRecord.userName)) {
                Log.Error ("InboxListItem is InboxType.REQUEST, but inboxRecord.name is null.. {0}", inboxRecord.id);
                return;
            }
            fromLabel.text = string.Format((Singleton<AppLocalization>.instance.Get("Inbox_RequestTitle")), inboxRecord.userName);
        }

        //Sets rewardId to its text depending on the type of message
        switch (inboxRecord.rewardItem.rewardType) {
            // Each reward type looks up its own data model by rewardId; a failed lookup logs and
            // shows "ERROR" in the message line.
            case RewardType.HERO:
                HeroDM heroDM;
                if(ClientDataModel.current.heroesDM.TryGetValue(reward.rewardId, out heroDM)){
                    // Any inbox type other than REWARD uses the request template, which takes the
                    // sender name before the hero name.
                    if (inboxRecord.inboxType == InboxType.REWARD)
                        messageLabel.text = string.Format(Singleton<AppLocalization>.instance.Get("Inbox_RewardHero"), heroDM.name);
                    else
                        messageLabel.text = string.Format(Singleton<AppLocalization>.instance.Get("Inbox_RequestHero"), inboxRecord.userName, heroDM.name);
                } else {
                    Log.Error("Could not find hero: {0}",reward.rewardId);
                    messageLabel.text = "ERROR";
                }
            break;
            case RewardType.FULLY_EVOLVED_HERO:
                HeroDM fullyEvolvedHero = ClientDataModel.current.heroesDM.TryGetValue(reward.rewardId);
                if (fullyEvolvedHero != null) {
                    if (inboxRecord.inboxType == InboxType.REWARD) {
                        messageLabel.text = string.Format(Singleton<AppLocalization>.instance.Get("Inbox_Reward_FullyEvolvedHero"), fullyEvolvedHero.name);
                    } else if (inboxRecord.inboxType == InboxType.REQUEST) {
                        messageLabel.text = string.Format(Singleton<AppLocalization>.instance.Get("Inbox_Request_FullyEvolvedHero"), inboxRecord.userName, fullyEvolvedHero.name);
                    } else {
                        // Unlike the plain hero case, a type that is neither REWARD nor REQUEST
                        // gets a debug-style text naming the type.
                        messageLabel.text = string.Format("inbox type not defined: {0}", inboxRecord.inboxType.ToString());
                    }
                } else {
                    Log.Error("Could not find hero: {0}",reward.rewardId);
                    messageLabel.text = "ERROR";
                }
                break;
            case RewardType.CONSUMABLE:
                ConsumableDM consumableDM;
                if(ClientDataModel.current.consumablesDM.TryGetValue(reward.rewardId,out consumableDM)){
                    if(inboxRecord.inboxType == InboxType.REWARD)
                        messageLabel.text = string.Format(Singleton<AppLocalization>.instance.Get("Inbox_RewardConsumable"),consumableDM.skillDM.name, reward.rewardAmount);
                    else
                        messageLabel.text = string.Format(Singleton<AppLocalization>.instance.Get("Inbox_RequestConsumable"),inboxRecord.userName, consumableDM.skillDM.name); 
                } else {
                    Log.Error("Could not find consumable: {0}",reward.rewardId);
                    messageLabel.text = "ERROR";
                }
                break;
            case RewardType.CURRENCY:
                SWTDEventDM swtdEvent = Singleton<SWTDEventManager>.instance.currentEvent;
                // Known currencies are matched by comparing rewardId to the enum name as a string;
                // the event currency is checked only while an event is current.
                if( reward.rewardId == KnownCurrency.softCurrency.ToString() ){
                    if(inboxRecord.inboxType == InboxType.REWARD)
                        messageLabel.text = string.Format(Singleton<AppLocalization>.instance.Get("Inbox_RewardCurrency_SoftCurrency"), reward.rewardAmount);
                    else
                        messageLabel.text = string.Format(Singleton<AppLocalization>.instance.Get("Inbox_RequestCurrency_SoftCurrency"),inboxRecord.userName);
                }else if( reward.rewardId == KnownCurrency.playingEnergy.ToString() ){
                    if(inboxRecord.inboxType == InboxType.REWARD)
                        messageLabel.text = string.Format(Singleton<AppLocalization>.instance.Get("Inbox_RewardCurrency_Energy"), reward.rewardAmount);
                    else
                        messageLabel.text = string.Format(Singleton<AppLocalization>.instance.Get("Inbox_RequestCurrency_Energy"),inboxRecord.userName);
                }else if( swtdEvent != null && reward.rewardId == swtdEvent.free_CurrencyId){
                    if(inboxRecord.inboxType == InboxType.REWARD)
                        messageLabel.text = string.Format(Singleton<AppLocalization>.instance.Get("Inbox_RewardCurrency_EventCurrency"), reward.rewardAmount);
                    else
                        messageLabel.text = string.Format(Singleton<AppLocalization>.instance.Get("Inbox_RequestCurrency_EventCurrency"),inboxRecord.userName);
                }else if( reward.rewardId == KnownCurrency.EPBoost.ToString() ){
                    if(inboxRecord.inboxType == InboxType.REWARD)
                        messageLabel.text = string.Format(Singleton<AppLocalization>.instance.Get("Inbox_RewardCurrency_EPBoost"), reward.rewardAmount);
                    else
                        messageLabel.text = string.Format(Singleton<AppLocalization>.instance.Get("Inbox_RequestCurrency_EPBoost"),inboxRecord.userName);
                } else {
                    // Any other currency id must exist in the currency data model; its text key is
                    // the currency id with "_inbox" appended, and it ignores the inbox type and
                    // sender.
                    CurrencyDM customCurrency = null;
                    if( ClientDataModel.current.currenciesDM.TryGetValue(reward.rewardId, out customCurrency) ){
                        messageLabel.text = string.Format(Singleton<AppLocalization>.instance.Get(customCurrency.id+"_inbox"), reward.rewardAmount);
                    }else{
                        Log.Error("Currency unknown, id {0}",reward.rewardId);
                        messageLabel.text = "Currency unknown";
                    }
                }
                break;
            case RewardType.RELICS:
                RelicDM relicDM;
                if (ClientDataModel.current.relicsDM.TryGetValue (reward.rewardId, out relicDM)) {
                    if(inboxRecord.inboxType == InboxType.REWARD)
                        messageLabel.text = string.Format (Singleton<AppLocalization>.instance.Get ("Inbox_RewardRelic"), reward.rewardAmount, relicDM.name);
                    else
                        messageLabel.text = string.Format (Singleton<AppLocalization>.instance.Get ("Inbox_RequestRelic"), inboxRecord.userName , relicDM.name);
                } else {
                    Log.Error("Could not find relic: {0}",reward.rewardId);
                    messageLabel.text = "ERROR";
                }
                break;
            case RewardType.ASC_POUCH:
                AscPackDM ascPackDM;
                if(ClientDataModel.current.ascPacksDM.TryGetValue(reward.rewardId, out ascPackDM)){
                    if(inboxRecord.inboxType == InboxType.REWARD){
                        // The shown amount is the pack size times the reward count, for example a
                        // pack of 50 with rewardAmount 3 shows 150.
                        int amountOfHardCurrency = ascPackDM.amount * reward.rewardAmount;
                        messageLabel.text = string.Format (Singleton<AppLocalization>.instance.Get ("Inbox_RewardCurrency_HardCurrency"), Singleton<AppLocalization>.instance.localizedHardCurrency , amountOfHardCurrency);
                    }else{
                        messageLabel.text = string.Format (Singleton<AppLocalization>.instance.Get ("Inbox_RequestCurrency_HardCurrency"), inboxRecord.userName , Singleton<AppLocalization>.instance.localizedHardCurrency);
                    }    
                }else{
                    Log.Error("Could not find asc pack: {0}",reward.rewardId);
                    messageLabel.text = "ERROR";
                }
                break;
            default:
                messageLabel.text = "unkown reward type";
                break;
        }

		// The source key is built from the enum name, so each messageSource value needs an
		// "Inbox_source_" entry in the localization table.
		messageSourceLabel.text = Singleton<AppLocalization>.instance.Get ("Inbox_source_" + inboxRecord.messageSource.ToString());
    }

	private void OnClick () {
		// The highlight is toggled locally before the callback, so it changes even if the callback
		// does nothing.
		selected = !selected;
        onClickCallBack (this.currentInboxRecord);
	}


}
