/*
 * Picks the driver's steering animation each frame from the CrossPlatformInputManager Horizontal
 * axis. A positive value crossfades to DriveTurnRight, a negative one to DriveTurnLeft and exactly
 * zero to IdleDrive, each with a 0.1 crossfade. The IsName check on layer 0 skips the crossfade
 * when that state is already current, so the animation is not restarted every frame.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;


public class DriverMan : MonoBehaviour
{
    Animator animator;
    float oldAxis;
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (CrossPlatformInputManager.GetAxis("Horizontal") > 0)
        {
            if (!animator.GetCurrentAnimatorStateInfo(0).IsName("DriveTurnRight"))
            {
                animator.CrossFade("DriveTurnRight", 0.1f);
            }
        }

        if (CrossPlatformInputManager.GetAxis("Horizontal") < 0)
        {
            if (!animator.GetCurrentAnimatorStateInfo(0).IsName("DriveTurnLeft"))
            {
                animator.CrossFade("DriveTurnLeft", 0.1f);
            }
        }


        // Only an exact 0 counts as idle, so any small nonzero axis value keeps a turn pose.
        if (CrossPlatformInputManager.GetAxis("Horizontal") == 0)
        {
            if (!animator.GetCurrentAnimatorStateInfo(0).IsName("IdleDrive"))
            {
                animator.CrossFade("IdleDrive", 0.1f);
            }
        }
        oldAxis = CrossPlatformInputManager.GetAxis("Horizontal");
    }
}
