/*
 * Builds a scrollable list on a draggable camera and keeps instances only for items near the
 * visible window, recycling the rest. Callers set the length, item size and configure callback,
 * then call ReloadData or GotoPosition. Each LateUpdate works out which index range is in view,
 * parks items that leave it in a reuse queue, and creates or dequeues instances for items that
 * enter, passing each index to the callback. Items sit at multiples of listItemSize along the
 * axis, at negative y for vertical lists and positive x for horizontal ones, and
 * CalculateConstrainedPos keeps the camera within the list's extent.
 */
using UnityEngine;

using System;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

public class ScrollableList : UIDraggableCamera {
 
	/// <summary>
	/// The item prefab will be cloned and added to
	/// the list.
	/// The editor instance of this item prefab should be small
	/// enough to fit inside the camera to reduce random behaviour
	/// </summary>
	public Transform listItemPrefab;

	/// <summary>
	/// The size of the listItem Object
	/// </summary>
	public float listItemSize = 1;

	/// <summary>
	/// Internal List of the items we made so far
	/// </summary>
	protected List<Transform> listItemInstances = new List<Transform>();

	/// <summary>
	/// Instances that left the view. AddInstance takes from this queue before it copies the prefab
	/// again.
	/// </summary>
	protected Queue<Transform> reuseInstances = new Queue<Transform>();

	/// <summary>
	/// Range of items that have instances, first inclusive and last exclusive. listItemInstances
	/// holds them in index order, so its count equals last minus first.
	/// </summary>
	protected int listItemFirstIndex = 0;
	protected int listItemLastIndex = 0;

	/// <summary>
	/// Called with each placed instance and its item index, for new and reused instances alike, so
	/// it sets the content in both cases.
	/// </summary>
	protected System.Action<Transform, int> configureInstance;

	protected int listLength;

	/// <summary>
	/// Marker that indicates that there is more content if you scroll to the start of the list
	/// </summary>
	[Tooltip("Marker that indicates that there is more content if you scroll to the start of the list")]
	public GameObject startMarker;

	/// <summary>
	/// Marker that indicates that there is more content if you scroll to the end of the list
	/// </summary>
	[Tooltip("Marker that indicates that there is more content if you scroll to the end of the list")]
	public GameObject endMarker;

	/// <summary>
	/// Fraction of one item size added past each end's threshold in IsOnBeginningPosition and
	/// IsOnEndPosition.
	/// </summary>
	public float borderTolerance = 0.1f;

	/// <summary>
	/// Number of items in the list
	/// </summary>
	public int length {
		get {
			return this.listLength;
		}
	}

	public Orientation _orientation;

	/// <summary>
	/// Unit orientation of list. (0,1,0) for vertical lists and (1,0,0) for horizontal
	/// </summary>
	public Orientation orientation {
		get {
			return this._orientation;
		}
	}

	/// <summary>
	/// NaN means no pending request. GotoPosition stores its target here so that LateUpdate applies
	/// it again on its second call.
	/// </summary>
	protected float requestedPosition = float.NaN;
	protected float topOffset = 0;

	/// <summary>
	/// Counts LateUpdate calls since the pending request was stored.
	/// </summary>
	protected int firstFrame = 0;

	protected override void Awake() {
		base.Awake();
		// Zeroing one component of the drag scale limits dragging to the list's axis.
		this.scale = this.orientation == Orientation.Vertical ? Vector2.up : Vector2.right;
	}
	
	protected void Log(string format, params object[] args) {
	}

	/// <summary>
	/// Only stores the length. The next LateUpdate computes the visible range with it, and existing
	/// instances keep their content.
	/// </summary>
	public virtual void SetListLength(int length) {
		this.listLength = length;
	}

	public void SetListItemSize(float size) {
		this.listItemSize = size;
	}

	public void SetConfigureInstanceDelegate(System.Action<Transform, int> configure) {
		this.configureInstance = configure;
	}

	public void SetTopOffset(float offset) {
		this.topOffset = offset;
	}
	
	public List<Transform> GetListItemInstances() {
		return this.listItemInstances;
	}
	
	/// <summary>
	/// Go to the beginning of the list
	/// </summary>
	public void GotoTop() {
		// Index -1 aims half an item before the first item, and CalculateConstrainedPos then
		// clamps that to the list's start.
		this.GotoListItem(-1);
	}
	
	/// <summary>
	/// Go to the listItemIndex
	/// </summary>
	public virtual void GotoListItem(int listItemIndex, bool animated = false) {
		// Centre of item n. With listItemSize 100 and n = 3, a vertical list gives -350, and a
		// horizontal list flips it to 350, which is where AddInstance places item 3.
		float position = -listItemIndex * this.listItemSize - (this.listItemSize / 2);
		if(orientation == Orientation.Horizontal) {
			position = -position;	
		}
		if(animated) {
			this.GotoPositionAnimated(position);			
		} else {
			this.GotoPosition(position);
		}
	}

	/// <summary>
	/// Despite its name, y is the coordinate along the list's axis, which is x for horizontal
	/// lists. Momentum and any SpringPosition are stopped so they don't move the camera during the
	/// 0.4 second tween. No instance is rebuilt here; LateUpdate adds items as the camera moves.
	/// </summary>
	public void GotoPositionAnimated(float y) {
		mMomentum = Vector2.zero;

		SpringPosition sp = GetComponent<SpringPosition>();
		if (sp != null) sp.enabled = false;
		Vector3 destinationPos;
		if(this._orientation == Orientation.Vertical) {
			destinationPos = this.CalculateConstrainedPos(new Vector3(this.transform.localPosition.x, y, this.transform.localPosition.z));
		} else {
			destinationPos = this.CalculateConstrainedPos(new Vector3(y, this.transform.localPosition.y, this.transform.localPosition.z));
		}
		HOTween.To(this.transform, 0.4f, new TweenParms()
		           .Prop("localPosition", destinationPos)
		           .Ease(EaseType.EaseOutSine));
	}
	
	/// <summary>
	/// Low-level itemindex mover. Use GotoListItem for most cases
	/// </summary>
	public void GotoPosition(float targetPosition) {
		this.Log("GotoPosition({0})", targetPosition);

		if(this._orientation == Orientation.Vertical) {
			this.transform.localPosition = this.CalculateConstrainedPos(new Vector3(this.transform.localPosition.x, (float)targetPosition, this.transform.localPosition.z));
		} else {
			this.transform.localPosition = this.CalculateConstrainedPos(new Vector3(targetPosition, this.transform.localPosition.y, this.transform.localPosition.z));
		}

		// Vertical example with listItemSize 100 and 10 items: a target of -340 gives 3.4, which
		// rounds to index 3. The result is clamped to 0..9.
		int listItemIndex = Mathf.RoundToInt(Mathf.Clamp((float)-targetPosition / this.listItemSize, 0, (float)Mathf.Max(0, this.listLength - 1)));

		foreach (Transform listItem in listItemInstances) {
			this.RecycleListItem(listItem);
		}
		listItemInstances = new List<Transform>();
		listItemFirstIndex = listItemLastIndex = listItemIndex;
		
		mMomentum = Vector2.zero;
		SpringPosition sp = GetComponent<SpringPosition>();
		if (sp != null) sp.enabled = false;
		
		// Stored so that the same position is applied again on the second LateUpdate after this
		// call. That repeat call stores it again, and LateUpdate clears it right afterwards.
		this.requestedPosition = targetPosition;
		this.firstFrame = 0;
	}

	public float GetPosition() {
		if(this._orientation == Orientation.Vertical) {
			return this.transform.localPosition.y;
		} else {
			return this.transform.localPosition.x;
		}
	}
	
	/// <summary>
	/// World/Screenspace unit size of viewable window
	/// </summary>
	public float ViewableSize() {
		if(this._orientation == Orientation.Vertical) {
			return camera.orthographicSize / this.transform.lossyScale.y;
		} else {
			return camera.orthographicSize * camera.aspect / this.transform.lossyScale.x;
		}
	}
	
	/// <summary>
	/// Limit a camera position to be within bounds, and adjust scrolling units for magnification scale
	/// </summary>
	public virtual Vector3 CalculateConstrainedPos(Vector3 wantedLocalPosition) {
		float camSize = this.ViewableSize();
		float listSize;
		float limitMin, limitMax;

		float scale;
		if(this.orientation == Orientation.Vertical) {
			scale = this.transform.lossyScale.y;
		} else {
			scale = this.transform.lossyScale.x;
		}
		
		this.Log("ConstrainToBounds says camSize {0} from orthoSize {1} and scale {2} with {3} list items", camSize, camera.orthographicSize, scale, this.listLength);
		
		listSize = listLength * listItemSize;
		if(this._orientation == Orientation.Vertical) {
			float halfListItemSize = this.listItemSize * 0.5f;
			limitMin = -camSize + this.topOffset;
			limitMax = camSize - listSize - halfListItemSize;
		} else {
			// When the whole list fits inside the view width, both limits are half the list
			// length, which centres the list. Otherwise x stays between camSize - topOffset and
			// listSize - camSize; for example, camSize 300 and 10 items of 100 give 300..700.
			if(camSize * 2 >= listSize) {
				limitMin = listSize / 2;
				limitMax = listSize / 2;
			} else {
				limitMin = -camSize + listSize;
				limitMax = camSize - this.topOffset;
			}
		}
		
		float limitedValue = 0;
		if(this._orientation == Orientation.Vertical) {
			limitedValue = wantedLocalPosition.y;
		} else {
			limitedValue = wantedLocalPosition.x;
		}
		if (limitedValue < limitMax) {
			this.Log("ConstrainToBounds says pos {0} is < limit {1} (cam {2})", limitedValue, limitMax, camSize);
			limitedValue = limitMax;
		}
		if (limitedValue > limitMin) {
			this.Log("ConstrainToBounds says pos {0} is > limit {1} (cam {2})", limitedValue, limitMin, camSize);
			limitedValue = limitMin;
		}

		this.Log("Assigned localPosition {0}", limitedValue);
		if(this._orientation == Orientation.Vertical) {
			return new Vector3(wantedLocalPosition.x, limitedValue, wantedLocalPosition.z);
		} else {
			return new Vector3(limitedValue, wantedLocalPosition.y, wantedLocalPosition.z);
		}
	}
	
	
	/// <summary>
	/// Parks the item 800 units off the list axis, without deactivating it, and queues it for
	/// AddInstance. The argument is the item's Transform.
	/// </summary>
	protected virtual void RecycleListItem(Transform listItemIndex) {
		float xx = listItemIndex.localPosition.x;
		float yy = listItemIndex.localPosition.y;
		if(this.orientation == Orientation.Horizontal) {
			yy = 800;
		} else {
			xx = 800;
		}

		listItemIndex.localPosition = new Vector3(xx, yy, listItemIndex.localPosition.z);
		this.reuseInstances.Enqueue(listItemIndex);
	}
	
	/// <summary>
	/// Recycles every instance, sets the new length and collapses the range to the index under the
	/// camera's y. It then runs LateUpdate at once, so the visible items are rebuilt and
	/// reconfigured within this frame.
	/// </summary>
	public virtual void ReloadData(int listLength) {
		foreach (Transform listItem in listItemInstances) {
			this.RecycleListItem(listItem);
		}
		this.listLength = listLength;
		listItemInstances.Clear();
		listItemFirstIndex = listItemLastIndex = Mathf.RoundToInt(Mathf.Clamp((float)-this.transform.localPosition.y / this.listItemSize, 0, (float)Mathf.Max(0, listLength - 1)));
		LateUpdate();
	}
	
	/// <summary>
	/// Helper to determine the offset one must use to relocate all list items evenly when they are still
	/// </summary>
	protected override Vector3 CalculateConstrainOffset() {
		if(!this.camera.OnScreen()) {
			return Vector3.zero;
		}
		Vector3 constrainedPos = this.CalculateConstrainedPos(this.transform.localPosition);
		Vector3 positionDifference = this.transform.localPosition - constrainedPos;
		positionDifference = Vector3.Scale(positionDifference, this.transform.lossyScale);
		return positionDifference;
	}
	
	/// <summary>
	/// Create an instance of the list item prefab
	/// </summary>
	protected virtual Transform AddInstance(int i) {		
		Transform listItemInstance;
		if(this.reuseInstances.Count > 0) {
			listItemInstance = this.reuseInstances.Dequeue();
		} else {
			listItemInstance = Instantiate(this.listItemPrefab) as Transform;
			listItemInstance.gameObject.SetLayerOnAllRecursive(this.gameObject.layer);
		}

		float xx = listItemPrefab.localPosition.x;
		float yy = listItemPrefab.localPosition.y;
		if(this.orientation == Orientation.Vertical) {
			yy = -i * this.listItemSize - (listItemSize/2);	
		} else {
			xx = i * this.listItemSize + (listItemSize/2);
		}

		listItemInstance.parent = this.transform.parent;
		listItemInstance.localPosition = new Vector3(xx, yy, listItemPrefab.localPosition.z);
		listItemInstance.localScale = listItemPrefab.localScale;
		foreach (UIDragCamera dragCamera in listItemInstance.GetComponentsInChildren<UIDragCamera>()) {
			dragCamera.draggableCamera = this;
		}
		// Enable/disable objects which could have been created on before the list got initialised
		if(!this.gameObject.activeSelf) {
			listItemInstance.gameObject.SetActive(false);
		}

		if(this.configureInstance != null) {
			this.configureInstance(listItemInstance, i);
		}

		return listItemInstance;
	}

	/// <summary>
	/// A list shorter than the full view size counts as being at both ends, so neither marker
	/// shows. Vertical example: ViewableSize 300, item size 100 and tolerance 0.1 give -310, and
	/// any position at or above -310 counts as the start.
	/// </summary>
	public virtual bool IsOnBeginningPosition() {
		if(this.listLength * this.listItemSize < this.ViewableSize() * 2) {
			return true;
		}

		float beginningPosition = this.ViewableSize() + this.listItemSize * this.borderTolerance;
		bool result;
		if(this.orientation == Orientation.Vertical) {
			beginningPosition *= -1;
			result = this.GetPosition() >= beginningPosition;
		} else {
			result = this.GetPosition() <= beginningPosition;					
		}
		return result;
	}

	public virtual bool IsOnEndPosition() {
		if(this.listLength * this.listItemSize < this.ViewableSize() * 2) {
			return true;
		}

		float listSize = this.listLength * this.listItemSize;
		float viewableSize = this.ViewableSize();

		// Example: 10 items of 100 and a view of 300 give 1000 - 300 - 10 = 690. A vertical list
		// negates this, so a position at or below -690 counts as the end.
		float endPositionMarker = listSize - viewableSize - this.listItemSize * this.borderTolerance;

		bool result;
		if(this.orientation == Orientation.Vertical) {
			endPositionMarker *= -1;
			result = this.GetPosition() <= endPositionMarker;
		} else {
			result = this.GetPosition() >= endPositionMarker;
		}
		return result;
	}

	protected override void Update() {
		base.Update();
		if(this.startMarker != null) {
			// Each marker shows while the list is not at that end.
			this.startMarker.SetActive(!this.IsOnBeginningPosition());
		}
		if(this.endMarker != null) {
			this.endMarker.SetActive(!this.IsOnEndPosition());			
		}
	}

	protected virtual void LateUpdate() {
		if(!float.IsNaN(this.requestedPosition)) {
			this.firstFrame++;
			this.Log("LateUpdate({0})", this.firstFrame);
			// The first LateUpdate after GotoPosition only counts; the second applies the request
			// again and clears it.
			if(this.firstFrame == 2) {
				GotoPosition(this.requestedPosition);
				this.requestedPosition = float.NaN;
			}
		}

		Vector3 scale = this.transform.lossyScale;
		// Half extents of the view in local units. For horizontal lists the sign is flipped, so
		// CornerMax.x is the left edge and CornerMin.x the right edge.
		Vector3 magnifiedCameraExtents = new Vector3(camera.orthographicSize * camera.aspect / scale.x, camera.orthographicSize / scale.y, 0); 
		if(this._orientation == Orientation.Horizontal) {
			magnifiedCameraExtents *= -1;
		}

		Vector3 magnifiedCameraCornerMin = this.transform.localPosition - magnifiedCameraExtents;
		Vector3 magnifiedCameraCornerMax = this.transform.localPosition + magnifiedCameraExtents;
		int listItemIndexShowingTop, listItemIndexShowingBottom;
		if(this._orientation == Orientation.Vertical) {
			// The visible range gets a margin: one extra item before and two after for vertical
			// lists, one on each side for horizontal ones, clamped to 0..listLength. Example: size
			// 100, camera y -500 and half height 300 give floor(2 - 1) = 1 and ceil(8 + 2) = 10,
			// so items 1 to 9 get instances.
			listItemIndexShowingTop = Mathf.FloorToInt(Mathf.Clamp((float)-magnifiedCameraCornerMax.y / this.listItemSize - 1, 0, (float)listLength));
			listItemIndexShowingBottom = Mathf.CeilToInt(Mathf.Clamp((float)-magnifiedCameraCornerMin.y / this.listItemSize + 2, 0, (float)listLength));
		} else {
			listItemIndexShowingTop = Mathf.FloorToInt(Mathf.Clamp((float)magnifiedCameraCornerMax.x / this.listItemSize - 1, 0, (float)listLength));
			listItemIndexShowingBottom = Mathf.CeilToInt(Mathf.Clamp((float)magnifiedCameraCornerMin.x / this.listItemSize + 1, 0, (float)listLength));
		}
		if(listItemIndexShowingTop == listItemFirstIndex && listItemIndexShowingBottom == listItemLastIndex) {
			return;
		}

		// Remove items from the list while they are invisible
		while (listItemFirstIndex < listItemIndexShowingTop && listItemFirstIndex < listItemLastIndex) {
			Transform listItemInstance = listItemInstances[0];
			this.RecycleListItem(listItemInstance);
			listItemInstances.RemoveAt(0);
			listItemFirstIndex++;
		}
		while (listItemLastIndex > listItemIndexShowingBottom && listItemLastIndex > listItemFirstIndex) {
			int removeListItemIndex = listItemInstances.Count-1;
			Transform listItemInstance = listItemInstances[removeListItemIndex];
			this.RecycleListItem(listItemInstance);
			listItemInstances.RemoveAt(removeListItemIndex);
			listItemLastIndex -= 1;
		}
		
		// Add new objects while they become visible
		while (listItemFirstIndex > listItemIndexShowingTop) {
			listItemFirstIndex -= 1;
			this.listItemInstances.Insert(0, this.AddInstance(listItemFirstIndex));
		}
		while (listItemLastIndex < listItemIndexShowingBottom) {
			this.listItemInstances.Add(this.AddInstance(listItemLastIndex));
			listItemLastIndex += 1;
		}
	}

	public enum Orientation {
		Vertical = 0,
		Horizontal = 1,
	}
}
