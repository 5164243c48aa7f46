/*
 * Button that opens the first-time purchase popup. Its Start coroutine polls each frame until
 * initialization is online-ready. It then hides the button if the offer is inactive, or otherwise
 * loads the icon and starts the countdown. Update hides the button once the offer ends, and clicks
 * are ignored until setup finishes.
 */
using UnityEngine;
using System.Collections;

public class FirtTimePurchaseOfferButtonController : MonoBehaviour
{
    public TimerController timer;
    bool isInitialized = false;

    public PrefabProxy iconProxy;

    private IEnumerator Start()
    {

        while (Singleton<InitializationManager>.instance.CurrentState != InitializationManager.State.OnlineReady)
        {
            yield return null;
        }

        if (!Singleton<FirstTimePurchaseManager>.instance.isActive())
        {
            this.gameObject.SetActive(false);
            yield break;
        }

        iconProxy.StartCoroutine(iconProxy.ChangeAssetCoroutine(ClientDataModel.current.generalConfigDM.ftupIconAssetName, ClientDataModel.current.generalConfigDM.ftupIconBundleId));


        timer.SetEndTime(Singleton<FirstTimePurchaseManager>.instance.endTimeMilliseconds);
        isInitialized = true;
    }

    private void Update()
    {
        if (!isInitialized)
        {
            return;
        }

        if (!Singleton<FirstTimePurchaseManager>.instance.isActive())
        {
            // Deactivating stops Update, so the button does not reappear on its own.
            this.gameObject.SetActive(false);
            return;
        }
    }

    public void OnClick()
    {
        // Clicks before the online-ready setup finishes do nothing.
        if (!isInitialized)
        {
            return;
        }
        Reporting.FTUP(null, Reporting.ClickType.OPEN);
        PopupManager.ShowPopup(PopupDataModel.EmptyModel(SceneRegistry.FirstTimePurchasePopup));
    }
}
