/*
 * Sets up an unlock panel from a GameDataEditor unlock item and carries out the chosen unlock.
 * SetUnlockData derives availability from isunlock and then calls SetUnlockType. SetUnlockType
 * stores the item and callback, fills price texts, and shows each payment root (coin, ad, dollar,
 * gift, gold) only when the unlock type key contains that type's name. Because it runs after
 * SetAvailable, the type check decides those five roots, while unlockTypesRoot and every mask keep
 * the availability state. Coin or gold payment, a successful billing and a completed rewarded
 * video all end in UnlockSuccess, which runs the stored callback.
 */
using System;
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


/// <summary>
/// 用于统一管理解锁模块，自动切换显示对应的解锁类型
/// </summary>
public class UnlockTypePanel : ZallalinComponent
{
    //回调
    public Action successCallback;

    public GameObject unlockTypesRoot; //用于控制根节点
    public GameObject unlockTypeMaskRoot; //用于控制根节点
    public Text coinPriceText;
    public GameObject coinUnlockRoot;
    public GameObject coinUnlockMaskRoot;
    public GameObject watchUnlockRoot;
    public GameObject watchUnlockMaskRoot;
    public Text dollarPrice;
    public GameObject dollarUnlockRoot;
    public GameObject dollarUnlockMaskRoot;
    public GameObject giftUnlockRoot;
    public GameObject giftUnlockMaskRoot;
    public Text goldPriceText;
    public GameObject goldUnlockRoot;
    public GameObject goldUnlockMaskRoot;

    /// <summary>
    /// SetUnlockType replaces this by reference, and the parameterless SetUnlockType reads whatever
    /// is stored here.
    /// </summary>
    public GDEUnLockItemData unLockItem = new GDEUnLockItemData();

    #region 是否可用
    public void SetUnlockData<T>(T itemData, Action unlockSuccessCallback = null)
where T : IGDEData, IGDEPropertyIsunlock, IGDEPropertyUnLockItem
    {
        // A locked item, where isunlock is false, counts as available: roots are shown and masks
        // are hidden.
        bool avaliable = !itemData.isunlock;
        SetAvailable(avaliable);
        SetUnlockType(itemData.unLockItem, unlockSuccessCallback);
    }

    /// <summary>
    /// Each root and its mask are set to opposite states.
    /// </summary>
    public void SetAvailable(bool flag)
    {
        ToggleOjectActive(unlockTypesRoot, flag);
        ToggleOjectActive(unlockTypeMaskRoot, !flag);

        ToggleOjectActive(coinUnlockRoot, flag);
        ToggleOjectActive(coinUnlockMaskRoot, !flag);

        ToggleOjectActive(watchUnlockRoot, flag);
        ToggleOjectActive(watchUnlockMaskRoot, !flag);

        ToggleOjectActive(dollarUnlockRoot, flag);
        ToggleOjectActive(dollarUnlockMaskRoot, !flag);

        ToggleOjectActive(giftUnlockRoot, flag);
        ToggleOjectActive(giftUnlockMaskRoot, !flag);

        ToggleOjectActive(goldUnlockRoot, flag);
        ToggleOjectActive(goldUnlockMaskRoot, !flag);
    }
    #endregion
    /// <summary>
    /// The callback is stored before the UI refresh and replaces any earlier one, even when the new
    /// one is null.
    /// </summary>
    public void SetUnlockType(GDEUnLockItemData unLockItem, Action unlockSuccessCallback = null)
    {
        this.unLockItem = unLockItem;
        SetUnlockSuccessCallback(unlockSuccessCallback);
        SetUnlockType();
    }
    /// <summary>
    /// Keys are matched by substring, so one key can enable several methods. For example, a key
    /// whose text contains both Coin and WatchAd shows both roots.
    /// </summary>
    public void SetUnlockType()
    {
        //Coins
        bool coinUnlock = CoinUnlockAvailable(unLockItem.unlockType);
        if (coinUnlock && coinPriceText != null)
        {
            coinPriceText.text = unLockItem.coin.ToString();
        }
        ToggleOjectActive(coinUnlockRoot, coinUnlock);

        //WatchAd
        ToggleOjectActive(watchUnlockRoot, WatchUnlockAvailable(unLockItem.unlockType));

        //Dollar
        bool dollarUnlock = DollarUnlockAvailable(unLockItem.unlockType);
        if (dollarUnlock && dollarPrice != null)
        {
            // GetUsdPrice adds a leading $ when it is missing, so 0.99 shows as $0.99.
            dollarPrice.text = GetUsdPrice(unLockItem.usd);
        }
        ToggleOjectActive(dollarUnlockRoot, dollarUnlock);


        //Gift
        ToggleOjectActive(giftUnlockRoot, GiftUnlockAvailable(unLockItem.unlockType));

        //Gold
        bool goldUnlock = GoldUnlockAvailable(unLockItem.unlockType);
        if (goldUnlock && goldPriceText != null)
        {
            goldPriceText.text = unLockItem.gold.ToString();
        }
        ToggleOjectActive(goldUnlockRoot, goldUnlock);
    }


    #region 设置回调
    public void SetUnlockSuccessCallback(Action unlockSuccessCallback)
    {
        successCallback = unlockSuccessCallback;
    }

    //流程报告
    public static string GetActionInfo(Action action)
    {
        // Builds a log string from the delegate's target and method name. For a multicast
        // delegate, Target and Method refer to the last subscriber only.
        string info = string.Empty;
        if (action == null)
        {
            info = " null Action";
        }
        else
        {
            info += (action.Target != null ? action.Target.ToString() : " -> null target");

            info += " --> " + action.Method.Name + " -- ";
        }
        return info;
    }

    /// <summary>
    /// Uses the same format as the parameterless version, for one- and two-argument delegates.
    /// </summary>
    public static string GetActionInfo<T>(Action<T> action)
    {
        string info = string.Empty;
        if (action == null)
        {
            info = " null Action";
        }
        else
        {
            info += (action.Target != null ? action.Target.ToString() : " -> null target");

            info += " --> " + action.Method.Name + " -- ";
        }
        return info;
    }

    public static string GetActionInfo<T1, T2>(Action<T1, T2> action)
    {
        string info = string.Empty;
        if (action == null)
        {
            info = " null Action";
        }
        else
        {
            info += (action.Target != null ? action.Target.ToString() : " -> null target");

            info += " --> " + action.Method.Name + " -- ";
        }
        return info;
    }


    #endregion


    #region Click类型按钮事件

    /// <summary>
    /// Requires a TopBarW in the scene; the first one found handles the first-purchase click.
    /// </summary>
    public void UnLockByOnGift()
    {
        FindObjectOfType<TopBarW>().OnFirstPuechaseClick();
    }


    public void UnLockByCashBuy()
    {
        UnLockByCashOrGold(false);
    }

    public void UnLockByGoldBuy()
    {
        UnLockByCashOrGold(true);
    }

    /// <summary>
    /// isGoldMoney selects gold over coins for the check, the payment and the shortage message.
    /// When funds suffice, it pays through Main and unlocks, then returns before the messages.
    /// </summary>
    void UnLockByCashOrGold(bool isGoldMoney)
    {
        if (Main.CheckEnoughtMoney(unLockItem, isGoldMoney))
        {
            //扣钱
            Main.PayMoeny(unLockItem, true, isGoldMoney);
            UnlockSuccess();
            return;
        }

        //金额不足
        if (isGoldMoney)
        {
            ShowNoEnoughGold();
        }
        else
        {
            ShowNoEnoughMoney();
        }
    }

    /// <summary>
    /// Passes this panel to BillItem; the BuySucceeded override below then unlocks.
    /// </summary>
    public void UnLockByPurchassItem()
    {
        //购买动作
        ZallalinSDK.Instance().BillItem(this, unLockItem.purchaseId);
    }
    public override void BuySucceeded()
    {
        UnlockSuccess();
    }

    /// <summary>
    /// Shows the no-ad dialog when no rewarded video is ready. A finished video comes back through
    /// OnUnityVideoAdCompleted.
    /// </summary>
    public void UnLockByWatchAd()
    {
        if (ZallalinSDK.Instance().IsRewardUnityVideoAdReady())
        {
            ZallalinSDK.Instance().WatchRewardUnityVideoAd(this);
        }
        else
        {
            ShowNoAdDialog();
        }
    }
    public void ShowNoAdDialog()
    {
        InfoWindowsCtrl.AddInfoNoAd();
    }
    public void ShowNoEnoughMoney()
    {
        InfoWindowsCtrl.AddInfo(this.gameObject, "Not enough coins!?", string.Empty, true);
    }

    public void ShowNoEnoughGold()
    {
        //金币不够
        InfoWindowsCtrl.AddInfo(this.gameObject, "Not enough golds!", string.Empty, true);
    }

    private void GoShop()
    {
        //输出商店
        milaTor.Widget.WidgetManager.Instance.Push(milaTor.Widget.WidgetName.ShopPanle, true, false, false,false);
    }

    #endregion


    #region 解锁动作
    public override void OnUnityVideoAdCompleted()
    {
        UnlockSuccess();
    }

    /// <summary>
    /// The shared end point of every unlock path. With no callback set, it only logs an error.
    /// </summary>
    void UnlockSuccess()
    {
        if (successCallback != null)
        {
            successCallback();
        }
        else
        {
            Debug.LogError("Success Callback is null");
        }
    }

    #endregion

    #region 静态方法

    #region 开显示隐藏方法

    /// <summary>
    /// Works on any component by toggling its GameObject; null entries are skipped by the
    /// single-item form.
    /// </summary>
    public static void ToggleOjectActive<T>(List<T> list, bool flag) where T : Component
    {
        if (list == null)
        {
            return;
        }

        for (int i = 0; i < list.Count; i++)
        {
            ToggleOjectActive(list[i], flag);
        }
    }

    /// <summary>
    /// Calls SetActive only on a change and ignores null. Because it compares activeSelf, an object
    /// hidden only by an inactive parent still counts as active.
    /// </summary>
    public static void ToggleOjectActive<T>(T obj, bool flag) where T : Component
    {
        if (obj != null && obj.gameObject.activeSelf != flag)
        {
            obj.gameObject.SetActive(flag);
        }
    }

    public static void ToggleOjectActive(List<GameObject> list, bool flag)
    {
        if (list == null)
        {
            return;
        }

        for (int i = 0; i < list.Count; i++)
        {
            ToggleOjectActive(list[i], flag);
        }
    }

    public static void ToggleOjectActive(GameObject obj, bool flag)
    {
        if (obj != null && obj.activeSelf != flag)
        {
            obj.SetActive(flag);
        }
    }

    /// <summary>
    /// Changes interactable only when it differs; a null list or button is ignored.
    /// </summary>
    public static void ToggleButtonInteractable(List<Button> list, bool flag)
    {
        if (list == null)
        {
            return;
        }

        for (int i = 0; i < list.Count; i++)
        {
            ToggleButtonInteractable(list[i], flag);
        }
    }

    public static void ToggleButtonInteractable(Button btn, bool flag)
    {
        if (btn != null && btn.interactable != flag)
        {
            btn.interactable = flag;
        }
    }


    #endregion

    //判断解锁类型
    public static bool CoinUnlockAvailable(GDEUnlockTypeData unlockType)
    {
        // Substring test against the enum name, so it is true for Coin even when the key also
        // names other types.
        return unlockType.Key.Contains(GDEUnlockTypeDataKeys.Coin.ToString());
    }

    public static bool WatchUnlockAvailable(GDEUnlockTypeData unlockType)
    {
        return unlockType.Key.Contains(GDEUnlockTypeDataKeys.WatchAd.ToString());
    }
    public static bool DollarUnlockAvailable(GDEUnlockTypeData unlockType)
    {
        return unlockType.Key.Contains(GDEUnlockTypeDataKeys.Dollar.ToString());
    }

    public static bool GiftUnlockAvailable(GDEUnlockTypeData unlockType)
    {
        return unlockType.Key.Contains(GDEUnlockTypeDataKeys.Gift.ToString());
    }

    public static bool GoldUnlockAvailable(GDEUnlockTypeData unlockType)
    {
        return unlockType.Key.Contains(GDEUnlockTypeDataKeys.Gold.ToString());
    }


    /// <summary>
    /// The Only variants need the whole key to equal one type name, so a key naming several types
    /// fails all five.
    /// </summary>
    public static bool OnlyCoinUnlockAvailable(GDEUnlockTypeData unlockType)
    {
        return unlockType.Key == GDEUnlockTypeDataKeys.Coin.ToString();
    }

    public static bool OnlyWatchUnlockAvailable(GDEUnlockTypeData unlockType)
    {
        return unlockType.Key == GDEUnlockTypeDataKeys.WatchAd.ToString();
    }
    public static bool OnlyDollarUnlockAvailable(GDEUnlockTypeData unlockType)
    {
        return unlockType.Key == GDEUnlockTypeDataKeys.Dollar.ToString();
    }

    public static bool OnlyGiftUnlockAvailable(GDEUnlockTypeData unlockType)
    {
        return unlockType.Key == GDEUnlockTypeDataKeys.Gift.ToString();
    }

    public static bool OnlyGoldUnlockAvailable(GDEUnlockTypeData unlockType)
    {
        return unlockType.Key == GDEUnlockTypeDataKeys.Gold.ToString();
    }
    //获取ShowName
    public static string GetShowName<T>(T item) where T : IGDEPropertyShowName, IGDEPropertyUnLockItem
    {
        // Falls back to the unlock item's info text when showName is null or empty.
        if (string.IsNullOrEmpty(item.showName))
        {
            return item.unLockItem.info;
        }
        return item.showName;
    }

    /// <summary>
    /// usd must be non-null. "1.99" becomes "$1.99", and "$1.99" is returned unchanged.
    /// </summary>
    public static string GetUsdPrice(string usd)
    {
        if (!usd.StartsWith("$"))
        {
            usd = "$" + usd;
        }
        return usd;
    }

    #endregion
}
