/*
 * Draws one table row of the relic inventory, with up to items.Length relic slots, and reports
 * clicks on those slots. The controller calls Configure once per slot with a relic or null, and
 * the relic is kept in relics so that clicks and SelectRelic can map a slot back to it. A hero
 * owner's portrait is loaded by a coroutine tracked per slot in portraitLoads, while a tower owner
 * gets its icon name set directly.
 */
using System;
using UnityEngine;

public class RelicInventoryItem : MonoBehaviour
{
	[Serializable]
	public struct ItemData
	{
		public GameObject root;
		public RelicPrefabSwitch relicProxy;
		public UILabel nameLabel;
		public UILabel descriptionLabel;
		public UILabel typeLabel;
		public UILabel levelReqLabel;
		public GameObject lockedIconSprite;
		public GameObject selectedSprite;

		public PrefabProxy heroProxy;
		public GameObject towerProxy;
		public UISprite towerIcon;
	}

	public ItemData[] items;
	public Action<RelicInstance> onClickAction;

	private RelicInstance[] relics;
	private Coroutine[] portraitLoads;
	
	void Awake()
	{
		// Both arrays match items in length, so a slot index means the same slot in all three.
		relics = new RelicInstance[items.Length];
		portraitLoads = new Coroutine[items.Length];
	}

	public void Configure(int instanceId, RelicInstance relic, bool selected)
	{
		// Slot ids outside the items array are ignored.
		if (instanceId < items.Length)
		{
			relics[instanceId] = relic;
			Configure(instanceId, items[instanceId], relic, selected);	
		}
	}
	
	/// <summary>
	/// ItemData is a struct, but its fields are object references, so changes made through the copy
	/// reach the same scene objects.
	/// </summary>
	void Configure(int instanceId, ItemData item, RelicInstance relic, bool selected)
	{
		if (relic == null)
		{
			item.root.SetActive(false);
		}
		else
		{
			item.root.SetActive(true);
			
			item.relicProxy.Configure(relic.relicDM);
			
			item.nameLabel.text = relic.relicDM.name;
			item.descriptionLabel.text = relic.relicDM.description;
			item.typeLabel.text = AppLocalization.instance.Get(relic.relicDM.relicType.ToString());
			item.levelReqLabel.text = string.Format(AppLocalization.instance.Get("RelicSelection_LevelRequired"), (relic.relicDM.levelRequirement)); 
			
			item.selectedSprite.SetActive(selected);

			UserProfile up = UserProfileManager.instance.userProfile;
			int currentPlayerLevel = up.towers[up.currentSide].level;
			// Only tower relics can show the lock; for example, a tower at level 4 with a
			// requirement of 5 is locked, while hero relics never are.
			bool isLocked = (relic.relicDM.relicType == RelicType.TOWER && currentPlayerLevel < relic.relicDM.levelRequirement);
			item.lockedIconSprite.SetActive(isLocked);  

			// Owner visuals appear only when the relic has an owner, and only the one that matches
			// the relic type.
			item.heroProxy.gameObject.SetActive(relic.relicDM.relicType == RelicType.HERO && !string.IsNullOrEmpty(relic.owner));
			item.towerProxy.SetActive(relic.relicDM.relicType == RelicType.TOWER && !string.IsNullOrEmpty(relic.owner));

			if(!string.IsNullOrEmpty(relic.owner))
			{
				if(relic.relicDM.relicType == RelicType.HERO)
				{
					HeroDM hero;
					if(ClientDataModel.current.heroesDM.TryGetValue(relic.owner, out hero))
					{
						// Stops any portrait load still running from an earlier configure of this slot, so a
						// reused row does not end up with a stale portrait.
						if (portraitLoads[instanceId] != null)
						{
							StopCoroutine(portraitLoads[instanceId]);
						}
						portraitLoads[instanceId] = StartCoroutine(item.heroProxy.ChangeAssetCoroutine(hero.portraitAssetName, hero.metaGameBundleId));
					}
				}
				else
				{
					TowerDM tower;
					if(ClientDataModel.current.towersDM.TryGetValue(relic.owner, out tower))
					{
						item.towerIcon.spriteName = tower.icon;
					}
				}
			}
		}
	}
	
	public void OnFirstRelicClick()
	{
		OnRelicClick(0);
	}
	
	public void OnSecondRelicClick()
	{
		OnRelicClick(1);
	}
	
	void OnRelicClick(int index)
	{
		// A click on an index beyond the stored slots passes null to onClickAction.
		RelicInstance selectedRelic = (index < relics.Length) ? relics[index] : null;

		if(onClickAction != null)
		{
			onClickAction(selectedRelic);
		}
	}
	
	public void SelectRelic(RelicInstance r)
	{
		for (int i = 0; (i < items.Length) && (i < relics.Length); i++)
		{
			// Empty slots are never highlighted, even when r is null, so SelectRelic(null) clears
			// every highlight.
			items[i].selectedSprite.SetActive(relics[i] != null && relics[i] == r);
		}
	}
}
