/*
 * Swings item's local rotation toward random Euler angles between startValue and endValue. After a
 * random wait within changeTimeRange, a new percent picks a target on the line between the two
 * values, and each frame the rotation turns toward that target at moveSpeed degrees per second.
 * Init starts at the midpoint with the shortest wait.
 */
using UnityEngine;

public class TankWeaponNPC : MonoBehaviour
{
    public Transform item;
    public Vector3 targetValue;
    public float targetPercent = 0.5f;
    public float changeTimeLeft = 2.0f;
    public Vector2 changeTimeRange = new Vector2(2.0f,5.0f);

    public Vector3 startValue;
    public Vector3 endValue;

    public float moveSpeed = 90;

    public void Init()
    {
        targetPercent = 0.5f;
        targetValue = Vector3.Lerp(startValue, endValue, targetPercent);
        changeTimeLeft = changeTimeRange.x;
    }

    public void UpdateItem()
    {
        changeTimeLeft -= Time.deltaTime;
        if (changeTimeLeft<=0)
        {
            changeTimeLeft = Random.Range(changeTimeRange.x, changeTimeRange.y);
            // The integer Random.Range excludes its upper bound, so the percent runs from 0.00 to
            // 0.99 in steps of 0.01 and never reaches endValue exactly.
            targetPercent = Random.Range(0, 100) / 100f;
            targetValue = Vector3.Lerp(startValue, endValue, targetPercent);
        }

        if(item != null)
        {
            // The target is interpolated on the Euler vectors. Example: start (0,-45,0), end
            // (0,45,0) and percent 0.75 give (0,22.5,0).
            item.localRotation = Quaternion.RotateTowards(item.localRotation, Quaternion.Euler(targetValue), moveSpeed * Time.deltaTime);
        }
    }

    // Use this for initialization
    void Start ()
    {
        Init();
    }
	
	// Update is called once per frame
	void Update ()
    {
        UpdateItem();
    }
}
