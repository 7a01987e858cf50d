/*
 * Drives a progress display from a fraction. Fill snaps the value to a multiple of unit and stores
 * it as the target. Update eases currentProces toward that target at tweenMoveSpeed per unscaled
 * second. The eased value sets the Image fillAmount and lerps the optional position and rotation
 * indicators between their start and end values. A negative current value, withoutTween or edit
 * mode makes it jump straight to the target. The static Fill overloads apply one value to many
 * bars.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 进度条组件
/// </summary>
public class ProcessBar : MonoBehaviour {

    //UI组件
    public Image slotImage = null;
    public Transform positionIndicator = null;
    public Vector3 startPosition;
    public Vector3 endPosition;
    public Transform rotationIndicator = null;
    public Vector3 startEuler;
    public Vector3 endEuler;
    
    //经粗度处理
    [SerializeField]
    private float targetProcess = 0f; //未经处理的目标进度
    [SerializeField]
    private float currentProces = -1f; //当前进度

    //tweenMoveSpeed 
    public bool withoutTween = false;
    public float tweenMoveSpeed = 100f;
    public float unit = 0.001f;

    public void Fill(float value)
    {
        if (unit <= 0f)
        {
            unit = 0.001f;
        }
        // With unit 0.001, a value of 0.12345 gives 0.12345 / 0.001 = 123.45, which rounds to 123,
        // so the target is 0.123.
        targetProcess = unit * Mathf.RoundToInt(value / unit);
        FreshProcess();
    }

    public void Update()
    {
        // With withoutTween set, the bar refreshes only when the value changed. Otherwise it
        // refreshes every frame so the ease can finish.
        if (!withoutTween || currentProces != targetProcess)
        {
            FreshProcess();
        }
    }

    public void FreshProcess()
    {
        if (currentProces < 0f ||withoutTween
            || !Application.isPlaying
            ) //如果小于0，则直接进度到指定长度
        {
            currentProces = targetProcess;
        }
        else //平滑填充
        {
            // Unscaled delta time keeps the ease moving while Time.timeScale is 0.
            currentProces = Mathf.MoveTowards(currentProces, targetProcess, tweenMoveSpeed * Time.unscaledDeltaTime);
        }
        if (slotImage != null)
        {
            //处理Slot
            slotImage.fillAmount = currentProces;
        }
        if (positionIndicator != null)
        {
            //处理Pos
            positionIndicator.localPosition = Vector3.Lerp(startPosition, endPosition, currentProces);
        }
        if (rotationIndicator != null)
        {
            //处理Euler
            rotationIndicator.localEulerAngles = Vector3.Lerp(startEuler, endEuler, currentProces);
        }
    }

    public static void Fill(ProcessBar[] list, float value)
    {
        if (list == null || list.Length == 0)
        {
            return;
        }
        for (int i = 0; i < list.Length; i++)
        {
            list[i].Fill(value);
        }
    }
    public static void Fill(List<ProcessBar> list, float value)
    {
        if (list == null || list.Count == 0)
        {
            return;
        }
        Fill(list.ToArray(), value);
    }
}
