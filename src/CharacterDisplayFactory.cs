/*
 * Singleton that builds CharacterDisplay objects and the items on them, and lists every display it
 * makes so one can be found by its target. CreateCharacterDisplay hangs a display under an
 * entity's characterDisplay anchor and sets its target, which builds the containers for
 * characters; characters also get an HP bar. CreateGenericCharacterDisplay hangs a display under
 * an InteracterEntity without a target and adds one item of the requested type.
 * AddCharacterDisplayItem instantiates the prefab for a type, parents it by the item's
 * displayPosition, and records it under that type.
 */
using UnityEngine;

using System.Collections.Generic;
using CharacterItemType = CharacterDisplayItem.ItemType;

public class CharacterDisplayFactory : DisposableSingleton<CharacterDisplayFactory>
{	
	public Transform 						characterDisplayContainer;

	public GameObject 						HpCharacterDisplayPrefab;
	public GameObject 						NormalBarDisplayItemPrefab;
	public GameObject 						TimerDisplayItemPrefab;
	
	List<CharacterDisplay> 					characterDisplayList = new List<CharacterDisplay>();

	/// <summary>
	/// OTHER maps to the normal bar prefab; any type not listed yields null.
	/// </summary>
	private GameObject GetPrefab(CharacterItemType type)
	{
		switch (type)
		{
			case CharacterItemType.HP_BAR:
				return HpCharacterDisplayPrefab;
			case CharacterItemType.TIMER:
				return TimerDisplayItemPrefab;
			case CharacterItemType.OTHER:
				return NormalBarDisplayItemPrefab;
			default:
				return null;
		}
	}

	public CharacterDisplay CreateCharacterDisplay(Entity entity)
	{

		GameObject gameObject = new GameObject(string.Format("CharacterDisplay [{0}]", entity.name));
		
		gameObject.transform.parent = entity.entityPrefabBehaviour.characterDisplay;
		gameObject.transform.localScale = Vector3.one;

		CharacterDisplay cDisplay = gameObject.AddComponent<CharacterDisplay>();
		// The target must be set before items are added, because for a CharacterEntity this
		// creates the containers the HP bar goes into.
		cDisplay.target = entity;

		gameObject.transform.localPosition = Vector3.zero;

		if (entity is CharacterEntity)
		{
			AddCharacterDisplayItem(cDisplay, CharacterItemType.HP_BAR);
		}
		
		// SET THE OBJECT IN THE ENTITY REF
		entity.characterDisplay = cDisplay;
		characterDisplayList.Add (cDisplay);
		return cDisplay;
	}


	public CharacterDisplay CreateGenericCharacterDisplay(InteracterEntity objectToFollow, CharacterItemType itemType)
	{
		GameObject gameObject = new GameObject(string.Format("CharacterDisplay [{0}]", objectToFollow.name));
		
		gameObject.transform.parent = objectToFollow.transform;
		gameObject.transform.localScale = Vector3.one;
		
		CharacterDisplay cDisplay = gameObject.AddComponent<CharacterDisplay>();

		gameObject.transform.localPosition = Vector3.zero;

		// No target is set, so no containers exist and the item falls back to the display's own
		// transform through the warning branch below.
		AddCharacterDisplayItem(cDisplay, itemType);

		// SET THE OBJECT
		objectToFollow.characterDisplay = cDisplay;
		characterDisplayList.Add (cDisplay);
		return cDisplay;
	}

	CharacterDisplayItem AddCharacterDisplayItem(CharacterDisplay characterDisplay, CharacterItemType type)
	{
		GameObject itemObj = (GameObject) Instantiate(GetPrefab(type));

		CharacterDisplayItem itemDisplay = itemObj.GetComponent<CharacterDisplayItem>();
		itemDisplay.characterDisplay = characterDisplay;

		// If the container for the item's position does not exist, the item goes under the
		// display's root transform instead.
		if ((itemDisplay.displayPosition == CharacterDisplay.DisplayPosition.LOWER && characterDisplay.lowerContainer == null)
			|| (itemDisplay.displayPosition == CharacterDisplay.DisplayPosition.UPPER && characterDisplay.upperContainer == null)
			)
		{
			Log.Warning(this, "Trying to set displayItemParent but container is null: {0}", itemDisplay.displayPosition);
			Extensions.MakeChild(characterDisplay.gameObject.transform, itemObj.transform);
		}
		else if(itemDisplay.displayPosition == CharacterDisplay.DisplayPosition.LOWER)
		{
			if (characterDisplay.lowerContainer != null)
				Extensions.MakeChild(characterDisplay.lowerContainer, itemObj.transform);
		}
		else if (itemDisplay.displayPosition == CharacterDisplay.DisplayPosition.UPPER)
		{
			Extensions.MakeChild(characterDisplay.upperContainer, itemObj.transform);
		}
		else
		{
			Log.Error ("Undefined position...implement");
		}

		itemObj.transform.localScale = Vector3.one;

		// Dictionary.Add throws if this display already has an item of the same type.
		characterDisplay.items.Add (type, itemDisplay);


		return itemDisplay;
	}

	/// <summary>
	/// Destroys the item's object and drops its key; a type that is not present only logs a
	/// warning.
	/// </summary>
	public void RemoveCharacterDisplayItem(CharacterDisplay characterDisplay , CharacterItemType type)
	{
		if(! characterDisplay.items.ContainsKey(type))
		{
			Log.Warning("CharacterDisplayFactory.RemoveCharacterDisplayItem: couldn't find display item of type: " + type);
			return;
		}

		CharacterDisplayItem itemDisplay = characterDisplay.items[type];
		DestroyObject(itemDisplay.gameObject);
		characterDisplay.items.Remove(type);
	}

	/// <summary>
	/// Searches the list by target. Displays from CreateGenericCharacterDisplay have no target, so
	/// they never match a non-null entity.
	/// </summary>
	public CharacterDisplay GetCharacterDisplay(Entity entity)
	{
		foreach (CharacterDisplay disp in characterDisplayList)
		{
			if (disp.target == entity)
			{
				return disp;
			}
		}
		
		return null;
	}
}
