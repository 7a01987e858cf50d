/*
 * Lays out the active direct children of targetRoot on a grid in its local space. Each row holds
 * columnCount children along x, rowCount rows along z form a layer, and further layers stack along
 * y. Spacing comes from offset, shifted by startPosition. SortPosition stores the values it used;
 * when executeInEditModeFlag is set, Update re-sorts only if a setting or the active child count
 * differs from those stored values.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class GridSetPosition : MonoBehaviour
{
    public Transform targetRoot;

    public Vector3 startPosition = Vector3.zero;
    /// <summary>
    /// These are snapshots written by SortPosition. With the default field values, oldOffset and
    /// oldcolumnCount differ from their public fields, so the first check with a root triggers a
    /// sort.
    /// </summary>
    private Vector3 oldStartPosition = Vector3.zero; 
    //基本偏移量
    public Vector3 offset = new Vector3(10,0,10);
    private Vector3 oldOffset;
    //测试行列长度
    public int columnCount = 5;
    private int oldcolumnCount;
    public int rowCount = 5;
    private int oldRowCount = 5;


    public bool ignoreHeight;

    public bool executeInEditModeFlag;

    /// <summary>
    /// SortPosition writes this field. Editing it in the Inspector also counts as a change and
    /// forces a re-sort.
    /// </summary>
    public int activeCount;

    // Use this for initialization
    void Reset ()
    {
        targetRoot = transform;
    }

    void Start ()
    {

    }
	
	// Update is called once per frame
	void Update ()
    {
        if(executeInEditModeFlag && CheckNeedSortPosition())
        {
            SortPosition();
        }
    }

    public bool CheckNeedSortPosition()
    {
        if(targetRoot == null)
        {
            return false;
        }
        if (startPosition != oldStartPosition || offset != oldOffset || columnCount != oldcolumnCount || rowCount != oldRowCount || activeCount != GetActiveCount(targetRoot))
        {
            return true;
        }
        return false;
    }

    [ContextMenu("SortPosition")]
    public void SortPosition()
    {
        oldStartPosition = startPosition;
        oldOffset = offset;
        Vector3 targetPosition = Vector3.zero;
        activeCount = GetActiveCount(targetRoot);
        oldcolumnCount = columnCount;
        oldRowCount = rowCount;
        int activeIndex = 0;
        // Inactive children are skipped and use no index, so the grid closes the gaps they would
        // leave.
        for (int i = 0; i < targetRoot.childCount; i++)
        {
            if (targetRoot.GetChild(i).gameObject.activeSelf)
            {
                // All divisions are integer divisions, so columnCount and rowCount must be
                // positive. Example with columnCount 5, rowCount 5, offset (10,2,10): activeIndex
                // 27 gives x 10*(27%5)=20, y 2*(27/25)=2, z 10*((27%25)/5)=0, so the position is
                // (20,2,0) plus startPosition.
                targetPosition = new Vector3(offset.x * (activeIndex % columnCount), offset.y*(activeIndex / (rowCount * columnCount)), offset.z*((activeIndex%(rowCount*columnCount)) / columnCount)) + startPosition;
                if(ignoreHeight)
                {
                    // Keeping the child's current local y drops both the layer height and
                    // startPosition.y.
                    targetPosition.y = targetRoot.GetChild(i).localPosition.y;
                }
                targetRoot.GetChild(i).localPosition = targetPosition;
                activeIndex++;
            }
        }
    }

    int GetActiveCount(Transform root)
    {
        int activeCount = 0;
        for (int i = 0; i < root.childCount; i++)
        {
            if (root.GetChild(i).gameObject.activeSelf)
            {
                activeCount++;
            }
        }
        return activeCount;
    }
}
