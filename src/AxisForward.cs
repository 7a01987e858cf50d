/*
 * Each frame, turns this object to face targetTransform, using the root's up vector as the up
 * hint, then rolls it by rotationAdjust degrees about its own forward axis. With SameRotation the
 * target then takes this object's rotation; InverseRotation does the same and adds a half turn. A
 * target can be found by the name of this object followed by "Target", looked up among the
 * children first and then among the siblings.
 */
using UnityEngine;

public class AxisForward : MonoBehaviour
{
    public Transform targetTransform;

    public enum TargetRotaitonOption { InverseRotation=-1,None=0,SameRotation=1};
    public TargetRotaitonOption targetRotaitonOption;
    public float rotationAdjust;

    public void Reset()
    {
        AutoFindTarget();
    }


    [ContextMenu("AutoFindTarget")]
    void AutoFindTarget()
    {
        targetTransform = transform.FindChild(gameObject.name + "Target");
        // With no parent, only the children are searched.
        if (targetTransform == null && transform.parent != null)
        {
            targetTransform = transform.parent.FindChild(gameObject.name + "Target");
        }
    }

    [ContextMenu("RenameTarget")]
    void RenameTarget()
    {
        if (targetTransform != null)
        {
            targetTransform.name = gameObject.name + "Target";
        }
    }

    void Update()
    {
        LookForwardWithAxis();
    }

    [ContextMenu("LookForwardWithAxis")]
    public void LookForwardWithAxis()
    {
        // Without a target, Update does nothing, so this object keeps its last rotation.
        if (targetTransform == null)
        {
            return;
        }
        transform.LookAt(targetTransform, transform.root.up);
        transform.Rotate(0, 0, rotationAdjust, Space.Self);

        // Both options other than None copy the rotation first; InverseRotation then adds 180
        // degrees about the target's own up axis.
        if (targetRotaitonOption != TargetRotaitonOption.None)
        {
            targetTransform.rotation = transform.rotation;
        }
        if (targetRotaitonOption == TargetRotaitonOption.InverseRotation)
        {
            targetTransform.Rotate(Vector3.up * 180, Space.Self);
        }
    }
}
