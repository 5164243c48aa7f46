/*
 * Holds the bars and markers drawn over an entity, keyed by item type. Setting target to a
 * CharacterEntity subscribes to its HP changes and creates the lower and upper containers that
 * CharacterDisplayFactory parents items into. HP changes are passed on to the HP_BAR item when one
 * exists.
 */
using UnityEngine;
using System.Collections.Generic;
using CharacterItemType = CharacterDisplayItem.ItemType;

public class CharacterDisplay : MonoBehaviour
{
	public Transform 										lowerContainer;
	public Transform 										upperContainer;

	public Dictionary<CharacterItemType, CharacterDisplayItem>		items = new Dictionary<CharacterItemType, CharacterDisplayItem>();

	private Entity 											_target;
	public Entity 											target
	{
		get { return _target; }
		// Each assignment of a CharacterEntity adds another handler and another pair of
		// containers; the factory assigns it once per display.
		set {
			_target = value;
			
			if (_target is CharacterEntity)
			{
				CharacterEntity character = _target as CharacterEntity;
				character.onHpModified += HpModifiedHandler;
				
				Initialize();
			}
		}
	}

	public enum						DisplayPosition
	{
		LOWER,
		UPPER,
	}

	void Initialize()
	{
		GameObject lowerObj = new GameObject("lowerContainer");
		lowerContainer = lowerObj.transform;
		lowerContainer.parent = this.transform;
		lowerContainer.localScale = Vector3.one;
		lowerContainer.localPosition = Vector3.zero;
		// After being placed at the local origin, the container is moved 300 world units along
		// negative z, keeping its x and y.
		lowerContainer.position = lowerContainer.position - Vector3.forward * 300;

		GameObject upperObj = new GameObject("upperContainer");
		upperContainer = upperObj.transform;
		upperContainer.parent = this.transform;
		upperContainer.localScale = Vector3.one;
		// The upper container sits at the target's totalHeight in local y and gets the same z
		// shift as the lower one.
		upperContainer.localPosition = new Vector3(0, target.totalHeight, 0);
		upperContainer.position = upperContainer.position - Vector3.forward * 300;
	}

	void HpModifiedHandler(CharacterEntity character)
	{
		if (!items.ContainsKey(CharacterItemType.HP_BAR))
		{
			Log.Warning("CharacterDisplay.HpModifiedHandler: missing hp display item");
			return;
		}
		
		// The cast yields null if the stored HP_BAR item is some other CharacterDisplayItem type.
		HpCharacterDisplayItem hpDisplayItem = items[CharacterItemType.HP_BAR] as HpCharacterDisplayItem;
		
		if (hpDisplayItem == null)
		{
			Log.Warning("CharacterDisplay.HpModifiedHandler: cannot convert display item to hp display item");
			return;
		}
		
		hpDisplayItem.UpdateChangeHp(character);
	}
}
