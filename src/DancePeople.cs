using UnityEngine;

/// <summary>
/// A waiting passenger. Sent to the bus it walks to the door and waits, or walks the whole path in and is gone.
/// </summary>
public class DancePeople : MonoBehaviour
{
    public float speed = 2;

    Transform[] path;
    bool goIn;
    int index;

    public void WalkToTarget(Transform[] path, bool goIn)
    {
        this.path = path;
        this.goIn = goIn;
        index = 0;
    }

    void Update()
    {
        if (path == null)
        {
            return;
        }
        transform.position = Vector3.MoveTowards(transform.position, path[index].position, speed * Time.deltaTime);
        if (goIn && transform.position == path[index].position)
        {
            index++;
            if (index == path.Length)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
