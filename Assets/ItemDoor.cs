/// <summary>
///   Item type class to handle right clicking action
/// </summary>
public class ItemDoor : ItemBlock
{
    public ItemDoor(byte id)
        : base(id)
    {
        MaxStackSize = 1;
        IsBlock = false;
        Atlas = ItemSet.AtlasItem;
    }
}
