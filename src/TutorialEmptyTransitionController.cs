/*
 * Waits for online and for any running scene transition to end, then forces the dark side and
 * opens the mini-game with fixed tutorial mission settings.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class TutorialEmptyTransitionController : SceneController {
	
	private IEnumerator Start() {
		yield return StartCoroutine(InitializationManager.instance.WaitForOnline());
		while(SceneTransitionManager.isInTransition) yield return null;
		ForceSideUIController.SetSide(ForceSide.DARK_SIDE);
		var passiveItems = new List<string>();
		string missionId = "TUTORIA02";
		// The uid joins the user id, the mission id and a random value's text, so repeated runs
		// get different uids.
		var missionUid = UserProfileManager.instance.userProfile.basicUserData._id + missionId + UnityEngine.Random.value.ToString();
		
		SceneTransitionManager.PushToScene(SceneRegistry.MiniGameScene, new MiniGameSceneController.Model {missionId = missionId, 
			difficulty = 1, 
			towerLevel = 1,
			selectedPassiveItems = passiveItems,
			missionUid = missionUid,
		});
	}
}
