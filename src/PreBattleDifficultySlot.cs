/*
 * A difficulty slot that compares its own index with the unlocked difficulty to show a locked or
 * an unlocked look.
 */
using UnityEngine;

public class PreBattleDifficultySlot : MonoBehaviour
{
	public int index;
	
	public UILabel indexLabel;
	
	public GameObject lockedContainer;
	public GameObject unlockedContainer;
	
	private bool _selected = false;
	public GameObject selectedSprite;
	public bool selected
	{
		get{ return _selected; }
		
		set
		{
			_selected = value;
			selectedSprite.SetActive(value);
		}
	}
	
	public void Configure(int difficulty)
	{
		// Slots above the difficulty are locked and their collider is disabled, so they cannot be
		// clicked; only the slot whose index equals the difficulty starts selected.
		lockedContainer.SetActive(index > difficulty);
		unlockedContainer.SetActive(index <= difficulty);
		collider.enabled = index <= difficulty;
		
		indexLabel.text = index.ToString();
		
		selected = index == difficulty;
	}
}
