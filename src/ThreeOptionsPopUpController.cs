/*
 * Popup with a center button and optional asset content loaded into a container. Start reads the
 * popup model, sets the label, starts the content load and hides the center button when it has no
 * action. The back button triggers the center action when one exists, and falls back to the left
 * button otherwise.
 */
using System.Collections;
using UnityEngine;


public class ThreeOptionsPopUpController : PopupController
{
    public class Model : PopupDataModel
    {
        public AssetDM dynamicContent;
        public string centerLabel;
        public System.Action centerAction;
    }

    public UIButton centerButton;
    public UILabel centerButtonLabel;

    public GameObject dynamicContentContainer;
    public PrefabProxy prefabProxyReference;

    private Model popupModel;

    protected override void Start()
    {
        // No Remover
        PopupManager.popupIdCounter++;

        // The rest of Start reads this cast without a null check, so the current popup model must
        // be this Model type.
        this.popupModel = PopupManager.CurrentPopupDM as Model;

        if (!string.IsNullOrEmpty(this.popupModel.centerLabel))
        {
            this.centerButtonLabel.text = this.popupModel.centerLabel;
        }

        if (this.popupModel.dynamicContent != null && !string.IsNullOrEmpty(this.popupModel.dynamicContent.assetName))
        {
            StartCoroutine(this.LoadDynamicContent());
        }

        if (this.popupModel.centerAction == null)
        {
            Log.Warning(this, "Missing other action ... !!! hiding other action button");
            this.centerButton.gameObject.SetActive(false);
        }
    }

    private IEnumerator LoadDynamicContent()
    {
        if (this.prefabProxyReference == null)
        {
            Log.Warning("Unable to download dynamic data ... prefabproxy reference is missing");
            // Without a set proxy, one is added to the container so the content can still load.
            this.prefabProxyReference = this.dynamicContentContainer.AddComponent<PrefabProxy>();
        }

        yield return StartCoroutine(this.prefabProxyReference.ChangeAssetCoroutine
            (this.popupModel.dynamicContent.assetName, this.popupModel.dynamicContent.bundleId, -1, true));

        // If loading gave no prefab, it is not attached.
        if (this.prefabProxyReference.Prefab == null)
        {
            yield break;
        }

        this.prefabProxyReference.Prefab.transform.parent = this.dynamicContentContainer.transform;
    }

    public override void OnBackButton()
    {
        if (this.popupModel.centerAction == null)
        {
            OnLeftButton();
        }
        else
        {
            OnOtherButton();
        }
    }

    /// <summary>
    /// The popup is destroyed first, and the center action runs afterwards only if the model and
    /// the action are both present.
    /// </summary>
    public virtual void OnOtherButton()
    {
        PopupManager.DestroyPopup(this.model);

        if (this.model == null)
        {
            Log.Warning("This popUp model is null.. this is right?");
            return;
        }

        if (this.popupModel.centerAction == null)
        {
            return;
        }
        this.popupModel.centerAction();
    }
}
