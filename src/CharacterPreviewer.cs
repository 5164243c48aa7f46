/*
 * Renders a 3D enemy preview through its own camera, fitted into the screen area between two
 * marker transforms as seen by the scene camera. ChangeAsset destroys the previous prefabs, loads
 * enemyCollectionAmount copies one after another through the prefab proxies, places the camera
 * from the first asset and plays the run animation. After that, each frame refits the camera and
 * reacts to taps inside the preview by cycling animations. prefabProxyList must hold at least
 * enemyCollectionAmount entries.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class CharacterPreviewer : MonoBehaviour {

	public Camera characterCamera;
	public Camera sceneCamera;

	public Transform cameraLimitBottomLeft;
	public Transform cameraLimitTopRight;
	public Transform characterTransform;

	public List<PrefabProxy> prefabProxyList;

	[NonSerialized]
	public bool shouldReactToTap = true;

	EnemyDM enemyDM;
	int tapCounter;
	int currentAnimationIndex;
	List<BaseAssetController.AnimationId> animationLoopList;

	/// <summary>
	/// This is the base size captured in Awake; SetCharacterTransform divides this base each frame,
	/// so repeated calls do not compound.
	/// </summary>
	float orthographicSize;

	void Awake() {
		animationLoopList = new List<BaseAssetController.AnimationId>(){
			BaseAssetController.AnimationId.idle,
			BaseAssetController.AnimationId.attack,
			BaseAssetController.AnimationId.run,
		};
		orthographicSize = characterCamera.orthographicSize;

		if(gameObject.transform.parent != null)
		{
			// Puts the whole preview hierarchy on its parent's layer.
			gameObject.SetLayerOnAllRecursive(gameObject.transform.parent.gameObject.layer);
		}
	}

	void Start()
	{
		characterCamera.depth = sceneCamera.depth;
	}

	void Update() {
		if (enemyDM == null) {
			return;
		}
		// Nothing reacts to taps or moves until at least one proxy has a loaded prefab.
		if (PrefabConfigured () == 0) {
			return;
		}
		if (Input.GetMouseButtonDown (0)) {
			if(characterCamera.pixelRect.Contains(Input.mousePosition) && shouldReactToTap) 
			{
				ChangeAnimation();
			}
		}
		SetCharacterTransform ();
		SetCharacterCameraRect ();
	}

	int PrefabConfigured () {
		int count = 0;
		for (int i = 0; i < enemyDM.enemyCollectionAmount; i++)
		{
			var pp = prefabProxyList[i];
			if (pp.Prefab != null)
			{
				count++;
			}
		}
		return count;
	}

	public void SetCharacterCameraRect() {
		var bottomLeft = sceneCamera.WorldToViewportPoint(cameraLimitBottomLeft.position);
		// Both markers become scene-camera viewport coordinates: markers at (0.1, 0.2) and (0.6,
		// 0.9) give a rect 0.5 wide and 0.7 high.
		var topRight = sceneCamera.WorldToViewportPoint(cameraLimitTopRight.position);
		characterCamera.rect = Rect.MinMaxRect(bottomLeft.x, bottomLeft.y, topRight.x, topRight.y);
	}

	void SetCharacterTransform() {
		if (prefabProxyList[0].Prefab == null) {
			return;
		}

		var characterAsset = prefabProxyList[0].Prefab.GetComponentInChildren<Character3DAssetController> ();
		if (characterAsset == null) {
			return;
		}

		// Only the first proxy's asset sets the camera. Height is distanceFromGround plus
		// entityRadius, and base size 5 with scale 2 gives size 2.5.
		characterCamera.transform.localPosition = Vector3.up.normalized * (characterAsset.distanceFromGround + characterAsset.entityRadius);
		characterCamera.orthographicSize = orthographicSize / characterAsset.enemyCollectionScale;
	}

	public IEnumerator ChangeAsset(EnemyDM _enemyDM) {
		enemyDM = _enemyDM;
		tapCounter = 0;
		currentAnimationIndex = 0;
		for (int i = 0; i < prefabProxyList.Count; i++) {
			if (prefabProxyList[i].Prefab != null) {
				GameObject.Destroy (prefabProxyList [i].Prefab);
			}
		}
		for (int i = 0; i < _enemyDM.enemyCollectionAmount; i++) {
			// Each proxy finishes loading before the next one starts.
			yield return StartCoroutine(prefabProxyList [i].ChangeAssetCoroutine (_enemyDM.assetName, _enemyDM.bundleId));
		}

		if (PrefabConfigured () == 0) {
			yield break;
		}

		SetCharacterTransform ();
		PlayAnimation (BaseAssetController.AnimationId.run);
	}

	private void PlayAnimation(BaseAssetController.AnimationId animationId) {
		for (int i = 0; i < enemyDM.enemyCollectionAmount; i++) {
			var characterAsset = prefabProxyList[i].GetComponentInChildren<Character3DAssetController> ();
			if (characterAsset == null) {
				continue;
			}
			characterAsset.PlayAnimation (animationId, null);
		}
	}

	private void ChangeAnimation() {
		if (enemyDM == null) {
			return;
		}
		if (animationLoopList != null) {
			// With three looping animations, taps 0 to 9 play idle, attack, run by tapCounter % 3;
			// tap 10 plays death, and later taps do nothing.
			currentAnimationIndex = tapCounter % animationLoopList.Count;
			if (tapCounter == 10) {
				PlayAnimation(BaseAssetController.AnimationId.death);
			} else if (tapCounter > 10) {
				return;
			} else {
				PlayAnimation(animationLoopList [currentAnimationIndex]);
			}
			tapCounter++;
			if (currentAnimationIndex == animationLoopList.Count-1) {
				currentAnimationIndex = 0;
			}
		}
	}
}
