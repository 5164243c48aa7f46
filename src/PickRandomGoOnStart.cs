using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows exactly one object from the list, chosen at random, when the scene starts.
/// </summary>
public class PickRandomGoOnStart : MonoBehaviour{
	public List<GameObject> listToPickRandom;	//list of GO


	// Use this for initialization
	private void Start () {
		if (listToPickRandom != null && listToPickRandom.Count > 0) {
			int listCount = listToPickRandom.Count;
			//We desactivate them all just in case
			for (int i = 0; i < listCount; ++i) {
				listToPickRandom[i].SetActive (false);
			}

			// The integer Random.Range excludes the upper bound, so the index is always valid.
			int randomIndex = Random.Range (0, listCount);
			listToPickRandom [randomIndex].SetActive (true);
		}

	}
	

}
