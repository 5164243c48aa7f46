/*
 * A horizontal bar made of a background and a foreground transform. The foreground starts the same
 * size as the background and shrinks from its right side as the fill drops.
 */
using UnityEngine;

public class CharacterDisplay3DBar : CharacterDisplayItem
{
	public Transform 				background;
	public Transform 				foreground;
	
	protected virtual void Start()
	{
		foreground.localScale = background.localScale;
		foreground.localPosition = background.localPosition - Vector3.forward * 0.1f;
	}

	public override void UpdateFillRate(float percent)
	{
		// Example: at percent 0.5 with a background 2 wide centred at x 0, the foreground is 1
		// wide and centred at x -0.5, so both left edges stay at -1. The foreground always sits
		// 0.1 toward negative z.
		foreground.localScale = new Vector3(percent * background.localScale.x, background.localScale.y, background.localScale.y);
		foreground.localPosition = background.localPosition 
			- 0.5f * (1 - percent) * background.localScale.x * Vector3.right 
			- Vector3.forward * 0.1f;
	}
}
