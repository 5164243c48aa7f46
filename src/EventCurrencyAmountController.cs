/*
 * Shows the free and premium event ticket counts and animates them. After waiting for online, it
 * fills the labels and subscribes to profile updates, which OnDestroy unsubscribes. When the
 * currency-sale feature is on, it loads the sale asset into its proxy. Each update picks an
 * animator trigger from which ticket kinds are non-zero. ShowSpendingAnimationCoroutine counts
 * tickets down one at a time, free tickets first, switching the animator view when the kind
 * changes, and then runs an optional callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EventCurrencyAmountController : MonoBehaviour
{
    private const string saleAssetId = "eventCurrencySaleAsset";

    public UILabel eventFreeTicketCurrencyLabel;
    public UILabel eventPremiumTicketCurrencyLabel;
    public PrefabProxy saleProxy;
    /// <summary>
    /// Each member's name is sent as an animator trigger via ToString, so a renamed member must
    /// match a trigger in the animator controller.
    /// </summary>
    public enum CurrencyAnimatorKeys { None, OneTicketPremium, OneTicketFree, TwoTickets }
    public Animator currenciesAnimator;
    public float labelChangeTime = 1;

    private IEnumerator Start()
    {
        yield return StartCoroutine(InitializationManager.instance.WaitForOnline());
        UpdateEventCurrency(UserProfileManager.instance.userProfile);
        UserProfileManager.instance.Updated += UpdateEventCurrency;

        if (ClientDataModel.current.IsFeatureEnabled(FeatureType.EVENT_CURRENCY_SALE))
        {
            var asset = ClientDataModel.current.generalAssetsDM.TryGetValue(saleAssetId);
            if (asset == null)
                Log.Warning("EnergyIndicatorController: Couldn't find sale asset {0}", saleAssetId);
            else
                StartCoroutine(saleProxy.ChangeAssetCoroutine(asset.assetName, asset.bundleId));
        }
    }

    public void UpdateEventCurrency(UserProfile userProfile)
    {
        var freeTickets = userProfile.freeTicketsAmount;
        var premiumTickets = userProfile.premiumTicketsAmount;
        eventFreeTicketCurrencyLabel.SetLocalizationParameters(freeTickets);
        eventPremiumTicketCurrencyLabel.SetLocalizationParameters(premiumTickets);
        // Triggers are sent only while the animator's object is active in the hierarchy.
        if (currenciesAnimator != null && currenciesAnimator.gameObject.activeInHierarchy)
        {
            // Example: 3 free and 0 premium fires OneTicketFree, and 2 free and 5 premium fire
            // TwoTickets; negative counts match no branch and fire nothing.
            if (freeTickets == 0 && premiumTickets == 0)
                currenciesAnimator.SetTrigger(CurrencyAnimatorKeys.None.ToString());
            else if (freeTickets > 0 && premiumTickets == 0)
                currenciesAnimator.SetTrigger(CurrencyAnimatorKeys.OneTicketFree.ToString());
            else if (freeTickets == 0 && premiumTickets > 0)
                currenciesAnimator.SetTrigger(CurrencyAnimatorKeys.OneTicketPremium.ToString());
            else if (freeTickets > 0 && premiumTickets > 0)
                currenciesAnimator.SetTrigger(CurrencyAnimatorKeys.TwoTickets.ToString());
        }
    }
    
    public IEnumerator ShowSpendingAnimationCoroutine(int quantity, System.Action cb = null)
    {
        // Works on local copies of the counts; the profile itself is not changed here.
        var freeTickets = UserProfileManager.instance.userProfile.freeTicketsAmount;
        var premiumTickets = UserProfileManager.instance.userProfile.premiumTicketsAmount;

        // The animator counts as showing the free view only when free tickets are the only kind
        // held; otherwise the first free ticket spent triggers the switch.
        var showingFreeTickets = freeTickets > 0 && premiumTickets == 0;

        var ticketsSpent = 0;
        // Example with quantity 3, 1 free and 4 premium. Step one triggers OneTicketFree, waits
        // 0.5s and shows 0 free. Step two triggers OneTicketPremium, waits 0.5s and shows 3. Step
        // three shows 2. Each step also waits labelChangeTime, and steps after both counts reach
        // zero only wait.
        while (ticketsSpent < quantity)
        {
            if (freeTickets > 0)
            {
                --freeTickets;

                //to make the animation looke like actually the free tickets dissaper first
                if (!showingFreeTickets)
                {
                    currenciesAnimator.SetTrigger(CurrencyAnimatorKeys.OneTicketFree.ToString());
                    yield return new WaitForSeconds(.5f);
                    showingFreeTickets = true;
                }

                eventFreeTicketCurrencyLabel.SetLocalizationParameters(freeTickets);
            }
            else if (premiumTickets > 0)
            {
                --premiumTickets;

                //to make the animation looke like actually the free tickets dissaper first
                if (showingFreeTickets)
                {
                    currenciesAnimator.SetTrigger(CurrencyAnimatorKeys.OneTicketPremium.ToString());
                    yield return new WaitForSeconds(.5f);
                    showingFreeTickets = false;
                }

                eventPremiumTicketCurrencyLabel.SetLocalizationParameters(premiumTickets);
            }

            yield return new WaitForSeconds(labelChangeTime);
            ++ticketsSpent;
        }

        if (cb != null)
        {
            cb();
        }
    }

    public void OnEventCurrencyClicked()
    {
        PopupManager.ShowPopup(PopupDataModel.EmptyModel(SceneRegistry.EventCurrencyPurchasePopUpScene));
    }

    private void OnDestroy()
    {
        UserProfileManager.instance.Updated -= UpdateEventCurrency;
    }
}
