/*
 * Shows one reward entry, or a bracket promotion notice in the same slot. The reward view
 * instantiates an icon handler, loads the icon and labels the reward by looking up its type and id
 * in the client data model. An id that can't be found logs an error and mostly leaves the label
 * unchanged.
 */
using UnityEngine;

public class EventRewardItemController : MonoBehaviour {

    public UILabel rewardItemLabel;
    public UILabel rewardQuantityLabel;
    public UILabel tierLabel;
    public GameObject rewardItemObject;
    public GameObject tierPromotionObject;
    public Transform rewardIconContainer;
    public RewardIconHandler rewardIconHandlerPrefab;

    private RewardItem rewardItem;

    /// <summary>
    /// Switches the slot to the reward view. Each call goes through ConfigureReward, which adds
    /// another icon handler under the container.
    /// </summary>
    public void SetRewardItem(RewardItem rewardItem) {
        this.rewardItem = rewardItem;
        rewardItemObject.SetActive(true);
        tierPromotionObject.SetActive(false);
        ConfigureReward();        
    }

    /// <summary>
    /// Switches the slot to the promotion view, with the localized bracket name as the label
    /// parameter.
    /// </summary>
    public void SetTierPromotion(Bracket bracket) {
        rewardItemObject.SetActive(false);
        tierPromotionObject.SetActive(true);
        tierLabel.SetLocalizationParameters(AppLocalization.instance.Get("Bracket_" + ((int)bracket)));
    }

    void ConfigureReward () {

        // The handler is created at the container's position and then made its child, so the icon
        // sits inside the container.
        RewardIconHandler rewardIconHandler = Instantiate(rewardIconHandlerPrefab, rewardIconContainer.position, Quaternion.identity) as RewardIconHandler;
        rewardIconContainer.MakeChild(rewardIconHandler.gameObject.transform);

        StartCoroutine(rewardIconHandler.SetIcon(rewardItem.rewardType, rewardItem.rewardId));

        SWTDEventDM currentEvent = SWTDEventManager.instance.currentEvent;
        

        // The quantity label is an "X" prefix plus the amount; for example, an amount of 25 shows
        // "X25".
        rewardQuantityLabel.text = "X" + rewardItem.rewardAmount;

        ClientDataModel ccdm = ClientDataModel.current;

        switch (rewardItem.rewardType) {
            case RewardType.CURRENCY:
            // The soft currency gets a fixed localized text and the current event's free currency
            // shows as a free ticket. Any other currency id shows its name from the data model, or
            // "Currency unknown".
            if (rewardItem.rewardId == KnownCurrency.softCurrency.ToString()) {
               rewardItemLabel.text = AppLocalization.instance.Get("UI_Event_Roulette_RewardCurrency_SoftCurrency");
            }
            else if (currentEvent!=null && rewardItem.rewardId==currentEvent.free_CurrencyId) {
                    rewardItemLabel.text = AppLocalization.instance.Get("FreeTicket");
            }
            else {
                CurrencyDM cudm = null;
                if(ClientDataModel.current.currenciesDM.TryGetValue(rewardItem.rewardId, out cudm)) {
                     rewardItemLabel.text = cudm.name;
                }
                else {
                    Log.Error("Currency unknown, id {0}", rewardItem.rewardId);                      
                    rewardItemLabel.text = "Currency unknown";
                }
            }
            break;

            case RewardType.RELICS:
            RelicDM rdm;
            if(ccdm.relicsDM.TryGetValue(rewardItem.rewardId, out rdm)) {
                rewardItemLabel.text = string.Format(AppLocalization.instance.Get("UI_Event_Roulette_RewardRelic"), rdm.name);
            }
            else {
                Log.Error("Can't get Relic rewardItem.rewardId:" + rewardItem.rewardId);
            }
            break;

            case RewardType.ASC_POUCH:
            AscPackDM adm;
            if(ccdm.ascPacksDM.TryGetValue(rewardItem.rewardId, out adm)) {
                // A pack found for this id is labelled with the localized hard-currency name
                // rather than any data from the pack.
                rewardItemLabel.text = string.Format(AppLocalization.instance.Get("UI_Event_Roulette_RewardCurrency_HardCurrency"), AppLocalization.instance.localizedHardCurrency);
            }
            else {
                Log.Error("Can't get ASC_POUCH rewardItem.rewardId:" + rewardItem.rewardId);
            }
            break;

        // Both hero reward types share this branch and show the hero's name.
        case RewardType.HERO:
            case RewardType.FULLY_EVOLVED_HERO:
            HeroDM hdm;
            if(ccdm.heroesDM.TryGetValue(rewardItem.rewardId, out hdm)) {
                rewardItemLabel.text = hdm.name;
            }
            else {
                Log.Error("Could not find hero: {0}", rewardItem.rewardId);
            }
            break;

        case RewardType.CONSUMABLE:
            ConsumableDM consumableDM;
            if(ccdm.consumablesDM.TryGetValue(rewardItem.rewardId, out consumableDM)) {
                // A consumable is labelled with the name of its skill.
                rewardItemLabel.text = consumableDM.skillDM.name;
            }
            else {
                Log.Error("Could not find consumable: {0}", rewardItem.rewardId);
            }
            break;

            default:
            Log.Error("Reward type not found rewardItem.rewardId:" + rewardItem.rewardId);
            break;
        }
    }
}
