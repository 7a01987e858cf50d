/*
 * Posts MissionComplete through NotificationCenter when a collider tagged Player enters this
 * trigger.
 */
using UnityEngine;

//结束触发器
public class EndTriger : MonoBehaviour
{

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "MissionComplete");
        }
    }
}
