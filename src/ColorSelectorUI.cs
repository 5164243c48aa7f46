/*
 * Holds an inspector-editable list of colors and has no behaviour of its own.
 */
using UnityEngine;
using System.Collections.Generic;

public class ColorSelectorUI : MonoBehaviour {

	public List<Color> colorList;

}
