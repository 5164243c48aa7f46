/*
 * Replaces animation playback for drones with immediate results. Attack and death fire eventInfo's
 * cb and then report success in the same call, with no Animator involved. Other ids do nothing and
 * never call back.
 */
using UnityEngine;
using System;

public class DroneAssetController : Character3DAssetController
{
	public override void PlayAnimation(AnimationId animationId, Action<bool> animationFinishedCb, SWAnimationEvent eventInfo, float maxDuration, bool forceAnimation)
	{
		if(forceAnimation)
		{
			Log.Error("forceAnimation not suported... " + gameObject.PathName());
		}
		
		if(animationId == AnimationId.attack)
		{
			if(eventInfo != null && eventInfo.cb != null)
				eventInfo.cb();
			if (animationFinishedCb != null)
				animationFinishedCb(true);
		}
		else if(animationId == AnimationId.death)
		{
			if(eventInfo != null && eventInfo.cb != null)
				eventInfo.cb();
			if (animationFinishedCb != null)
				animationFinishedCb(true);
		}
	}
	
}
