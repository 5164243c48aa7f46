/*
 * Tells taps from drags on the planet screen and turns a tap on a planet into its selection.
 * Initialize must run first: it caches the screen's smaller side, subscribes to stage changes and
 * starts fitting the camera bounds to the planets. Update then passes each press, hold and release
 * to handlers that share the start time, the start position and the drag flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class StageSelectionInputManager
    : DisposableSingleton<StageSelectionInputManager>
{
    public bool isDragging
    {
        get { return _isDragging; }
    }

    private Vector3 currenFingerNormalizedPosition
    {
        // The pointer position is divided by the smaller screen side, so distance limits scale
        // with resolution.
        get { return Input.mousePosition / minScreenDimension; }
    }

    public Camera planetCamera;
    public Camera uiCamera;
    public AudioClip tapSound;
    public UIWidget planetCameraBounds;

    private bool hasInitialized = false;
    private bool inputBlocked = false;

    private Vector3 firstFingerStartPosNormalized = Vector3.zero;
    private float firstFingerStartTime = 0;
    public float maxTapTime = 0.35f;
    /// <summary>
    /// In normalized units: on a 1080 by 1920 screen, 0.07 is about 76 pixels of movement.
    /// </summary>
    public float maxTapDistance = 0.07f;

    private bool _isDragging = false;
    private float minScreenDimension;

    public void Initialize()
    {
        minScreenDimension = Mathf.Min(Screen.height, Screen.width);

        DisposableSingleton<StageSelectionDirector>.instance.onStageChange +=
            HandleonStageChange;

        StartCoroutine(SetBounds());

        hasInitialized = true;
    }

    private void HandleonStageChange()
    {
        // Restarting by name cancels a pending delay from an earlier stage change.
        StopCoroutine("HandleonStageChangeCoroutine");
        StartCoroutine("HandleonStageChangeCoroutine");
    }

    private System.Collections.IEnumerator HandleonStageChangeCoroutine()
    {
        bool planetSel = DisposableSingleton<StageSelectionDirector>.instance.actualStage ==
                         StageSelectionDirector.STAGES.PLANET_SELECTION;
        // Returning to planet selection enables the UI camera collider only after one second. Any
        // other stage disables it at once and removes any SpringPosition from the planet camera.
        if (planetSel)
        {
            yield return new WaitForSeconds(1.0f);
        }

        uiCamera.collider.enabled = planetSel;

        if (!planetSel)
        {
            var spring = planetCamera.GetComponent<SpringPosition>();
            if (spring != null)
            {
                Destroy(spring);
            }
        }
    }

    private System.Collections.IEnumerator SetBounds()
    {
        while (!DisposableSingleton<PlanetSelectionManager>.instance.PlanetsReady())
        {
            yield return null;
        }

        // Both limits start at 0, so the bounds always include the origin: planets at x 200 and
        // 900 give a left edge of 0 and a width of 900.
        float min = 0;
        float max = 0;

        foreach (var p in DisposableSingleton<PlanetSelectionManager>.instance.planets)
        {
            min = Mathf.Min(min, p.transform.localPosition.x);
            max = Mathf.Max(max, p.transform.localPosition.x);
        }

        planetCameraBounds.transform.localPosition = min * Vector3.right;
        planetCameraBounds.width = (int)(max - min);
    }

    private void Update()
    {
        // Nothing is handled before Initialize or while any popup is open.
        if (!hasInitialized || PopupManager.PopupCount > 0)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            OnTouchStart();
        }
        else if (Input.GetMouseButton(0))
        {
            OnTouchStay();
        }

        // A separate check, because a press and a release can both register in one frame.
        if (Input.GetMouseButtonUp(0))
        {
            OnTouchEnd();
        }
    }

    private void OnTouchStart()
    {
        if (PopupManager.PopupCount > 0)
        {
            // A press under a popup blocks the whole gesture until the next press.
            inputBlocked = true;
            return;
        }

        inputBlocked = false;
        _isDragging = false;
        firstFingerStartTime = Time.time;
        firstFingerStartPosNormalized = currenFingerNormalizedPosition;
    }

    private void OnTouchStay()
    {
        if (inputBlocked || _isDragging)
        {
            return;
        }

        // Once the pointer moves maxTapDistance from its start, the gesture stays a drag until
        // release.
        if (Vector3.Distance(firstFingerStartPosNormalized, currenFingerNormalizedPosition) >= maxTapDistance)
        {
            _isDragging = true;
        }
    }

    private void OnTouchEnd()
    {
        if (inputBlocked)
        {
            return;
        }

        // A tap is a release within maxTapTime seconds of the press, with no drag.
        if (Time.time < (firstFingerStartTime + maxTapTime) && !_isDragging)
        {
            Tap(Input.mousePosition);
        }

        _isDragging = false;
    }

    private void Tap(Vector3 mousePosition)
    {
        // Taps are ignored while the selected planet's camera move tween is still running.
        if (DisposableSingleton<PlanetSelectionManager>.instance.selectedPlanet != null &&
            !DisposableSingleton<PlanetSelectionManager>.instance.selectedPlanet.cameraMove
                                                        .tweener.isEmpty)
        {
            return;
        }

        var r = planetCamera.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        // Only hits on objects in the planet camera's layer count.
        if (Physics.Raycast(r, out hit) &&
            hit.collider.gameObject.layer == planetCamera.gameObject.layer)
        {
            if (tapSound != null)
            {
                Singleton<AudioManager>.instance.PlaySfx(tapSound);
            }

            for (int index = 0; index < DisposableSingleton<PlanetSelectionManager>.instance.planets.Count; index++)
            {
                var planet = DisposableSingleton<PlanetSelectionManager>.instance.planets[index];
                if (planet == null || planet.isEvent)
                {
                    continue;
                }

                if (planet.mainCollider == hit.collider)
                {
                    // The previous planet's collider is switched back on when a different planet
                    // is picked.
                    if (DisposableSingleton<PlanetSelectionManager>.instance.selectedPlanet != null
                        && DisposableSingleton<PlanetSelectionManager>.instance.selectedPlanet != planet)
                    {
                        DisposableSingleton<PlanetSelectionManager>.instance.selectedPlanet
                                                                   .mainCollider.enabled = true;
                    }

                    // Tapping the planet already shown in stage selection changes nothing.
                    if (DisposableSingleton<PlanetSelectionManager>.instance.selectedPlanet == planet &&
                        DisposableSingleton<StageSelectionDirector>.instance.actualStage ==
                        StageSelectionDirector.STAGES.STAGE_SELECTION)
                    {
                        continue;
                    }

                    DisposableSingleton<PlanetSelectionManager>.instance.selectedPlanet = planet;
                    DisposableSingleton<StageSelectionDirector>.instance
                        .ChangeStage(StageSelectionDirector.STAGES.STAGE_SELECTION);
                    return;
                }
            }
        }
    }
}
