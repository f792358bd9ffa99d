/// <summary>
///   <see cref="Item" /> class for beds
/// </summary>
internal class ItemBed : ItemBlock
{
    public ItemBed(byte id)
        : base(id)
    {
        IsBlock = false;
        MaxStackSize = 1;
        Atlas = ItemSet.AtlasItem;
    }
}
