/*
 * Holds a source texture and a choice of one channel among R, G, B, A, hue, saturation and value.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class ColorTexturePicker : MonoBehaviour
{
    public enum ChanelMask { R, G, B, A, Hue, Saturation, Value };

    //输入图片
    public Texture2D sourceTexture;

    // r0-g1-b2-a3-h4-s5-v6
    public ChanelMask targetMask;
}
