/*
 * Hides its GameObject unless the chosen feature is enabled, checked once online. Until then
 * showGameObject is true, so the object stays active.
 */
using UnityEngine;
using System.Collections;

public class FeatureUIController : MonoBehaviour
{
	public FeatureType feature;


	private bool showGameObject = true;

	IEnumerator Start()
	{
		yield return StartCoroutine(Singleton<InitializationManager>.instance.WaitForOnline());

        // A feature name that doesn't parse back to FeatureType counts as disabled.
        System.Enum enumFeature = ParseUtility.ParseEnum(typeof(FeatureType), feature.ToString());
        if (enumFeature == null)
        {
            showGameObject = false;
        }
        else
        {
            showGameObject = ClientDataModel.current.IsFeatureEnabled(feature);
        }

		OnEnable();
	}

	void OnEnable()
	{
		gameObject.SetActive(showGameObject);
	}
}
