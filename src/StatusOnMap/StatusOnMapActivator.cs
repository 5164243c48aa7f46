/*
 * Applies a fixed set of statuses to entities that pass through trigger colliders placed on the
 * map. Awake checks the setup and wires the listeners: entering a start collider applies every
 * status in statusIds. Leaving that collider in single-collider mode, or entering an end collider,
 * removes them. Every StatusOnMapTargetFilter on the same GameObject must accept an entity first.
 * Statuses are tracked per entity so they can be removed on exit, and all are taken back on
 * disable or destroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace StatusOnMap
{
    public class StatusOnMapActivator : MonoBehaviour
    {
        public Entity.TEAM casterTeam;

        /// <summary>
        /// Each id is looked up directly in statusesDM whenever an entity is processed.
        /// </summary>
        public List<String> statusIds; // statusIds to apply ...

        /// <summary>
        /// In this mode only the first start listener is kept, its own exit removes the statuses,
        /// and end listeners play no part.
        /// </summary>
        [Tooltip("Uses the first statusStartCollider as main collder for status zone detection ...")]
        public bool useSingleCollider;

        public List<SimpleColliderListener> statusStartListeners; // Colliders to activate statues ...
        public List<SimpleColliderListener> statusEndListeners; // Colliders to de-activate statues... if not present, status will remain applied ...

        public enum ColliderType
        {
            Box,
            Sphere
        }

        private StatusOnMapTargetFilter[] filters;

        /// <summary>
        /// A present key means the entity was already handled; its list may be empty if every
        /// status was filtered out.
        /// </summary>
        public Dictionary<Entity, List<Status>> entitiesWithStatuses;

        void Awake()
        {
            // Without a start listener or a status id nothing could be applied, so the whole
            // GameObject is destroyed and the rest of Awake is skipped.
            if(statusStartListeners == null || statusStartListeners.Count == 0)
            {
                Log.Warning("You need to set a statusStartListener reference ... destroying StatusMapActivator ...");
                Destroy(gameObject);
                return;
            }

            if(statusIds == null || statusIds.Count == 0)
            {
                Log.Warning("You need to set at least one status in statusIds property... destroying StatusMapActivator ...");
                Destroy(gameObject);
                return;
            }

            if(useSingleCollider)
            {
                var aux = statusStartListeners[0];
                statusStartListeners = new List<SimpleColliderListener>();
                statusStartListeners.Add(aux);

                statusStartListeners[0].onTriggerEnter += AddAllStatuses;
                statusStartListeners[0].onTriggerExit += RemoveAllStatuses;

                statusEndListeners = null;
            }
            else
            {
                for(int i = 0, l = statusStartListeners.Count; i < l; ++i)
                {
                    statusStartListeners[i].onTriggerEnter += AddAllStatuses;
                }

                if(statusEndListeners != null && statusEndListeners.Count > 0)
                {
                    for(int i = 0, l = statusEndListeners.Count; i < l; ++i)
                    {
                        statusEndListeners[i].onTriggerEnter += RemoveAllStatuses;
                    }
                }
            }

            // Filters are read once here, so filter components added later are not consulted.
            filters = gameObject.GetComponents<StatusOnMapTargetFilter>();

            entitiesWithStatuses = new Dictionary<Entity, List<Status>>();
        }

        void OnEnable()
        {
        }
                
        /// <summary>
        /// Returns early for an entity that already holds statuses from this activator, so
        /// overlapping start colliders apply them only once.
        /// </summary>
        void AddAllStatuses(Entity entity)
        {
            if (entitiesWithStatuses.ContainsKey(entity))
            {
                return;
            }

            // Every filter must pass, and with no filters every entity passes. For example, with
            // two filters where the second rejects, the loop stops at i = 1 and nothing is
            // applied.
            bool passed = true;
            for(int i = 0; i < filters.Length; ++i)
            {
                if(filters[i].IsValid(entity))
                {
                    continue;
                }
                else
                {
                    passed = false;
                    break;
                }
            }
                        
            if(passed)
            {
                ApplyStatuses(entity);
            }
        }

        private void ApplyStatuses(Entity entity)
        {
            // Non-interacter entities are never recorded, so they are tested again on each enter.
            var interacterEntity = entity as InteracterEntity;
            if (interacterEntity == null)
            {
                return;
            }

            // Recorded before the loop, so even an entity that ends up with no status counts as
            // handled until it is removed.
            entitiesWithStatuses[entity] = new List<Status>();

            for(int i = 0; i < statusIds.Count; ++i)
            {
                // There is no skill here, so the target check below is given
                // SkillScopeTeam.DEFAULT together with the component's casterTeam.
                var effectDM = ClientDataModel.current.statusesDM[statusIds[i]].effect;

                // If status apply only to leader, or apply only to members, check here
                if (!ApplyStatusEffectSkillComponent.CanApplyStatusEffectToTarget(casterTeam, entity, SkillScopeTeam.DEFAULT, effectDM))
                {
                    continue;
                }

                // No caster is passed, so AddStatus makes no dodge roll and the status has no
                // applier.
                entitiesWithStatuses[entity].Add(StatusFactory.instance.AddStatus(interacterEntity, statusIds[i]));
            }
        }
        
        void RemoveAllStatuses(Entity entity)
        {
            if (!entitiesWithStatuses.ContainsKey(entity))
            {
                return;
            }

            var statusList = entitiesWithStatuses[entity];
            var interacterEntity = entity as InteracterEntity;

            // Each status is removed through StatusFactory, which also accepts null entries.
            for (int i = 0, l = statusList.Count; i < l; ++i)
            {
                DisposableSingleton<StatusFactory>.instance.RemoveStatus(interacterEntity, statusList[i]);
            }
            entitiesWithStatuses.Remove(entity);
        }

        void OnDisable()
        {
            // The null check also covers the case where Awake destroyed the object before the
            // dictionary was created.
            if(entitiesWithStatuses == null || entitiesWithStatuses.Count == 0)
            {
                return;
            }

            foreach (var entityStatusEntry in entitiesWithStatuses)
            {
                for (int i = 0; i < entityStatusEntry.Value.Count; ++i)
                {
                    StatusFactory.instance.RemoveStatus(entityStatusEntry.Key as InteracterEntity, entityStatusEntry.Value[i]);
                }
            }
            entitiesWithStatuses.Clear();
        }

        void OnDestroy()
        {
            // When Unity has already run OnDisable before this, the dictionary is empty and this
            // call returns at once.
            OnDisable();

            // The handlers are unsubscribed so that listeners living on after this component stop
            // calling into it.
            if(statusStartListeners != null && statusStartListeners.Count > 0)
            {
                for(int i = 0, l = statusStartListeners.Count; i < l; ++i)
                {
                    statusStartListeners[i].onTriggerEnter -= AddAllStatuses;
                }
            }

            if(statusEndListeners != null && statusEndListeners.Count > 0)
            {
                for (int i = 0, l = statusEndListeners.Count; i < l; ++i)
                {
                    statusEndListeners[i].onTriggerEnter -= RemoveAllStatuses;
                }
            }
        }

        /// <summary>
        /// A collider created after Awake is not subscribed, because the wiring happens only in
        /// Awake.
        /// </summary>
        public SimpleColliderListener CreateNewStatusStartCollider(ColliderType colliderType)
        {
            var simpleColliderListener = CreateNewCollider(colliderType);
            // Numbering uses count + 1, so with two start listeners the new one is named
            // newStatusStartCollider_3.
            simpleColliderListener.gameObject.name = string.Format("newStatusStartCollider_{0}", statusStartListeners != null ? statusStartListeners.Count + 1 : 1);
            simpleColliderListener.gameObject.transform.parent = gameObject.transform;
            
            if(statusStartListeners == null)
            {
                statusStartListeners = new List<SimpleColliderListener>();
            }
            statusStartListeners.Add(simpleColliderListener);

            return simpleColliderListener;
        }

        public SimpleColliderListener CreateNewStatusEndCollider(ColliderType colliderType)
        {
            var simpleColliderListener = CreateNewCollider(colliderType);
            simpleColliderListener.gameObject.name = string.Format("newStatusEndCollider_{0}", statusEndListeners != null ? statusEndListeners.Count + 1 : 1);
            simpleColliderListener.gameObject.transform.parent = gameObject.transform;

            if (statusEndListeners == null)
            {
                statusEndListeners = new List<SimpleColliderListener>();
            }
            statusEndListeners.Add(simpleColliderListener);

            return simpleColliderListener;
        }

        private SimpleColliderListener CreateNewCollider(ColliderType colliderType)
        {
            var newGo = new GameObject();
            // Placed on the PlayerDetector layer, so that layer's collision settings decide what
            // can trigger it.
            newGo.layer = LayerMask.NameToLayer("PlayerDetector");

            Collider collider = null;
            switch (colliderType)
            {
                case ColliderType.Box:
                    collider = newGo.AddComponent<BoxCollider>();
                    break;
                case ColliderType.Sphere:
                    collider = newGo.AddComponent<SphereCollider>();
                    break;
            }
            
            // collider stays null for an unlisted ColliderType, but the listener and rigidbody are
            // still added.
            if (collider != null)
            {
                collider.isTrigger = true;
            }

            var simpleColliderListener = newGo.AddComponent<SimpleColliderListener>();
            simpleColliderListener.updateZPositionOnStart = true;

            // Unity raises trigger events only when one side has a Rigidbody; making it kinematic
            // with no gravity keeps physics from moving it.
            var rigidBody = newGo.AddComponent<Rigidbody>();
            rigidBody.isKinematic = true;
            rigidBody.useGravity = false;

            return simpleColliderListener;
        }
    }
}
