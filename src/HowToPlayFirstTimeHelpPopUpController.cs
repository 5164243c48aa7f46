/*
 * Runs a paged first-time help popup. After going online it loads the help pages sorted by their
 * order value and shows them in a centred list, one page at a time. Next and back move one page
 * and update the counter and buttons. Next on the last page calls OnRightButton, and back on the
 * first page does nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HowToPlayFirstTimeHelpPopUpController : PopupController {
    public CenteredScrollableList list;
    public UILabel pageCountLabel;
    public GameObject continueButton;
    public GameObject nextButton;

    private List<HowToPlayFirstTimeHelpPageDM> pages;
    private int pageCount;
    private int currentPage;

    protected override void Start() {
        base.Start();

        // Gives the list camera a depth one higher than the popup's camera, so the list draws over
        // the popup.
        list.camera.depth = this.camera.depth + 1;
        
        // Without a popup data model, the popup also asks to go online once boot is ready, and
        // ConfigurePages waits for that.
        if (PopupManager.CurrentPopupDM == null) {
            InitializationManager.instance.ExecuteOnState(InitializationManager.State.BootReady, () => {
                InitializationManager.instance.GoOnline();
            });
        }
        
        StartCoroutine(ConfigurePages());

    }

    public override void OnBackButton() {
        GoToPreviousPage();
    }

    IEnumerator ConfigurePages() {
        yield return StartCoroutine(InitializationManager.instance.WaitForOnline());

        Dictionary<string, HowToPlayFirstTimeHelpPageDM> howToPlayFirstTimePages = SWTDEventManager.instance.howToPlayFirstTimePages;
        if (howToPlayFirstTimePages == null || howToPlayFirstTimePages.Count == 0) {
            yield break;
        }

        pages = new List<HowToPlayFirstTimeHelpPageDM>(howToPlayFirstTimePages.Values);
        // Pages are sorted by order, ascending, and list index i then means the i-th page in that
        // order.
        pages.Sort((HowToPlayFirstTimeHelpPageDM a, HowToPlayFirstTimeHelpPageDM b) => { return a.order - b.order; });

        list.ReloadData(pages.Count);
        list.SetConfigureInstanceDelegate(ConfigurePageInstance);
        list.GotoListItem(0, false);

        pageCount = pages.Count;
        currentPage = 0;
        UpdateUI();
    }

    /// <summary>
    /// List callback for one item. Instances without a step controller are left as they are.
    /// </summary>
    void ConfigurePageInstance(Transform pos, int itemIndex) {
        HowToPlayFirstTimeHelpStepItemController controller = pos.GetComponent<HowToPlayFirstTimeHelpStepItemController>();
        if (controller == null) {
            return;
        }
        controller.SetData(pages[itemIndex]);
    }
    
    #region UI methods
    public void GoToPreviousPage() {
        if (currentPage > 0) {
            currentPage--;
            list.GotoListItem(currentPage, true);
            UpdateUI();
        }
    }

    public void GoToNextPage() {
        if (currentPage < pageCount - 1) {
            currentPage++;
            list.GotoListItem(currentPage, true);
            UpdateUI();
        }
        else {
            OnRightButton();
        }
    }

    void UpdateUI () {
        if (pageCountLabel != null) {
            // The counter shows a 1-based page and the total; for example, index 2 of 5 pages
            // shows 3 and 5.
            pageCountLabel.SetLocalizationParameters(currentPage + 1, pageCount);
        }

        // The last page shows continue in place of next. Other pages switch back only when
        // continue is currently active.
        if (currentPage + 1 == pageCount && continueButton != null) {
            continueButton.SetActive(true);
            nextButton.SetActive(false);

        }
        else if (continueButton.activeSelf) {
            continueButton.SetActive(false);
            nextButton.SetActive(true);
        }
    }

    #endregion
}
