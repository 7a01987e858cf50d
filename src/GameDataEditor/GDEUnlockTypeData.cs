namespace GameDataEditor
{
    public enum GDEUnlockTypeDataKeys
    {
        Coin,
        WatchAd,
        Dollar,
        Gift,
        Gold
    }

    /// <summary>
    /// An unlock type; its key names the unlock kinds it allows, such as "CoinGold".
    /// </summary>
    public class GDEUnlockTypeData
    {
        public string Key = string.Empty;
    }
}
