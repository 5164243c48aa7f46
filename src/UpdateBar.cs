/*
 * Animates a fill bar between fractions 0 and 1 with HOTween, and can move a particle system along
 * with the fill edge. currentPosition is set to the target as soon as a tween starts, so chained
 * MoveTo calls start where the previous one will end. Interrupting a running tween with forceStop
 * kills it and restarts from the fill reached so far.
 */
using UnityEngine;
using Holoville.HOTween;

public class UpdateBar : MonoBehaviour {
	public UISprite barSprite;

	public ParticleSystem particles;

	public float motionTime = 2f; //Seconds
	public float barWidth = 300;

	protected float currentPosition;
	protected Tweener animationBarTween;
	protected Tweener animationParticlesTween;
	
	protected Vector3 particleInitialPosition;
	
	void Start() {
		if (this.particles != null) {
			this.particleInitialPosition = this.particles.transform.localPosition;
		}
	}

	
	/// <summary>
	/// True when no tween has started yet. With particles, both tweens must have finished.
	/// </summary>
	public bool IsComplete  {
		get {
			if(this.particles == null) {
				return (this.animationBarTween == null || this.animationBarTween.isComplete);
			} else {
				return (this.animationBarTween == null || this.animationParticlesTween == null || (this.animationBarTween.isComplete && this.animationParticlesTween.isComplete));
			}
		}
	}
	
	
	public void MoveTo(float endPosition) { 
		this.MoveTo(this.currentPosition, endPosition, this.motionTime, true); 
	}
	
	/// <summary>
	/// The long time is used as seconds after conversion to float.
	/// </summary>
	public void MoveTo(float endPosition, long time) { 
		this.MoveTo(this.currentPosition, endPosition, (float)time, true); 
	}

	public void MoveTo(float endPosition, long time, bool forceStop) { 
		this.MoveTo(this.currentPosition, endPosition, (float)time, forceStop); 
	}
	
	public void MoveTo(float startPosition, float endPosition, float time, bool forceStop = true) {
		// Fractions outside 0..1 are ignored and nothing changes.
		if (startPosition > 1f || startPosition < 0f || endPosition > 1f || endPosition < 0f) {
			return;
		}

		if (!this.IsComplete) {
			if(forceStop) {
				this.StopAnimation();
				// After stopping, the start is the fill actually reached, which overrides the
				// start that was passed in.
				startPosition = this.currentPosition;
			} else {
				// Without forceStop, a request made while an animation is running is dropped.
				return;	
			}
		} 

		// Negative durations become 0.
		time = (time < 0) ? 0 : time;
		
		this.barSprite.fillAmount = startPosition;

		this.animationBarTween = HOTween.To(this.barSprite, time, new TweenParms().Prop("fillAmount", endPosition));
		this.currentPosition = endPosition;
		
		if(this.particles != null) {
			this.particles.transform.localPosition = this.FillAmoutToPosition(startPosition);
			this.animationParticlesTween = HOTween.To(this.particles.transform, time, new TweenParms().Prop("localPosition", this.FillAmoutToPosition(endPosition)));
		}
	}
	
	/// <summary>
	/// Shifts x by barWidth times the fill. For example, a fill of 0.5 with width 300 sits 150
	/// units right of the position recorded in Start.
	/// </summary>
	protected Vector3 FillAmoutToPosition(float percent) {
		return this.particleInitialPosition + new Vector3(this.barWidth * percent, 0, 0);
	}

	protected virtual void StopAnimation() {
		this.animationBarTween.Pause();
		this.animationBarTween.Kill();
		if(this.animationParticlesTween != null) {
			this.animationParticlesTween.Pause();
			this.animationParticlesTween.Kill();
		}

		// Reads the fill the bar actually reached and moves the particles to match it.
		this.currentPosition = this.barSprite.fillAmount;
		if(this.particles != null) {
			this.particles.transform.localPosition = this.FillAmoutToPosition(this.currentPosition);
		}
	}
}
