/*
 * Drives Animator inverse kinematics from two lists of serialized entries. When the Animator runs
 * its IK pass, OnAnimatorIK applies every goal entry and then every hint entry, reading each
 * target transform's world position and rotation. The public setters change the weight on all goal
 * or hint entries, or only on those that match one goal or hint. At Start the mesh renderers on
 * goal targets are switched off, and EnableRender or DisableRender toggle them from the context
 * menu.
 */
using UnityEngine;
using System.Collections.Generic;



/// <summary>
/// One IK goal. Its weight is used for both position and rotation, but only while ikActive is set
/// and a target transform is assigned.
/// </summary>
[System.Serializable]
public class IKConfigure
{
    public bool ikActive;
    public AvatarIKGoal targetIk;
    public Transform targetTransform;
    public float weight = 1;
}

/// <summary>
/// One IK hint. A hint takes only a position, and its weight applies only while ikActive is set and
/// a target is assigned.
/// </summary>
[System.Serializable]
public class IKHintConfigure
{
    public bool ikActive;
    public AvatarIKHint targetIkHint;
    public Transform targetTransform;
    public float weight = 1.0f;
}


[RequireComponent(typeof(Animator))]
public class AnimatorIKControl : MonoBehaviour
{
    /// <summary>
    /// RequireComponent makes sure an Animator exists on the object but does not fill this field.
    /// The IK pass does nothing while this field is unassigned.
    /// </summary>
    public Animator animator;
    public List<IKConfigure> iKConfigures = new List<IKConfigure>();
    public List<IKHintConfigure> iKHintConfigures = new List<IKHintConfigure>();

    void Start()
    {
        DisableRender();
    }

    [ContextMenu("DisableRender")]
    public void DisableRender()
    {
        ToggleTargetTransformRender(false);
    }

    [ContextMenu("EnableRender")]
    public void EnableRender()
    {
        ToggleTargetTransformRender(true);
    }

    /// <summary>
    /// Only goal targets in iKConfigures are toggled; hint targets keep their renderer state. Null
    /// targets and targets with no MeshRenderer are skipped.
    /// </summary>
    void ToggleTargetTransformRender(bool flag)
    {
        for (int i = 0; i < iKConfigures.Count; i++)
        {
            if (iKConfigures[i].targetTransform != null)
            {
                MeshRenderer meshRenderer = iKConfigures[i].targetTransform.GetComponent<MeshRenderer>();
                if (meshRenderer != null)
                {
                    meshRenderer.enabled = flag;
                }
            }
        }
    }

    void OnAnimatorIK()
    {
        if (animator)
        {
            for (int i = 0; i < iKConfigures.Count; i++)
            {
                OnAnimatorIK(iKConfigures[i]);
            }
            for (int i = 0; i < iKHintConfigures.Count; i++)
            {
                OnAnimatorIKHint(iKHintConfigures[i]);

            }
        }
    }

    /// <summary>
    /// An inactive or targetless goal sets nothing here. The hint path instead writes a zero weight
    /// in that case.
    /// </summary>
    public void OnAnimatorIK(IKConfigure configure)
    {
        if ((configure.ikActive) && (configure.targetTransform != null))
        {
            animator.SetIKPositionWeight(configure.targetIk, configure.weight);
            animator.SetIKRotationWeight(configure.targetIk, configure.weight);
            animator.SetIKPosition(configure.targetIk, configure.targetTransform.position);
            animator.SetIKRotation(configure.targetIk, configure.targetTransform.rotation);
        }
    }

    public void OnAnimatorIKHint(IKHintConfigure hintConfigure)
    {
        if ((hintConfigure.ikActive) && (hintConfigure.targetTransform != null))
        {
            animator.SetIKHintPosition(hintConfigure.targetIkHint, hintConfigure.targetTransform.position);
            animator.SetIKHintPositionWeight(hintConfigure.targetIkHint, hintConfigure.weight);
        }
        else
        {
            // Inactive or targetless hints get an explicit weight of 0 on every IK pass.
            animator.SetIKHintPositionWeight(hintConfigure.targetIkHint, 0);
        }
    }

    /// <summary>
    /// Every goal entry gets the new weight, including inactive ones.
    /// </summary>
    public void SetIkControlWeight(float targetWeight)
    {
        for (int i = 0; i < iKConfigures.Count; i++)
        {
            iKConfigures[i].weight = targetWeight;
        }
    }

    /// <summary>
    /// All entries matching the goal are updated, so duplicates for the same goal all receive the
    /// new weight.
    /// </summary>
    public void SetTargetIkControlWeight(AvatarIKGoal targetIk, float targetWeight)
    {
        for (int i = 0; i < iKConfigures.Count; i++)
        {
            if (iKConfigures[i].targetIk == targetIk)
            {
                iKConfigures[i].weight = targetWeight;
            }
        }
    }

    public void SetIkHintControlWeight(float targetWeight)
    {
        for (int i = 0; i < iKHintConfigures.Count; i++)
        {
            iKHintConfigures[i].weight = targetWeight;
        }
    }

    public void SetTargetIkHintControlWeight(AvatarIKHint targetIkHint, float targetWeight)
    {
        for (int i = 0; i < iKHintConfigures.Count; i++)
        {
            if (iKHintConfigures[i].targetIkHint == targetIkHint)
            {
                iKHintConfigures[i].weight = targetWeight;
            }
        }
    }
}
