// Stand-in for the billing and rewarded-video-ad service (ZallalinSDK), which is not rebuilt. It answers unpaid and
// has no ad ready; only a test's own call may set paid or adReady.
using UnityEngine;

/// <summary>A behaviour that billing and ads call back.</summary>
public class ZallalinComponent : MonoBehaviour
{
    public virtual void BuySucceeded()
    {
    }

    public virtual void OnUnityVideoAdCompleted()
    {
    }
}

public class ZallalinSDK
{
    static readonly ZallalinSDK instance = new ZallalinSDK();

    public bool paid, adReady;
    public string lastBilledKey;

    public static ZallalinSDK Instance() => instance;

    public void BillItem(ZallalinComponent component, string key)
    {
        lastBilledKey = key;
        if (paid)
        {
            component.BuySucceeded();
        }
    }

    public bool IsRewardUnityVideoAdReady() => adReady;

    public void WatchRewardUnityVideoAd(ZallalinComponent component)
    {
        if (adReady)
        {
            component.OnUnityVideoAdCompleted();
        }
    }
}
