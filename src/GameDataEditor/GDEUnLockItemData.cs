namespace GameDataEditor
{
    /// <summary>
    /// How an item can be unlocked, and its prices.
    /// </summary>
    public class GDEUnLockItemData
    {
        public GDEUnlockTypeData unlockType = new GDEUnlockTypeData();
        public int coin;
        public int gold;
        public string usd;
        public string purchaseId;
        public string info;
    }
}
