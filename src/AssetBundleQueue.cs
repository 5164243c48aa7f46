using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads assets one at a time, in the order asked. Assets that a device build takes from asset
/// bundles are loaded through the engine's resources here. CancelAll drops what waits.
/// </summary>
public class AssetBundleQueue : Singleton<AssetBundleQueue>
{
	private class Request
	{
		public string assetName;
		public int bundleId;
		public AsyncResult<Object> result;
	}

	private readonly Queue<Request> pending = new Queue<Request>();
	private bool running;

	/// <summary>
	/// Queues the load of an asset; the result is done once it is loaded (value null and error
	/// set when it could not be).
	/// </summary>
	public AsyncResult<Object> Enqueue(string assetName, int bundleId)
	{
		Request request = new Request { assetName = assetName, bundleId = bundleId, result = new AsyncResult<Object>() };
		pending.Enqueue(request);
		if (!running)
		{
			StartCoroutine(Process());
		}
		return request.result;
	}

	/// <summary>
	/// Drops every load still waiting; their results end with an error.
	/// </summary>
	public void CancelAll()
	{
		while (pending.Count > 0)
		{
			Request request = pending.Dequeue();
			request.result.error = true;
			request.result.isDone = true;
		}
	}

	private IEnumerator Process()
	{
		running = true;
		while (pending.Count > 0)
		{
			Request request = pending.Dequeue();
			ResourceRequest load = Resources.LoadAsync<Object>(request.assetName);
			while (!load.isDone)
			{
				yield return null;
			}
			request.result.value = load.asset;
			request.result.error = load.asset == null;
			if (request.result.error)
			{
				Log.Warning("AssetBundleQueue: could not load {0} (bundle {1})", request.assetName, request.bundleId);
			}
			request.result.isDone = true;
		}
		running = false;
	}
}
