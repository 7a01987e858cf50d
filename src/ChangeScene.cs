using UnityEngine;

/// <summary>
/// Changes scene and remembers the one it left, so a scene can send the player back.
/// </summary>
public static class ChangeScene
{
    public static string lastSceneName;

    public static void StartChange(string scene, int changeType)
    {
        lastSceneName = Application.loadedLevelName;
        Application.LoadLevel(scene);
    }
}
