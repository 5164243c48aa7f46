/*
 * Loads a prefab into a PrefabProxy, either from a given GameObject or by asset name and bundle,
 * and reports the proxy through an AsyncResult or a callback. LoadAsset prepares the proxy and
 * starts a ChangeAsset coroutine. When that coroutine finishes, PostInstantiate renames the
 * instance with a per-name counter, applies transform properties, sets up self-destruction and
 * adds mini-game time updaters to the instance's particle systems and animators. The assetCounter
 * dictionary is shared by every load for numbering names.
 */
using UnityEngine ;
using System.Collections ;
using System.Collections.Generic ;
public class AssetFactory : Singleton<AssetFactory>
{
	public const float timeForSelfDestructAssets = 3f ;
	/// <summary>
	/// Per-name counter used by GetAssetName, created lazily on first use.
	/// </summary>
	Dictionary<string,ulong> assetCounter ;

	public class AssetFactoryParams
	{
		public string assetName ;
		/// <summary>
		/// The default -2 fails the name path's bundleId &gt;= -1 check, so loading by name
		/// requires setting a bundle id.
		/// </summary>
		public int bundleId = -2 ;
		public GameObject prefabGameObject ;
		public PrefabProxy prefabProxyInstance ;
		public Transform parent;
		public bool usePrefabTransform ;
		/// <summary>
		/// A negative value turns off the self-destruct setup in PostInstantiate.
		/// </summary>
		public float timeForSelfDestruct = timeForSelfDestructAssets;
		public TransformProperties transformProperties ;
		public ActiveState activeState ;
		public enum ActiveState{
			Active,
			Innactive
		}
		public override string ToString ()
		{
			return string.Format ("[AssetFactoryParams prefabName: {0}, prefabGameObject {1}]", assetName, prefabGameObject);
		}
	}

	public class TransformProperties
	{
		public Vector3 localPosition ;
		public Quaternion localRotation ;
		public Vector3 localScale ;

		public TransformProperties(Transform t){
			this.localPosition = t.localPosition;
			this.localRotation = t.localRotation;
			this.localScale 	= t.localScale;
		}
	}

	/// <summary>
	/// The first call for a name gives suffix 0 and each later call increments it: "Orc" yields
	/// "Orc_0", then "Orc_1".
	/// </summary>
	string GetAssetName(string assetName){
		if (assetCounter == null) {
			assetCounter = new Dictionary<string, ulong> ();
		} 
		if (assetCounter.ContainsKey (assetName)) {
			assetCounter [assetName]++;
		} else {
			assetCounter.Add (assetName, 0);
		}
		return string.Format ("{0}_{1}",assetName, assetCounter[assetName]);
	}

	public void LoadAsset(AssetFactoryParams p, System.Action<PrefabProxy> cb){
		StartCoroutine(LoadAssetCoroutine(p, cb));
	}

	IEnumerator LoadAssetCoroutine(AssetFactoryParams p, System.Action<PrefabProxy> cb){
		AsyncResult<PrefabProxy> asyncResult = LoadAsset(p);
		yield return StartCoroutine(asyncResult.WaitForCompletition());
		// PostInstantiate may already have added these handlers; the method reuses existing
		// components, so a second call adds none.
		if(!asyncResult.error && asyncResult.value != null && asyncResult.value.Prefab != null) {
			AddMiniGameRealTimeHandlers(asyncResult.value.Prefab);
		}
		// On error the callback is never invoked, so a caller waiting on it gets no response.
		if(!asyncResult.error) {
			cb(asyncResult.value);
		}
	}

	public AsyncResult<PrefabProxy> LoadAsset(AssetFactoryParams p){
		AsyncResult<PrefabProxy> asyncResult = new AsyncResult<PrefabProxy> ();
		// A caller-supplied proxy is reused; otherwise a new empty GameObject hosts one.
		PrefabProxy prefabProxy = p.prefabProxyInstance ;
		if (prefabProxy == null) {
			GameObject go = new GameObject ();
			prefabProxy = go.AddComponent<PrefabProxy> ();
		} 
		// Parenting happens before the local reset, so the proxy ends at the parent's origin with
		// unit scale and no rotation.
		if(p.parent) {
			prefabProxy.transform.parent = p.parent;
		}
		prefabProxy.transform.localScale = Vector3.one;
		prefabProxy.transform.localRotation = Quaternion.identity;
		prefabProxy.transform.localPosition = Vector3.zero;

		bool activeState = p.activeState == AssetFactoryParams.ActiveState.Active;
		// A prefab GameObject takes precedence over assetName and bundleId.
		if (p.prefabGameObject != null) {
			StartCoroutine(CallChangeAssetCoroutine(prefabProxy, p.prefabGameObject, activeState, () => {
				asyncResult.value = prefabProxy ;
				PostInstantiate (prefabProxy, p);
				// isDone is set last, so anything waiting on the result sees the value and
				// finished post-processing.
				asyncResult.isDone = true ;
			}));
		} else if ( !string.IsNullOrEmpty (p.assetName) && p.bundleId >= -1) {
			StartCoroutine(CallChangeAssetCoroutine(prefabProxy, p.assetName, p.bundleId, activeState, () => {
				asyncResult.value = prefabProxy ;
				PostInstantiate (prefabProxy, p);
				asyncResult.isDone = true ;
			}));
		} else {
			Log.Debug ("ERROR: assetName or bundleId not set! ({0},{1})", p.assetName, p.bundleId);
			// Only a proxy created here is destroyed; one supplied by the caller is left in place.
			if (p.prefabProxyInstance == null) {
				Destroy (prefabProxy.gameObject);
			}
			asyncResult.error = true ;
			asyncResult.isDone = true ;
		}
		// When neither a prefab nor a valid name and bundle is set, the result completes at once
		// with an error, and LoadAssetCoroutine calls no callback.
		return asyncResult ;
	}

	IEnumerator CallChangeAssetCoroutine(PrefabProxy prefabProxy, string assetName, int bundleId, bool activeState, System.Action callback){
		yield return StartCoroutine(prefabProxy.ChangeAssetCoroutine(assetName, bundleId, -1, activeState));
		callback();
	}

	IEnumerator CallChangeAssetCoroutine(PrefabProxy prefabProxy, GameObject originalPrefab, bool activeState, System.Action callback){
		yield return StartCoroutine(prefabProxy.ChangeAssetCoroutine(originalPrefab, originalPrefab.layer, activeState));
		callback();
	}

	/// <summary>
	/// Moves an AutoDestroy from the loaded instance onto the proxy and copies its time, so the
	/// whole proxy is destroyed together. PostInstantiate then finds that component and keeps its
	/// time instead of p.timeForSelfDestruct.
	/// </summary>
	void CheckAutoDestroy(PrefabProxy p){
		if (p.Prefab == null) {
			return;
		}

		AutoDestroy autoDestroy = p.Prefab.GetComponent<AutoDestroy>();
		if (null == autoDestroy) {
			return;
		}

		AutoDestroy destroy = p.gameObject.AddComponent<AutoDestroy>();
		destroy.timeForSelfDestructSeconds = autoDestroy.timeForSelfDestructSeconds;
		Destroy(autoDestroy);
	}

	void PostInstantiate(PrefabProxy prefabProxy, AssetFactoryParams p){	
		if (prefabProxy.Prefab == null) {
			return;
		}
		CheckAutoDestroy (prefabProxy);
		prefabProxy.Prefab.gameObject.name =  GetAssetName( prefabProxy.Prefab.gameObject.name) ;
		prefabProxy.gameObject.name = prefabProxy.Prefab.gameObject.name + "_proxy";
		// usePrefabTransform snapshots the instance's own transform, so it is re-applied
		// unchanged; otherwise the supplied properties are used.
		TransformProperties transformProperties = p.usePrefabTransform ? new TransformProperties(prefabProxy.Prefab.transform) : p.transformProperties ;
		SetTransformProperties(prefabProxy.Prefab.gameObject, transformProperties);
		if(p.timeForSelfDestruct >= 0) {
			AutoDestroy auto = prefabProxy.gameObject.GetComponent<AutoDestroy> ();
			if (auto == null) {
				auto = prefabProxy.gameObject.AddComponent<AutoDestroy> ();	
				auto.timeForSelfDestructSeconds = p.timeForSelfDestruct;
			}

			AddMiniGameRealTimeHandlers(prefabProxy.Prefab);
		}
	}

	void SetTransformProperties(GameObject target, TransformProperties transformProperties){

		// Null properties reset the target to the identity local transform.
		if (transformProperties != null) {
			target.transform.localPosition = transformProperties.localPosition;
			target.transform.localRotation = transformProperties.localRotation;
			target.transform.localScale 	= transformProperties.localScale;
		} else {
			target.transform.localPosition = Vector3.zero;
			target.transform.localRotation = Quaternion.identity;
			target.transform.localScale 	= Vector3.one;

		}

	}

	public void AddMiniGameRealTimeHandlers(GameObject map) {
		// The true argument includes inactive children, so effects on dormant objects also get
		// handlers.
		ParticleSystem[] particleSystems = map.GetComponentsInChildren<ParticleSystem>(true);
		Animator[] animators = map.GetComponentsInChildren<Animator>(true);

		for (int i = 0, count = particleSystems.Length; i < count; i++) {
			MiniGameShurikenParticlesTimeUpdater handler = particleSystems[i].gameObject.GetComponent<MiniGameShurikenParticlesTimeUpdater>();
			if(null == handler) {
				handler = particleSystems[i].gameObject.AddComponent<MiniGameShurikenParticlesTimeUpdater>();
			}
			handler.simulate = false;
			// the only way for this to work is to know the duration of all subparticles, so avoid this for now
			handler.updateChildren = false;
		}

		// Animators only need the updater component to exist; no settings are changed on it here.
		for (int i = 0, count = animators.Length; i < count; i++) {
			MiniGameAnimatorTimeUpdater handler = animators[i].gameObject.GetComponent<MiniGameAnimatorTimeUpdater>();
			if(null == handler) {
				handler = animators[i].gameObject.AddComponent<MiniGameAnimatorTimeUpdater>();
			}
		}
	}
		
}
