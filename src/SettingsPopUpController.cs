/*
 * Shows the settings popup: version, user and environment info once online-ready, account buttons
 * that follow the login state, and buttons for logout, account upgrade, the debug scene and
 * external pages. Start and OnDestroy are a matched pair: one increments
 * PopupManager.popupIdCounter and subscribes to the profile's social data event, the other undoes
 * both.
 */
using Mobage;
using UnityEngine;

public class SettingsPopUpController : PopupController {

	public UILabel appVersionLabel;
	public UILabel dmVersionLabel;
	public UILabel userIdLabel;
	public UILabel userNameLabel;
	public UILabel environmentLabel;

	public GameObject fbLogoutButton;
	public GameObject guestLogoutButton;

	public GameObject upgradeAccountButton;
	public GameObject fbAccountButtonContainer;
	public GameObject guestAccountButtonContainer;

	
	public GameObject debugButton;

	protected override void Start() 
	{
		// The debug button is shown only when AppConfig allows it.
		debugButton.SetActive(AppConfig.showDebugButton);

		++PopupManager.popupIdCounter;

		InitializationManager.instance.ExecuteOnState(InitializationManager.State.OnlineReady, UpdateGeneralUI);

		UserProfileManager.instance.userProfile.onSocialDataUpdated += HandleonSocialDataUpdated;
		// Called once by hand to set the buttons before any event fires; the handler ignores its
		// argument, so null is accepted.
		HandleonSocialDataUpdated(null);
	}

	void HandleonSocialDataUpdated(SocialData newSocialData)
	{
		// The Facebook and guest containers are always in opposite states.
		bool fbLogin = UserProfileManager.instance.userProfile.IsLoggedWithFacebook;
		
		fbAccountButtonContainer.SetActive(fbLogin);

		guestAccountButtonContainer.SetActive(!fbLogin);
	}

	void OnDestroy() 
	{
		UserProfileManager.instance.userProfile.onSocialDataUpdated -= HandleonSocialDataUpdated;
		--PopupManager.popupIdCounter;
	}
	
	private void UpdateGeneralUI()
	{
		appVersionLabel.SetLocalizationParameters(AppConfig.clientVersion);
		dmVersionLabel.SetLocalizationParameters(InitializationManager.instance.dataModelVersion);
		userIdLabel.SetLocalizationParameters(UserProfileManager.instance.userProfile.basicUserData._id);
		userNameLabel.SetLocalizationParameters(UserProfileManager.instance.userProfile.basicUserData.name);
		environmentLabel.SetLocalizationParameters(AppConfig.specName);
	}

	public void Logout()
	{
		// The callback is empty, so the logout status and error are not handled here.
		SocialService.executeLogout((status, error) =>
			{

			});
	}
	
	public void UpgradeAccount()
	{
		FacebookManager.instance.SyncSocialAccount(true);
	}
	
	public void OnDebugButton()
	{
		// The current popup is removed before the debug scene is pushed.
		PopupManager.DestroyPopup(PopupManager.CurrentPopupDM);
		SceneTransitionManager.PushToScene(SceneRegistry.DebugScene);
	}

	public void OnTermsOfUseButton()
	{
		// Each link is read from the general config at the moment of the click.
		Application.OpenURL(ClientDataModel.current.generalConfigDM.termsOfUseURL);
	}
	
	public void OnPrivacyPolicyButton()
	{
		Application.OpenURL(ClientDataModel.current.generalConfigDM.privacyPolicyURL);
	}
	
	public void OnSupportButton()
	{
		Application.OpenURL(ClientDataModel.current.generalConfigDM.supportURL);
	}
}
