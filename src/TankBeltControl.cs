/*
 * Each frame, reads the vehicle rigidbody's velocity and yaw rate and gives each belt a speed.
 * That speed is the signed forward speed plus, for the left belt, or minus, for the right belt,
 * the yaw rate times angleToSpeedRatio.
 */
using UnityEngine;

public class TankBeltControl : MonoBehaviour
{
    public BeltMover leftBelt;
    public BeltMover rightBelt;
    public Rigidbody vehicle;
    public float speed;
    public float angleSpeed;
    public float angleToSpeedRatio;
    public float speedAngleOffset;

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        FreshSpeedInfo();
	}

    public void FreshSpeedInfo()
    {
        speed = vehicle.velocity.magnitude;
        // Speed is negative when the velocity points more than 90 degrees away from the vehicle's
        // forward. Example: speed 4, angleSpeed 0.5 and ratio 2 give 5 for the left belt and 3 for
        // the right.
        if(Vector3.Angle(vehicle.velocity, vehicle.transform.forward) > 90) { speed = -speed; }
        angleSpeed = vehicle.angularVelocity.y;

        FreshBelt();
    }

    [ContextMenu("FreshBelt")]
    void FreshBelt()
    {
        speedAngleOffset = angleSpeed * angleToSpeedRatio;
        leftBelt.FreshSpeed(speed + speedAngleOffset);
        rightBelt.FreshSpeed(speed - speedAngleOffset);
    }
}
