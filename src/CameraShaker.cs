/*
 * Shakes the mini-game camera box. Each frame it moves the box's local position to a random point
 * inside a sphere, scaled by maxIntensity and by shakeCurve at the elapsed fraction of duration.
 * The shake stops once duration has passed on MiniGameRealTime or when Deactivate is called.
 */
using System;
using System.Collections;
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Orbit with zoom")]
public class CameraShaker : MonoBehaviour
{
	
	public AnimationCurve shakeCurve = AnimationCurve.Linear(0, 1, 1, 0);
	public float duration;
	public float maxIntensity;
	
	private float startTime;	
	private bool isActive = false;

	void Update()
	{
		if ( Input.GetKeyDown(KeyCode.U) ) 
			Activate();
	}
	
	public void Activate() {
		isActive = true;
		StartCoroutine(Shake());
	}
	
	public void Deactivate() {
		isActive = false;
	}
	
	private IEnumerator Shake()
	{
		startTime = Singleton<MiniGameRealTime>.instance.time;
		
		
		while ( isActive )
		{
			yield return null;			
			float accumulatedTime = Singleton<MiniGameRealTime>.instance.time-startTime ;			
			// With the default linear curve, a point halfway through the duration gives a factor
			// of 0.5 of maxIntensity.
			Director.instance.miniGameCameraBox.localPosition = UnityEngine.Random.insideUnitSphere * maxIntensity* shakeCurve.Evaluate(accumulatedTime/duration);
			
			if ( accumulatedTime >= duration ) 
				Deactivate();
		}
	}
}
