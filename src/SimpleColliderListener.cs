/*
 * Forwards Unity's trigger enter, stay and exit callbacks as events carrying the Entity found
 * through the other collider's EntityReference. A callback is dropped when nobody subscribes or
 * when no entity can be resolved. On start it waits for the mission map, then moves its object to
 * the 3D position that VectorUtils derives from its current one.
 */
using UnityEngine;
using System.Collections;

public class SimpleColliderListener : MonoBehaviour
{
    public delegate void OnTriggerMoveDelegate(Entity Entity);

    [Tooltip("Uses entity 3D position as a MiniGame entity")]
    public bool updateZPositionOnStart = false;

    private OnTriggerMoveDelegate onTriggerEnterEvent;

    private OnTriggerMoveDelegate onTriggerStayEvent;

    private OnTriggerMoveDelegate onTriggerExitEvent;

    public event OnTriggerMoveDelegate onTriggerEnter
    {
        add
        {
            onTriggerEnterEvent += value;
        }
        remove
        {
            onTriggerEnterEvent -= value;
        }
    }

    public event OnTriggerMoveDelegate onTriggerStay
    {
        add
        {
            onTriggerStayEvent += value;
        }
        remove
        {
            onTriggerStayEvent -= value;
        }
    }

    public event OnTriggerMoveDelegate onTriggerExit
    {
        add
        {
            onTriggerExitEvent += value;
        }
        remove
        {
            onTriggerExitEvent -= value;
        }
    }

    /// <summary>
    /// Polls once per frame, so the move happens on the first frame the map is set.
    /// </summary>
    IEnumerator Start()
    {
        while (DisposableSingleton<MissionController>.instance.map == null)
        {
            yield return null;
        }

        gameObject.transform.position = VectorUtils.GetEntityPosition3D(gameObject.transform.position);
    }

    void OnTriggerEnter(Collider collider)
    {
        // Checked before GetEntity, so no component lookup happens when nobody listens.
        if (onTriggerEnterEvent == null)
            return;

        Entity target = GetEntity(collider);

        if (target == null)
            return;

        onTriggerEnterEvent(target);
    }

    void OnTriggerStay(Collider collider)
    {
        if (onTriggerStayEvent == null)
            return;

        Entity target = GetEntity(collider);

        if (target == null)
            return;

        onTriggerStayEvent(target);
    }

    void OnTriggerExit(Collider collider)
    {
        if (onTriggerExitEvent == null)
            return;

        Entity target = GetEntity(collider);

        if (target == null)
            return;

        onTriggerExitEvent(target);
    }

    /// <summary>
    /// Returns null when the collider's object has no EntityReference; otherwise returns that
    /// reference's entity, which callers still check for null.
    /// </summary>
    public static Entity GetEntity(Collider c)
    {
        EntityReference e = c.gameObject.GetComponent<EntityReference>();

        if (e == null)
            return null;

        Entity entity = e.entity;

        return entity;
    }

}
