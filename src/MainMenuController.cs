/*
 * Sets up the main menu once the client reports it is online. It fills the inbox badge, the rank
 * and the avatar, then shows a sale icon when a sale feature applies. Its buttons open popups or
 * push scenes. The inbox badge listens to InboxManager updates, except while the inbox popup is
 * open, when the popup's callbacks drive the label instead. The subscription is dropped on
 * destroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MainMenuController : MonoBehaviour
{
    public UILabel inboxCounterLabel;

    public UILabel userRankLabel;

    public UITexture userAvatarTexture;

    [SerializeField]
    public PrefabProxy saleProxy;

    /// <summary>
    /// Read through each time, so it always reflects the manager's current profile.
    /// </summary>
    private UserProfile userProfile
    {
        get
        { return Singleton<UserProfileManager>.instance.userProfile; }
    }

    private IEnumerator Start()
    {
        // Everything below needs online data, so setup waits for the initialization manager first.
        yield return StartCoroutine(Singleton<InitializationManager>.instance.WaitForOnline());

        // Calling it with null hides the badge until the first inbox update arrives.
        UpdateInboxCounter(null);
        Singleton<InboxManager>.instance.OnInboxUpdated += UpdateInboxCounter;

        userRankLabel.text = userProfile.userRank.ToString();

        // The avatar texture stays disabled when there is no social data.
        if (userProfile.socialData != null)
        {
            userAvatarTexture.mainTexture = userProfile.socialData.userPicture;
            userAvatarTexture.enabled = true;
        }

        //should check if some heroes has sale
        CheckForGachaSaleIcon();
    }

    /// <summary>
    /// GACHA_SALE alone is enough to show the icon; otherwise the fast level-up sale feature must
    /// be on and at least one owned hero must have a sale.
    /// </summary>
    private void CheckForGachaSaleIcon()
    {
        bool shouldHaveIcon = false;

        if (ClientDataModel.current.IsFeatureEnabled(FeatureType.GACHA_SALE))
        {
            shouldHaveIcon = true;
        }
        else if (ClientDataModel.current.IsFeatureEnabled(FeatureType.HERO_FAST_LEVEL_UP_SALE) && HeroLevelUpSaleUtils.ExistSaleForAnyOwnedHero())
        {
            shouldHaveIcon = true;
        }

        if (shouldHaveIcon)
        { 
            const string saleAssetId = "gachaMenuSaleAsset";
            // The icon asset is looked up under a fixed key; if it is missing, only a warning is
            // logged and no icon is loaded.
            var saleAsset = ClientDataModel.current.generalAssetsDM.TryGetValue(saleAssetId);
            if (saleAsset == null)
            {
                Log.Warning("MainMenuController: Couldn't find sale asset!!!!! {0}", saleAssetId);
            }
            else
            {
                StartCoroutine(this.saleProxy.ChangeAssetCoroutine(saleAsset.assetName, saleAsset.bundleId));
            }
        }
    }

    /// <summary>
    /// The badge is the label's parent object, so it is hidden for a null inbox, null messages or
    /// an empty list; otherwise the count is shown with group separators, e.g. 1234 as "1,234" in
    /// an English culture.
    /// </summary>
    private void UpdateInboxCounter(Inbox inbox)
    {
        if (inbox != null && inbox.messages != null && inbox.messages.Length > 0)
        {
            inboxCounterLabel.transform.parent.gameObject.SetActive(true);
            inboxCounterLabel.text = inbox.messages.Count().ToString("N0");
        }
        else
        {
            inboxCounterLabel.transform.parent.gameObject.SetActive(false);
        }
    }

    public void OnInboxButton()
    {    
        Reporting.InboxClicked ();

        // The popup reports counts through this callback; a count of zero leaves the last text in
        // place.
        Action<int> updateCounter = (inboxNumber) => 
        {
            if (inboxNumber > 0)
            {
                inboxCounterLabel.text = inboxNumber.ToString("N0");
            }
        };

        // The closing callback restores the subscription that is removed just below.
        Action closeInbox = () =>
        {
            Singleton<InboxManager>.instance.OnInboxUpdated += UpdateInboxCounter;
        }; 
          
        // Unsubscribing while the popup is open leaves the popup's callback as the only thing that
        // updates the label.
        Singleton<InboxManager>.instance.OnInboxUpdated -= UpdateInboxCounter;

        InboxPopUpController.InboxPopUpDM model = new InboxPopUpController.InboxPopUpDM
        {
            scene = SceneRegistry.InboxPopUpScene,
            updateCallback = updateCounter,
            closeCallback = closeInbox
        };

        PopupManager.ShowPopup(model);
    }

    public void OnUserProfileButton()
    {
        UserProfile profile = Singleton<UserProfileManager>.instance.userProfile;

        // The popup opens only after the session fetch for the user's id returns; a profile
        // picture is passed only for Facebook logins.
        Singleton<SessionManager>.instance.GetUser(profile.basicUserData._id, (response) =>
        {
            Texture texture = profile.IsLoggedWithFacebook ? profile.socialData.userPicture : null;
            PopupManager.ShowPopup(PopupDataModel.UserProfilePopUp(profile.basicUserData._id.ToString(), response.payload, texture, SceneRegistry.UserProfilePopUpScene));
        });
    }

    public void OnSettingsButton()
    {
        PopupManager.ShowPopup(PopupDataModel.EmptyModel(SceneRegistry.SettingsPopUpScene));
    }

    public void OnHeroesButton()
    {
        SceneTransitionManager.PushToScene(SceneRegistry.GachaScene);
    }

    public void OnTowersButton()
    {
        SceneTransitionManager.PushToScene(SceneRegistry.TowerUpgradeScene);
    }
    
    public void OnRelicButton()
    {
        SceneTransitionManager.PushToScene(SceneRegistry.RelicInventoryScene);
    }

    public void OnEnemiesButton()
    {
        SceneTransitionManager.PushToScene(SceneRegistry.EnemyCollectionScene);
    }

    public void OnThrophiesButton()
    {
        SceneTransitionManager.PushToScene(SceneRegistry.TrophyScene);
    }

    public void OnFriensButton()
    {
        Action callback = () =>
            {
                PopupManager.ShowPopup(PopupDataModel.AskAndSendLivesPopUp(AskAndSendLivesPopUpController.RequestActionType.Send,
                   AskAndSendLivesPopUpController.ItemType.All,
                   null,
                   null));
            };

        UserProfile profile = Singleton<UserProfileManager>.instance.userProfile;

        // Users already logged in with Facebook get the send-lives popup at once; others are asked
        // to sync their social account first, and the popup opens only if that sync reports no
        // error.
        if (profile.IsLoggedWithFacebook)
        {
            callback();
        }
        else
        {
            Singleton<FacebookManager>.instance.SyncSocialAccount(true, (error) =>
            {
                if (error)
                {
                    return;
                }
                
                callback();
            });
        }
    }

    private void OnDestroy()
    {
        // Unsubscribing stops the singleton from invoking the handler on a destroyed menu.
        Singleton<InboxManager>.instance.OnInboxUpdated -= UpdateInboxCounter;
    }
}
