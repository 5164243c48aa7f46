/*
 * Points a tutorial arrow either at a UI element, using a fixed angle, or at a buildable spot on
 * the same object, and does so when its tutorial step runs. For a spot, Update hides the arrow
 * while the spot has a display and destroys it once the spot is occupied.
 */
using UnityEngine;
using System;

public class TutorialShowArrowController : TutorialElementController {
		
	/// <summary>
	/// When true, the arrow anchors to this transform through the UI variant and angle sets its
	/// direction. Otherwise a BuildableSpot component is required.
	/// </summary>
	public bool targetIsUI = false;
	public float angle = 0;
	private BuildableSpot targetSpot;
	private TutorialArrowDisplay arrowDisplay; //the arrow instance

	public TutorialShowArrowController() {

	}

	protected override void Setup() {
		targetSpot = GetComponent<BuildableSpot>();
		// A missing spot is only an error outside UI mode. ExecuteOnStep then returns early
		// instead of creating an arrow.
		if( targetSpot==null && !targetIsUI) Log.Error("TutorialShowArrowController: null  target buildable spot");
	}

	public override void ExecuteOnStep() {
		// Unity's overloaded equality makes a destroyed component compare equal to null, so this
		// catches a call on an already destroyed controller.
		if (this == null) {
				Log.Warning ("TutorialShowArrowController: this == null?... " + gameObject.PathName ());
				return;
		}

		if(targetIsUI) {
			arrowDisplay = DisposableSingleton<UIManager>.instance.CreateTutorialArrowDisplayForUI(step, transform, angle);
		} else {

			if( targetSpot == null) {
					Log.Warning ("TutorialShowArrowController: targetSpot == null?... " + gameObject.PathName ());
					return;
			}
			arrowDisplay =  DisposableSingleton<UIManager>.instance.CreateTutorialArrowDisplay(targetSpot.transform, step, Vector3.zero);
		}
	}

	public override void ExecuteOnOtherStep() {
	}

	void Update() {
		// UI arrows have no targetSpot, so this per-frame logic only runs for spot arrows that
		// have been created.
		if( targetSpot == null) return;
		if( arrowDisplay == null) return;

		// Hides the arrow while the spot shows its own display, and shows it again when that
		// display is cleared.
		arrowDisplay.gameObject.SetActive(targetSpot.display==null);

		if( !targetSpot.isOccupied) return;
		
		//towerbuilt? destroy arrow
		UnityEngine.Object.Destroy(arrowDisplay.gameObject);
	}
}
