using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;

/// <summary>
/// The first-purchase offer of cars and maps.
/// </summary>
public class FirstPurchaseControl : MonoBehaviour
{
    public List<GDEGoodsData> cars = new List<GDEGoodsData>();
    public List<GDEGoodsData> scenes = new List<GDEGoodsData>();

    /// <summary>
    /// Shows the offer, whose buttons then turn off what is already owned.
    /// </summary>
    public void Open()
    {
        gameObject.SetActive(true);
        CheckCarMapbuyWithCoin[] buttons = gameObject.GetComponentsInChildren<CheckCarMapbuyWithCoin>();
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].CheckItem(this);
        }
    }
}
