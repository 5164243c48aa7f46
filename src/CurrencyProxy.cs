using System.Collections;

/// <summary>
/// A PrefabProxy for currency icons, which can also load the icon of a currency by its id.
/// </summary>
public class CurrencyProxy : PrefabProxy
{
	/// <summary>
	/// Loads the icon of the currency currencyId (from the data model's currencies), on this
	/// object's layer.
	/// </summary>
	public IEnumerator ChangeAssetCoroutine(string currencyId)
	{
		CurrencyDM currency = ClientDataModel.current.currenciesDM.TryGetValue(currencyId);
		if (currency == null)
		{
			Log.Error(this, "CurrencyProxy: unknown currency {0}", currencyId);
			yield break;
		}
		yield return StartCoroutine(ChangeAssetCoroutine(currency.assetName, currency.bundleId, gameObject.layer));
	}
}
