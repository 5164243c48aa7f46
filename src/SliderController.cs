/*
 * Page indicator strip: Setup creates one indicator per page under this object, spaced
 * horizontally, and SetIndex lights only the indicator at the given index.
 */
using System.Collections.Generic;
using UnityEngine;

public class SliderController : MonoBehaviour
{
    public PageIndexController prefab;
    public float separation = 20f;

    private List<PageIndexController> pageIndexes = new List<PageIndexController>();

    public void Setup(int length)
    {
        // Each call appends to the existing indicators rather than replacing them.
        for (int i = 0; i < length; i++)
        {
            var instance = Instantiate(prefab) as PageIndexController;
            instance.transform.parent = transform;
            instance.transform.localScale = Vector3.one;
            // Positions start half the total width left of centre: with 3 pages and a separation
            // of 20, x is -30, -10 and 10.
            instance.transform.localPosition = new Vector3(((separation * i) - ((length*separation) * 0.5f)), 0);
			pageIndexes.Add(instance);
        }
    }

    public void SetIndex(int index)
    {
        for (int i = 0; i < pageIndexes.Count; i++)
        {
            var sliderElement = pageIndexes[i];
            // An index outside the range turns every indicator off.
            sliderElement.SetEnabled(i == index);
        }
    }
}
