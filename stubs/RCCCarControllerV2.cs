// Stand-in for the car-physics package's controller (RCCCarControllerV2), which no registry here serves: whether
// the player may drive the car. The physics is not rebuilt.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool canControl = true;
}
