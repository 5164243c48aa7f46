/*
 * Shows s stars: the first s OnSprites are active and the rest inactive, and OffSprites are set
 * the opposite way. For example, s = 2 with three sprites of each kind shows two on-sprites and
 * one off-sprite.
 */
using UnityEngine;

public class PreBattleFirstStarsController : MonoBehaviour {
	public GameObject[] OnSprites;
	public GameObject[] OffSprites;

	public void ShowStars(int s) {
		int i = 0;
		for(; i < s && i < OnSprites.Length; i++) {
			OnSprites[i].SetActive(true);
		}
		for(; i < OnSprites.Length; i++) {
			OnSprites[i].SetActive(false);
		}

		i = 0;
		for(; i < s && i < OffSprites.Length; i++) {
			OffSprites[i].SetActive(false);
		}
		for(; i < OffSprites.Length; i++) {
			OffSprites[i].SetActive(true);
		}
	}
}
