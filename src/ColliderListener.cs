/*
 * Turns trigger enter and exit events on a sphere collider into entity notifications for a
 * RangeDetector, passing the collider's instance id along with each entity found through its
 * EntityReference. Colliders without an EntityReference are ignored.
 */
using UnityEngine;

public class ColliderListener : MonoBehaviour
{
    public RangeDetector rangeDetector;
    public SphereCollider mainCollider;
    public int instanceId;

    /// <summary>
    /// Scales the object so the sphere's diameter is twice the range: a default SphereCollider has
    /// radius 0.5, so range 3 gives scale 6 and radius 3. A later call only rescales.
    /// </summary>
    public void Configure(float range)
    {
        if (mainCollider != null)
        {
            transform.localScale = Vector3.one * range * 2;
            return;
        }
        gameObject.name = "SphereColliderListener";
        mainCollider = gameObject.AddComponent<SphereCollider>();
		transform.localScale = Vector3.one * range * 2;
        mainCollider.isTrigger = true;
        instanceId = mainCollider.GetInstanceID();
    }

    /// <summary>
    /// Adopts an existing collider without touching its scale or trigger flag.
    /// </summary>
    public void Configure(SphereCollider c)
    {
        gameObject.name = "SphereColliderListener";
        mainCollider = c;
        instanceId = mainCollider.GetInstanceID();
    }

    void OnTriggerEnter(Collider collider)
    {
        Entity entity = GetEntity(collider);
        if (entity == null)
        {
            return;
        }

        rangeDetector.OnEntityEntered(instanceId, entity);
    }

    void OnTriggerExit(Collider collider)
    {
        Entity entity = GetEntity(collider);
        if (entity == null)
        {
            return;
        }

        rangeDetector.OnEntityExited(instanceId, entity);
    }

    public static Entity GetEntity(Collider c)
    {
        EntityReference entityReference = c.gameObject.GetComponent<EntityReference>();
        if (entityReference == null)
        {
            return null;
        }

        return entityReference.entity;
    }
}
