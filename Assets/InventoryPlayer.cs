/*
 * Holds a player's items in three arrays: main slots, four armor slots and a hot bar. Adding goes
 * through AddItemStackToInventory, which calls StorePartialItemStack repeatedly to top up matching
 * stacks or open empty main slots; each newly opened stack is also placed by reference in the
 * first free hot bar slot. The held item is a hot bar index, and holding a damageable stack
 * subscribes CheckInventoryItems to its damage event, so worn-out stacks are purged from all
 * arrays and NotifyInventoryChanged fires. Subclasses allocate MainInventory and set the digging
 * and harvesting rules.
 */
using System;
using System.Linq;

/// <summary>
/// Keeps inventory of the player
/// </summary>
public abstract class InventoryPlayer : IInventory
{
    // A stack of items
    // Maximum number of items in one stack
    private const int MaxStackSize = 64;

    // How many blocks in hot bar
    public const int MaxHotBarSize = 9;

    // Player that owns this inventory
    public PlayerEntity Player;

    /// <summary>
    /// Raised by DoNotifyInventoryChanged, which CheckInventoryItems, WearArmor and RemoveArmor
    /// call after they change slots.
    /// </summary>
    public event Action NotifyInventoryChanged;

    /// <summary>
    /// Raised at the end of DamageArmor, even when every armor slot was empty.
    /// </summary>
    public event Action ArmorDamaged;

    /// <summary>
    /// Left null here; each subclass constructor allocates it with MaxSize entries, and
    /// Init(inventory, armor, hotbar) can replace it.
    /// </summary>
    public ItemStack[] MainInventory { get; protected set; }

    public ItemStack[] ArmorInventory { get; private set; }

    public ItemStack[] HotBar { get; private set; }
    public int CurrentItemIndex { get; private set; }

    public abstract int MaxSize { get; }
    public virtual string Name { get { return "Container.Inventory"; } }

    protected InventoryPlayer(PlayerEntity player)
    {
        Player = player;
        // The four slots are indexed by the ArmorType value cast to byte in WearArmor, RemoveArmor
        // and GetArmorInSlot.
        ArmorInventory = new ItemStack[4];
        HotBar = new ItemStack[MaxHotBarSize];
        // -1 means nothing is held; CurrentItem and the indexer's getter both read it as empty.
        CurrentItemIndex = -1;
    }

    /// <summary>
    /// One flat index space: 0 to MainInventory.Length-1 are main slots and the following indices
    /// are armor, so with 36 main slots index 37 is armor slot 1. The hot bar cannot be reached
    /// through this indexer.
    /// </summary>
    public ItemStack this[int index]
    {
        get
        {
            if (index == -1)
                return null;

            ItemStack[] contents = MainInventory;
            if (index >= contents.Length)
            {
                index -= contents.Length;
                contents = ArmorInventory;
            }

            return contents[index];
        }
        set
        {
            ItemStack[] contents = MainInventory;
            if (index >= contents.Length)
            {
                index -= contents.Length;
                contents = ArmorInventory;
            }

            contents[index] = value;
        }
    }

    /// <summary>
    /// Sums StackSize over main slots with this id; durability has to match only when the stack
    /// HasSubtypes, so for an item without subtypes, stacks of any durability are counted.
    /// </summary>
    public int GetItemCount(byte id, short itemDurability)
    {
        int count = 0;
        for (int i = 0; i < MainInventory.Length; i++)
        {
            ItemStack itemStack = MainInventory[i];
            if (itemStack == null || itemStack.Item.Id != id)
                continue;

            // Filter items by durability (meta) only if that item has subtypes (meta variations)
            if (itemStack.ItemDurability == itemDurability && itemStack.HasSubtypes ||
                !itemStack.HasSubtypes)
                count += itemStack.StackSize;
        }
        return count;
    }

    /// <summary>
    /// Takes up to count items from a slot in the indexer's flat index space and returns them as a
    /// stack. Asking for at least the whole stack, e.g. 10 from a stack of 6, returns a copy of all
    /// 6 and empties the slot; asking for 4 from 6 splits off 4 and leaves 2. An empty slot gives
    /// null.
    /// </summary>
    public ItemStack DecreaseStackSize(int index, byte count)
    {
        ItemStack[] inventory = MainInventory;
        if (index >= MainInventory.Length)
        {
            inventory = ArmorInventory;
            index -= MainInventory.Length;
        }

        if (inventory[index] != null)
        {
            if (inventory[index].StackSize <= count)
            {
                var itemStack = inventory[index].Copy();
                // The original object is zeroed before the slot drops it, so any other holder of
                // that reference, such as the hot bar, sees a stack of size 0.
                inventory[index].SetStackSize(0);
                inventory[index] = null;
                return itemStack;
            }

            var split = inventory[index].SplitStack(count);

            // A split that leaves nothing behind is stored as null rather than as a zero-size
            // stack.
            if (inventory[index].StackSize == 0)
                inventory[index] = null;

            return split;
        }
        return null;
    }

    /// <summary>
    /// Empties one main slot only; unlike DecreaseStackSize, indices past MainInventory are not
    /// mapped into the armor slots.
    /// </summary>
    public void Clear(int index)
    {
        MainInventory[index] = null;
    }

    /// <summary>
    /// Clears all three arrays but leaves CurrentItemIndex and the held ItemStack as they are, and
    /// raises no change event.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < MainInventory.Length; i++)
            MainInventory[i] = null;

        for (int i = 0; i < ArmorInventory.Length; i++)
            ArmorInventory[i] = null;

        for (int i = 0; i < HotBar.Length; i++)
            HotBar[i] = null;
    }

    /// <summary>
    /// Gets the list of the items.
    /// </summary>
    public ItemStack[] Contents
    {
        get { return MainInventory; }
    }

    /// <summary>
    /// Gets the armour slots of the items
    /// </summary>
    public ItemStack[] ArmorContents
    {
        get { return ArmorInventory; }
    }

    /// <summary>
    /// Gets the item that the player is holding now.
    /// </summary>
    public ItemStack CurrentItem
    {
        get
        {
            // Any index outside the hot bar, including -1 or an index left past the end after
            // SetHotBarCount shrinks the array, yields null.
            return CurrentItemIndex < HotBar.Length && CurrentItemIndex >= 0
                ? HotBar[CurrentItemIndex]
                : null;
        }
        set
        {
            // Clearing detaches the damage handler from the previously held stack before
            // forgetting the index, so that stack stops triggering CheckInventoryItems.
            if (value == null)
            {
                if (CurrentItemIndex != -1 &&
                    HotBar[CurrentItemIndex] != null &&
                    HotBar[CurrentItemIndex].IsItemStackDamageable)
                {
                    HotBar[CurrentItemIndex].ItemDamaged -= CheckInventoryItems;
                }

                CurrentItemIndex = -1;
                return;
            }

            // The previously held stack is detached first, so a stack does not stay subscribed
            // after it stops being held.
            if (CurrentItemIndex != -1 &&
                HotBar[CurrentItemIndex] != null &&
                HotBar[CurrentItemIndex].IsItemStackDamageable)
            {
                HotBar[CurrentItemIndex].ItemDamaged -= CheckInventoryItems;
            }

            // Looks for the same object by reference, so reselecting an item already in the hot
            // bar keeps its slot.
            int index = -1;
            for (int i = 0; i < HotBar.Length; i++)
            {
                if (HotBar[i] == value)
                {
                    index = i;
                    break;
                }
            }

            if (index == -1)
                index = HotBar.FirstEmpty(Hotkeys.Count - 1);

            // When the hot bar is full, every entry moves one slot right, the last one leaves the
            // hot bar, and the new item takes slot 0.
            if (index == -1)
            {
                ShiftHotBarItems(HotBar.Length - 1);
                index = 0;
            }

            HotBar[index] = value;

            CurrentItemIndex = index;

            // Ties wear of the held stack to CheckInventoryItems, which removes stacks flagged
            // NeedToRemove and raises NotifyInventoryChanged.
            if (HotBar[index].IsItemStackDamageable)
            {
                HotBar[index].ItemDamaged += CheckInventoryItems;
            }
        }
    }

    /// <summary>
    /// Copies entries 0..index-1 up by one, overwriting the entry at index, then empties slot 0;
    /// with index 8 on a nine-slot hot bar, the old slot 8 entry is dropped.
    /// </summary>
    private void ShiftHotBarItems(int index)
    {
        for (int i = index - 1; i >= 0; i--)
        {
            HotBar[i + 1] = HotBar[i];
        }

        HotBar[0] = null;
    }

    /// <summary>
    /// Both overloads return the first main slot holding a matching item, or -1; armor and hot bar
    /// are not searched. This one compares with Item.Equals and the next one compares ItemId.
    /// </summary>
    public int GetInventorySlotContainItem(Item item)
    {
        for (int i = 0; i < MainInventory.Length; i++)
        {
            if (MainInventory[i] != null && MainInventory[i].Item.Equals(item))
                return i;
        }
        return -1;
    }

    public int GetInventorySlotContainItem(int itemId)
    {
        for (int i = 0; i < MainInventory.Length; i++)
        {
            if (MainInventory[i] != null && MainInventory[i].ItemId == itemId)
                return i;
        }
        return -1;
    }

    /// <summary>
    /// Returns first empty index
    /// </summary>
    private int FirstEmptyStackIndex
    {
        get
        {
            for (int i = 0; i < MainInventory.Length; i++)
            {
                if (MainInventory[i] == null)
                    return i;
            }
            return -1;
        }
    }

    /// <summary>
    /// Sweeps all three arrays for stacks flagged NeedToRemove and then notifies listeners, even
    /// when nothing was removed.
    /// </summary>
    public void CheckInventoryItems()
    {
        for (int i = 0; i < MainInventory.Length; i++)
        {
            ItemStack item = MainInventory[i];
            if (item != null && item.NeedToRemove)
                MainInventory[i] = null;
        }

        for (int i = 0; i < ArmorInventory.Length; i++)
        {
            ItemStack item = ArmorInventory[i];
            if (item != null && item.NeedToRemove)
                ArmorInventory[i] = null;
        }

        for (int i = 0; i < HotBar.Length; i++)
        {
            ItemStack item = HotBar[i];
            if (item != null && item.NeedToRemove)
                HotBar[i] = null;
        }

        DoNotifyInventoryChanged();
    }

    public void DoNotifyInventoryChanged()
    {
        if (NotifyInventoryChanged != null)
            NotifyInventoryChanged();
    }

    public bool HasItem(int itemId)
    {
        int index = GetInventorySlotContainItem(itemId);
        return index >= 0;
    }

    /// <summary>
    /// Returns true when at least one item was stored, even if some did not fit. itemStack is
    /// changed in place, so afterwards its StackSize is the count that did not fit.
    /// </summary>
    public bool AddItemStackToInventory(ItemStack itemStack)
    {
        if (itemStack == null)
            return false;

        int initialSize = itemStack.StackSize;
        int stackSize;
        // Each pass stores into one slot, and the loop ends when everything fits or a pass stores
        // nothing. Example: adding 10 with one slot at 60 of 64 and an empty slot stores 4 in the
        // first pass, leaving 6, then opens a new stack for those 6 and ends at 0.
        do
        {
            stackSize = itemStack.StackSize;
            itemStack.SetStackSize(StorePartialItemStack(itemStack));
        } while ((itemStack.StackSize > 0) && (itemStack.StackSize < stackSize));

        // False when no slot took any of the items
        return itemStack.StackSize < initialSize;

    }

    /// <summary>
    /// Removes itemStack.StackSize matching items from main slots, first match first. Example:
    /// removing 10 with slots of 6 and 20 clears the 6, cuts the 20 to 16 and returns true. If
    /// matches run out, it returns false with itemStack reduced by what was taken and those slots
    /// already emptied; armor and hot bar arrays are not touched.
    /// </summary>
    public bool RemoveItemStackFromInventory(ItemStack itemStack)
    {
        if (itemStack == null)
            return false;

        do
        {
            int index = GetFirstStackIndex(itemStack);
            if (index == -1)
                return false;

            byte count = itemStack.StackSize;
            if (count >= MainInventory[index].StackSize)
            {
                count -= MainInventory[index].StackSize;
                MainInventory[index] = null;
                itemStack.SetStackSize(count);
            }
            else
            {
                count = (byte)(MainInventory[index].StackSize - count);
                MainInventory[index].SetStackSize(count);

                itemStack.SetStackSize(0);
            }

            if (itemStack.StackSize > 0)
                continue;

            return true;

        } while (true);
    }

    /// <summary>
    /// Stores as much as one slot can take and returns the count still left over;
    /// AddItemStackToInventory calls it until that count stops falling.
    /// </summary>
    private byte StorePartialItemStack(ItemStack itemStack)
    {
        byte itemId = itemStack.ItemId;
        byte requiredSize = itemStack.StackSize;
        int stackId;

        if (itemStack.IsStackable)
        {
            // A partly filled stack with the same id and durability is topped up before an empty
            // slot is opened.
            stackId = GetFirstAvailableStackIndex(itemStack);
            // Empty stack
            if (stackId < 0)
                stackId = FirstEmptyStackIndex;

            // No empty stack
            if (stackId < 0)
                return requiredSize;


            // A newly opened slot starts as an empty stack with the incoming id and durability and
            // is offered to the hot bar, so both arrays share that object.
            if (MainInventory[stackId] == null)
            {
                MainInventory[stackId] = new ItemStack(itemId, 0, itemStack.ItemDurability);
                AddItemStackToHotBar(MainInventory[stackId]);
            }

            // Takes the smaller of what is left and the room in the slot: 10 wanted into a stack
            // of 60 with MaxStackSize 64 stores 4 and returns 6.
            byte size = (requiredSize > MainInventory[stackId].MaxStackSize - MainInventory[stackId].StackSize) ?
                (byte)(MainInventory[stackId].MaxStackSize - MainInventory[stackId].StackSize) : requiredSize;

            requiredSize -= size;
            MainInventory[stackId].IncreaseItemCount(size);
            return requiredSize;
        }

        // A non-stackable stack is copied whole into the first empty slot and reported as fully
        // stored.
        stackId = FirstEmptyStackIndex;
        if (stackId < 0)
            return requiredSize;

        if (MainInventory[stackId] == null)
        {
            MainInventory[stackId] = ItemStack.CopyItemStack(itemStack);
            AddItemStackToHotBar(MainInventory[stackId]);
        }

        return 0;
    }

    /// <summary>
    /// When the hot bar is full, the stack stays only in the main inventory.
    /// </summary>
    private void AddItemStackToHotBar(ItemStack itemStack)
    {
        for (int i = 0; i < HotBar.Length; i++)
        {
            if (HotBar[i] != null)
                continue;

            HotBar[i] = itemStack;
            return;
        }
    }

    private int GetFirstStackIndex(ItemStack itemStack)
    {
        for (int i = 0; i < MainInventory.Length; i++)
        {
            ItemStack item = MainInventory[i];
            if (item != null && item.Equals(itemStack))
                return i;
        }
        return -1;
    }

    /// <summary>
    /// A slot qualifies only if it is stackable, not full, and has the same id and durability as
    /// the incoming stack.
    /// </summary>
    private int GetFirstAvailableStackIndex(ItemStack itemStack)
    {
        for (int i = 0; i < MainInventory.Length; i++)
        {
            ItemStack item = MainInventory[i];
            if (item != null && item.ItemId == itemStack.ItemId && item.IsStackable && item.StackSize < item.MaxStackSize &&
                item.ItemDurability == itemStack.ItemDurability )
                return i;
        }
        return -1;
    }

    /// <summary>
    /// True if a new stack could be opened or an existing one topped up; it does not check whether
    /// the whole stack fits.
    /// </summary>
    public bool CanPutToInventory(ItemStack itemStack)
    {
        return FirstEmptyStackIndex != -1 || GetFirstAvailableStackIndex(itemStack) != -1;
    }

    /// <summary>
    /// Returns the max stack size of an item in an inventory. Should be 64 for most things.
    /// </summary>
    public int InventoryStackLimit { get { return MaxStackSize; } }

    /// <summary>
    /// Get or set the item the player is holding. Clears item when its stack is empty.
    /// </summary>
    public ItemStack ItemStack
    {
        // Reading discards a stack whose size has fallen to zero, so callers get null instead of
        // an empty stack.
        get
        {
            if (_itemStack != null && _itemStack.StackSize == 0)
            {
                ItemStack = null;
            }
            return _itemStack;
        }
        set
        {
            _itemStack = value;
        }
    }


    private ItemStack _itemStack;


    /// <summary>
    /// Checks armor first, then main slots, with IsItemEqual; the hot bar array is not searched.
    /// </summary>
    public bool HasItemStack(ItemStack itemStack)
    {
        for (int i = 0; i < ArmorInventory.Length; i++)
        {
            if (ArmorInventory[i] != null && ArmorInventory[i].IsItemEqual(itemStack))
                return true;
        }

        for (int i = 0; i < MainInventory.Length; i++)
        {
            if (MainInventory[i] != null && MainInventory[i].IsItemEqual(itemStack))
                return true;
        }

        return false;
    }

    /// <summary>
    /// Starts at 1 for an empty hand and multiplies by the held stack's strength against the block.
    /// </summary>
    public float GetStrengthVsBlock(Block block)
    {
        float str = 1f;
        ItemStack current = CurrentItem;
        if (current != null)
        {
            str *= current.GetStrVsBlock(block);
        }
        return str;
    }

    public virtual bool CanHarvestBlock(Block block)
    {
        return false;
    }

    /// <summary>
    /// Gets current dig modifier.
    /// </summary>
    protected virtual float GetCurrentToolDigModifier(Block block)
    {
        return 1f;
    }

    /// <summary>
    /// Gets current time to destroy block.
    /// </summary>
    /// <param name="block">Block</param>
    /// <returns>Time (ms) to destroy block with tool</returns>
    public virtual float GetCurrentToolDigTime(Block block)
    {
        return Globals.DigTime;
    }

    public ItemStack ArmorItemInSlot(int index)
    {
        return ArmorInventory[index];
    }

    /// <summary>
    /// Gets total armor value for player
    /// </summary>
    public int TotalArmorValue
    {
        get
        {
            int value = 0;
            for (int i = 0; i < ArmorInventory.Length; i++)
            {
                if (ArmorInventory[i] != null && ArmorInventory[i].Item is ItemArmor)
                    value += ((ItemArmor)ArmorInventory[i].Item).DamageReduceAmount;
            }
            return value;
        }
    }

    /// <summary>
    /// Damages player's armor when damage is taken
    /// </summary>
    /// <param name="damage">Damage</param>
    public void DamageArmor(int damage)
    {
        // Uses a quarter of the damage, but at least 1: 10 becomes 2, and 3 becomes 0 and then 1.
        // Each worn ItemArmor piece takes that much wear and leaves its slot once it is flagged
        // for removal.
        damage /= 4;

        if (damage < 1)
            damage = 1;

        for (int i = 0; i < ArmorInventory.Length; i++)
        {
            if (ArmorInventory[i] == null || !(ArmorInventory[i].Item is ItemArmor))
                continue;

            ArmorInventory[i].DamageItem((short)damage);

            if (ArmorInventory[i].NeedToRemove)
                ArmorInventory[i] = null;
        }

        OnArmorDamaged();
    }

    private void OnArmorDamaged()
    {
        if (ArmorDamaged != null)
            ArmorDamaged();
    }

    public virtual void Init()
    {

    }

    /// <summary>
    /// Sets the CanChange flag reached through ItemStack; InventoryCreative turns it off after
    /// filling its palette, and Init with arrays turns it back on.
    /// </summary>
    public void SetPossibilityChangeItemStack(bool canChange)
    {
        ItemStack.CanChange = canChange;
    }

    /// <summary>
    /// An empty hand deals 1.
    /// </summary>
    public int GetDamageVsEntity(Entity entity)
    {
        ItemStack current = CurrentItem;
        return current != null ? current.GetDamageVsEntity(entity) : 1;
    }

    /// <summary>
    /// Swaps in the given arrays, keeps the current array for any null argument, and turns item
    /// changes back on.
    /// </summary>
    public void Init(ItemStack[] inventory, ItemStack[] armor, ItemStack[] hotbar)
    {
        if (inventory != null)
            this.MainInventory = inventory;
        if (armor != null)
            this.ArmorInventory = armor;
        if (hotbar != null)
            this.HotBar = hotbar;

        SetPossibilityChangeItemStack(true);
    }

    /// <summary>
    /// Keeps the first count entries; a larger count leaves the length unchanged because Take stops
    /// at the array's end. CurrentItemIndex is not adjusted.
    /// </summary>
    public void SetHotBarCount(int count)
    {
        HotBar = HotBar.Take(count).ToArray();
    }

    /// <summary>
    /// Wears armor if it's present.
    /// </summary>
    public void WearArmor(ItemStack itemStack)
    {
        // The value from GetArmorType is used as the slot index. Whatever was worn there goes back
        // through AddItemStackToInventory.
        int armourSlotNumber = (byte)GetArmorType(itemStack.Item);
        var oldItemStack = ArmorInventory[armourSlotNumber];
        ArmorInventory[armourSlotNumber] = itemStack;

        if (oldItemStack != null)
            this.AddItemStackToInventory(oldItemStack);

        DoNotifyInventoryChanged();
    }

    /// <summary>
    /// Empties the slot for armorType and returns the stack to the main inventory as a single item.
    /// </summary>
    public void RemoveArmor(ItemStack itemStack, ItemArmor.ArmorType armorType)
    {
        ArmorInventory[(byte)armorType] = null;
        itemStack.SetStackSize(1);
        AddItemStackToInventory(itemStack);
        DoNotifyInventoryChanged();
    }

    /// <summary>
    /// Id 86 goes to the Helmet slot without needing to be ItemArmor; any other non-armor item
    /// throws InvalidOperationException.
    /// </summary>
    public static ItemArmor.ArmorType GetArmorType(Item itemStack)
    {
        ItemArmor.ArmorType armourType;
        if (itemStack.Id == 86)
        {
            armourType = ItemArmor.ArmorType.Helmet;
        }
        else if (itemStack is ItemArmor)
        {
            armourType = ((ItemArmor)itemStack).Type;
        }
        else
        {
            throw new InvalidOperationException("Item isn't armor");
        }
        return armourType;
    }

    /// <summary>
    /// An out-of-range index gives null; the cast throws InvalidCastException if the slot holds a
    /// stack whose Item is not ItemArmor.
    /// </summary>
    public ItemArmor GetArmorInSlot(int index)
    {
        if (index > 3 || index < 0)
            return null;
        return ArmorInventory[index] == null ? null : (ItemArmor)ArmorInventory[index].Item;
    }
}
