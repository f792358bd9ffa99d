/// <summary>
///   Item specifing milk bucket
/// </summary>
public class ItemBucketMilk : Item
{
    public ItemBucketMilk(byte id) 
        : base(id)
    {
        MaxStackSize = 1;
    }

    /// <summary>
    /// Drinking cures potion effects, then swaps the milk bucket for a new empty bucket in the
    /// current hotbar slot and in the inventory slot holding the milk id.
    /// </summary>
    public override ItemStack OnEaten(ItemStack itemStack, PlayerEntity playerEntity)
    {
        playerEntity.CurePotionEffects(itemStack);
        // replace in hotbar by emptyBucket
        var newItem = new ItemStack(BlockSet.BucketEmptyId, 1);
        var item = Player.Instance.Inventory.GetInventorySlotContainItem(itemStack.ItemId);
        playerEntity.Inventory.HotBar[Player.Instance.Inventory.CurrentItemIndex] = newItem;
        playerEntity.Inventory.Contents[item] = newItem;
        Player.Instance.SetCurrentItem(newItem);
        playerEntity.Inventory.CheckInventoryItems();
        // Stack size is not changed here, so a stack with a positive count comes back as-is; only
        // a count of zero or less yields a fresh empty bucket.
        return itemStack.StackSize <= 0 ? new ItemStack(ItemSet.Instance[BlockSet.BucketEmptyId]) : itemStack;
    }
}
