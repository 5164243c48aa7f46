using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// ScrollableList that is able to go to a certain item using an animation
/// </summary>
public class AnimatedScrollableList : ScrollableList
{
	/// <summary>
	/// Performs an animation that moves the list to a certain item, selecting it and performing a given delegate once finished
	/// </summary>
	/// <param name="listItemIndex">The index of the item to go to</param>
	/// <param name="animated">Weither this transition should be animated or not</param>
	/// <param name="cb">Callback to execute when the list has reached its other position, will contain a reference to the transform of the list item once finished</param>
	public void GoGetListItem(int listItemIndex, bool animated = false, System.Action<Transform> cb = null)
	{
		// The target is the centre of the item: index 3 with listItemSize 100 gives -300 - 50 =
		// -350.
		float targetPosition = ((-listItemIndex) * listItemSize) - listItemSize / 2f;
		if (orientation == Orientation.Horizontal)
		{
			// Horizontal lists lay items out along positive x, so the sign flips; index 3 gives
			// 350.
			targetPosition = -targetPosition;
		}

		if (animated)
		{
			GotoPositionAnimated(targetPosition, cb);
		}
		else
		{
			GotoPosition(targetPosition);

			if (cb != null)
			{
				// Lookup compares positions exactly, so the callback gets null unless an item sits
				// precisely at the computed position.
				cb(GetTransformFromPosition(targetPosition));
			}
		}
	}

	// Handles the animation of the list and stores the delegate until the animation has ended
	public void GotoPositionAnimated(float y, System.Action<Transform> cb)
	{
		// Clearing momentum stops the drag inertia from fighting the tween.
		mMomentum = Vector2.zero;

		// If we have a spring position, disable it so we don't conflict
		SpringPosition spring = GetComponent<SpringPosition>();
		if (spring != null)
			spring.enabled = false;

		Vector3 toPosition;
		if(_orientation == Orientation.Vertical)
		{
			// The destination is constrained to the list bounds, so the tween can stop short of
			// the requested item.
			toPosition = CalculateConstrainedPos(new Vector3(transform.localPosition.x, y, transform.localPosition.z));
		}
		else
		{
			toPosition = CalculateConstrainedPos(new Vector3(y, transform.localPosition.y, transform.localPosition.z));
		}

		HOTween.To (transform, 0.4f, new TweenParms()
		    .Prop ("localPosition", toPosition)
		    .Ease (EaseType.EaseOutSine)
		    .OnComplete (()=> {
			if (cb != null)
			{
				// The item is looked up by the requested position, not the constrained one, so a
				// clamped move can hand back null.
				cb(GetTransformFromPosition(y));
			}
		}));
	}

	private Transform GetTransformFromPosition(float position)
	{
		foreach (Transform t in GetListItemInstances())
		{
			if(orientation == Orientation.Horizontal)
			{
				// Exact float equality; an item off by any rounding is not found.
				if(t.localPosition.x == position)
				{
					return t;
				}
			}
			else
			{
				if(t.localPosition.y == position)
				{
					return t;
				}
			}

		}

		return null;
	}

}
