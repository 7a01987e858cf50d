/*
 * Each frame, aims rootItem at targetDot along one chosen local axis and stretches it to reach the
 * dot. SetDirection turns that axis toward the dot. SetLengthScale then sets the scale on that
 * axis to the dot's local distance, measured at scale 1, divided by unitLength. Scale on the other
 * two axes is kept.
 */
using UnityEngine;

public class LineItemTrack : MonoBehaviour {
    public enum LineAxis { X, Y, Z };
    public LineAxis axis = LineAxis.Z;
    public Transform rootItem;
    public Transform targetDot;
    //unit of root item size
    public float unitLength = 1;
    public Vector3 targetScale = Vector3.one;

    void Reset()
    {
        rootItem = transform;
    }

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        FreshLine();
    }

    [ContextMenu("CaculateUnitLength")]
    public void CaculateUnitLength()
    {
        // The distance is measured at whatever scale rootItem has at that moment.
        unitLength = rootItem.InverseTransformPoint(targetDot.position).magnitude;
    }

    [ContextMenu("FreshLine")]
    public void FreshLine()
    {
        SetDirection();
        SetLengthScale();
    }

    void SetLengthScale()
    {
        // A unitLength of 0 is replaced by 1 to avoid dividing by zero, and the replacement stays
        // in the field.
        if(unitLength == 0)
        {
            unitLength = 1;
        }
        targetScale = rootItem.localScale;
        // Setting the axis to 1 and applying it before measuring keeps the measurement independent
        // of the previous frame's stretch. Example: unitLength 2 and a dot 6 local units away
        // gives a scale of 3.
        SetValue(ref targetScale, axis, 1);
        rootItem.localScale = targetScale;
        SetValue(ref targetScale, axis, rootItem.InverseTransformPoint(targetDot.position).magnitude / unitLength);
        rootItem.localScale = targetScale;
    }

    void SetDirection()
    {
        if (axis == LineAxis.X)
        {
            rootItem.right = (targetDot.position - rootItem.position).normalized;
        }
        else if (axis == LineAxis.Y)
        {
            rootItem.up = (targetDot.position - rootItem.position).normalized;
        }
        else
        {
            // LookAt points the local z axis at the dot and uses the current up vector as the
            // hint.
            rootItem.transform.LookAt(targetDot, rootItem.up);
        }
    }

    /// <summary>
    /// The error branch is reached only for a value outside X, Y and Z, such as one cast from an
    /// integer. SetValue leaves the vector unchanged in that case.
    /// </summary>
    public float GetValue( Vector3 vector, LineAxis axis)
    {
        if (axis == LineAxis.X)
        {
           return vector.x;
        }
        else if (axis == LineAxis.Y)
        {
            return vector.y ;
        }
        else if (axis == LineAxis.Z)
        {
            return vector.z;
        }
        else
        {
            Debug.LogError("Error Axis ");
            return 0;
        }
    }

    public void SetValue(ref Vector3 vector, LineAxis axis ,float value)
    {
        if (axis == LineAxis.X)
        {
            vector.x = value;
            return;
        }
        else if (axis == LineAxis.Y)
        {
            vector.y = value ;
            return;
        }
        else if (axis == LineAxis.Z)
        {
            vector.z = value;
            return;
        }
        else
        {
            Debug.LogError("Error Axis ");
        }
    }
}
