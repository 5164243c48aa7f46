/*
 * Loads a list row's offer prefab into its PrefabProxy, then configures the loaded prefab's
 * controller with the offer, availability map, drag camera and click callback. Configure ignores
 * repeat calls for a position that is already loading. Any other call stops the running load and
 * starts a new one, so a recycled row ends up showing its latest position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(PrefabProxy))]
public class GachaPopUpListItemController : MonoBehaviour
{
	private PrefabProxy prefabProxy;
	private bool isLoading;
	private int index;
	
	private void Awake()
	{
		prefabProxy = GetComponent<PrefabProxy>();
		isLoading = false;
		index = -1;
	}
	
	public void Configure(GachaOfferDM gachaDM, Dictionary<string, string[]> availableGachas, UIDraggableCamera draggable, 
			bool eventActive, int pos, System.Action<GachaPopUpListPrefabController> onClickAction)
	{
		if (isLoading && pos == index)
			return;
		
		isLoading = true;
		index = pos;
		
		StopAllCoroutines();
		StartCoroutine(ConfigureCoroutine(gachaDM, availableGachas, draggable, eventActive, onClickAction));
	}

	private IEnumerator ConfigureCoroutine(GachaOfferDM gachaDM, Dictionary<string, string[]> availableGachas, UIDraggableCamera draggable, 
		bool eventActive, System.Action<GachaPopUpListPrefabController> onClickAction)
	{
		// The event asset and bundle replace the normal ones while an event is active.
		string assetName = !eventActive ? gachaDM.assetName : gachaDM.eventAssetName;
		int bundleId = !eventActive ? gachaDM.bundleId : gachaDM.eventBundleId;
		yield return StartCoroutine(prefabProxy.ChangeAssetCoroutine(assetName, bundleId));
		if (prefabProxy.Prefab != null)
		{
			var item = prefabProxy.Prefab.GetComponent<GachaPopUpListPrefabController>();
			if (item != null)
			{
				item.Configure(gachaDM, availableGachas, draggable);
				item.onClickAction = onClickAction;
			}
		}
		// Cleared only when a load finishes; a load stopped by a newer Configure leaves it set for
		// that newer load.
		isLoading = false;
	}
}
