using UnityEngine;

public class Dontde : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        // Keeps this object alive across scene loads.
        DontDestroyOnLoad(gameObject);
    }

    [ContextMenu("DestroyAllTrees")]
    void DestroyAllTrees()
    {
        // Editor helper: repeats until no object named Tree is left, removing them all at once.
        while (GameObject.Find("Tree") != null)
        {
            DestroyImmediate(GameObject.Find("Tree"));
        }

    }
}
