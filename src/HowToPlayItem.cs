/*
 * Displays one topic row in the how-to-play list: its localized title, a "new" badge and its
 * selected state. Both states are found by calling the validators passed to SetData with the page
 * id. A click runs the callback given by the list owner and then hides the badge.
 */
using UnityEngine;


public class HowToPlayItem : MonoBehaviour {
    public UILabel titleLabel;
    public UIToggle toggle;
    public GameObject newItemIndicator;
    public GameObject selected;

    private HowToPlayEventPageDM page;
    private System.Action onClickCallBack;
    private System.Func<string, bool> isNewValidator;
    private System.Func<string, bool> isSelectedValidator;

    /// <summary>
    /// Stores the page and callbacks, then sets the badge, selection marker and toggle once from
    /// the validators. They don't update until SetData is called again.
    /// </summary>
    public void SetData (HowToPlayEventPageDM page, System.Func<string, bool> isSelectedValidator, System.Func<string, bool> isNewValidator, System.Action onClickCallBack) {
        this.page = page;        
        titleLabel.text = AppLocalization.instance.Get(this.page.titleLocalizationKey);
        this.onClickCallBack = onClickCallBack;
        this.isNewValidator = isNewValidator;
        this.isSelectedValidator = isSelectedValidator;

        newItemIndicator.SetActive(isNewItem);
        selected.SetActive(isSelected);
        toggle.value = isSelected;
    }

    #region Helper Methods

    /// <summary>
    /// Calls the validator each time it is read, so the answer comes from the owner's state at that
    /// moment.
    /// </summary>
    bool isNewItem {
        get { return isNewValidator(page.id); }
    }

    bool isSelected {
        get { return isSelectedValidator(page.id); }
    }
    #endregion

    #region UI Events
    /// <summary>
    /// After the callback runs, the badge is hidden directly without asking isNewValidator again.
    /// Without a callback nothing changes and a warning is logged.
    /// </summary>
    public void OnPageClick() {
        if (onClickCallBack != null) {
            onClickCallBack();
            newItemIndicator.gameObject.SetActive(false);
        }
        else {
            Log.Warning("Missing callback ... there is no callback assigned ...");
        }
    }
    #endregion
}
