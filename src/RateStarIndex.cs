/*
 * Holds a rating star's index in a public field for other code to read.
 */
using UnityEngine;

public class RateStarIndex : MonoBehaviour
{
	public int starIndex;
}
