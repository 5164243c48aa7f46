/*
 * Decides when dynamic tutorial steps from ClientDataModel.current.dynamicTutorialsDM are shown as
 * popups, and reports steps as viewed through SessionManager. A step counts as completed when its
 * id is in the user profile's tutorialsViewed list. CheckStepById and CheckWave skip completed
 * steps; otherwise they start a coroutine that waits out any scene transition before showing the
 * popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class DynamicTutorialsState : Singleton<DynamicTutorialsState>
{
	public void MarkAllStepsAsViewed(string groupKey)
	{
		// Collects the ids of every step whose non-empty groupKey equals groupKey; the request is
		// sent even if none match, and the response is ignored.
		List<string> list = ClientDataModel.current.dynamicTutorialsDM.Where((KeyValuePair<string, DynamicTutorialsDM> w) => !string.IsNullOrEmpty(w.Value.groupKey) && w.Value.groupKey.Equals(groupKey)).Select((KeyValuePair<string, DynamicTutorialsDM> s) => s.Value.id).ToList<string>();
		Singleton<SessionManager>.instance.MarkTutorialAsViewed(list.ToArray(), delegate(DefaultResponse response)
		{
		});
	}

	public void MarkAllStepsAsViewed(List<DynamicTutorialsDM> dynamicTutorials)
	{
		List<string> list = (
			from s in dynamicTutorials
			select s.id).ToList<string>();
		Singleton<SessionManager>.instance.MarkTutorialAsViewed(list.ToArray(), delegate(DefaultResponse response)
		{
		});
	}

	public bool isStepCompleted(string dynamicTutorialsId)
	{
		// A null or empty id counts as completed, so nothing is shown for it.
		if (string.IsNullOrEmpty(dynamicTutorialsId))
		{
			return true;
		}
		if (Singleton<UserProfileManager>.instance.userProfile.tutorialsViewed == null)
		{
			return false;
		}
		foreach (string text in Singleton<UserProfileManager>.instance.userProfile.tutorialsViewed)
		{
			if (text == dynamicTutorialsId)
			{
				return true;
			}
		}
		return false;
	}

	public void CheckStepById(string id, List<object[]> labelParams = null)
	{
		if (string.IsNullOrEmpty(id))
		{
			Log.Error("Trying to check null or empty step id: {0}", new object[]
			{
				id
			});
			return;
		}
		if (!ClientDataModel.current.dynamicTutorialsDM.ContainsKey(id))
		{
			Log.Warning("Non existing dynamic tutorial of id: " + id, new object[0]);
			return;
		}
		DynamicTutorialsDM dm = ClientDataModel.current.dynamicTutorialsDM[id];
		// labelParams is assigned before the completion check, so it is set even when no popup
		// follows.
		dm.labelParams = labelParams;
		if (this.isStepCompleted(dm.id))
		{
			return;
		}
		base.StartCoroutine(this.ShowTutorialPopUpCoroutine(dm));
	}

	public void CheckWave(string missionId, string waveId)
	{
		// Nothing is shown during CHALLENGE or ARENA events. Otherwise at most one step is shown
		// per call: the first matching incomplete one the dictionary enumerates.
		if (!DisposableSingleton<MiniGameManager>.instance.IsPlayingEventOfType(SWTDEventType.CHALLENGE) && !DisposableSingleton<MiniGameManager>.instance.IsPlayingEventOfType(SWTDEventType.ARENA))
		{
			foreach (DynamicTutorialsDM dynamicTutorialsDM in ClientDataModel.current.dynamicTutorialsDM.Values)
			{
				if (this.StepMatchesSubwave(dynamicTutorialsDM, missionId, waveId) && !this.isStepCompleted(dynamicTutorialsDM.id))
				{
					base.StartCoroutine(this.ShowTutorialPopUpCoroutine(dynamicTutorialsDM));
					break;
				}
			}
		}
	}

	private IEnumerator ShowTutorialPopUpCoroutine(DynamicTutorialsDM dm)
	{
		while (SceneTransitionManager.isInTransition)
		{
			yield return null;
		}
		DynamicTutorialPopupController.Model model = new DynamicTutorialPopupController.Model();
		model.dynamicTutorialsDM = dm;
		model.scene = SceneRegistry.DynamicTutorialPopup;
		PopupManager.ShowPopup(model);
		yield break;
	}

	private bool StepMatchesSubwave(DynamicTutorialsDM step, string missionId, string waveId)
	{
		// Both ids of one side must match. With lightside (m1, w2) and no matching darkside pair,
		// the call (m1, w1) does not match.
		return (step.lightside_missionId == missionId && step.lightside_waveId == waveId) || (step.darkside_missionId == missionId && step.darkside_waveId == waveId);
	}
}
