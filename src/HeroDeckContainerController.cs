/*
 * Shows a hero portrait when a hero is given; otherwise it shows an empty slot, or a lock icon if
 * locked.
 */
using UnityEngine;

public class HeroDeckContainerController : MonoBehaviour {

	public PrefabProxy heroProxy;
	public GameObject lockSprite;

	public void Configure(bool locked, HeroDM hero = null) {
		heroProxy.gameObject.SetActive(hero != null);
		lockSprite.SetActive(hero != null ? false : locked);
		if(hero != null) {
			StartCoroutine(
				heroProxy.ChangeAssetCoroutine(hero.portraitAssetName, hero.metaGameBundleId, -1, true)
			);
		}
	}
}
