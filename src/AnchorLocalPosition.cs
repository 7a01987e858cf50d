/*
 * Moves the object to a new local position while keeping its children where they are in world
 * space. The anchor command scales the current local position by anchorValue on each axis and
 * hands the result to the target command. That command measures the world shift it caused and
 * subtracts it from each direct child.
 */
using UnityEngine;

public class AnchorLocalPosition : MonoBehaviour {
    public Vector3 targetPosition;
    public Vector3 anchorValue = Vector3.one;

    void Reset()
    {
        targetPosition = transform.localPosition;
    }

    

    [ContextMenu("SetToAnchorPositionWithoutChangeChildren")]
    public void SetToAnchorPositionWithoutChangeChildren()
    {
        targetPosition = transform.localPosition;
        // Each axis is scaled on its own; for example, anchorValue (1,0,1) turns local position
        // (3,2,5) into (3,0,5).
        targetPosition.x *=anchorValue.x;
        targetPosition.y *=anchorValue.y;
        targetPosition.z *=anchorValue.z;
        SetToTargetPositionWithoutChangeChildren();
    }

    [ContextMenu("SetToTargetPositionWithoutChangeChildren")]
    public void SetToTargetPositionWithoutChangeChildren()
    {
        Vector3 oldPosition = transform.position;
        transform.localPosition = targetPosition;
        // Only the parent's translation is compensated. Example: the parent moves from (0,0,0) to
        // (2,0,0) in world space, so each child is moved by (-2,0,0).
        Vector3 offsetPosition = transform.position - oldPosition;
        for(int i = 0; i<transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            child.transform.position -= offsetPosition;
        }
    }
}
