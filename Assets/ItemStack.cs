/*
 * Holds a count, an item id and a durability value for one stack. It resolves the Item through
 * ItemSet.Instance on every access, so use, mining strength, harvesting and naming are delegated
 * to the shared registry entry. Count and durability reductions are gated by the static CanChange
 * flag, and NeedToRemove tells the owner when the stack is exhausted.
 */
using protocol;
using System;
using UnityEngine;

public class ItemStack
{
    public byte StackSize
    {
        get; private set;
    }
    public byte ItemId
    {
        get; private set;
    }
    public short ItemDurability
    {
        get; private set;
    }

    public Item Item
    {
        get
        {
            // Looked up on each call, so ItemSet must be alive. An unregistered id yields null,
            // and members that dereference Item then throw.
            return ItemSet.Instance[ItemId];
        }
    }

    public int IconIndex
    {
        get
        {
            return Item.IconIndex;
        }
    }

    public float GetStrVsBlock(Block block)
    {
        return Item.GetStrengthVsBlock(block);
    }

    public ItemStack(byte id) : this(id, 1, 0)
    {
    }

    public ItemStack(Block block) : this(block, 1)
    {
    }

    public ItemStack(Block block, byte stackSize) : this(block.Id, stackSize, 0)
    {
    }

    /// <summary>
    /// For blocks, the stored id is whatever the block drops for that data value, while the
    /// durability argument is kept as given.
    /// </summary>
    public ItemStack(Block block, byte stackSize, short itemDurability) : this(block.IdDropped((byte)itemDurability), stackSize, itemDurability)
    {
    }

    /// <summary>
    /// Constructing from an Item starts durability at its MaxDurability; the raw id constructors
    /// start at 0.
    /// </summary>
    public ItemStack(Item item) : this(item.Id, 1, item.MaxDurability)
    {
    }

    public ItemStack(Item item, byte stackSize) : this(item.Id, stackSize, item.MaxDurability)
    {
    }

    public ItemStack(Item item, byte stackSize, short itemDurability) : this(item.Id, stackSize, itemDurability)
    {
    }

    public ItemStack(byte id, byte stackSize) : this(id, stackSize, 0)
    {
    }

    public ItemStack(byte itemId, byte stackSize, short itemDurability)
    {
        ItemId = itemId;
        StackSize = stackSize;
        ItemDurability = itemDurability;
    }

    public byte MaxStackSize
    {
        get
        {
            return Item.MaxStackSize;
        }
    }

    public bool IsStackable
    {
        get
        {
            // A damaged damageable stack never stacks, even when MaxStackSize is above 1.
            return MaxStackSize > 1 && (!IsItemStackDamageable || !IsItemDamaged);
        }
    }

    public bool IsItemStackDamageable
    {
        get
        {
            // Requires CanChange, so while that flag is false no stack counts as damageable.
            // DamageItem then does nothing, and NeedToRemove only checks for an empty stack.
            return Item.MaxDurability > 0 && !HasSubtypes && CanChange;
        }
    }

    public bool HasSubtypes
    {
        get
        {
            return Item.HasSubtypes;
        }
    }

    public bool IsItemDamaged
    {
        get { return IsItemStackDamageable && ItemDurability < Item.MaxDurability && CanChange; }
    }

    public int ItemDamageForDisplay
    {
        get
        {
            return ItemDurability;
        }
    }

    public string ItemName
    {
        get
        {
            // The durability value doubles as a variant selector and is truncated to a byte for
            // name lookup.
            return Item.GetName((byte)ItemDurability);
        }
    }

    public string DisplayItemName
    {
        get
        {
            return Item.GetDisplayName((byte)ItemDurability);
        }
    }

    private void DecreaseItemDurability(short itemDamage)
    {
        if (!CanChange)
        {
            return;
        }
        // The ItemDamaged event fires before the clamp, so a handler can observe a negative
        // durability. For example, 1 minus 2 gives -1 during the event, then 0.
        ItemDurability -= itemDamage;
        DoItemDamage();
        if (ItemDurability < 0)
        {
            ItemDurability = 0;
        }
    }

    public int MaxDurability
    {
        get
        {
            return Item.MaxDurability;
        }
    }

    public bool CanHarvestBlock(Block block)
    {
        return Item.CanHarvestBlock(block);
    }

    public ItemStack SplitStack(byte count)
    {
        var itemStack = new ItemStack(ItemId, count, ItemDurability);
        StackSize -= count;
        return itemStack;
    }

    public static ItemStack CopyItemStack(ItemStack itemStack)
    {
        return itemStack == null ? null : itemStack.Copy();
    }

    public ItemStack Copy()
    {
        var itemStack = new ItemStack(ItemId, StackSize, ItemDurability);
        return itemStack;
    }

    public bool IsItemEqual(ItemStack itemStack)
    {
        return ItemId == itemStack.ItemId && ItemDurability == itemStack.ItemDurability;
    }

    public void OnItemUse(Map map, Ray worldRay)
    {
        Item.OnItemUse(map, this, worldRay);
    }

    public bool OnItemUse(Map map, Entity entity)
    {
        return Item.OnItemUse(map, this, entity);
    }

    public void OnBlockDestroyed(Map map, byte id, Vector3i position)
    {
        Item.OnBlockDestroyed(map, this, id, position);
    }

    public void DamageItem(short damage)
    {
        if(IsItemStackDamageable)
        {
            DecreaseItemDurability(damage);
        }
    }

    public void DecreaseItemCount(byte count = 1)
    {
        if(!CanChange)
        {
            return;
        }
        // Byte subtraction wraps: taking 2 from a stack of 1 gives 255. That exceeds any
        // MaxStackSize below 255, so the stack is reset to 0.
        StackSize -= count;
        if(StackSize > MaxStackSize)
        {
            StackSize = 0;
        }
    }

    public byte IncreaseItemCount(byte count)
    {
        // Adds only up to the remaining room and returns what was actually added. For example,
        // with 60 held, a maximum of 64 and a request of 10, count becomes 4, the stack becomes
        // 64, and 4 is returned.
        if (StackSize + count > MaxStackSize)
        {
            count = (byte)(MaxStackSize - StackSize);
        }
        StackSize += count;
        return count;
    }

    public void SetStackSize(byte count)
    {
        StackSize = count;
    }

    public int GetDamageVsEntity(Entity entity)
    {
        return Item.GetDamageVsEntity(entity);
    }

    public void HitEntity(LivingEntity livingEntity, Player player)
    {
        Item.HitEntity(this, livingEntity, player);
    }

    public event Action ItemDamaged;

    public bool NeedToRemove
    {
        get
        {
            // Empty stacks, and damageable stacks worn down to 0 durability, are due for removal.
            return StackSize == 0 || (StackSize > 0 && ItemDurability == 0 && IsItemStackDamageable);
        }
    }

    private void DoItemDamage()
    {
        if(ItemDamaged != null)
        {
            ItemDamaged();
        }
    }

    public ItemStack OnFoodEaten(PlayerEntity playerEntity)
    {
        return Item.OnEaten(this, playerEntity);
    }

    /// <summary>
    /// Global switch shared by all stacks. When it is false, DecreaseItemCount and DamageItem leave
    /// the stack unchanged.
    /// </summary>
    public static bool CanChange;
}
