/*
 * Spawns a new HpChangeNotifier for every damage or heal event. It instantiates the prefab under
 * this service's transform and configures it with the applier, target, amount, change type and
 * critical flag. Heals always pass false for critical. Nothing is pooled, so each call creates a
 * new GameObject.
 */
using UnityEngine;

public class HpChangeNotifierService : DisposableSingleton<HpChangeNotifierService>
{
	
	public HpChangeNotifier hpChangeNotifierPrefab;
	
	public void NotifyDamage(InteracterEntity applier, CharacterEntity target, float damage, bool isCritical)
	{
		HpChangeNotifier hpChangeNotifier = GetNewHpChangeNotifier();
		
		hpChangeNotifier.Configure(applier, target, damage, HpChangeNotifier.HpChangeType.Damage, isCritical);	
	}
	
	public void NotifyHeal(InteracterEntity applier, CharacterEntity target, float healAmmount)
	{
		HpChangeNotifier hpChangeNotifier = GetNewHpChangeNotifier();
		
		hpChangeNotifier.Configure(applier, target, healAmmount, HpChangeNotifier.HpChangeType.Heal, false);	
	}
	
	private HpChangeNotifier GetNewHpChangeNotifier()
	{
		GameObject go = Object.Instantiate(hpChangeNotifierPrefab.gameObject) as GameObject;
		go.transform.parent = this.transform;
		
		HpChangeNotifier hpChangeNotifier = go.GetComponent<HpChangeNotifier>();
		
		return hpChangeNotifier;
	}
	
}
