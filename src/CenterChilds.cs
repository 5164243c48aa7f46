/*
 * Lays out this object's children in a grid of rows centred on the parent's origin and re-runs the
 * layout whenever the child count changes. The count is cached in childs and checked each frame,
 * so adding or removing children triggers a new layout on the next Update. Children are taken in
 * transform order and fill row by row, and each row is centred on its own.
 */
using UnityEngine;

public class CenterChilds : MonoBehaviour {
    public enum DirectionEnum {
        VERTICAL,
        HORIZONTAL
    }
    public DirectionEnum direction =  DirectionEnum.VERTICAL;
    /// <summary>
    /// Last child count seen by Update; it starts at 0, so if children already exist, the first
    /// Update lays them out again after Start.
    /// </summary>
    int childs;
    public float separator = 200;
    public float rowSeparator = 500;
    public int maxPerRow = 5;

    // Use this for initialization
    void Start() {
        CenterObjects();
    }
	
    // Update is called once per frame
    void Update() {
        // Compares the live child count with the cached one, so the layout runs only on the frame
        // after the count changes.
        if (childs != this.gameObject.transform.childCount) {
            childs = this.gameObject.transform.childCount;
            CenterObjects();
        }
    }

    public void CenterObjects() {
        // Row count and per-row count spread the children evenly. With 7 children and maxPerRow 5:
        // rows = ceil(7/5) = 2 and numPerRow = ceil(7/2) = 4, which gives 4 + 3 rather than 5 + 2.
        int rows = Mathf.CeilToInt((float)this.gameObject.transform.childCount / (float)maxPerRow);
        int numPerRow = Mathf.CeilToInt((float)this.gameObject.transform.childCount / (float)rows);


        Log.Debug("count:" + this.gameObject.transform.childCount + " rows:" + rows + " perRow:" + numPerRow);
        // Offset that centres the rows around 0. With 2 rows it is 0.5, so row 0 gets y = 250 and
        // row 1 gets y = -250 when rowSeparator is 500.
        float rowsCenter = ((float)rows) / 2 - 0.5f;
        for (int r = 0; r < rows; r++) {
            // The last row takes whatever is left over: with 7 children and 4 per row, row 1 gets
            // 7 - 4 = 3.
            int numThisRow = this.gameObject.transform.childCount - (r * numPerRow) >= numPerRow ? numPerRow : this.gameObject.transform.childCount - (r * numPerRow);
            Log.Debug("items:" + numThisRow);
            // Centres each row on its own item count. With 3 items rowCenter is 1, so x comes out
            // as -200, 0 and 200 when separator is 200.
            float rowCenter = ((float)numThisRow) / 2 - 0.5f;

            for (int i = 0; i < numPerRow && i + r * numPerRow < this.gameObject.transform.childCount; i++) {
                int currChild = i + r * numPerRow;
                Log.Debug("Getting child " + currChild);
                GameObject go = this.gameObject.transform.GetChild(currChild).gameObject;
                float x = ((float)i - rowCenter) * separator;
                float y = -((float)r - rowsCenter) * rowSeparator;
                if (go != null) {
                    // HORIZONTAL puts the in-row offset on local x and the row offset on y.
                    // VERTICAL swaps the two axes.
                    if (direction == DirectionEnum.HORIZONTAL) {
                        go.transform.localPosition = new Vector3(x, y, 0);
                    }
                    else if (direction == DirectionEnum.VERTICAL) {
                        go.transform.localPosition = new Vector3(y, x, 0);
                    }
                }
            }
        }

    }
}
