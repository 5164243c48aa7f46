/*
 * Drains counterSprite's fill from 1 to 0 over timeOut seconds of MiniGameRealTime, then destroys
 * its GameObject. A timeOut of zero or less makes Configure return without starting, leaving the
 * object in place.
 */
using System.Collections;
using UnityEngine;

public class RetreatTimerController : CharacterDisplayItem
{
    private float timeOut;
	private float startTime;
	
	/// <summary>
	/// Measured from the startTime recorded in Configure.
	/// </summary>
	public float runningTime { get {return Singleton<MiniGameRealTime>.instance.time-startTime;} }
	
	public UISprite counterSprite;
	
	public void Configure(float timeOut = 0)
	{
		if(timeOut <= 0)
		{
			return;
		}
		
		this.timeOut 		= timeOut;
		
		if(counterSprite == null)
		{
			Log.Warning(this, "Counter sprite not set... destroying this instance ...");
			Destroy(gameObject);
			
			return;
		}
		
		startTime = Singleton<MiniGameRealTime>.instance.time;
		counterSprite.fillAmount = 1.0f;

        StartCoroutine(UpdateTimer());
    }

    #region Time Update
    private IEnumerator UpdateTimer()
	{
		while(runningTime < timeOut)
		{
			// Example: timeOut 5 and runningTime 2 give percent 0.4, so the fill is 0.6.
			float percent = runningTime/timeOut;

            if (percent >= 1)
			{
				break;
			}
			
			counterSprite.fillAmount = 1.0f - percent;

            yield return null;
		}

		Log.Debug("SkillEffectTimer finished... Time: {0}", Singleton<MiniGameRealTime>.instance.time);
		// Reached whether the loop condition or the percent check ends the countdown.
		Destroy(gameObject);
	}
    #endregion
}
