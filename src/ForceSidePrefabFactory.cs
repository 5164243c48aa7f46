/*
 * Once online, builds the light or dark prefab for the player's current force side under this
 * transform, through the asset factory, keeping the prefab's own transform.
 */
using System.Collections;
using UnityEngine;

public class ForceSidePrefabFactory : MonoBehaviour
{
	public GameObject lightSidePrefab;
	public GameObject darkSidePrefab;

	IEnumerator Start()
	{
		// Wait for the initialization manager to initialize. 
		yield return StartCoroutine(Singleton<InitializationManager>.instance.WaitForOnline());

		CreateInstance();
	}

	void CreateInstance()
	{
		AssetFactory assetFactory = Singleton<AssetFactory>.instance;
		AssetFactory.AssetFactoryParams factoryParams = new AssetFactory.AssetFactoryParams();
		factoryParams.prefabGameObject = GetPrefab();
		factoryParams.parent = transform;
		factoryParams.usePrefabTransform = true;

		assetFactory.LoadAsset(factoryParams);
	}

	GameObject GetPrefab()
	{
		// Any side other than DARK_SIDE gets the light prefab.
		return Singleton<UserProfileManager>.instance.userProfile.currentSide == ForceSide.DARK_SIDE ? darkSidePrefab : lightSidePrefab;
	}

}
