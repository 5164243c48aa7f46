using UnityEngine;

/// <summary>
/// Holds a hero and a tower relic icon and shows the one that fits the relic given.
/// </summary>
public class RelicPrefabSwitch : MonoBehaviour
{
	public RelicPrefabController heroRelic;
	public RelicPrefabController towerRelic;

	public void Configure(RelicDM relic)
	{
		bool isTowerRelic = relic.relicType == RelicType.TOWER;
		heroRelic.gameObject.SetActive(!isTowerRelic);
		towerRelic.gameObject.SetActive(isTowerRelic);
		(isTowerRelic ? towerRelic : heroRelic).Configure(relic);
	}
}
