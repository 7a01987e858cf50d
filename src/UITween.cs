using System.Collections.Generic;
using ExtensityMethodLibrary;
using UnityEngine;

/// <summary>
/// A named UI part. ShowTween and HideTween show or hide every part of that name; a hidden part has zero scale,
/// so it can still be found.
/// </summary>
public class UITween : MonoBehaviour
{
    static List<UITween> parts = new List<UITween>();

    void Awake()
    {
        parts.Add(this);
    }

    public static void ShowTween(string name)
    {
        SetScale(name, Vector3.one);
    }

    public static void HideTween(string name)
    {
        SetScale(name, Vector3.zero);
    }

    static void SetScale(string name, Vector3 scale)
    {
        ExtensityMethod.ClearNullItem(ref parts);
        for (int i = 0; i < parts.Count; i++)
        {
            if (parts[i].name == name)
            {
                parts[i].transform.localScale = scale;
            }
        }
    }
}
