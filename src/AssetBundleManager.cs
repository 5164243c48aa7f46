using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Gives the game its assets by name and bundle id. It knows the bundles of the data model, loads
/// assets through AssetBundleQueue and keeps what it loaded, so later uses are immediate;
/// preloading loads a list ahead, showing progress on the loading bar when one is set.
/// </summary>
public class AssetBundleManager : Singleton<AssetBundleManager>
{
	public enum TestStatus
	{
		Running,
		Error,
		Finished,
	}

	public delegate void TestCallback(TestStatus status, string message);

	/// <summary>Bar that shows preload progress, when set.</summary>
	public LoadingBarController loadingBar;

	private readonly Dictionary<string, Object> loadedAssets = new Dictionary<string, Object>();
	private readonly Dictionary<string, AsyncResult<Object>> loading = new Dictionary<string, AsyncResult<Object>>();
	private readonly List<int> knownBundles = new List<int>();
	private string cacheFolder;
	private string bundleFilenameHash;

	/// <summary>
	/// Reads the bundle table of the data model; called once the data model is loaded.
	/// </summary>
	public void Init()
	{
		cacheFolder = Path.Combine(Application.persistentDataPath, "AssetBundles");
		Directory.CreateDirectory(cacheFolder);
		knownBundles.Clear();
		if (ClientDataModel.current != null && ClientDataModel.current.assetBundlesDM != null)
		{
			knownBundles.AddRange(ClientDataModel.current.assetBundlesDM.Keys);
		}
		knownBundles.Sort();
		DebugUpdateBundleFilenameHash();
	}

	/// <summary>
	/// Starts loading, in the background, the general screen assets not loaded yet.
	/// </summary>
	public void StartDownloads()
	{
		StartCoroutine(PreloadAssetBundles(GeneralAssets(), false));
	}

	/// <summary>
	/// Loads an asset (once; later calls give the kept one). An asset with no name fails at once (an
	/// arena's world names no tower decoration).
	/// </summary>
	public AsyncResult<Object> LoadAsset(string assetName, int bundleId)
	{
		if (string.IsNullOrEmpty(assetName))
		{
			return new AsyncResult<Object> { error = true, isDone = true };
		}
		string key = Key(assetName, bundleId);
		Object asset;
		if (loadedAssets.TryGetValue(key, out asset) && asset != null)
		{
			return new AsyncResult<Object> { value = asset, isDone = true };
		}

		AsyncResult<Object> result;
		if (!loading.TryGetValue(key, out result))
		{
			result = Singleton<AssetBundleQueue>.instance.Enqueue(assetName, bundleId);
			loading.Add(key, result);
			StartCoroutine(Keep(key, result));
		}
		return result;
	}

	/// <summary>
	/// Loads the general screen assets of the data model before the first screen shows.
	/// </summary>
	public IEnumerator InitialPreload()
	{
		yield return StartCoroutine(PreloadAssetBundles(GeneralAssets()));
	}

	/// <summary>
	/// Loads every asset of the list and waits for them all; with showProgress the loading bar (if
	/// set) counts them.
	/// </summary>
	public IEnumerator PreloadAssetBundles(List<AssetBundleInfo> assets, bool showProgress = true)
	{
		bool useBar = showProgress && loadingBar != null;
		if (useBar)
		{
			loadingBar.InitializeCounter();
			loadingBar.fullCount = assets.Count;
		}

		List<AsyncResult<Object>> results = new List<AsyncResult<Object>>();
		foreach (AssetBundleInfo info in assets)
		{
			results.Add(LoadAsset(info.assetName, info.bundleId));
		}
		foreach (AsyncResult<Object> result in results)
		{
			yield return StartCoroutine(result.WaitForCompletition());
			if (useBar)
			{
				loadingBar.AddToCount(1);
			}
		}
	}

	/// <summary>
	/// Forgets every kept asset and empties the bundle cache folder.
	/// </summary>
	public void DebugClearBundleCache()
	{
		loadedAssets.Clear();
		if (cacheFolder != null && Directory.Exists(cacheFolder))
		{
			foreach (string file in Directory.GetFiles(cacheFolder))
			{
				File.Delete(file);
			}
		}
	}

	/// <summary>
	/// Recomputes the hash naming the set of bundles known.
	/// </summary>
	public void DebugUpdateBundleFilenameHash()
	{
		string bundleList = string.Join(",", knownBundles.ConvertAll(id => id.ToString()).ToArray());
		bundleFilenameHash = HashUtility.MD5(System.Text.Encoding.UTF8.GetBytes(bundleList));
		Log.Debug("AssetBundleManager: {0} bundles, filename hash {1}", knownBundles.Count, bundleFilenameHash);
	}

	/// <summary>
	/// Rereads the bundle table as if the data model had changed, dropping the assets of bundles gone.
	/// </summary>
	public void DebugOnDataModelChanged()
	{
		Init();
		List<string> gone = new List<string>();
		foreach (string key in loadedAssets.Keys)
		{
			int bundleId = int.Parse(key.Substring(0, key.IndexOf('/')));
			if (bundleId >= 0 && !knownBundles.Contains(bundleId))
			{
				gone.Add(key);
			}
		}
		foreach (string key in gone)
		{
			loadedAssets.Remove(key);
		}
	}

	/// <summary>
	/// Loads every general screen asset, reporting each one, then whether all loaded.
	/// </summary>
	public void DebugRunTests(TestCallback cb)
	{
		StartCoroutine(RunTests(cb));
	}

	private IEnumerator RunTests(TestCallback cb)
	{
		int failed = 0;
		int count = 0;
		foreach (AssetBundleInfo info in GeneralAssets())
		{
			count++;
			cb(TestStatus.Running, string.Format("Loading {0} (bundle {1})", info.assetName, info.bundleId));
			AsyncResult<Object> result = LoadAsset(info.assetName, info.bundleId);
			yield return StartCoroutine(result.WaitForCompletition());
			if (result.error)
			{
				failed++;
			}
		}

		if (failed > 0)
		{
			cb(TestStatus.Error, string.Format("{0} of {1} assets failed to load", failed, count));
		}
		else
		{
			cb(TestStatus.Finished, string.Format("All {0} assets loaded", count));
		}
	}

	private IEnumerator Keep(string key, AsyncResult<Object> result)
	{
		yield return StartCoroutine(result.WaitForCompletition());
		loading.Remove(key);
		if (!result.error && result.value != null)
		{
			loadedAssets[key] = result.value;
		}
	}

	/// <summary>
	/// The general screen assets of the data model.
	/// </summary>
	private static List<AssetBundleInfo> GeneralAssets()
	{
		List<AssetBundleInfo> assets = new List<AssetBundleInfo>();
		if (ClientDataModel.current != null && ClientDataModel.current.generalAssetsDM != null)
		{
			foreach (AssetScreenDM screenAsset in ClientDataModel.current.generalAssetsDM.Values)
			{
				if (!string.IsNullOrEmpty(screenAsset.assetName))
				{
					assets.Add(new AssetBundleInfo { assetName = screenAsset.assetName, bundleId = screenAsset.bundleId });
				}
			}
		}
		return assets;
	}

	private static string Key(string assetName, int bundleId)
	{
		return bundleId + "/" + assetName;
	}
}
