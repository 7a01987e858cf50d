using UnityEngine;

/// <summary>
/// The loading scene's behaviour: LoadScene goes to the loading scene, which then loads the target scene.
/// </summary>
public class Loading : MonoBehaviour
{
    static string targetScene;

    public static void LoadScene(string scene, string loadingScene)
    {
        targetScene = scene;
        Application.LoadLevel(loadingScene);
    }

    void Start()
    {
        Application.LoadLevel(targetScene);
    }
}
