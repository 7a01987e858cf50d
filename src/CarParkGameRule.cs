using UnityEngine;

/// <summary>
/// The level's rule: once every checkpoint the level started with is passed, the mission is complete.
/// </summary>
public class CarParkGameRule : MonoBehaviour
{
    public static CarParkGameRule single;

    public int passedCount;
    int checkCount;

    void Awake()
    {
        single = this;
    }

    void Start()
    {
        checkCount = FindObjectsOfType<CarPassCheck>().Length;
    }

    public void CheckMission()
    {
        passedCount++;
        if (passedCount >= checkCount)
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "MissionComplete");
        }
    }
}
