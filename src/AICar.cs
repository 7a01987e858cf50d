/*
 * Drives a rigidbody along linked RoadPoint waypoints at a fixed speed and presses it down with a
 * constant force.
 */
using UnityEngine;

public class AICar : MonoBehaviour {

	public RoadPoint point;
	Vector3 oldRotation;
	Vector3 saveangle;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (point == null) {
			return;
		}
		// LookAt only reads the target yaw. The rotation is then restored and turned at most 100
		// degrees per second toward that yaw, with pitch and roll cleared.
		oldRotation = transform.eulerAngles;
		transform.LookAt (point.transform);
		saveangle = transform.eulerAngles;
		transform.eulerAngles = oldRotation;
		saveangle.x = 0;
		saveangle.z = 0;
		transform.rotation = Quaternion.RotateTowards( transform.rotation, Quaternion.Euler(saveangle), 100 * Time.deltaTime);

		if (Vector3.Distance (transform.position, point.transform.position) < 3) {
			point = point.next;
		}
	}
	void FixedUpdate () {
		GetComponent<Rigidbody> ().velocity = transform.forward * 10;
		GetComponent<Rigidbody> ().AddForce(-transform.up*10000);
	}
}
