/*
 * Toggles a configured list of GameObjects together: show activates each one and hide deactivates
 * each one.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlanetSelectionSceneUIController : MonoBehaviour {

	public List<GameObject> items;

	public void show()
	{
		foreach (GameObject item in items) {
			item.SetActive(true);
		}
	}
	
	public void hide()
	{
		foreach (GameObject item in items) {
			item.SetActive(false);
		}
	}
}
