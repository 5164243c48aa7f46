/*
 * Keeps a game clock with its own scale factor on top of Unity's frame time. deltaTime multiplies
 * Time.deltaTime by the factor, Update adds it to a running total, and Wait counts it down in a
 * coroutine. Setting timeScale also rewrites Time.fixedDeltaTime and passes the new factor to
 * registered receivers. Pausing stores the current factor and sets it to zero; resuming puts the
 * stored factor back.
 */
using UnityEngine;
using System.Collections;

public class MiniGameRealTime : Singleton<MiniGameRealTime> {

	private const float _miniGameFixedTimeScale = 1f;
	private const float _miniGameTimeScale = 1f;
	private const float _uiTimeScale = 1f;
	private const float _uiFixedTimeScale = .1f;

	private float _accumulatedRealTime = 0;
	private float _currentMiniGameTimeScale = 1f;

	private float _factor = 1f;

	#region Time scale event
	private GenericCallbackListManager<float> timeScaleChangeReceivers = new GenericCallbackListManager<float>();

	public void AddTimeScaleChangeReceiver(int index, System.Action<float> value){
		this.timeScaleChangeReceivers.AddReceiver(index, value);
	}

	public void RemoveTimeScaleChangeReceiver(int index){
		this.timeScaleChangeReceivers.RemoveReceiver(index);
	}
	#endregion

	public float time{
		get{
			return this._accumulatedRealTime;
		}
	}

	public float deltaTime{
		get{
			return Time.deltaTime * this._factor;
		}
	}

	/// <summary>
	/// Counts down by the scaled deltaTime once per frame, so while the factor is zero it never
	/// finishes; a value of zero or less skips the loop.
	/// </summary>
	public IEnumerator Wait(float seconds){
		while(seconds > 0){
			seconds -= this.deltaTime;
			yield return null;
		}
		yield return 1;
	}

	#region script
	public float timeScale {
		get {
			return this._factor;
		}
		set {
			this._factor = value;
			this.UpdateFixedTimeUpdate (this._factor);
			this.timeScaleChangeReceivers.ExecuteReceiverCallbacks (this._factor);
		}
	}

	/// <summary>
	/// Adjusts fixedDeltaTime (period between Updates of physics). When slowMo is applied, we need to set FixedDeltaTime in order to see physics movements.
	/// </summary>
	private void UpdateFixedTimeUpdate(float newTimeScale){

		if(newTimeScale == 0f){
			Time.fixedDeltaTime = _uiFixedTimeScale;
		}
		else{
			float newFixedDeltaTime;

			// Maintain physics constant velocity at any fixedDeltaTime using 1.2 as a constant factor
			newFixedDeltaTime = (1f/ (1.2f* newTimeScale));

			Time.fixedDeltaTime = newFixedDeltaTime;
		}
	}

	public void SetMiniGameTimeSettings()
	{
		this.timeScale = _miniGameTimeScale;
        // Must come after the timeScale assignment, because the setter has just replaced
        // fixedDeltaTime with the formula value.
        Time.fixedDeltaTime = _miniGameFixedTimeScale;
	}

	public void ResetTimeSettings()
	{		
		this.timeScale = _uiTimeScale;
		Time.fixedDeltaTime = _uiFixedTimeScale;
	}

	public void PauseTime()
	{
		// Returning early keeps a second pause from overwriting the saved factor with zero.
		if(this.isInPause){ return; }

		this._currentMiniGameTimeScale = this.timeScale;
		this.timeScale = 0f;
	}

	public void ResumeTime()
	{
		if(!this.isInPause){ return; }
		this.timeScale = this._currentMiniGameTimeScale;
	}

	public bool isInPause{
		get{
			return this.timeScale == 0f;
		}
	}
	#endregion


	#region MonoBehaviour

	private void Update()
	{
		this._accumulatedRealTime += this.deltaTime;
	}

	#endregion
}
