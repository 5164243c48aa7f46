/*
 * Shows the loading screen in one of three layouts (small, full or splash), chosen from the
 * loading parameters the manager holds when the object wakes. Awake does all setup: it registers
 * with the manager, shows only the matching containers, raises the camera depth above the current
 * popups and, for the full layout, loads a background image. Destroy undoes the depth counter
 * before removing the object.
 */
using UnityEngine;
using ExtensionsUtils;
public class LoadingPopupController : MonoBehaviour {

    /// <summary>
    /// Key into the general assets data model naming the full-layout background image.
    /// </summary>
    private const string dynamicSplashBg = "dynamicSplashImageAssetName";

    public PrefabProxy bgProxy;
	#region Data for the views
	[System.Serializable] public struct FullLoadingObjects {
		public GameObject fullLoadingContainer;
		public UILabel tipTitleLabel;
		public UILabel tipTextLabel;
		public UpdateBar updateBar;
		public GameObject loadingAnim;
	}
	
	[System.Serializable] public struct SmallLoadingObjects {
		public GameObject smallLoadingContainer;
		public GameObject loadingAnim;
	}

	[System.Serializable] public struct SplashLoadingObjects {
		public GameObject splashLoadingContainer;
		public LoadingBarController loadingBar;
	}
	
	#region fields
	[SerializeField] public FullLoadingObjects fullLoadingObjects;
	[SerializeField] public SmallLoadingObjects smallLoadingObjects;
	[SerializeField] public SplashLoadingObjects splashLoadingObjects;
	
	#endregion
	#endregion
	
	public AudioClip loadingBGM;
	public LoadingParams loadingParams;
	protected float deltaProgress = -1f;
	protected float nextThingsDone = -1f;
	protected float nextProgress = -1f;
	
	// Use this for initialization
	private void Awake () {
		// Registration can refuse this instance; the object is then destroyed and Awake ends
		// here.
		if (!LoadingPopupManager.RegisterLoadingPopupController (this)) {
			GameObject.Destroy(this.gameObject);
			return;
		}
		loadingParams = LoadingPopupManager.GetCurrentLoadingParams();
		if (loadingBGM != null && loadingParams.Has(LoadingParams.BgmMusic)) {
			Singleton<AudioManager>.instance.PlayMusic(loadingBGM);
		}
							
		smallLoadingObjects.smallLoadingContainer.SetActive (loadingParams.Has (LoadingParams.Small));
		// The small spinner appears only when the parameters are exactly Small, while its
		// container appears whenever the Small flag is present among others.
		smallLoadingObjects.loadingAnim.SetActive(loadingParams == LoadingParams.Small);
		
		fullLoadingObjects.fullLoadingContainer.SetActive (loadingParams.Has (LoadingParams.Full));
		fullLoadingObjects.loadingAnim.SetActive (loadingParams.Has (LoadingParams.Full));

		splashLoadingObjects.splashLoadingContainer.SetActive (loadingParams.Has (LoadingParams.Splash));

		if( loadingParams.Has(LoadingParams.Splash) )
			Singleton<AssetBundleManager>.instance.loadingBar = splashLoadingObjects.loadingBar as LoadingBarController;
		
		// This increment is matched by the decrement in Destroy; removing the object any other way
		// leaves the counter raised.
		PopupManager.popupIdCounter++;
		this.camera.depth = PopupManager.popupIdCounter + PopupController.cameraDepthDelta;

		// Only the background load depends on the assets entry; if it is missing, Awake returns
		// after every container, music and depth step is already done.
		if (fullLoadingObjects.fullLoadingContainer.activeInHierarchy) {
            AssetScreenDM data = ClientDataModel.current.generalAssetsDM.TryGetValue(dynamicSplashBg);
            if(data == null)
            {
                Log.Warning("Unable to load full bg: general asset id: {0}", dynamicSplashBg);
                return;
            }

            if( !string.IsNullOrEmpty(data.assetName) )
			{
				// Load From Disk/Cache
				StartCoroutine(bgProxy.ChangeAssetCoroutine(data.assetName, data.bundleId, -1, true));
			}
		}
	}
	
	public void Destroy () {
		PopupManager.popupIdCounter--;
		GameObject.Destroy (this.gameObject);
	}
}
