/*
 * Fills one challenge slot in a list and keeps its selected or unselected look. Configure looks up
 * the challenge and derives a level and a difficulty number from the tower level on the player's
 * current side. It also stores the point value, which SetFrenzy later shows with or without the
 * frenzy multiplier. A click hands the slot to onClickAction, so the owner decides what selection
 * means. Configure must run before SetFrenzy, because SetFrenzy reads the stored points.
 */
using UnityEngine;

public class ChallengeSlotController : MonoBehaviour
{
	public GameObject selectedContainer;
	public GameObject unselectedContainer;
	public GameObject frenzyactivatedContainer;

	public UILabel nameLabel;
	public UILabel descriptionLabel;
	public UILabel rewardLabel;

	public int index = 0;

	public System.Action<ChallengeSlotController> onClickAction;

	float pts;

	// Properties
	ChallengeDM _challenge;
	public ChallengeDM challenge
	{
		get { return _challenge; }
	}
	
	int _level;
	public int level
	{
		get { return _level; }
	}
	
	int _difficulty;
	public int difficulty
	{
		get { return _difficulty; }
	}

	/// <summary>
	/// An unknown id hides the whole slot and leaves the level, difficulty and points untouched.
	/// For example, with tower level 10 and an easy difference of 3, EASY gives level 7; with tower
	/// level 2 it gives Mathf.Max(1, -1) = 1.
	/// </summary>
	public void Configure(string challengeId, ChallengeDifficulty diff = ChallengeDifficulty.MEDIUM, bool frenzy = false)
	{
		_challenge = ClientDataModel.current.challengesDM.TryGetValue(challengeId);

		if(challenge == null)
		{
			gameObject.SetActive(false);
			return;
		}

		EventControlVarsDM controlVars = ClientDataModel.current.eventControlVarsDM;
		UserProfile profile = Singleton<UserProfileManager>.instance.userProfile;
		int towerLevel = profile.towers[profile.currentSide].level;

		switch(diff)
		{
		case ChallengeDifficulty.EASY:
			_level = Mathf.Max(1, towerLevel - controlVars.easyChallengeTowerLevelDiff);
			_difficulty = 2;
			break;
		// Any difficulty not listed falls through to the MEDIUM values, but pts below is still
		// computed from the original diff.
		case ChallengeDifficulty.MEDIUM:
		default:
			_level = towerLevel;
			_difficulty = 3;
			break;
		case ChallengeDifficulty.HARD:
			_level = towerLevel + controlVars.hardChallengeTowerLevelDiff;
			_difficulty = 4;
			break;
		}

		pts = ChallengeDM.GetPoints(challenge.points, diff);

		nameLabel.text = MissionUtils.LocalizeDifficulty(difficulty);
		descriptionLabel.text = challenge.name;
		SetFrenzy(frenzy);
	}

	/// <summary>
	/// Starts again from the stored pts each time, so calling it repeatedly never compounds the
	/// multiplier.
	/// </summary>
	public void SetFrenzy(bool frenzy)
	{
		float points = pts;
		if(frenzy)
		{
			points *= Singleton<UserProfileManager>.instance.userProfile.challengeEventUserData.frenzyMultiplier;
		}
		
		rewardLabel.text = points.CeilToInt().ToString();
		
		frenzyactivatedContainer.SetActive(frenzy);
	}

	public void SetSelected(bool selected)
	{
		selectedContainer.SetActive(selected);
		unselectedContainer.SetActive(!selected);
	}

	void OnClick()
	{
		if(onClickAction != null)
	   		onClickAction(this);
	}
}
