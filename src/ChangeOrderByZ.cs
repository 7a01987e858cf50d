/*
 * Keeps this object's child draw order in step with local z. Children are gathered into the list
 * once, 0.1 s after Start. Every Update then drops null entries, sorts the list by descending
 * local z and writes each list position back as the child's sibling index. The child with the
 * highest z therefore comes first, and the one with the lowest z comes last.
 */
using ExtensityMethodLibrary;
using System.Collections.Generic;
using UnityEngine;

// 通过z轴动态改变子物体的层级
public class ChangeOrderByZ : MonoBehaviour
{
    public List<Transform> children = new List<Transform>();

    // Start is called before the first frame update
    void Start()
    {
        // Because of the 0.1 s delay, Update sorts only the serialized list until GetChild has
        // run.
        Invoke("GetChild", 0.1f);
    }

    [ContextMenu("GetChild")]
    void GetChild()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            children.Add(transform.GetChild(i));
        }
    }
    // Update is called once per frame
    void Update()
    {
        FreshSiblingIndex();
    }

    [ContextMenu("FreshSiblingIndex")]
    public void FreshSiblingIndex()
    {
        ExtensityMethod.ClearNullItem(ref children);
        children.Sort((a, b) => {
            // The arguments are swapped to get descending z: children at z 5, 1 and 3 sort to 5,
            // 3, 1 and receive sibling indices 0, 1 and 2.
            return ComparentLocalPositionZ(b, a);
        });
        for (int i = 0; i < children.Count; i++)
        {
            children[i].SetSiblingIndex(i);
        }
    }
    /// <summary>
    /// Returns the sign of a.z minus b.z, with equal z giving 0. List.Sort is not stable, so
    /// children with equal z may swap places between frames.
    /// </summary>
    public int ComparentLocalPositionZ(Transform a, Transform b)
    {
        if (a.localPosition.z < b.localPosition.z)
        {
            return -1;
        }
        else if (a.localPosition.z > b.localPosition.z)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }
}
