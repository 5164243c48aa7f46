/*
 * Shows the first-win bonus state from the profile's FirstWinDeltaTime. When the feature is
 * disabled the whole object hides. TIMER mode shows a countdown to firstWinTs while the delta is
 * positive and the active object otherwise; NORMAL mode stays visible only while the delta is
 * negative.
 */
using UnityEngine;

public class FirstWinDailyBonusController : MonoBehaviour 
{
	public enum FirstWinType
	{
		NORMAL,
		TIMER
	}
	
	public GameObject activeObject;
	public GameObject inactiveObject;
	
	private TimerController		timer;
	public FirstWinType			firstWinType;

	/// <summary>
	/// Write-only; it toggles this GameObject directly.
	/// </summary>
	public bool forceEnabled
	{
		set 		
		{ 
			gameObject.SetActive( value ); 
		}
	}

	private UserProfile userProfile
	{
		get {
			return Singleton<UserProfileManager>.instance.userProfile;
		}
	}

	private void Start()
	{
		Log.Debug("IsFirstWinEnable:" + userProfile.IsFirstWinEnable.ToString());

		//Is first win enable at all?
		if( !userProfile.IsFirstWinEnable )
		{
			gameObject.SetActive( false );

			return;
		}

		Log.Debug("firstWinType:" + firstWinType.ToString());
		Log.Debug("FirstWinDeltaTime:" + userProfile.FirstWinDeltaTime.ToString());
		
		if( firstWinType == FirstWinType.TIMER )
		{
			SetTimerType();
		}
		else
		{
			SetNormalType();
		}
	}

	private void onReachedZero()
	{
	}	
	
	private void SetTimerType() 
	{
		if( userProfile.FirstWinDeltaTime > 0f )
		{
			if( inactiveObject != null )
				
			{
				inactiveObject.SetActive( true );
			}
			
			if( activeObject != null )
			{
				activeObject.SetActive( false );
			}
			
			// The countdown component is looked up under inactiveObject and counts toward the
			// profile's firstWinTs.
			timer 		   = inactiveObject.GetComponentInChildren<TimerController>();
			
			timer.SetEndTime		( userProfile.basicUserData.firstWinTs );
			
			timer.onReachedZero += new TimerController.ReachedZeroHandler(onReachedZero);
		}
		else
		{
			if( inactiveObject != null )
			{
				inactiveObject.SetActive( false );
			}
			
			activeObject.SetActive( true );
		}
	}	
	
	private void SetNormalType() 
	{
		// A delta of exactly 0 hides the object here, while TIMER mode shows activeObject for 0.
		if( userProfile.FirstWinDeltaTime < 0f )
		{
			gameObject.SetActive( true );
		}
		else
		{
			gameObject.SetActive( false );
		}
	}
}
