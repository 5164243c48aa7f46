/*
 * Controls the two mini-game cameras: it keeps the main and HP-bar cameras in step on orthographic
 * size and aspect, and moves their shared tripod transform. It handles zoom, look-at, drag with
 * momentum and an intro pan. Positions set through SetCameraPosition pass through
 * GetCameraFinalPosition, which clamps the view to the MissionController map and fixes z. Zoom
 * levels between 1 and 2 become orthographic sizes derived from targetHeightOnScreen, so
 * SetTargetHeight must run before any zoom. isAnimating and isBlocked keep tweens and drag input
 * from fighting over the tripod.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

/**
 * Director centralizes camera responsibility.
 **/
public class Director : DisposableSingleton<Director>
{
	/// <summary>
	/// Orthographic size is targetHeightOnScreen / (2 * level), so ZoomOut shows the full target
	/// height and ZoomIn shows half of it.
	/// </summary>
	public class CameraZoomLevel {
		public const float ZoomOut = 1f;
		public const float ZoomIn = 2f;
	}
	
	/// <summary>
	/// Upper bound, in world units, on the map height visible at ZoomOut.
	/// </summary>
	public const int MAX_TARGET_HEIGHT = 768;
	
	#region camera
	public Camera miniGameCamera;
	public Camera miniGameCameraHpBars;
	public Transform miniGameCameraTripod;
	public Transform miniGameCameraBox;
	
	private float _camerasOrthographicSize = 0;
	/// <summary>
	/// The setter writes both cameras. HOTween tweens this property by the name
	/// "camerasOrthographicSize", so renaming it breaks those tweens.
	/// </summary>
	public float camerasOrthographicSize {
		get { return _camerasOrthographicSize; }
		set {
			_camerasOrthographicSize = value;
			miniGameCamera.orthographicSize = _camerasOrthographicSize;
			miniGameCameraHpBars.orthographicSize = _camerasOrthographicSize;
		} 
	}
	
	private float _camerasAspect = 0;
	/// <summary>
	/// While the cache is 0, the getter reads and stores the main camera's aspect.
	/// </summary>
	public float camerasAspect {
		get {
			if ( _camerasAspect == 0 ) 
				_camerasAspect = miniGameCamera.aspect;
			return _camerasAspect; 
		}
		set {
			_camerasAspect = value;
			miniGameCamera.aspect = _camerasAspect;
			miniGameCameraHpBars.aspect = _camerasAspect;
		} 
	}
	
	
	
	private CameraShaker _cameraShaker;
	/// <summary>
	/// Looked up lazily among the children and cached once found.
	/// </summary>
	public CameraShaker cameraShaker
	{
		get
		{
			if ( _cameraShaker == null )
				_cameraShaker = GetComponentInChildren<CameraShaker>();
			return _cameraShaker;
		}
	}
	
	public bool camerasEnabled {
		set {
			miniGameCamera.enabled = value;
			miniGameCameraHpBars.enabled = value;
		}
	}
	
	/// <summary>
	/// Puts the tripod at 80% of the far clip distance on the negative z axis; for example, a far
	/// plane of 1000 gives -800.
	/// </summary>
	public float cameraDistanceZ {
		get {
			return Director.instance.miniGameCamera.farClipPlane * -0.8f;
		}
	}
	#endregion
	
	private float _targetHeightOnScreen;
	public float targetHeightOnScreen { get{ return _targetHeightOnScreen; } }
	
	
	/// <summary>
	/// SetTargetHeight must come first because ZoomOut derives its size from targetHeightOnScreen.
	/// The zoom coroutine has no yield on its unanimated path, so it finishes before the start
	/// position is clamped.
	/// </summary>
	public void Initialize()
	{
		SetTargetHeight();
		ZoomOut(false);
		
		if ( DisposableSingleton<MiniGameManager>.instance.missionDM.id == "TUTORIA02" ) {
			SetCameraPosition(new Vector2(0, 768f).GetPosition3D());	
		} else {
			SetCameraPosition(DisposableSingleton<MissionController>.instance.map.mapCenter.GetPosition3D());
		}
		
		
		camerasEnabled = true;
	}
	
	
	
	
	/// <summary>
	/// Lifts the tripod to y 1500 and tweens it back to its current position over 4 seconds.
	/// isBlocked keeps drag input out during the pan, and this path writes the tripod directly
	/// without clamping.
	/// </summary>
	public IEnumerator DoArenaPanningCoroutine()
	{
	    isBlocked = true;
		Vector3 finalPos = miniGameCameraTripod.position;
		Vector3 initialPos = finalPos;
		initialPos.y = 1500;
	    miniGameCameraTripod.position = initialPos;
		Tweener tween = HOTween.To(miniGameCameraTripod, 4f, new TweenParms()
				.Prop("position", finalPos)
				.Ease(EaseType.EaseInOutQuad)
			);
		
		yield return StartCoroutine(tween.WaitForCompletion());

	    isBlocked = false;
	}
	
	
	#region Other
	/// <summary>
	/// used when director is doing exclusive things like entering totems etc. allow trigger but no pan and zoom changing!
	/// </summary>
	private bool isBlocked;
	
	/// <summary>
	/// True while a zoom or look-at tween runs. OnDrag ignores input during that time and
	/// SetCameraZoomCoroutine waits for it to clear.
	/// </summary>
	private bool isAnimating = false;
	
	
	/// <summary>
	/// Caps the visible height at 768, the map height, or the height whose width fits the map,
	/// whichever is smallest. For example, on a 2000x600 map at aspect 1.778 it gives 600; if the
	/// map were only 800 wide, it would give 800 / 1.778 = 450.
	/// </summary>
	private void SetTargetHeight()
	{
		float maxTargetHeight = MAX_TARGET_HEIGHT;
		
		if(maxTargetHeight > DisposableSingleton<MissionController>.instance.map.height)
		{
			//If the maximum target height is higher than the real map height, set its value to the map height
			maxTargetHeight = DisposableSingleton<MissionController>.instance.map.height;
		}
		
		float aspect = (float) Screen.width / Screen.height;
		float maxTargetWidth = maxTargetHeight * aspect;
		
		//If the maximum target width is higher than the real map width, get a height-restricted value
		if(maxTargetWidth > DisposableSingleton<MissionController>.instance.map.width)
		{
			maxTargetHeight = DisposableSingleton<MissionController>.instance.map.width / aspect;;
		}
		
		
		_targetHeightOnScreen = maxTargetHeight;
	}
	
	/// <summary>
	/// Clamps the level into [1, 2] and returns false when the clamped value equals the current
	/// one; for example, a request of 3 becomes 2. Otherwise it starts the unanimated or animated
	/// zoom and returns true.
	/// </summary>
	public bool ChangeZoom(float zoomLevel, bool useAnimation = false, float timeToZoom = -1)
	{
		//If necessary return
		if(!canChangeZoom)
		{
			return false;
		}
		
		float lastZoom = currentZoom;
		
		currentZoom = Mathf.Clamp(zoomLevel, CameraZoomLevel.ZoomOut, CameraZoomLevel.ZoomIn);
		if(currentZoom == lastZoom)
		{
			return false;
		}
		
		SetCameraZoom(currentZoom, useAnimation, timeToZoom);
		return true;
	}
	
	
	/// <summary>
	/// Unlike ChangeZoom, this does not compare with the current level, so it always starts a zoom
	/// coroutine.
	/// </summary>
	public void ZoomIn(bool useAnimation, float timeToZoom = -1.0f)
	{
		if(!canChangeZoom)
		{
			return;
		}
		
		SetCameraZoom(CameraZoomLevel.ZoomIn, useAnimation, timeToZoom);
	}
	
	
	public void ZoomOut(bool useAnimation, float timeToZoom = -1.0f)
	{
		if(!canChangeZoom)
		{
			return;
		}
		
		SetCameraZoom(CameraZoomLevel.ZoomOut, useAnimation, timeToZoom);
	}
	
	
	/// <summary>
	/// Any level other than exactly ZoomOut counts as zoomed in and toggles back out.
	/// </summary>
	public void ToggleZoom(bool useAnimation)
	{
		if(!canChangeZoom)
		{
			return;
		}
		
		if(currentZoom == CameraZoomLevel.ZoomOut)
		{
			ZoomIn(useAnimation);
		}
		else
		{
			ZoomOut(useAnimation);
		}
	}
	
	/// <summary>
	/// Does not change currentZoom. For example, a 2000x600 map at aspect 1.778 gives max(300,
	/// 562.5) = 562.5.
	/// </summary>
	public void ShowFullMap()
	{
		float aspect = (float) Screen.width / Screen.height;
		
		//Divided by two because length (or heigh) in UnityUnits are contained in a '2 units' system
		//Using the MaxPossible value to override any other settings that would take place at the time
		float myOrthographicSize = Mathf.Max(
			DisposableSingleton<MissionController>.instance.map.height / 2f,
			(DisposableSingleton<MissionController>.instance.map.width / aspect) / 2f
		);
		
		camerasOrthographicSize = myOrthographicSize;
		
		SetCameraPosition(miniGameCameraTripod.position);
	}
	
	private void SetCameraZoom(float zoomLevel, bool useAnimation, float timeToZoom = -1.0f)
	{
		StartCoroutine(SetCameraZoomCoroutine(zoomLevel, useAnimation, timeToZoom));
	}
	
	/// <summary>
	/// A time of -1 means zoomAnimationTime. If another animation is running, this coroutine waits
	/// frame by frame until it ends.
	/// </summary>
	private IEnumerator SetCameraZoomCoroutine(float zoomLevel, bool useAnimation, float timeToZoom = -1.0f)
	{
		if(timeToZoom == -1.0f)
		{
			timeToZoom = zoomAnimationTime;
		}
		
		if(isAnimating)
		{
			Log.Warning("Unable to start animation for cameraZoom. camera is already in another animation ...");
			while (isAnimating) yield return null;			
		}
		
		isAnimating = true;
		
		currentZoom = zoomLevel;
		
		// For example, with a target height of 600, level 1 gives size 300 and level 2 gives 150.
		float targetOrthographicSize = targetHeightOnScreen / (CameraZoomLevel.ZoomIn * zoomLevel);
		
		if(useAnimation)
		{
			// Each update re-clamps the tripod because a changing view size moves the allowed
			// bounds.
			Tweener tween = HOTween.To(this, timeToZoom, new TweenParms()
				.Prop("camerasOrthographicSize", targetOrthographicSize)
				.Ease(EaseType.EaseInQuad)
				.OnUpdate(()=>{
					//udate camerasOrthographicSize
					SetCameraPosition(miniGameCameraTripod.position);
				})
			);
			
			yield return StartCoroutine(tween.WaitForCompletion());
			
		}
		else
		{
			//udate directly.. no animation
			camerasOrthographicSize = targetOrthographicSize;
			SetCameraPosition(miniGameCameraTripod.position);
		}
		
		isAnimating = false;
	
	}
	
	
	/// <summary>
	/// When the point already lies in the safe zone, nothing moves. Otherwise the target becomes p
	/// minus p-clamped-to-the-rect plus the rect center; for example, with the center at x 0, xMax
	/// 100 and p.x 150, the target x becomes 50.
	/// </summary>
	public void LookAtPosition(Vector3 p, bool useSafeArea = true, bool useAnimation = true, float timeToLookAt = -1.0f)
	{
		if(timeToLookAt == -1.0f)
		{
			timeToLookAt = lookAtAnimationTime;
		}
		
		if(useSafeArea)
		{
			if(DisposableSingleton<SafeZoneManager>.instance.IsInSafeZone(p.GetPosition2D()))
			{
				return;
			}
			
			Vector3 pc = Vector3.zero;
			
			pc.x = Mathf.Clamp(p.x, DisposableSingleton<SafeZoneManager>.instance.rect.xMin, DisposableSingleton<SafeZoneManager>.instance.rect.xMax);
			pc.y = Mathf.Clamp(p.y, DisposableSingleton<SafeZoneManager>.instance.rect.yMin, DisposableSingleton<SafeZoneManager>.instance.rect.yMax);
			
			p -= (pc - DisposableSingleton<SafeZoneManager>.instance.rect.center.GetPosition3D());
		}
		
		if(useAnimation)
		{
			isAnimating = true;
			
			// The end position is computed once against the current orthographic size, and
			// isAnimating is cleared in OnComplete.
			HOTween.To(miniGameCameraTripod, timeToLookAt, new TweenParms()
				.Prop("position", GetCameraFinalPosition(p))
				.OnComplete(()=>{
					isAnimating = false;
				})
			);
		}
		else
		{
			miniGameCameraTripod.position = GetCameraFinalPosition(p);
		}
	}
	
	/// <summary>
	/// Both wrappers skip the safe-area adjustment.
	/// </summary>
	public IEnumerator ChangePositionAndZoomOutCoroutine(Vector3 finalPos, float animationTime = -1.0f)
	{
		yield return StartCoroutine(ChangePositionAndZoomCoroutine(finalPos, CameraZoomLevel.ZoomOut, false, animationTime));
	}
	
	public IEnumerator ChangePositionAndZoomInCoroutine(Vector3 finalPos, float animationTime = -1.0f)
	{
		yield return StartCoroutine(ChangePositionAndZoomCoroutine(finalPos, CameraZoomLevel.ZoomIn, false, animationTime));
	}
	
	/// <summary>
	/// Tweens the orthographic size and moves the tripod along a straight line toward a position
	/// that was clamped against the target size. Each step is clamped against the size in effect at
	/// that moment. It does not wait for a running animation to finish.
	/// </summary>
	public IEnumerator ChangePositionAndZoomCoroutine(Vector3 finalPos, float zoomLevel, bool useSafeArea = true, float animationTime = -1.0f)
	{
		if(animationTime == -1.0f)
		{
			animationTime = lookAtAnimationTime;
		}
		
		if(useSafeArea)
		{
			if(DisposableSingleton<SafeZoneManager>.instance.IsInSafeZone(finalPos.GetPosition2D()))
			{
				yield break;
			}
			
			Vector3 pc = Vector3.zero;
			
			pc.x = Mathf.Clamp(finalPos.x, DisposableSingleton<SafeZoneManager>.instance.rect.xMin, DisposableSingleton<SafeZoneManager>.instance.rect.xMax);
			pc.y = Mathf.Clamp(finalPos.y, DisposableSingleton<SafeZoneManager>.instance.rect.yMin, DisposableSingleton<SafeZoneManager>.instance.rect.yMax);
			
			finalPos -= (pc - DisposableSingleton<SafeZoneManager>.instance.rect.center.GetPosition3D());
		}
		
		currentZoom = zoomLevel;
		
		float targetOrthographicSize = targetHeightOnScreen / (CameraZoomLevel.ZoomIn * zoomLevel);
		Vector3 realFinalPos = GetCameraFinalPosition(finalPos, targetOrthographicSize);
		
		Vector3 initialPos = miniGameCameraTripod.position;
		
		isAnimating = true;
		
		Tweener tween = HOTween.To(this, animationTime, new TweenParms()
				.Prop("camerasOrthographicSize", targetOrthographicSize)
				.Ease(EaseType.EaseInQuad)
				.OnUpdate((TweenEvent a)=>{
					
					// Position progresses linearly with elapsed time while size follows
					// EaseInQuad, so the two advance at different rates.
					float i = a.tween.elapsed / a.tween.duration;
					
					Vector3 finalF = initialPos*(1-i)+realFinalPos*i;
					
					SetCameraPosition(finalF);		
				}	
				)
		);
		
		yield return StartCoroutine(tween.WaitForCompletion());
		
		isAnimating = false;
	}
	
	/// <summary>
	/// Clamps x so half the view width (size * aspect) stays inside the map, and centers on the map
	/// when the view is wider than the map; y is handled the same way using size. For example, with
	/// the map centered at x 0, a width of 2000, size 300 and aspect 1.778, x is held within
	/// [-466.6, 466.6]. An argument of -1 means the current size.
	/// </summary>
	private Vector3 GetCameraFinalPosition(Vector3 newPosition, float ortographicSize = -1)
	{
		//Safe map bounds computation
		if(ortographicSize == -1)
		{
			ortographicSize = camerasOrthographicSize;
		}
		
		
		if(DisposableSingleton<MissionController>.instance.map.width > ortographicSize * camerasAspect * 2)
		{
			float MmapMinX = DisposableSingleton<MissionController>.instance.map.mapCenter.x - DisposableSingleton<MissionController>.instance.map.width * 0.5f;
			float MmapMaxX = MmapMinX + ortographicSize * camerasAspect;
			float MmapMaxX2 = DisposableSingleton<MissionController>.instance.map.mapCenter.x + DisposableSingleton<MissionController>.instance.map.width * 0.5f;
			float MmapMinX2 = MmapMaxX2 - ortographicSize * camerasAspect;
			
			newPosition.x = Mathf.Clamp(newPosition.x, MmapMaxX, MmapMinX2);
		}
		else
		{
			newPosition.x = DisposableSingleton<MissionController>.instance.map.mapCenter.GetPosition3D().x;
		}
		
		if(DisposableSingleton<MissionController>.instance.map.height > ortographicSize * 2)
		{
			float MmapMinY = DisposableSingleton<MissionController>.instance.map.mapCenter.y - DisposableSingleton<MissionController>.instance.map.height * 0.5f;
			float MmapMaxY = MmapMinY + ortographicSize;
			float MmapMaxY2 = DisposableSingleton<MissionController>.instance.map.mapCenter.y + DisposableSingleton<MissionController>.instance.map.height * 0.5f;
			float MmapMinY2 = MmapMaxY2 - ortographicSize;
			
			newPosition.y = Mathf.Clamp(newPosition.y, MmapMaxY, MmapMinY2);
		}
		else
		{
			newPosition.y = DisposableSingleton<MissionController>.instance.map.mapCenter.GetPosition3D().y;
		}
		
		newPosition.z = cameraDistanceZ;
		
		return newPosition;
	}
	
	private void SetCameraPosition(Vector3 newPosition)
	{
		miniGameCameraTripod.position = GetCameraFinalPosition(newPosition);
	}
	#endregion
	
	#region Controls
	#region Dragging map
	
	public float dragDecayFactor = 0.25f; //as soon as no dragging is in progress, this factor controls how smooth the camera is stopping (the bigger, the faster the camera stops, 1f = not smooth at all)
	
	/// <summary>
	/// Smoothed recent drag delta, used to keep the camera sliding after release.
	/// </summary>
	private Vector2 dragMomentum = Vector2.zero;
	private bool isDragging = false;
	
	
	
	public void OnDragFinished()
	{
		if ( isBlocked ) return;
		
		StartCoroutine( OnDragFinishedCoroutine() );
	}
	
	/// <summary>
	/// Each frame the camera moves by -momentum, and the momentum is then scaled by 0.75. The loop
	/// runs until the magnitude drops to 1 or a new drag starts; for example, a momentum of 10
	/// moves for 9 frames, the last at about 1.001.
	/// </summary>
	private IEnumerator OnDragFinishedCoroutine()
	{
	    isDragging = false;
	
	    //dragDecayFactor Factor will decrease force of the momentum as time goes by
	    while (dragMomentum.sqrMagnitude > ( 1 ) && !isDragging)
	    {
			Vector2 delta = -dragMomentum;
			SetCameraPosition(miniGameCameraTripod.position + new Vector3(delta.x,delta.y,0f));
			
			dragMomentum *= (1 - dragDecayFactor);
			yield return null;
	    }
	
	
	    dragMomentum = Vector2.zero;
	
	    yield return null;
	}
	
	/// <summary>
	/// Ignored while blocked or animating. A delta of (10,0) after a zero momentum gives a momentum
	/// of (7,0).
	/// </summary>
	public void OnDrag(Vector2 delta)
	{
		
		if ( isBlocked ) return;
		
		if (isAnimating)return;
		
		isDragging = true;
		
		float dragMomentumR = 0.7f; // 70% da tirada, 30 % do passado
		dragMomentum  = dragMomentumR * delta + (1f - dragMomentumR)* dragMomentum;
			
		delta *= -1f; // inverter direcao
		
		SetCameraPosition(miniGameCameraTripod.position + new Vector3(delta.x,delta.y,0f));
	}
	#endregion
	#endregion
	
	/// <summary>
	/// Used when callers pass the -1 sentinel for time.
	/// </summary>
	public float zoomAnimationTime = 0.15f;
	public float lookAtAnimationTime = 0.15f;
	
	/// <summary>
	/// Written by every zoom path, including ChangeZoom just before it starts the coroutine.
	/// </summary>
	public float currentZoom = CameraZoomLevel.ZoomOut;
	
	/// <summary>
	/// Always true, so the guards in the zoom methods never return early.
	/// </summary>
	private bool canChangeZoom
	{
		get
		{
			return true;
		}
	}
}
