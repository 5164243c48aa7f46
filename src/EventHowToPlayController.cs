/*
 * Runs the event "how to play" scene: a list of topic pages on one side and the selected page's
 * title, text and optional header asset on the other. Start waits until online, leaves if no event
 * is active, then fills the list from the event manager's pages and picks the page named in the
 * scene model, or the first page. Each list row gets callbacks into this controller, so selection
 * and the "new" badge are decided here. Pages are marked as viewed in key-value storage when their
 * details are shown.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


public class EventHowToPlayController : SceneController {
    public class Model : SceneModel {
        /// <summary>
        /// Id of the page to open first. When it is empty or unknown, the first page is used.
        /// </summary>
        public string eventPageIdToGo;
    }

    public string eventId;
    public ScrollableList howToPlayTopicsList;
    public UILabel howToPlayContentTitle;
    public PrefabProxy howToPlayHeaderContent;
    public UILabel howToPlayContentDetailsMedium;
    public UILabel howToPlayContentDetailsFull;

    /// <summary>
    /// Storage of viewed page ids. A page is "new" while its id is missing here.
    /// </summary>
    private KeyValueStorage kvs;
    private Model model;
    private List<HowToPlayEventPageDM> pages = new List<HowToPlayEventPageDM>();
    /// <summary>
    /// Id of the page whose details are shown. Row items compare against it through
    /// CheckIfPageIsSelected.
    /// </summary>
    private string selectedPage = string.Empty;

    private IEnumerator Start() {
        howToPlayContentTitle.text = string.Empty;
        howToPlayContentDetailsFull.text = string.Empty;
        howToPlayContentDetailsMedium.text = string.Empty;

        yield return StartCoroutine(InitializationManager.instance.WaitForOnline());

        // With no active event the scene hands control back through ReturnFromEvent and stops
        // before anything is loaded.
        if (!SWTDEventManager.instance.IsAnyEventActive()) {
            SWTDEventManager.instance.ReturnFromEvent();
            yield break;
        }

        model = SceneTransitionManager.CurrentSceneDM as Model;

        // keyValueStorage
        kvs = KeyValueStorage.Instance(KeyValueStorage.Storage.HOW_TO_PLAY_PAGES);

        // loading pages
        Dictionary<string, HowToPlayEventPageDM> howToPlayPagesDM = SWTDEventManager.instance.howToPlayEventPages;
        if (howToPlayPagesDM == null || howToPlayPagesDM.Count == 0) {
            Log.Warning("There is no pages to load ... unable to continue ...!!!");
            yield break;
        }

        // Pages keep the dictionary's enumeration order, which is also the list order and the
        // index space used by ConfigureTopicPage.
        foreach (KeyValuePair<string, HowToPlayEventPageDM> item in howToPlayPagesDM) {
            pages.Add(item.Value);
        }

        if (model != null && !String.IsNullOrEmpty(model.eventPageIdToGo)) {
            selectedPage = model.eventPageIdToGo;
        }
        else {
            selectedPage = pages[0].id;
            Log.Debug("HowToPlay SceneModel is null or doesn't contain an eventPageIdToGo. Selecting first page as default");
        }
        
        howToPlayTopicsList.SetConfigureInstanceDelegate(ConfigureTopicPage);
        howToPlayTopicsList.ReloadData(pages.Count);

        // Checks the requested id against the loaded pages. An unknown id falls back to page 0 and
        // resets selectedPage, so the list highlight and the details stay the same.
        int pageIndex = pages.FindIndex(w => w.id == selectedPage);
        if (pageIndex == -1) {
            pageIndex = 0;
            Log.Warning("Id to look up not found: {0}", selectedPage);
            selectedPage = pages[0].id;
        }
        howToPlayTopicsList.GotoListItem(pageIndex, false);
        ConfigureTopicDetails(pages[pageIndex]);
    }

    /// <summary>
    /// List callback for the row at position. The click closure captures that row's page, so
    /// clicking a row shows the page it was configured with.
    /// </summary>
    private void ConfigureTopicPage (Transform transform, int position) {
        HowToPlayItem item = transform.GetComponent<HowToPlayItem>();

        if(item != null) {
            HowToPlayEventPageDM currentPage = pages[position];
            item.SetData (currentPage, CheckIfPageIsSelected, CheckIfPageIsNew, () => ConfigureTopicDetails (currentPage));
        }
    }

    private bool CheckIfPageIsNew(string pageId) {
        return !kvs.Contains(pageId);
    }

    private bool CheckIfPageIsSelected(string pageId) {
        return selectedPage.Equals(pageId);
    }

    /// <summary>
    /// Makes page the selected one, marks it as viewed and fills the detail panel. The title is set
    /// only when its key is non-empty, so otherwise the previous title stays.
    /// </summary>
    private void ConfigureTopicDetails (HowToPlayEventPageDM page) {
        selectedPage = page.id;

        if (CheckIfPageIsNew(page.id)) {
            kvs.SetValueAsync(page.id, true); //here we tag as viewed contents
        }

        if (!String.IsNullOrEmpty(page.contentTitleLocalizationKey)) {
            howToPlayContentTitle.text = AppLocalization.instance.Get(page.contentTitleLocalizationKey);
        }

        // ONLY_CONTENT uses the full-size text label and hides the header. HEADER_AND_CONTENT uses
        // the medium label next to a header asset. Any other type changes only the title.
        if (page.howToPlayContentType == HowToPlayContentType.ONLY_CONTENT) {
            howToPlayHeaderContent.gameObject.SetActive(false);
            if (!String.IsNullOrEmpty(page.contentLocalizationKey)) {
                howToPlayContentDetailsFull.text = AppLocalization.instance.Get(page.contentLocalizationKey);
            }
            howToPlayContentDetailsMedium.text = string.Empty;
        }
        else if (page.howToPlayContentType == HowToPlayContentType.HEADER_AND_CONTENT) {
            if (!String.IsNullOrEmpty(page.contentLocalizationKey)) {
                howToPlayContentDetailsMedium.text = AppLocalization.instance.Get(page.contentLocalizationKey);
            }
            howToPlayContentDetailsFull.text = string.Empty;

            // The header asset is looked up by screen id. If none is found the header is hidden,
            // and the medium text stays visible.
            AssetScreenDM header = SWTDEventManager.instance.eventScreenDM(page.contentHeaderEventScreenId);
            howToPlayHeaderContent.gameObject.SetActive(header != null);
            if(header != null) {
                StartCoroutine(howToPlayHeaderContent.ChangeAssetCoroutine(header.assetName, header.bundleId, howToPlayHeaderContent.gameObject.layer, true));
            }
        }
    }
}
