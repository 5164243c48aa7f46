using System.Collections.Generic;

/// <summary>
/// The store's purchases that arrived for the player but were not finished by the game (such as an
/// item the store gave for a promotion code): answers whether one is waiting for a SKU.
/// </summary>
public class CheckSKUManager : Singleton<CheckSKUManager>
{
	private readonly HashSet<string> pendingSkus = new HashSet<string>();

	/// <summary>
	/// Whether a purchase of sku waits to be finished; answered when the result is done.
	/// </summary>
	public AsyncResult<bool> CheckSKUInPendingQueue(string sku)
	{
		AsyncResult<bool> result = new AsyncResult<bool>();
		result.value = !string.IsNullOrEmpty(sku) && pendingSkus.Contains(sku);
		result.isDone = true;
		return result;
	}
}
