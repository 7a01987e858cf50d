/*
 * Declares the GameDataEditor interfaces: one empty marker interface and three that each expose
 * one read-only property.
 */
namespace GameDataEditor
{
    public interface IGDEData
    {
    }

    public interface IGDEPropertyIsunlock
    {
        bool isunlock { get; }
    }

    public interface IGDEPropertyUnLockItem
    {
        GDEUnLockItemData unLockItem { get; }
    }

    public interface IGDEPropertyShowName
    {
        string showName { get; }
    }
}
