using UnityEngine;

public enum TransformAdjustSpace
{
    World
}

public enum TransformProperties
{
    Position
}

public enum TransformAdjustCalculation
{
    Addition
}

/// <summary>
/// Changes the transform by adjustValue: adds it to the world position.
/// </summary>
public class TransformAdjust : MonoBehaviour
{
    public TransformAdjustSpace targetSpace;
    public TransformProperties targetProperties;
    public TransformAdjustCalculation targetCaculation;
    public Vector3 adjustValue;

    public void Adjust()
    {
        transform.position += adjustValue;
    }
}
