using UnityEngine;

/// <summary>
/// The top bar.
/// </summary>
public class TopBarW : MonoBehaviour
{
    public FirstPurchaseControl firstPurchase;

    public void OnFirstPuechaseClick()
    {
        firstPurchase.Open();
    }
}
