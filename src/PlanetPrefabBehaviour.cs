/*
 * Represents one selectable planet, either a world or an event, and answers its name, description
 * and index from whichever data model applies. World planets load their asset asynchronously and
 * then reposition. Event planets are placed immediately with their collider off. `ready` turns
 * true when placement ends, and the camera mover's start anchor is set to the main camera tripod.
 */
using System.Collections;
using UnityEngine;

public class PlanetPrefabBehaviour : MonoBehaviour
{
    public enum PLANET_TYPE
    {
        PLANET,
        EVENT
    }

    /// <summary>
    /// Set by whichever Configure overload runs; every property below branches on it.
    /// </summary>
    private PLANET_TYPE planetType;
    public Collider mainCollider;
    public CameraMove cameraMove;

    public PrefabProxy planetPrefab;

    public WorldDM worldDM;
    public SWTDEventDM eventDM;

    public float planetRotationSpeed = 0.1f;

    private bool _ready;

    public bool isEvent
    {
        get
        {
            return planetType == PLANET_TYPE.EVENT;
        }
    }


    public bool ready
    {
        get { return _ready; }
    }

    public string planetName
    {
        get
        {
            if (planetType == PLANET_TYPE.PLANET)
                return worldDM.name;
            else
                return eventDM.name;
        }
    }

    public string planetDescription
    {
        get
        {
            if (planetType == PLANET_TYPE.PLANET)
                return worldDM.description;
            else
                return eventDM.description;
        }
    }

    public string planetIndex
    {
        get
        {
            if (planetType == PLANET_TYPE.PLANET)
                return worldDM.planetIndex;
            else
                return Singleton<AppLocalization>.instance.Get("UI_EventTitle");
        }
    }

    private void Start()
    {
        // CameraMove's START position then returns the camera to the stage-selection main tripod.
        cameraMove.p0 = DisposableSingleton<StageSelectionDirector>.instance.mainCameraTripod;
    }

    public void Configure(WorldDM world, float offset)
    {
        this.worldDM = world;
        planetType = PLANET_TYPE.PLANET;

        StartCoroutine(CreatePlanet(offset));
    }

    public void Configure(SWTDEventDM eventDM, float offset)
    {
        this.eventDM = eventDM;
        planetType = PLANET_TYPE.EVENT;

        transform.localPosition = offset * Vector3.right;

        // With the collider off, an event planet does not react to input.
        mainCollider.enabled = false;

        _ready = true;
    }

    private IEnumerator CreatePlanet(float offset)
    {
        if (planetType == PLANET_TYPE.PLANET)
        {
            yield return StartCoroutine(planetPrefab.ChangeAssetCoroutine(worldDM.planetAssetName, worldDM.planetBundle));
        }

        //The new prefab has position is 0 of the planet asset so we should use it to calculate the planet offset!.
        if (planetPrefab.Prefab != null)
        {
            // The parent takes the offset on x but keeps the prefab's y and z; for example, a
            // prefab at (0, 2, -1) with offset 10 puts this object at (10, 2, -1), and the prefab
            // is then zeroed.
            Vector3 planetPosition = new Vector3(offset, planetPrefab.Prefab.transform.localPosition.y, planetPrefab.Prefab.transform.localPosition.z);
            transform.localPosition = planetPosition;
            planetPrefab.Prefab.transform.localPosition = Vector3.zero;
        }
        // Ready is set even when no prefab was loaded.
        _ready = true;
    }
}
