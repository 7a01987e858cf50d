/*
 * Holds the transforms passed to each passenger's WalkToTarget when boarding.
 */
using UnityEngine;

public class BusRoadInfo : MonoBehaviour {

	public Transform[] list;
	void Start () {
	
	}

}
