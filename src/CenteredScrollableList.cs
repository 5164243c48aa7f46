using UnityEngine;

/// <summary>
/// ScrollableList Extension created to adapt us to the Pager appearance (which is not in 3.3.2 release), display elements in horizontal and support snapping as we need.
/// You don't need ScrollableList scripts in the ScrollableList container anymore (it's added automatically) and the components panel and ScrollableListDataSource
/// are optional, as they are in iOS one, for configuration purposes.
/// 
/// 
/// The default behavior of the snap is using constraints: Vertical, Horizontal, None and makes us to call the method ConstrainsToBounds. SpringPosition script is used in this solution.
/// The ConstrainsToBounds is called in press false and in push the list. The problem is that it makes the list scroll until reach the limit and the we can stop the animation of the list
/// (because the force of momentum is applied in this solution).
/// 
/// This modification sends the list in press false to the next item if the momentum force is high enough, otherwise calls to ConstrainsToBounds (without SpringPosition being used).
/// </summary>
public class CenteredScrollableList : ScrollableList {

	/// <summary>
	/// -10 is never a valid page, so the first valid page always counts as a change.
	/// </summary>
	private int selectedIndex = -10;
	public int offset;
	public float traslation = 0.5f;
	public float momentumMultiplier = 10f;

	public delegate void PageChangedHandler(int pageIndex);

	public event PageChangedHandler pageChanged;

	private int targetIndex {
		get { 
			return _targetIndex; 
		}
		set { 
			// Every assignment clamps and raises pageChanged, even when the value is unchanged.
			_targetIndex = Mathf.Clamp(value, 0 + CalculateOffset(), listLength - 1 - CalculateOffset());
			if(pageChanged != null)
				pageChanged(_targetIndex);
		}
	}

	private int _targetIndex;

	protected override void Start ()
	{
		base.Start ();
		// Reassigning re-clamps against the current length and notifies listeners.
		targetIndex = _targetIndex;
		ConstrainToBounds(true);
	}

	private int CalculateOffset(){
		// The offset is capped at half the length so the clamp range stays valid: length 5, offset
		// 4 gives 2, range 2 to 2.
		return Mathf.Min(offset, listLength / 2);
	}

	public override void GotoListItem (int row, bool animated = false)
	{
		base.GotoListItem (row, animated);
		targetIndex = row;
	}

	public override void ReloadData (int listLength)
	{
		base.ReloadData (listLength);
		targetIndex = _targetIndex;
		ConstrainToBounds(true);
	}

	public override void SetListLength (int length)
	{
		base.SetListLength (length);
		targetIndex = _targetIndex;
		ConstrainToBounds(true);
	}

	public override void Press (bool isPressed)
	{
		base.Press (isPressed);
		float position = 0;
		if(this.orientation == Orientation.Vertical)
			position = -transform.localPosition.y - (listItemSize * traslation);
		else
			position = transform.localPosition.x - (listItemSize * traslation);
		
		if (!isPressed)
		{
			// Calculate the vector of the movement.
			Vector2 direction = this.orientation == Orientation.Vertical? Vector2.right: Vector2.up;
			
			// Calculate the perpendicular vector to the movement vector.
			Vector2 restricion = this.orientation == Orientation.Vertical? Vector2.up:Vector2.right;
			
			Vector2 movement = mMomentum;
			movement.Scale(restricion);
			Vector2 movement_direction = mMomentum;
			movement_direction.Scale(direction);
			
			// Momentum above 8 along the scroll axis is replaced by a fixed push of
			// momentumMultiplier in that direction, so flings move a consistent distance.
			if(movement.magnitude > 8f)
			{
				mMomentum = movement_direction + movement.normalized * momentumMultiplier;
			}
			
			float value = this.orientation == Orientation.Vertical? mMomentum.y:-mMomentum.x;
			// Momentum is scaled again by momentumMultiplier to project where the list would land,
			// then rounded to the nearest item.
			targetIndex = Mathf.RoundToInt((position - (value) *  momentumMultiplier) / listItemSize);
			// This second clamp to 0..listLength-1 ignores the offset; the setter has already
			// applied it.
			targetIndex = Mathf.Clamp(targetIndex, 0, listLength - 1);
			
			this.currentMomentum.Normalize();	
		}
	}

	public override bool ConstrainToBounds (bool immediate)
	{		
		Vector3 pos = transform.localPosition;
		if(this.orientation == Orientation.Vertical)
			pos.y = -1 * (targetIndex + traslation) * listItemSize;
		else
			pos.x = (targetIndex + traslation) * listItemSize;


		if (immediate)
		{
			transform.localPosition = pos;
		}
		else
		{
			// Animated snaps use a SpringPosition of strength 15 that ignores time scale, so they
			// still run while the game is paused.
			SpringPosition sp = SpringPosition.Begin(this.gameObject, pos, 15);
			sp.ignoreTimeScale = true;
		}
		return true;
	}

	public void SetPage(int index)
	{
		targetIndex = index;
		// SetPage always moves along y with a fixed half-item centre, whatever the orientation or
		// traslation.
		float pos = -1 * (targetIndex + 0.5f) * listItemSize;
		transform.localPosition = new Vector3(transform.localPosition.x, pos, transform.localPosition.z);
	}

	public int GetPage()
	{
		// GetPage reads only x, so it suits horizontal lists.
		return Mathf.RoundToInt(transform.localPosition.x / listItemSize + traslation) - 1;
	}

	public bool IsReadyCenterPosition()
	{
		if (mPressed)
			return false;

		int newPage = GetPage();
		// Returns true once per new valid page, and never while the list is pressed.
		if(selectedIndex != newPage && newPage >= 0 && newPage <= listLength - 1){
			selectedIndex = GetPage();
			return true;
		}
		return false;
	}
}
