/*
 * Base for anything shown on a CharacterDisplay. It knows its owning display and where the factory
 * should place it, lower by default, and accepts a fill rate for subclasses to draw.
 */
using UnityEngine;

public class CharacterDisplayItem : MonoBehaviour
{
	public enum ItemType
	{
		HP_BAR,
		TIMER,
		OTHER
	}

	public CharacterDisplay characterDisplay
	{ get; set; }

	public virtual CharacterDisplay.DisplayPosition displayPosition
	{
		get	{ return CharacterDisplay.DisplayPosition.LOWER; } 
	}

	public virtual void UpdateFillRate(float percent) {}
}
