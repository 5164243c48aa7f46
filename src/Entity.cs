/*
 * Base MonoBehaviour for map entities: it holds the team, main collider and asset controller, and
 * InitCoroutine loads the render asset through the prefab proxy, then sizes the collider and
 * stores the upward offset to the entity's center. Subclasses supply the asset name and bundle id.
 * Position is cached: Awake stores the transform and its position, position2D reads the cached
 * value and writes through the transform, so moving the transform by other means leaves position2D
 * stale.
 */
using UnityEngine;
using System.Collections;

public abstract class Entity : MonoBehaviour {

	public enum TEAM {
		NONE,
		PLAYER,
		ENEMY,
		NEUTRAL
	};

	public virtual bool isFlier {
		get { return false; }
	}

	public TEAM team;
	public SphereCollider mainCollider;

	[HideInInspector]
	public BaseAssetController assetController;

	public bool hasLoaded = false;

	protected abstract string assetName {
		get;
	}
	protected abstract int bundleId {
		get;
	}
	
	private EntityPrefabBehaviour _entityPrefabBehaviour;
	public EntityPrefabBehaviour entityPrefabBehaviour {
		get {
			// Looked up once with GetComponent and reused afterwards.
			if(_entityPrefabBehaviour != null) return _entityPrefabBehaviour;
			_entityPrefabBehaviour = GetComponent<EntityPrefabBehaviour>();
			return _entityPrefabBehaviour;
		}
	}
	public virtual float totalHeight {
		get { return 2*entityRadius; }
	}

	public virtual Collider tapCollider {
		get { return mainCollider; }
	}

	public float entityRadius {
		// Valid only after ConfigureRenderAssetCoroutine has set assetController.
		get { return assetController.entityRadius; }
	}

	public CharacterDisplay characterDisplay {
		get;
		set;
	}

	protected Transform cachedTransform;
	protected Vector3 cachedPosition;

	protected void Awake() {
		cachedTransform = transform;
		cachedPosition = transform.position;
	}

	protected virtual IEnumerator InitCoroutine() {
		AsyncResult<GameObject> result = ConfigureRenderAsset();
		yield return base.StartCoroutine(result.WaitForCompletition());
		
		// Leaving here skips the collider setup and leaves upRadius zero, so centerPosition2D
		// equals position2D.
		if(result.error) {
			Log.Error("ConfigureRenderAsset error.");
			yield break;
		}
		
		ConfigureMainCollider();
		upRadius = Vector2.up * entityRadius;
	}
	
	protected AsyncResult<GameObject> ConfigureRenderAsset() {
		AsyncResult<GameObject> result = new AsyncResult<GameObject>();
		// The result is returned at once and is filled in when the coroutine sets isDone; callers
		// wait on it with WaitForCompletition.
		StartCoroutine(ConfigureRenderAssetCoroutine(result));
		return result;
	}

	protected IEnumerator ConfigureRenderAssetCoroutine(AsyncResult<GameObject> result) {
		if(this == null || entityPrefabBehaviour == null || entityPrefabBehaviour.prefabProxy == null) {
			Log.Error("Entity.ConfigureRenderAssetCoroutine null reference (1)");
			result.error = true;
			result.isDone = true;
			yield break;
		}

		yield return StartCoroutine(
			entityPrefabBehaviour.prefabProxy.ChangeAssetCoroutine(assetName, bundleId, -1, true)
		);
		
		// Checked again because the entity or its proxy can be destroyed while the asset change is
		// in progress; Unity's == null is true for destroyed objects.
		if(this == null || entityPrefabBehaviour == null || entityPrefabBehaviour.prefabProxy == null) {
			result.isDone = true;
			Log.Error("Entity.ConfigureRenderAssetCoroutine null reference (2)");
			result.error = true;
			yield break;
		}
		result.value = entityPrefabBehaviour.prefabProxy.Prefab;
		assetController = entityPrefabBehaviour.prefabProxy.Prefab.GetComponent<BaseAssetController>();
		
		entityPrefabBehaviour.particlesContainer.localPosition = new Vector3(0, assetController.distanceFromGround);
		
		result.isDone = true;
	}
	
	protected void ConfigureMainCollider() {
		mainCollider = transform.FindChild("Transformer/Colliders/MainCollider").collider as SphereCollider;
		mainCollider.radius = entityRadius;
		// ENEMY gets EnemyHitbox; every other team, including NONE and NEUTRAL, gets PlayerHitbox.
		mainCollider.gameObject.layer = LayerMask.NameToLayer(
			((team == TEAM.ENEMY) ? "EnemyHitbox" : "PlayerHitbox")
		);

		// Raising the colliders by the radius keeps the sphere resting on the ground instead of
		// centered on it.
		entityPrefabBehaviour.colliders.localPosition = (Vector3.up * entityRadius);
	}

	public virtual void OnTap() {}
	public virtual void OnUnTap() {}

	public virtual Vector2 centerPosition2D {
		// E.g. position (3, 4) with radius 0.5 gives a center of (3, 4.5).
		get { return position2D + upRadius; }
	}

	public Vector2 position2D {
		get {
			return VectorUtils.GetPosition2D(cachedPosition);
		}
		set {
			cachedTransform.position = VectorUtils.GetEntityPosition3D(value);
			cachedPosition = cachedTransform.position;
		}
	}
	private Vector2 upRadius;
	public Vector3 GetCenterPosition3D() {
		return VectorUtils.GetPosition3D(centerPosition2D) + (Vector3.forward * transform.position.z);
	}

	public bool IsOnMap(){
        // With no map loaded every position counts as on the map; otherwise the bounds are
        // inclusive, so x equal to width is still inside.
        if(MissionController.instance.map == null) return true;
        Vector2 currentPosition = position2D;
		if(currentPosition.x < 0) return false;
		if(currentPosition.x > MissionController.instance.map.width) return false;
		if(currentPosition.y < 0) return false;
		if(currentPosition.y > MissionController.instance.map.height) return false;

		return true;
	}
}
