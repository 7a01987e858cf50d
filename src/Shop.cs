/*
 * Fills a row of BuyCashButton children from parallel lists. GetCashButtons collects the buttons
 * in sibling order. FillInfos then copies the key, price, coin amount and icon at index i into
 * button i and calls its FillInfo. The last hotCount buttons show their hot image and the others
 * hide it. Back returns to ChangeScene.lastSceneName, going through the Loading scene when that is
 * Garage and through ChangeScene.StartChange otherwise.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour
{
    public List<BuyCashButton> cashButtons = new List<BuyCashButton>();
    public List<Sprite> cashButtonsIcons = new List<Sprite>();
    public List<string> itemsPurchaseKey = new List<string>();
    public List<float> itemsPurchasePrice = new List<float>();
    public List<int> itemsAddCoinCount = new List<int>();
    public int hotCount = 3;

    // Start is called before the first frame update
    void Start()
    {
    }

    [ContextMenu("GetCashButtons")]
    public void GetCashButtons()
    {
        cashButtons.Clear();
        cashButtons.AddRange(gameObject.GetComponentsInChildren<BuyCashButton>());
        cashButtons.Sort((a, b) =>
        {
            // Ordering by sibling index makes list position match hierarchy order, which the
            // parallel data lists rely on.
            return a.transform.GetSiblingIndex() - b.transform.GetSiblingIndex();
        });
    }

    [ContextMenu("FillInfos")]
    public void FillInfos()
    {
        // Every data list needs at least cashButtons.Count entries, read at the same index i.
        for (int i = 0; i < cashButtons.Count; i++)
        {
            cashButtons[i].key = itemsPurchaseKey[i];
            cashButtons[i].price = itemsPurchasePrice[i];
            cashButtons[i].AddCoin = itemsAddCoinCount[i];
            cashButtons[i].FillInfo();
            cashButtons[i].icon.sprite = cashButtonsIcons[i];
            cashButtons[i].icon.SetNativeSize();
            // With 6 buttons and hotCount 3, indices 0 to 2 hide the hot image and indices 3 to 5
            // show it.
            if (i < cashButtons.Count - hotCount)
            {
                if (cashButtons[i].hotImage)
                {
                    cashButtons[i].hotImage.gameObject.SetActive(false);
                }
            }
            else
            {
                if (cashButtons[i].hotImage)
                {
                    cashButtons[i].hotImage.gameObject.SetActive(true);
                }
            }
        }
    }

    public void Back()
    {
        if (ChangeScene.lastSceneName == "Garage")
        {
            Loading.LoadScene(ChangeScene.lastSceneName, "Loading");
        }
        else
        {
            ChangeScene.StartChange(ChangeScene.lastSceneName, 2);
        }
    }

    #region 按键

    void OnBuy1()
    {
    }

    void OnBuy2()
    {
    }

    void OnBuy3()
    {
    }
    void OnBuy4()
    {
    }
    void OnBuy5()
    {
    }
    void OnBuy6()
    {
    }
    #endregion
}
