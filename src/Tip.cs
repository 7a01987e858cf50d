using UnityEngine;
using DG.Tweening;

/// <summary>
/// Pauses play while shown and closes on a click, but only after one second.
/// </summary>
public class Tip : MonoBehaviour
{

    public bool readOver;

    // Start is called before the first frame update
    void Start()
    {
        // The one-second delay stops the tap that opened the tip from also closing it.
        DOVirtual.DelayedCall(1, ReadOver);
        TimeManager.scale = 0;
    }

    void ReadOver()
    {
        readOver = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (readOver&&Input.GetMouseButtonDown(0))
        {
            Destroy(gameObject);
            // Restores normal time only when the tip closes, so play stays paused until then.
            TimeManager.scale = 1;
        }
    }
}
