using UnityEngine;

/// <summary>
/// The PlayerPrefs keys of the modes, and whether free mode has been bought.
/// </summary>
public class ModeInfo
{
    static ModeInfo single;

    public string IsFreeMode = "IsFreeMode";
    public string HaveEnteredFreeMode = "HaveEnteredFreeMode";
    public string FreeModeIsUnLock = "FreeModeIsUnLock";

    public static ModeInfo GetSington()
    {
        if (single == null)
        {
            single = new ModeInfo();
        }
        return single;
    }

    /// <summary>
    /// Only the flag that the free mode purchase sets unlocks it.
    /// </summary>
    public bool UnlockFreeMode()
    {
        return PlayerPrefs.GetInt(FreeModeIsUnLock, 0) == 1;
    }
}
