/*
 * HP bar placed in the upper container. Start tints the foreground by side, and UpdateChangeHp
 * sets the fill to the character's normalized HP.
 */
using UnityEngine;

public class HpCharacterDisplayItem : CharacterDisplay3DBar
{

	public static Color HERO_COLOR_BAR = Color.green;

	public override CharacterDisplay.DisplayPosition displayPosition
	{
		get	{ return CharacterDisplay.DisplayPosition.UPPER; }
	}

	/// <summary>
	/// Heroes get HERO_COLOR_BAR. Player units use the current force side's colour and enemies the
	/// opposite side's: with LIGHT_SIDE current, players get LIGHT_SIDE_SPRITE_NORMAL and enemies
	/// get DARK_SIDE_SPRITE_NORMAL. Any other team is white.
	/// </summary>
	private Color sideColor
	{
		get
		{

			if (characterDisplay.target is HeroEntity)
			{
				return HERO_COLOR_BAR;
			}

			if (characterDisplay.target.team == Entity.TEAM.PLAYER)
			{
				if (ForceSideUIController.currentForceSide == ForceSide.LIGHT_SIDE)
					return ForceSideUIController.LIGHT_SIDE_SPRITE_NORMAL;
				else
					return ForceSideUIController.DARK_SIDE_SPRITE_NORMAL;
			}
			else if (characterDisplay.target.team == Entity.TEAM.ENEMY)
			{
				if (ForceSideUIController.currentForceSide == ForceSide.LIGHT_SIDE)
					return ForceSideUIController.DARK_SIDE_SPRITE_NORMAL;
				else
					return ForceSideUIController.LIGHT_SIDE_SPRITE_NORMAL;
			}
			else
				return Color.white;
		}
	}

	protected override void Start()
	{
		base.Start();
		foreground.renderer.material.color = sideColor;
	}

	public void UpdateChangeHp(CharacterEntity character)
	{
		UpdateFillRate(character.currentHpNormalized);
	}
}
