// Stand-in for Unity's Standard Assets cross-platform input (UnityStandardAssets.CrossPlatformInput): virtual axes
// and buttons that touch controls or the host set and the scripts read.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> buttons = new HashSet<string>();

        public static float GetAxis(string name) => axes.TryGetValue(name, out float value) ? value : 0;
        public static void SetAxis(string name, float value) => axes[name] = value;
        public static bool GetButton(string name) => buttons.Contains(name);
        public static void SetButtonDown(string name) => buttons.Add(name);
        public static void SetButtonUp(string name) => buttons.Remove(name);
    }

    /// <summary>While pressed it drives its axis at axisValue; released, back to 0.</summary>
    public class AxisTouchButton : MonoBehaviour
    {
        public string axisName = "Vertical";
        public float axisValue = 1;
        bool pressed;

        public void OnPointerDown(PointerEventData data) => pressed = true;

        public void OnPointerUp(PointerEventData data)
        {
            pressed = false;
            CrossPlatformInputManager.SetAxis(axisName, 0);
        }

        void Update()
        {
            if (pressed)
            {
                CrossPlatformInputManager.SetAxis(axisName, axisValue);
            }
        }
    }
}
