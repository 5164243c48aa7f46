/*
 * Fills a reward detail popup from a single reward item in the popup model. The icon loads only
 * when a handler is assigned. The type label uses the key "RewardType_" plus the enum name, for
 * example "RewardType_HERO".
 */
using UnityEngine;

public class EventRewardPopupController : PopupController {

    public class Model : PopupDataModel {
        public RewardItem rewardItem;
    }

    public RewardIconHandler rewardIconHandler;
    public UILabel rewardTypeLabel;
    public UILabel rewardNameLabel;
    public UILabel rewardDescriptionLabel;

    private Model datamodel;

    // Use this for initialization
    protected override void Start() {
        base.Start();
        // The popup model must be this Model with a reward item, because every following line
        // reads it.
        datamodel = model as Model;

        RewardType type = datamodel.rewardItem.rewardType;
        string id = datamodel.rewardItem.rewardId;

        if(rewardIconHandler != null) {
            StartCoroutine(rewardIconHandler.SetIcon(type, id));
        }

        rewardTypeLabel.text = AppLocalization.instance.Get("RewardType_" + type);
        rewardNameLabel.text = datamodel.rewardItem.name;
        rewardDescriptionLabel.text = datamodel.rewardItem.description;
    }
}
