/*
 * Static-batches the meshes under this object, in Awake or in Start depending on batchInAwake. A
 * positive delayTime postpones the combine.
 */
using UnityEngine;

public class BatchScene : MonoBehaviour
{
    public bool batchInAwake;
    public float delayTime = -1;

    // Use this for initialization
    void Awake ()
    {
        if(batchInAwake)
        {
            BatchSceneMeshFilter(delayTime);
        }
    }


    void Start()
    {
        if (!batchInAwake)
        {
            BatchSceneMeshFilter(delayTime);
        }
    }

    public void BatchSceneMeshFilter(float delayTime)
    {
        // A delay of zero or below, such as the default of -1, combines at once.
        if(delayTime>0)
        {
            // Invoke looks the method up by its name string, so renaming the parameterless
            // overload breaks the delayed path.
            Invoke("BatchSceneMeshFilter",delayTime);
        }
        else
        {
            BatchSceneMeshFilter();
        }
    }

    public void BatchSceneMeshFilter()
    {
        StaticBatchingUtility.Combine(this.gameObject);
    }
}
