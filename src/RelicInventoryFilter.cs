/*
 * Filter button for the relic inventory: it shows its On or Off sprite and colours its label with
 * activeColor when on, otherwise with the normal colour of the player's side, where any side other
 * than light gets the dark colour.
 */
using UnityEngine;

public class RelicInventoryFilter : MonoBehaviour
{
	public RelicInventoryController.RelicFilter filter;
	public GameObject OffSprite;
	public GameObject OnSprite;

	public UILabel buttonLabel;
	public Color activeColor;

	void Start()
	{
		buttonLabel.color = UserProfileManager.instance.userProfile.currentSide != ForceSide.LIGHT_SIDE
			? ForceSideUIController.DARK_SIDE_SPRITE_NORMAL
			: ForceSideUIController.LIGHT_SIDE_SPRITE_NORMAL;
	}

	public void SetBackground(bool on)
	{
		OnSprite.SetActive(on);
		OffSprite.SetActive(!on);

		buttonLabel.color = on
			? activeColor
			: UserProfileManager.instance.userProfile.currentSide != ForceSide.LIGHT_SIDE
				? ForceSideUIController.DARK_SIDE_SPRITE_NORMAL
				: ForceSideUIController.LIGHT_SIDE_SPRITE_NORMAL;
	}
}
