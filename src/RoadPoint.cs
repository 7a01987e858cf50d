using UnityEngine;

/// <summary>
/// Marks a road point that links to the next one and takes over the link of an overlapping point.
/// </summary>
public class RoadPoint : MonoBehaviour
{
    public RoadPoint next;

    // Start is called before the first frame update
    void Start()
    {
    }

    void LoadCar()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDrawGizmos()
    {
    }
    void OnTriggerEnter(Collider other)
    {
        // Only a point with no link yet adopts the overlapping point's link; that point is then
        // destroyed so each link is held once.
        if (next == null && other.GetComponent<RoadPoint>())
        {
            next = other.GetComponent<RoadPoint>().next;
            Destroy(other.gameObject);
        }
    }
}
