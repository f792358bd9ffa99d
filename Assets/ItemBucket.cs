/*
 * Bucket item; an empty one (container id 0) used on a cow turns into a milk bucket in both the
 * current hotbar slot and the matching inventory slot, and becomes the held item.
 */
using UnityEngine;

public class ItemBucket : Item
{
    private byte _containerId;

    public ItemBucket(byte id, byte containerId)
        : base(id)
    {
        _containerId = containerId;
        MaxStackSize = 1;
    }

    public override bool OnItemUse(Map map, ItemStack itemStack, Entity entity)
    {
        if (entity is Cow && _containerId == 0)
        {
            var newItem = new ItemStack(BlockSet.BucketMilkId, 1);
            var item = Player.Instance.Inventory.GetInventorySlotContainItem(itemStack.ItemId);
            Player.Instance.Inventory.HotBar[Player.Instance.Inventory.CurrentItemIndex] = newItem;
            Player.Instance.Inventory.Contents[item] = newItem;
            Player.Instance.SetCurrentItem(newItem);
            Player.Instance.Inventory.CheckInventoryItems();
            // True marks the use as handled; any other entity or a non-empty bucket returns false.
            return true;
        }

        return false;
    }
}
