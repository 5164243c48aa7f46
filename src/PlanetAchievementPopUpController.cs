/// <summary>
/// Fills slot 0 of the trophy item with the popup's achievement definition and the user's matching
/// record, looked up by achievement id. Slot 1 is given nulls.
/// </summary>
public class PlanetAchievementPopUpController : PopupController
{
	public TrophyListItem achievementItem;
	
	protected override void Start()
	{
		AchievementDM achievementDM = null;
		if (model is AchievementPopUpController.Model)
		{
			achievementDM = ((AchievementPopUpController.Model)model).achievement;
		}
		
		UserProfile userProfile = Singleton<UserProfileManager>.instance.userProfile;
		
		Achievement achievement = null;
		
		if (userProfile.achievements != null)
		{
			userProfile.achievements.TryGetValue (achievementDM.id, out achievement);
		}
		
		achievementItem.Configure(0, achievementDM, achievement);
		achievementItem.Configure(1, null, null);
	}
}
