namespace GameDataEditor
{
    /// <summary>
    /// Something the player can unlock: a car or a map.
    /// </summary>
    public class GDEGoodsData : IGDEData, IGDEPropertyIsunlock, IGDEPropertyUnLockItem, IGDEPropertyShowName
    {
        public bool isunlock { get; set; }
        public GDEUnLockItemData unLockItem { get; set; } = new GDEUnLockItemData();
        public string showName { get; set; }
    }
}
