/*
 * Shows one of three GameObjects depending on whether the profile is logged in with Facebook and
 * has friends access. After InitializationManager reaches OnlineReady, it checks once and then
 * rechecks on each social data update.
 */
using UnityEngine;

public class FacebookUIController : MonoBehaviour 
{
	public GameObject loggedWithFacebookGo;
	public GameObject notLoggedWithFacebookGo;
	public GameObject loggedWithFacebookWithNoFriends;

	/// <summary>
	/// Lets OnDestroy unsubscribe only if the OnlineReady callback actually subscribed.
	/// </summary>
	private bool isSocialDataUpdateEventAttached;
	
	//--------------------------------------------
	
	private void Start() 
	{
		Singleton<InitializationManager>.instance.ExecuteOnState(InitializationManager.State.OnlineReady, () => {

			CheckIfLoggerWithFacebook();
			
			Singleton<UserProfileManager>.instance.userProfile.onSocialDataUpdated += HandleOnSocialDataUpdated;
			isSocialDataUpdateEventAttached = true;
		});
	}

	private void HandleOnSocialDataUpdated(SocialData newSocialData)
	{
		CheckIfLoggerWithFacebook();
	}

	private void CheckIfLoggerWithFacebook()
	{
		bool isLoggedWithFacebook = Singleton<UserProfileManager>.instance.userProfile.IsLoggedWithFacebook;
		bool hasFacebookFriendsAccess = Singleton<UserProfileManager>.instance.userProfile.HasFacebookFriendsAccess;

		Log.Debug("LoggedWithFacebook: {0}, hasFacebookFriendAccess: {1}", isLoggedWithFacebook, hasFacebookFriendsAccess);
		
		// Logged in with friends access shows loggedWithFacebookGo; logged in without it shows
		// loggedWithFacebookWithNoFriends; otherwise notLoggedWithFacebookGo. Unassigned objects
		// are skipped.
		if(loggedWithFacebookGo != null)
		{
			loggedWithFacebookGo.SetActive(isLoggedWithFacebook && hasFacebookFriendsAccess);
		}

		if(loggedWithFacebookWithNoFriends != null)
		{
			loggedWithFacebookWithNoFriends.SetActive(isLoggedWithFacebook && !hasFacebookFriendsAccess);
		}
		
		if(notLoggedWithFacebookGo != null)
		{
			notLoggedWithFacebookGo.SetActive(!isLoggedWithFacebook);
		}
	}
	
	private void OnDestroy() 
	{
		if(isSocialDataUpdateEventAttached) 
		{
			Singleton<UserProfileManager>.instance.userProfile.onSocialDataUpdated -= HandleOnSocialDataUpdated;
		}
	}
}
