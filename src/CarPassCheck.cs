/*
 * One-shot trigger: when a Player-tagged collider enters, it runs the mission check and destroys
 * itself.
 */
using UnityEngine;

public class CarPassCheck : MonoBehaviour {

	void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            CarParkGameRule.single.CheckMission();
            Destroy(gameObject);
        }
    }
}
