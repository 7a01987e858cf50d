using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opens message windows.
/// </summary>
public static class InfoWindowsCtrl
{
    /// <summary>
    /// Opens a window under its owner showing the text.
    /// </summary>
    public static void AddInfo(GameObject owner, string info, string title, bool closeable)
    {
        GameObject window = new GameObject("InfoWindow");
        window.transform.parent = owner == null ? null : owner.transform;
        window.AddComponent<Text>().text = info;
    }

    public static void AddInfoNoAd()
    {
        AddInfo(null, "No video is ready, please try again later.", string.Empty, true);
    }
}
