/*
 * Finds the lowest vertex of this object's shared mesh and moves the object vertically through a
 * TransformAdjust component, added if absent and set to add a world-space position offset.
 * CaculateOffset has to run first, because the three move commands use the lowest and offset
 * values it stores.
 */
using UnityEngine;
using System.Collections.Generic;


public class PivotBottomOffset : MonoBehaviour
{

    public float offset;
    public float lowest;

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    [ContextMenu("CaculateOffset")]
    public void CaculateOffset()
    {
        // This needs a MeshFilter with a shared mesh. Vertices are in mesh space, so lowest is an
        // unscaled local y, and offset subtracts it from the world y. Example: world y 5 and
        // lowest -1 give an offset of 6.
        MeshFilter meshFilter = gameObject.GetComponent<MeshFilter>();
        List<Vector3> vertices = new List<Vector3>();
        vertices.AddRange( meshFilter.sharedMesh.vertices);
        // Starting from float.MaxValue means a mesh with no vertices leaves lowest at
        // float.MaxValue.
        lowest = float.MaxValue;
        for (int i = 0; i < vertices.Count; i++)
        {
            if (vertices[i].y < lowest)
            {
                lowest = vertices[i].y;
            }
        }
        offset = gameObject.transform.position.y - lowest;
    }

    [ContextMenu("MoveOffset")]
    public void MoveOffset()
    {
        MoveTargetOffset(offset);
    }

    [ContextMenu("MoveLower")]
    public void MoveLower()
    {
        MoveTargetOffset(lowest);
    }

    [ContextMenu("SetGroudPosition")]
    public void SetGroudPosition()
    {
        // The value passed is -y - lowest. Example: world y 5 and lowest -1 pass -4.
        MoveTargetOffset(-transform.position.y - lowest);
    }

    public void MoveTargetOffset(float targetOffset)
    {
        // Space, property, calculation and value on the TransformAdjust are overwritten on every
        // call.
        TransformAdjust transformAdjust = gameObject.GetComponent<TransformAdjust>();
        if (transformAdjust == null)
        {
            transformAdjust = gameObject.AddComponent<TransformAdjust>();
        }
        transformAdjust.targetSpace = TransformAdjustSpace.World;
        transformAdjust.targetProperties = TransformProperties.Position;
        transformAdjust.targetCaculation = TransformAdjustCalculation.Addition;
        transformAdjust.adjustValue = Vector3.up * targetOffset;
        transformAdjust.Adjust();
    }
}
