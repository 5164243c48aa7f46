/*
 * Runs the side selection scene. After the online state it loads the first-win asset, fills each
 * side's completion percentage, then either plays the intro or, if the intro was skipped before,
 * starts the music and takes a returning user through an optional login popup and a one-time
 * promotions display. Choosing a side goes through ChangeForceSide, which moves straight on when
 * the side is unchanged; otherwise it clears side-specific cached data, asks the server to switch,
 * and then shows either the gacha animation for a newly found hero or the planet selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Mobage;
using UnityEngine;

public class SideSelectonController : SceneController 
{
	/// <summary>
	/// Key looked up in the general assets to find the first-win prefab.
	/// </summary>
	public static string FIRST_WIN_PREFAB = "FirstWinSideSelection";

	public UILabel darkSideCompletitionLabel;
	public UILabel lightSideCompletitionLabel;
	
	//Intros
	public SkipAnimation skipAnimationController;
	public PrefabProxy firstWinProxy;
	
	// only need to show mobage promotion once..
	private static bool showMobagePromotion = true;
	
	IEnumerator Start ()
	{
		yield return StartCoroutine(InitializationManager.instance.WaitForOnline());

		LoadFirstWin();

		SetCompletitionPercentages();

		// The stored skip flag decides between the intro animation and the normal path.
		if(!KeyValueStorage.Instance(KeyValueStorage.Storage.TUTORIAL).Contains(SkipAnimation.skippedMainIntro))
		{
			skipAnimationController.PlayAnim();
		}
		else
		{
			startsPlayingDefaultMusic = true;
			PlayDefaultMusic();
			skipAnimationController.DisableGameObjects();
			UserProfile userData = UserProfileManager.instance.userProfile;


			//only show the second time add of logging with fb
			if(!userData.basicUserData.isNewUser && !userData.IsLoggedWithFacebook && !UserProfileManager.instance.secondLoginShown)
			{		
				// The coroutine polls this flag each frame; either popup button clears it, so
				// Start resumes after the player answers.
				bool showingSecondLoginPopUp = true;	
				PopupManager.ShowPopup(PopupDataModel.CancelOk(string.Empty, string.Empty, ()=>{
					showingSecondLoginPopUp = false;
					Log.Debug("Login facebook ok ...");
				},() => {
					showingSecondLoginPopUp = false;
					Log.Debug("Still as guest user ...");
				},SceneRegistry.SecondLoginPopUpScene));

				while(showingSecondLoginPopUp)
				{
					yield return null;
				}
				
				// Set after the popup closes, so it is not shown again while the manager keeps
				// this flag.
				UserProfileManager.instance.secondLoginShown = true;
			}
			
			// The static flag makes promotions show at most once while the app runs, however often
			// the scene loads; the coroutine then waits until the service callback sets
			// promotionsDone.
			if(!userData.basicUserData.isNewUser && showMobagePromotion)
			{
				bool promotionsDone = false;					
				List<string> types = new List<string>() { "PROMOTION_TYPE" };
				SocialService.showPromotions(types , new List<string>(){"any"} ,(status, Error)=>{promotionsDone = true;});
				showMobagePromotion = false;
				while(!promotionsDone)
				{
					yield return null;
				}
			}
		}
	}
	
	private void LoadFirstWin()
	{
		if(firstWinProxy != null)
		{
			AssetScreenDM assetScreenDM = ClientDataModel.current.generalAssetsDM.TryGetValue(FIRST_WIN_PREFAB);
			// A missing asset entry only logs a warning, and an empty asset name skips the load,
			// so the scene goes on without the first-win visual.
			if(assetScreenDM == null)
			{
				Log.Warning("Unable to load full bg: general asset id: {0}", FIRST_WIN_PREFAB);
			}
			else if(!string.IsNullOrEmpty(assetScreenDM.assetName))
			{
				StartCoroutine(firstWinProxy.ChangeAssetCoroutine(assetScreenDM.assetName, assetScreenDM.bundleId));
			}
		}
	}
	
	public void OnContinueDark()
	{
		// The tutorial step is reported only for a player who has no side yet.
		if (UserProfileManager.instance.userProfile.currentSide == ForceSide.NEUTRAL)
		{
			Reporting.TutorialStep("SelectSide_dark", TutorialAction.Progress, string.Empty);
		}
		ChangeForceSide(ForceSide.DARK_SIDE);
	}
	
	public void OnContinueLight()
	{
		if (UserProfileManager.instance.userProfile.currentSide == ForceSide.NEUTRAL)
		{
			Reporting.TutorialStep("SelectSide_light", TutorialAction.Progress, string.Empty);
		}
		ChangeForceSide(ForceSide.LIGHT_SIDE);
	}
	
	protected void ChangeForceSide(ForceSide forceSide)
	{
		Action callback = delegate ()
		{
			SceneTransitionManager.PushWithPromotions(SceneRegistry.PlanetSelectionScene);
		};

		UserProfile userProf = UserProfileManager.instance.userProfile;
		// Compares with realCurrentSide, so choosing the side already held skips the server
		// request.
		if(userProf.realCurrentSide == forceSide)
		{
			callback();
		}
		else
		{
			// The hero list from before the switch lets FindNewHero spot a hero added by the
			// response.
			Dictionary<string, HeroInstance> oldHeroes = userProf.heroes;

			// we want to redo favorite (clear cached value)
			userProf.cachedDeck = null;
			userProf.cachedArenaDeck = null;

			// A Facebook access token is sent only for a player logged in that way; otherwise null
			// is sent.
			string token = (userProf.IsLoggedWithFacebook) ? userProf.socialData.facebookAccessToken : null;
			AchievementUtils.instance.currentPopup = AchievementUtils.AchievementUtilsPopUp.NONE;
			userProf.challengeEventUserData = null;
			userProf.arenaEventUserData = null;

			SessionManager.instance.ChangeForceSideRequest(forceSide, token, resp=>{
				UserProfileManager.instance.userProfile.playingFriends = resp.payload;
				bool heroSkillLevelUp;
				string heroInstanceIdWithNewSkill = GachaUtils.FindNewHero(oldHeroes, null, out heroSkillLevelUp);
				// With no new hero the normal achievement popup is allowed again and the planet
				// selection follows; with a new hero the gacha animation scene is pushed instead
				// and callback is not called.
				if (string.IsNullOrEmpty(heroInstanceIdWithNewSkill))
				{
					AchievementUtils.instance.currentPopup = AchievementUtils.AchievementUtilsPopUp.NORMAL;
					callback();
				}
				else
				{
					// A hero count of exactly one after the switch marks this as the first gacha.
					bool isFirstGacha = UserProfileManager.instance.userProfile.heroes.Count == 1;
					GachaAnimationController.Model model = new GachaAnimationController.Model
					{
						heroInstanceId = heroInstanceIdWithNewSkill,
						previousScene = SceneRegistry.SideSelectionScene,
						isFirstGacha = isFirstGacha,
						skillLevelUp = heroSkillLevelUp,
					};
					SceneTransitionManager.PushToScene(SceneRegistry.GachaAnimationScene, model);
				}});
		}

	}
	
	private void SetCompletitionPercentages()
	{
		darkSideCompletitionLabel.text = AppLocalization.instance.Get("SideSelection_Progress");
		// Both labels use the same localized template, each filled with its own side's completion
		// percentage.
		darkSideCompletitionLabel.SetLocalizationParameters(MissionUtils.GetSideCompletionPercentage(ForceSide.DARK_SIDE));

		lightSideCompletitionLabel.text = AppLocalization.instance.Get("SideSelection_Progress");
		lightSideCompletitionLabel.SetLocalizationParameters(MissionUtils.GetSideCompletionPercentage(ForceSide.LIGHT_SIDE));
	}
}
