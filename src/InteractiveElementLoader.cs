/*
 * Looks up the element record by interactiveElementId, has the PrefabProxy load that record's
 * asset and bundle, and passes the record to the IEActivator on the loaded prefab. Each failure,
 * whether a missing id, a missing proxy or no loaded prefab, logs a warning and stops without
 * retrying.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// A dummy class to load interactive elements.
/// </summary>
public class InteractiveElementLoader : MonoBehaviour
{
    public PrefabProxy proxy;

    public string interactiveElementId;

    private InteractiveElementDM data;    

    private void Awake()
    {        
    }

    private IEnumerator Start()
    {
        Log.Debug("Initializing loader ...");

        if (!ClientDataModel.current.interactiveElementsDM.TryGetValue(this.interactiveElementId, out this.data))
        {
            Log.Warning("Error while loading interactive element {0}, Id {1} doesn't exists on active datamodel \"interactiveElementsDM\"", this.name, this.interactiveElementId);
            yield break;
        }

        if (this.proxy != null)
        {
            // Start is a coroutine, so this waits across frames until the proxy's load finishes.
            yield return StartCoroutine(this.proxy.ChangeAssetCoroutine(this.data.assetName, this.data.bundleId, -1, true));
            
			Log.Debug("Checking if prefab was downloaded successfully");
            
			// The cast makes the comparison use Unity's null operator, which also treats destroyed
			// objects as null.
			if ((UnityEngine.Object)proxy.Prefab != null)
            {
				var activator = proxy.Prefab.GetComponent<IEActivator>();
				activator.StartAndInit(this.data);
            }
            else
            {
                Log.Warning("Unable to download asset: {0}", this.data.assetName);
            }
        }
        else
        {
            Log.Warning("Unable to download asset, proxy reference doesn't exists : {0}", this.data.assetName);
        }
    }
}
