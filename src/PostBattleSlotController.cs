using System;
using System.Collections;
using Holoville.HOTween;
using UnityEngine;

/// <summary>
/// Drives one post-battle slot: Configure fixes the start and end fills, then ShowAnimation fills
/// the normal bar to the no-bonus result and the bonus bar on to the full result.
/// </summary>
public class PostBattleSlotController : MonoBehaviour {
	
	/// <summary>
	/// Smallest fill a tween may target, and the per-unit duration used once the animation is
	/// skipped.
	/// </summary>
	private const float minBarAnimation = 0.01f;
	
	private enum ConfigureType{
		NONE,
		HERO,
		TOWER
	}

	private enum BarType{
		NormalBar,
		SpecialBar
	}
	
	public GameObject heroContainer;
	public GameObject emptyContainer;
	public GameObject xpBarContainer;
	public GameObject bonusXpContainer;
	
	public UILabel nameLabel;
	public UILabel levelLabel;
	public UILabel xpLabel;
	public UISprite xpBar;
	public UISprite bonusXpBar;
	
	public PrefabProxy characterPortrait;
	
	public HeroUpgradeEffect[] lvlUpEffects;
	
	/// <summary>
	/// diffXp and xpBonus both hold the whole gain, bonus included; xpNoBonus is that gain divided
	/// by the multiplier.
	/// </summary>
	private int currentXp,newXp,diffXp,xpBonus,xpNoBonus;
	private int currentLevelMinXp,nextLevelMinXp;
	private int newLevel,newLevelNoBonus,currentLevel,levelCap;
	
	private float animationBarDuration = 4f;	// seconds it must take for bar to fill
	private float startFillAmount;				// in percent
	private float endFillAmount;				// in percent
	
	private bool skipAnimation = false;
	private float bonusXpMultiplier = 1;
	private ConfigureType configureType = ConfigureType.NONE;
	private BarType currentBarType;
	
	/// <summary>
	/// Empty slot: with NONE, ShowAnimation calls back at once.
	/// </summary>
	public void Configure()
	{
		heroContainer.SetActive(false);
		emptyContainer.SetActive(true);
		xpBarContainer.SetActive(false);
		bonusXpContainer.SetActive(false);
		
		configureType = ConfigureType.NONE;
	}
	
	/// <summary>
	/// Multipliers below 1 are clamped to 1, so the no-bonus share is never larger than the gain.
	/// </summary>
	public void Configure(HeroInstance oldHero, HeroInstance newHero, float bonusXpMultiplier)
	{
		if( bonusXpMultiplier < 1.0f )
		{
			Log.Warning("bonus xp multiplier is set right?-> {0}. Set to 1", bonusXpMultiplier);
			bonusXpMultiplier = 1.0f;
		}
		
		heroContainer.SetActive(true);
		emptyContainer.SetActive(false);
		xpBarContainer.SetActive(true);
		bonusXpContainer.SetActive(false);
		bonusXpBar.gameObject.SetActive(false);
		this.bonusXpMultiplier = bonusXpMultiplier;
		
		StartCoroutine(characterPortrait.ChangeAssetCoroutine(newHero.heroDM.croppedMetaGameAsset, newHero.heroDM.metaGameBundleId));
		
		//General data from origin to final
		currentXp = oldHero.xp;
		currentLevel = oldHero.level;

		newXp = newHero.xp;
		newLevel = newHero.level;
		levelCap = newHero.actualLevelCap;

		//info reached by battle with and without bonus
		diffXp = newXp - currentXp;
		xpBonus = diffXp;
		// Example: a gain of 150 with a multiplier of 1.5 gives 100 xp without bonus; the bonus
		// bar covers the other 50.
		xpNoBonus = Mathf.FloorToInt(xpBonus / bonusXpMultiplier);
		newLevelNoBonus = UserProgressionUtils.HeroXpToLevel(currentXp + xpNoBonus);
		
		//fill fixed data
		nameLabel.text = newHero.heroDM.name;
		levelLabel.SetLocalizationParameters(currentLevel, newHero.actualLevelCap);
		
		//While fill data:
		if( currentLevel >= levelCap)
		{
			xpBar.fillAmount = 1;
			int xpRequiered = ClientDataModel.current.heroesXPRequirementsDM[currentLevel.ToString()].deltaXP;
			xpLabel.SetLocalizationParameters(xpRequiered,xpRequiered);
			return;
		}
		else
		{
			currentLevelMinXp = HeroInstance.LevelToXp(currentLevel);
			nextLevelMinXp = HeroInstance.LevelToXp(currentLevel + 1);
			
			int xpInCurrentLevel = currentXp - currentLevelMinXp;
			int xpDeltaBetweenLevels = nextLevelMinXp - currentLevelMinXp;
			// Example: level minimums 100 and 300 with 150 xp give 50 / 200 = 0.25.
			startFillAmount =  (1f * xpInCurrentLevel)/(1f * xpDeltaBetweenLevels);
			
			xpBar.fillAmount = startFillAmount; 
			xpLabel.SetLocalizationParameters(xpInCurrentLevel, xpDeltaBetweenLevels);
			
			// Heroes and towers both test the level without bonus here.
			if( newLevelNoBonus >= levelCap)
			{
				endFillAmount = 0;
			}
			else
			{
				int levelMinXpNoBonus = UserProgressionUtils.HeroLevelToXp(newLevelNoBonus);
				int nextLevelMinXPNoBonus = HeroInstance.LevelToXp(newLevelNoBonus + 1);
				endFillAmount = (1f * ((currentXp + xpNoBonus) - levelMinXpNoBonus)) / (1f * (nextLevelMinXPNoBonus - levelMinXpNoBonus));				
			}
		}
		
		configureType = ConfigureType.HERO;
	}
	
	/// <summary>
	/// Same set-up as the hero overload, with level thresholds from ForceSideTowers and the cap
	/// from towersMaxLevel; the containers are left as they are.
	/// </summary>
	public void Configure(ForceSideTowers oldTower, ForceSideTowers newTower, float bonusXpMultiplier)
	{
		if( bonusXpMultiplier < 1.0f )
		{
			Log.Warning("bonus xp multiplier is set right?-> {0}. Set to 1", bonusXpMultiplier);
			bonusXpMultiplier = 1.0f;
		} 
		
		bonusXpBar.gameObject.SetActive(false);
		
		currentXp = oldTower.xp;
		currentLevel = oldTower.level;
		
		newXp = newTower.xp;
		newLevel = newTower.level;
		levelCap = ClientDataModel.current.entitiesControlVarsDM.towersMaxLevel;
		
		this.bonusXpMultiplier = bonusXpMultiplier;
		
		diffXp = newXp - currentXp;
		xpBonus = diffXp;
		xpNoBonus = Mathf.FloorToInt(xpBonus / bonusXpMultiplier);
		newLevelNoBonus = ForceSideTowers.XpToLevel(currentXp + xpNoBonus);
		
		levelLabel.SetLocalizationParameters(currentLevel, levelCap);
		
		if( currentLevel >= levelCap)
		{
			xpBar.fillAmount = 1;
			int xpRequiered = ClientDataModel.current.towersXPRequirementsDM[currentLevel.ToString()].deltaXP;
			xpLabel.SetLocalizationParameters(xpRequiered,xpRequiered);
			return;
		}
		else
		{
			currentLevelMinXp = ForceSideTowers.LevelToXp(currentLevel);
			nextLevelMinXp = ForceSideTowers.LevelToXp(currentLevel + 1);
			
			int xpInCurrentLevel = currentXp - currentLevelMinXp;
			int xpDeltaBetweenLevels = nextLevelMinXp - currentLevelMinXp;
			startFillAmount =  (1f * xpInCurrentLevel)/(1f * xpDeltaBetweenLevels);
			
			xpBar.fillAmount = startFillAmount; 
			xpLabel.SetLocalizationParameters(xpInCurrentLevel, xpDeltaBetweenLevels);
			
			if( newLevelNoBonus >= levelCap)
			{
				endFillAmount = 0;
			}
			else
			{
				int levelMinXpNoBonus = ForceSideTowers.LevelToXp(newLevelNoBonus);
				int nextLevelMinXPNoBonus = ForceSideTowers.LevelToXp(newLevelNoBonus + 1);
				endFillAmount = (1f * ((currentXp + xpNoBonus) - levelMinXpNoBonus)) / (1f * (nextLevelMinXPNoBonus - levelMinXpNoBonus));	
			}
		}
		
		configureType = ConfigureType.TOWER;
	}

	/// <summary>
	/// Yields until both bars are done and calls cb once on every path, including when nothing is
	/// shown.
	/// </summary>
	public IEnumerator ShowAnimation(Action cb = null)
	{
		//If we dont have anything to show... deal with it.
		if(configureType == ConfigureType.NONE || currentLevel >= levelCap)
		{
			if(cb != null)
				cb();
			yield break;
		}

		float startExp;
		float finalExp;
		
		//Animate normal bar
		startExp = startFillAmount;
		// Whole levels gained plus the fill within the last one; 2 levels up ending at 0.3 gives
		// 2.3.
		finalExp = 1f*(newLevelNoBonus - currentLevel) + endFillAmount;

		//Animate normal bar if we have something to show
		//**Cases when (newLevelNoBonus-currentLevel)==0 **
		//startExp = 0.5, finalExp = 0.5 :This means that we already have the right bar fill (Level up already shown)
		//startExp = 1  , finalExp = 0.5 :This means that we dont have to show lvl up and the animation to close bar is not required
		//startExp = 0.8, finalExp = 0.5 :This means that after bonus bar will be paint, we need to execute normal bar lvl up animation
		if( (finalExp > startExp) && currentLevel < levelCap)
		{
			yield return StartCoroutine(ShowBarAnimation(startExp,finalExp,BarType.NormalBar));
		}
		
		//Only animate second bar if have xp bonus
		if(bonusXpMultiplier > 1)
		{
			bonusXpContainer.SetActive(true);
			yield return new WaitForSeconds(0.5f);
			
			//reset the start fill to the end on the first lvl bar
			startFillAmount = endFillAmount;
			
			//we remove level if we have a virtual level up.
			float currentDeltaLevel = Mathf.FloorToInt(startFillAmount);
			startFillAmount -= currentDeltaLevel;
			
			//Fix current bar position
			bonusXpBar.fillAmount = startFillAmount;
			bonusXpBar.gameObject.SetActive(true);
		
			//Recompute
			if(configureType == ConfigureType.HERO)
			{
				int levelMinXp = HeroInstance.LevelToXp(newLevel);
				int nextLevelMinXP = HeroInstance.LevelToXp(newLevel + 1);
				// This fill is measured from newLevel's minimum, then the whole-level part of the
				// start is taken off as well.
				endFillAmount = (1f * ((currentXp + diffXp - xpNoBonus) ) - levelMinXp ) / (1f * (nextLevelMinXP - levelMinXp));
				endFillAmount -= currentDeltaLevel;
			}
			else if(configureType == ConfigureType.TOWER)
			{
				int levelMinXp = ForceSideTowers.LevelToXp(newLevel);
				int nextLevelMinXP = ForceSideTowers.LevelToXp(newLevel + 1);
				endFillAmount = (1f * ((currentXp + diffXp - xpNoBonus) ) - levelMinXp ) / (1f * (nextLevelMinXP - levelMinXp));
				endFillAmount -= currentDeltaLevel;
			}
			
			startExp = startFillAmount;
			// The bonus bar covers only the levels between the no-bonus level and the final level.
			finalExp = 1f*(newLevel - newLevelNoBonus) + endFillAmount;
			
			yield return StartCoroutine(ShowBarAnimation(startExp,finalExp,BarType.SpecialBar));		
		}
		
		//Callback if needed
		if (cb != null)
			cb();
	}
	
	
	///<param name="startPercent">In percent value - starts from</param>
	///<param name="endPercent">In percent value - can be greater then 100% - .eg 230% -> 2.3f</param>
	///<param name="barType">Type od bar: normal, special</param>
	private IEnumerator ShowBarAnimation(float startPercent, float endPercent, BarType barType)
	{
		int counter = 0;
		// Runs while endPercent >= 0 below the cap, so an exact whole number such as 2.0 plays a
		// final segment to 0 unless its level up reached the cap, where the bar stays full.
		while(endPercent >= 0 && currentLevel < levelCap) //endPercent -= 1f; new level up each 100 percent
		{
			if(skipAnimation)
			{
				// Once skipped, each remaining segment gets a duration of minBarAnimation times
				// its length, so it finishes almost at once.
				startPercent = endPercent;
				animationBarDuration = minBarAnimation;
			}
			
			if(counter>0 && barType == BarType.SpecialBar)
				xpBar.gameObject.SetActive(false);

			float percent = endPercent > 1f ? 1f : endPercent; //animate at most to a 100%
			// isLast is true for every segment with endPercent above 0.
			bool isLast = endPercent > 0;
			
			yield return StartCoroutine(UpdateBarAnim(barType, percent, startPercent, isLast));
			
			endPercent -= 1f;
			startPercent = 0;
			counter ++;
		}
	}

	/// <summary>
	/// Tweens one bar to end, taking animationBarDuration for each whole bar; reaching 1 counts a
	/// level up.
	/// </summary>
	private IEnumerator UpdateBarAnim(BarType barType, float end, float start = 0, bool isLast = false)
	{
		UISprite uiSpriteBar = null;
		
		switch(barType)
		{
		case BarType.NormalBar:
			uiSpriteBar = xpBar;
			break;
		
		case BarType.SpecialBar:
			uiSpriteBar = bonusXpBar;
			break;
		}
		
		//Prevent animation if no bar passed
		if(uiSpriteBar == null)
			yield break;

		// Tells Update which bar to read the shown xp from.
		currentBarType = barType;
		
		//Prevent animation bug when is less than 0.01
		if(end > 0 && end < minBarAnimation)
			end = minBarAnimation;
		
		EaseType easeType = isLast ? EaseType.EaseOutQuad : EaseType.Linear;
		
		// Example: 4 seconds times 0.75 of the bar gives a 3 second tween.
		var barAnim = HOTween.To(uiSpriteBar,
						animationBarDuration * (end - start)
						,new TweenParms()
							.Prop("fillAmount", end) 
							.Ease(easeType)
						);
		
		yield return StartCoroutine(barAnim.WaitForCompletion());
		barAnim.Kill();
		
		//If end bar we animate hero/tower level up makse the bar start from 0
		if (end >= 1)
		{
			currentLevel++;
			levelLabel.SetLocalizationParameters(currentLevel, levelCap);
			foreach (HeroUpgradeEffect lvlUp in lvlUpEffects)
			{
				lvlUp.ShowEffect(HeroUpgradeEffect.EffectType.HeroLvUp);
			}
				
			// At the cap both minimums point at the same level, so the xp delta becomes 0.
			int next = currentLevel >= levelCap ? currentLevel : currentLevel + 1;
			if( configureType == ConfigureType.HERO)
			{
				currentLevelMinXp = HeroInstance.LevelToXp(currentLevel);
				nextLevelMinXp = HeroInstance.LevelToXp(next);
			}
			else if(configureType == ConfigureType.TOWER)
			{
				currentLevelMinXp = ForceSideTowers.LevelToXp(currentLevel);
				nextLevelMinXp = ForceSideTowers.LevelToXp(next);
			}
			
			// At the cap the bar stays full instead of wrapping back to 0.
			if (currentLevel < levelCap)
				uiSpriteBar.fillAmount = 0;
		}
	}
	
	/// <summary>
	/// Every frame, the xp label is rebuilt from the bar's fill as it tweens, so the numbers follow
	/// the animation.
	/// </summary>
	private void Update()
	{
		if(configureType != ConfigureType.NONE)
		{
			if(currentLevel < levelCap)
			{
				int xpDelta = nextLevelMinXp - currentLevelMinXp;
				
				if( currentBarType == BarType.NormalBar)
					currentXp = Mathf.RoundToInt(xpBar.fillAmount * xpDelta) + currentLevelMinXp;
				else
					currentXp = Mathf.RoundToInt(bonusXpBar.fillAmount * xpDelta) + currentLevelMinXp;
				
				xpLabel.SetLocalizationParameters(currentXp - currentLevelMinXp, xpDelta);
			}
			else
			{
				if(configureType == ConfigureType.HERO)
				{
					int xpRequired = ClientDataModel.current.heroesXPRequirementsDM[currentLevel.ToString()].deltaXP;
					xpLabel.SetLocalizationParameters(xpRequired, xpRequired);
				}
				else if(configureType == ConfigureType.TOWER)
				{
					int xpRequired = ClientDataModel.current.towersXPRequirementsDM[currentLevel.ToString()].deltaXP;
					xpLabel.SetLocalizationParameters(xpRequired, xpRequired);
				}
			}
		}
	}
	
	/// <summary>
	/// Read inside the segment loop, so it takes effect from the next segment on.
	/// </summary>
	public void SkipAnimation()
	{
		skipAnimation = true;
	}
}
