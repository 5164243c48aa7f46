/*
 * Holds the scene's current stage and animates the cameras between planet selection and stage
 * selection. ChangeStage records the stage, starts the matching camera moves and then raises
 * onStageChange, so handlers already see the new actualStage. Entering stage selection plays the
 * selected planet's CameraMove to its end and tweens the planet camera's local position to zero,
 * saving the previous one. Returning plays the move back to its start and tweens back. The tweens
 * ignore time scale.
 */
using UnityEngine;
using Holoville.HOTween;

public class StageSelectionDirector : DisposableSingleton<StageSelectionDirector> {

	public enum STAGES {
		PLANET_SELECTION,
		STAGE_SELECTION
	}

	public delegate void StageChangeEventHandler();
	public event StageChangeEventHandler onStageChange;

	public const float ANIM_TIME = 1f;

	public Camera planetCamera;
	/// <summary>
	/// An x offset added once to the planet camera's local position in Start.
	/// </summary>
	public float planetCametaInitialPos;
	public GameObject mainCameraBox;
	public Transform mainCameraTripod;
	public CameraMove actualCameraMove;

	/// <summary>
	/// Saved on entering stage selection and restored on return.
	/// </summary>
	private Vector3 originalCameraPos;
	public STAGES actualStage;

	void Start () {
		planetCamera.transform.AddLocalPosition(planetCametaInitialPos * Vector3.right);
	}

	public void ChangeStage(STAGES stage) {
		actualStage = stage;
		switch (actualStage) {
			case STAGES.STAGE_SELECTION:
				ChangeToStageSelection();
				break;
			case STAGES.PLANET_SELECTION:
				ChangeToPlanetSelection();
				break;
		}
		if (onStageChange != null)
			onStageChange();
	}

	private void ChangeToStageSelection() {
		ChangeToStageSelection(DisposableSingleton<PlanetSelectionManager>.instance.selectedPlanet);
	}

	private void ChangeToStageSelection(PlanetPrefabBehaviour planet) {
		actualCameraMove = planet.cameraMove;
		// Points the planet's CameraMove at the shared camera box before playing it.
		actualCameraMove.targetCameraBox = mainCameraBox;
		actualCameraMove.PlayMove(ANIM_TIME, CameraMove.POSITION.END);
		originalCameraPos = planetCamera.transform.localPosition;
		HOTween.To (planetCamera.transform, ANIM_TIME, 
		            new TweenParms ()
		            .Prop ("localPosition", Vector3.zero)
		            .Ease (EaseType.EaseOutSine)
		            .UpdateType (UpdateType.TimeScaleIndependentUpdate));
	}

	private void ChangeToPlanetSelection() {
		// With no CameraMove to reverse, the camera is left where it is.
		if (actualCameraMove != null) {
			actualCameraMove.PlayMove(ANIM_TIME, CameraMove.POSITION.START);
			HOTween.To (planetCamera.transform, ANIM_TIME, 
			            new TweenParms ()
			            .Prop ("localPosition", originalCameraPos)
			            .Ease (EaseType.EaseOutSine)
			            .UpdateType (UpdateType.TimeScaleIndependentUpdate));
		}
	}
}
