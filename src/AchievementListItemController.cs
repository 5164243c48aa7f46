/*
 * A list slot for one achievement. Configure stores it, shows the container whose index matches
 * the trophy type's position in the TrophyType enum, and clears the highlight.
 */
using UnityEngine;

public class AchievementListItemController : MonoBehaviour {

	public GameObject backgroundOn;
	public GameObject backgroundOff;
	public GameObject[] typeContainers;

	private AchievementDM _achievement;
	public AchievementDM achievement { get { return _achievement; }}

	public void Configure(AchievementDM ach) {
		_achievement = ach;
		// An empty slot cannot be clicked.
		collider.enabled = (ach != null);
		var types = System.Enum.GetValues(typeof(TrophyType)) as TrophyType[];
		for(int i = 0; i < typeContainers.Length && i < types.Length; i++) {
			typeContainers[i].SetActive(ach != null && ach.trophyType == types[i]);
		}
		SetBackground(false);
	}

	public void SetBackground(bool active) {
		backgroundOn.SetActive(active);
		backgroundOff.SetActive(!active);
	}
}
