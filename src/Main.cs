using GameDataEditor;

/// <summary>
/// The player's data for the run.
/// </summary>
public class UserData
{
    public int money;
    public int gold;
    public bool isDayTime = true;
    public float nightTimeBrakeAlpha;
    public bool hardModeUnlock;
    public bool inHardMode;
}

/// <summary>
/// The game's one instance, made on first use; it holds the user data and the mode being played.
/// </summary>
public class Main
{
    static Main single;

    UserData userData = new UserData();
    public int nowModeLevel;
    public bool isFirstFree;

    public static Main Sington()
    {
        if (single == null)
        {
            single = new Main();
        }
        return single;
    }

    public UserData GetUserData()
    {
        return userData;
    }

    /// <summary>
    /// Whether the gold (isGold) or the money covers the item's gold or coin price.
    /// </summary>
    public static bool CheckEnoughtMoney(GDEUnLockItemData item, bool isGold)
    {
        UserData data = Sington().userData;
        return isGold ? data.gold >= item.gold : data.money >= item.coin;
    }

    /// <summary>
    /// Takes the item's gold or coin price off.
    /// </summary>
    public static void PayMoeny(GDEUnLockItemData item, bool save, bool isGold)
    {
        UserData data = Sington().userData;
        if (isGold)
        {
            data.gold -= item.gold;
        }
        else
        {
            data.money -= item.coin;
        }
    }
}
