/*
 * Points a collider's object to the Entity on another object, cached after the first successful
 * lookup.
 */
using UnityEngine;

public class EntityReference : MonoBehaviour
{
    public GameObject entityGameObject;
    private Entity _entity;

    public Entity entity
    {
        get
        {
            if (_entity == null)
            {
                _entity = entityGameObject.GetComponent<Entity>();
            }
            return _entity;
        }
    }
}
