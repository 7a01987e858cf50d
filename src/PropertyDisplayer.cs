/*
 * Shows a property as up to three stacked ProcessBar layers (current, target and max), each with a
 * matching Text, all normalized by fullValue. Each Fill overload builds on the smaller one: the
 * three-value form calls the two-value form, which calls the one-value form, so current is always
 * written first. Text uses valueStringForamt. Formats containing D or d are applied to the value
 * cast to int, because .NET integer format specifiers throw on a float. The static overloads push
 * the same values to a list or array of displayers and log null entries.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Property Displayer class used to fill up displayer and add more info if need (for example, upgrade list)
/// </summary>
public class PropertyDisplayer : MonoBehaviour
{
    [SerializeField]
    private string _trailStr; //用于标注进度条头部的说明
    /// <summary>
    /// Each bar receives value / fullValue. For example, 75 with fullValue 150 fills to 0.5, so
    /// this must be nonzero.
    /// </summary>
    public float fullValue = 1f; //用于归一百分比计算
    public string valueStringForamt = "D1";

    //UI部件
    public Text maxInfoText; //Text类型的最大值显示信息框
    public ProcessBar max;  //最底下的最大值进度条
    public Text targetInfoText; //Text类型的其次目标显示信息框
    public ProcessBar target; //参照目标进度条，显示为进度条第二层
    public Text currentInfoText; //Text类型的当前指示信息框
    public ProcessBar current; //当前属性进度条，显示为进度条第一层

    public string trailStr
    {
        get
        {
            // For example, "Max {0}" with fullValue 150 and format D1 returns "Max 150".
            if (_trailStr.Contains("{0}"))
            {
                //如果字符串，包含设置的包裹才需要做转换
                return string.Format(_trailStr, ValueToStringWithFormatCheck(fullValue, valueStringForamt));
            }
            else
            {
                return _trailStr;
            }
        }
        set { _trailStr = value; }
    }

    /// <summary>
    /// The Text shows the raw value and the bar gets the fraction. A null Text or bar is skipped,
    /// so any layer can be left unassigned.
    /// </summary>
    public void Fill(float currentValue)
    {
        //设置当前属性值
        FillInfoValue(currentInfoText,currentValue, valueStringForamt);
        //计算进度百分比
        Fill(current, currentValue / fullValue);
    }

    public void Fill(float currentValue, float targetValue)
    {

        this.Fill(currentValue);
        FillInfoValue(targetInfoText, targetValue, valueStringForamt);
        Fill(target, targetValue / fullValue);
    }

    public void Fill(float currentValue, float targetValue, float maxValue)
    {
        this.Fill(currentValue, targetValue);
        Fill(max, maxValue / fullValue);
        FillInfoValue(maxInfoText, maxValue, valueStringForamt);
    }


    /// <summary>
    /// 设置属性值
    /// </summary>
    /// <param name="text"></param>
    /// <param name="value"></param>
    /// <param name="strFormat"></param>
    public void FillInfoValue(Text text, float value, string strFormat)
    {
        if (text != null)
        {
            text.text = ValueToStringWithFormatCheck(value, strFormat);
        }
    }

    /// <summary>
    /// 基于指定的strFormat格式覆盖值字符串
    /// </summary>
    /// <param name="value"></param>
    /// <param name="valueFormat"></param>
    /// <returns></returns>
    public static string ValueToStringWithFormatCheck(float value, string valueFormat)
    {
        //设置值
        string l_str = string.Empty;
        if (!string.IsNullOrEmpty(valueFormat))
        {
            if (RequireIntFormat(valueFormat))
            {
                // The cast truncates toward zero, so 7.9 with format D2 gives "07".
                l_str = ((int)value).ToString(valueFormat);
            }
            else
            {
                // Non-integer formats such as F1 go straight to float.ToString.
                l_str = value.ToString(valueFormat);
            }
        }
        else
        {
            // A null or empty format falls back to the default float text.
            l_str = value.ToString();
        }
        return l_str;
    }

    public static bool RequireIntFormat(string valueFormat)
    {
        // A D or d anywhere in the format counts, so a custom format containing that letter also
        // takes the int path.
        return valueFormat.Contains("D") || valueFormat.Contains("d");
    }

    //进度条处理
    private void Fill(ProcessBar bar, float value)
    {
        // Null bars are skipped so that the max or target layer can be omitted.
        if (bar != null)
        {
            bar.Fill(value);
        }
    }

    /// <summary>
    /// The list forms copy to an array and hand off to the array form; a null or empty input does
    /// nothing.
    /// </summary>
    public static void SetFullValue(List<PropertyDisplayer> displayer, float fullValue)
    {
        if (displayer == null || displayer.Count == 0)
        {
            return;
        }
        SetFullValue(displayer.ToArray(), fullValue);
    }
    /// <summary>
    /// 指定各个displayer的fullvalue
    /// </summary>
    /// <param name="displayer"></param>
    /// <param name="fullValue"></param>
    public static void SetFullValue(PropertyDisplayer[] displayer, float fullValue)
    {
        if (displayer == null || displayer.Length == 0)
        {
            return;
        }
        for (int i = 0; i < displayer.Length; i++)
        {
            displayer[i].fullValue = fullValue;
        }
    }

    public static void Fill(List<PropertyDisplayer> displayer, float currentValue)
    {
        if (displayer == null || displayer.Count == 0)
        {
            return;
        }
        Fill(displayer.ToArray(), currentValue);
    }

    /// <summary>
    /// A null entry is logged with its index and Time.time and then skipped, and the remaining
    /// displayers are still filled.
    /// </summary>
    public static void Fill(PropertyDisplayer[] displayer, float currentValue)
    {
        if (displayer == null || displayer.Length == 0)
        {
            return;
        }
        for (int i = 0; i < displayer.Length; i++)
        {
            if (displayer[i] != null)
            {
                displayer[i].Fill(currentValue);
            }
            else
            {
                Debug.LogError("Null Element Index " + i + " --> Time " + Time.time);
            }
        }
    }

    public static void Fill(List<PropertyDisplayer> displayer, float currentValue, float targetValue)
    {
        if (displayer == null || displayer.Count == 0)
        {
            return;
        }
        Fill(displayer.ToArray(), currentValue, targetValue);
    }

    public static void Fill(PropertyDisplayer[] displayer, float currentValue, float targetValue)
    {
        if (displayer == null || displayer.Length == 0)
        {
            return;
        }
        for (int i = 0; i < displayer.Length; i++)
        {
            if (displayer[i] != null)
            {
                displayer[i].Fill(currentValue, targetValue);
            }
            else
            {
                Debug.LogError("Null Element Index " + i + " --> Time " + Time.time);
            }
        }
    }

    public static void Fill(List<PropertyDisplayer> displayer, float currentValue, float targetValue, float maxValue)
    {
        if (displayer == null || displayer.Count == 0)
        {
            return;
        }
        Fill(displayer.ToArray(), currentValue, targetValue, maxValue);
    }

    /// <summary>
    /// Each non-null element runs the full three-layer fill: current, then target, then max.
    /// </summary>
    public static void Fill(PropertyDisplayer[] displayer, float currentValue, float targetValue, float maxValue)
    {
        if (displayer == null || displayer.Length == 0)
        {
            return;
        }
        for (int i = 0; i < displayer.Length; i++)
        {
            if (displayer[i] != null)
            {
                displayer[i].Fill(currentValue, targetValue, maxValue);
            }
            else
            {
                Debug.LogError("Null Element Index " + i + " --> Time " + Time.time);
            }
        }
    }

  
}
