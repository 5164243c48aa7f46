/*
 * Popup that loads a configured general asset into its dynamic content slot when it starts. Its
 * buttons report a close or connect choice, tagged with the scene stored in the current popup
 * model, and then defer to the base popup behaviour.
 */
using UnityEngine;

public class ConnectWithFacebookPopUpController : PopupController
{
    public class Model: PopupDataModel
    {
        public SceneRegistry previousScene;
    }

    public PrefabProxy dynamicContentRoot;
    public string generalAssetId;
    protected ConnectWithFacebookPopUpController.Model popupModel;
    
    protected override void Start()
    {
        // Returning early here also skips reading popupModel, which both button handlers use.
        if (dynamicContentRoot == null)
        {
            return;
        }
        // The cast uses as, so popupModel is null when the current popup data model is of another
        // type.
        popupModel = PopupManager.CurrentPopupDM as ConnectWithFacebookPopUpController.Model;

        AssetScreenDM generalAssetRef = ClientDataModel.current.generalAssetsDM.TryGetValue(generalAssetId);

        if (generalAssetRef == null)
        {
            return;
        }

        StartCoroutine(dynamicContentRoot.ChangeAssetCoroutine(generalAssetRef.assetName, generalAssetRef.bundleId, dynamicContentRoot.gameObject.layer));
    }

    public override void OnLeftButton()
    {
        Reporting.FBUpSell(popupModel.previousScene, Reporting.FBAction.CLOSE);
        base.OnLeftButton();
    }

    public override void OnRightButton()
    {
        Reporting.FBUpSell(popupModel.previousScene, Reporting.FBAction.CONNECT);
        base.OnRightButton();
    }
}
