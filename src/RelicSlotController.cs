/*
 * Shows one relic slot: when equipped, the relic's name and description; when empty, a
 * not-equipped label and the add prompt.
 */
using UnityEngine;

public class RelicSlotController : MonoBehaviour
{
	public int 	index;
	public UILabel nameLabel;
	public UILabel	descriptionLabel;
	public RelicPrefabSwitch relicContainer;
	public GameObject addContainer;

	private bool _equipped;
	public bool equipped { get{ return _equipped; } }

	public void ConfigureSlot(RelicDM relicDM)
	{
		// A null relic means the slot is empty; the optional description label is then cleared.
		_equipped = relicDM != null;

		this.relicContainer.gameObject.SetActive(this.equipped);
		addContainer.SetActive(!this.equipped);

		if (!this.equipped)
		{
			nameLabel.text = Singleton<AppLocalization>.instance.Get("UI_RelicNotEquipped");

			if (descriptionLabel != null)
			{
				descriptionLabel.text = string.Empty;
			}
		}
		else
		{
			this.relicContainer.Configure(relicDM);
			nameLabel.text = relicDM.name;

			if (descriptionLabel != null)
			{
				descriptionLabel.text = relicDM.description;
			}
		}
	}
}
