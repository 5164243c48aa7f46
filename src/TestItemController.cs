/*
 * Logs a debug line when the object receives a mouse press.
 */
using UnityEngine;

public class TestItemController : MonoBehaviour {


	public void OnMouseDown () {
		Log.Debug("OnMouseDown");
	}
}
