/*
 * Test scene that waits until the game is online, then fills a scrollable list with eight rows.
 */
using UnityEngine;
using System.Collections;

public class ListTestController : SceneController {
	public ScrollableList list;

	IEnumerator Start () {
		// Rows are loaded only after the online state is reached.
		yield return StartCoroutine( Singleton<InitializationManager>.instance.WaitForOnline() );
		list.ReloadData (8);
		list.GotoTop();
	}

	public void ListTest() {
		list.GotoListItem (0, true);
	}
}
