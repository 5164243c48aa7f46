/*
 * Keeps an Animator's speed equal to a base speed multiplied by the mini-game time scale. Start
 * records the base speed and applies the current scale. It then registers for scale changes under
 * this instance's id, which OnDestroy uses to unregister.
 */
using UnityEngine;
using System.Collections;



[RequireComponent(typeof(Animator))]
public class MiniGameAnimatorTimeUpdater : MonoBehaviour
{
	public Animator anim;
	float currentTimeScale;
	float defaultSpeed;


	void Start () 
	{
		anim = GetComponent<Animator>();

		if(anim != null)
		{
			defaultSpeed = anim.speed;
			currentTimeScale = Singleton<MiniGameRealTime>.instance.timeScale;
			anim.speed = currentTimeScale*defaultSpeed;
		}


		Singleton<MiniGameRealTime>.instance.AddTimeScaleChangeReceiver(GetInstanceID(),HandleonTimeScaleChanged);
		StartCoroutine( CheckForAnimatorSpeedChange() );
	}
	IEnumerator CheckForAnimatorSpeedChange()
	{
		while(true)
		{
			// Checks each frame for a speed that differs from the product, e.g. base 1 at scale
			// 0.5 expects 0.5; the first mismatch is corrected and the coroutine ends.
			if(anim.speed!=currentTimeScale*defaultSpeed)
			{
				anim.speed = currentTimeScale*defaultSpeed;
				Log.Warning(  "Fixing animator's time scale based on miniGame time scale" );
				yield break;
			}

			
			yield return null;
		}
	}
	/// <summary>
	/// Replaces the base speed and reapplies it with the last known scale.
	/// </summary>
	public void ChangeDefaultSpeed(float speed)
	{
		defaultSpeed = speed;
		HandleonTimeScaleChanged(currentTimeScale);
	}
	void HandleonTimeScaleChanged (float newTimeScale)
	{
		if(anim != null)
		{
			currentTimeScale = newTimeScale;
			anim.speed = currentTimeScale*defaultSpeed;
		}

	}
	void OnDestroy()
	{
		Singleton<MiniGameRealTime>.instance.RemoveTimeScaleChangeReceiver(GetInstanceID());
	}
}
