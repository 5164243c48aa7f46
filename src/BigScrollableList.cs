/*
 * Recycles list items by moving them to recycleOffset on the cross axis (y for horizontal lists, x
 * for vertical), keeping their position along the scroll axis, then queues them for reuse.
 */
using UnityEngine;

public class BigScrollableList : ScrollableList
{
	public float recycleOffset = 800;

	protected override void RecycleListItem (Transform listItemIndex)
	{
		float positionX = listItemIndex.localPosition.x;
		float positionY = listItemIndex.localPosition.y;

		if(orientation == Orientation.Horizontal)
		{
			positionY = recycleOffset;
		}
		else
		{
			positionX = recycleOffset;
		}

		listItemIndex.localPosition = new Vector3(positionX, positionY, listItemIndex.localPosition.z);

		reuseInstances.Enqueue(listItemIndex);
	}

}
